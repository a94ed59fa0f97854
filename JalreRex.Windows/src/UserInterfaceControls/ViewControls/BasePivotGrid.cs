/*
 * Wraps a DevExpress PivotGridControl in a BaseColumnView to serve as a base for pivot views.
 * InitializeComponent builds the grid, binds it to the inherited bindingSource and wires its
 * display-text, custom-draw and click events to public virtual handlers, so a subclass only needs
 * to override them. InitViewPresentation then attaches a PivotGridPresentationService and relays
 * its applied and before-save events to the virtual OnPresentationApplied and
 * OnBeforeSavePresentation hooks.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using DevExpress.XtraPivotGrid;
using JalreRex.Windows.Views;
using JalreRex.Windows.Views.DataTransfer;
using JalreRex.Commons;
using JalreRex.Commons.Services;
using JalreRex.Presentation;

namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    /// <summary>
    /// ToolboxItem(false) keeps this control out of the Visual Studio designer toolbox.
    /// </summary>
    [ToolboxItem(false)]
    public class BasePivotGrid : BaseColumnView, IActiveTextEditorInfo, IColumnsView
    {
        /// <summary>
        /// These fields are readonly and never assigned, so IsEditorActive, CanShowFormatRow and
        /// SelectedText always report false, false and null.
        /// </summary>
        private readonly bool isEditorActive;
        private readonly string selectedText;
        private readonly bool isFormatRow;
        private IContainer components;
        public PivotGridControl pivotGridControl;

        public BasePivotGrid()
        {
            InitializeComponent();
        }

        public bool IsEditorActive { get { return isEditorActive; } }
        public string SelectedText { get { return selectedText; } }

        public void ExecuteActiveEditorOperation(DataTransferOperation operation)
        {
            throw new NotImplementedException();
        }

        public bool CanShowFormatRow { get { return isFormatRow; } }

        public void BestFitColumns()
        {
            throw new NotImplementedException();
        }

        public void ShowColumnChooser()
        {
            throw new NotImplementedException();
        }

        public void ShowFilterEditor()
        {
            throw new NotImplementedException();
        }

        public bool EstatusFiltrosAutomaticos()
        {
            throw new NotImplementedException();
        }

        public void HabilitarFiltrosAutomaticos()
        {
            throw new NotImplementedException();
        }

        public void HabilitarFindPanel()
        {
            throw new NotImplementedException();
        }

        public bool EstatusPanelFilter()
        {
            throw new NotImplementedException();
        }

        public override void InitView()
        {
            base.InitView();
        }

        /// <summary>
        /// Compares the full name of the assembly that holds BasePivotGrid with each name that
        /// GetRecursiveReferencedAssemblyNames returns for the entry assembly. A running
        /// application whose executable references this library finds a match and gets false. A
        /// host whose entry assembly does not reference it gets true. Full names include the
        /// version and public key token, so a different build of the library counts as not
        /// referenced.
        /// </summary>
        protected bool IsInDesignMode()
        {
            var thisTypeAssemblyName = System.Reflection.Assembly.GetAssembly(typeof(BasePivotGrid)).GetName().FullName;
            // GetEntryAssembly can return null when no managed entry point exists, for example
            // under some designer or test hosts; that counts as design mode.
            var entryAssembly = System.Reflection.Assembly.GetEntryAssembly();
            return entryAssembly == null || !(entryAssembly
                .GetRecursiveReferencedAssemblyNames()
                .Where(assemblyName => assemblyName.FullName == thisTypeAssemblyName)
                .Any());
        }

        private void BindingSourceDataSourceChanged(object sender, EventArgs e)
        {
            
        }

        public override void InitViewLayout()
        {
            base.InitViewLayout();
        }

        /// <summary>
        /// The base call runs first so that bindingSource carries the new source and member before
        /// the pivot grid is pointed at it again.
        /// </summary>
        public override void BindDataSource(object dataSource, string dataMember)
        {
            base.BindDataSource(dataSource, dataMember);
            pivotGridControl.DataSource = bindingSource;
        }

        /// <summary>
        /// A new PivotGridPresentationService is built from the grid, the project session id,
        /// OpusViewDescriptor and the default presentation path. Both handlers are attached before
        /// ApplyPresentation, so if applying raises PresentationApplied, the subclass hook already
        /// receives it.
        /// </summary>
        public override void InitViewPresentation()
        {
            base.InitViewPresentation();
            PresentationService = new PivotGridPresentationService(pivotGridControl, ViewController.ProjectContext.ProjectSessionId, OpusViewDescriptor, ProjectConstants.PresentationDefaultPath);
            PresentationService.PresentationApplied += PresentationService_PresentationApplied;
            PresentationService.BeforeSavePresentation += PresentationService_BeforeSavePresentation;
            PresentationService.ApplyPresentation(ViewPresentationKey);
        }

        private void PresentationService_PresentationApplied(object sender, PresentationEventArgs e)
        {
            OnPresentationApplied(e.Presentation);
        }

        /// <summary>
        /// This is an override point called with the presentation just applied to the grid; the
        /// base implementation does nothing.
        /// </summary>
        public virtual void OnPresentationApplied(ControlPresentation presentation)
        { 
            
        }

        private void PresentationService_BeforeSavePresentation(object sender, PresentationEventArgs e)
        {
            OnBeforeSavePresentation(e.Presentation);
        }

        /// <summary>
        /// This is an override point called with the presentation about to be saved, so a subclass
        /// can adjust it before the save proceeds.
        /// </summary>
        public virtual void OnBeforeSavePresentation(ControlPresentation presentation)
        {
            
        }

        public override int GetSelectedItemsCount()
        {
            return 0;
        }

        /// <summary>
        /// These handlers are subscribed once in InitializeComponent. Because the delegates bind
        /// virtual methods, a subclass override runs without subscribing again, and subscribing
        /// again would make it run twice.
        /// </summary>
        public virtual void pivotGridControl_CustomCellDisplayText(object sender, PivotCellDisplayTextEventArgs e)
        {
            
        }

        public virtual void pivotGridControl_FieldValueDisplayText(object sender, PivotFieldDisplayTextEventArgs e)
        {
            
        }

        public virtual void pivotGridControl_CustomDrawFieldHeader(object sender, PivotCustomDrawFieldHeaderEventArgs e)
        {
            
        }

        public virtual void pivotGridControl_CustomDrawFieldValue(object sender, PivotCustomDrawFieldValueEventArgs e)
        {
            
        }

        public virtual void pivotGridControl_CellDoubleClick(object sender, PivotCellEventArgs e)
        {
        }

        public virtual void pivotGridControl_CellClick(object sender, PivotCellEventArgs e)
        {
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// LegacyOptimized selects the older DevExpress data-processing engine for the pivot grid.
        /// SetChildIndex 0 puts the grid at the front so that it fills the remaining docked space.
        /// </summary>
        private void InitializeComponent()
        {
            this.pivotGridControl = new DevExpress.XtraPivotGrid.PivotGridControl();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pivotGridControl)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSourceChanged += new System.EventHandler(this.BindingSourceDataSourceChanged);
            // 
            // pivotGridControl
            // 
            this.pivotGridControl.AllowDrop = true;
            this.pivotGridControl.DataSource = this.bindingSource;
            this.pivotGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pivotGridControl.Location = new System.Drawing.Point(0, 0);
            this.pivotGridControl.Name = "pivotGridControl";
            this.pivotGridControl.OptionsData.DataProcessingEngine = DevExpress.XtraPivotGrid.PivotDataProcessingEngine.LegacyOptimized;
            this.pivotGridControl.Size = new System.Drawing.Size(640, 386);
            this.pivotGridControl.TabIndex = 0;
            this.pivotGridControl.FieldValueDisplayText += new DevExpress.XtraPivotGrid.PivotFieldDisplayTextEventHandler(this.pivotGridControl_FieldValueDisplayText);
            this.pivotGridControl.CustomCellDisplayText += new DevExpress.XtraPivotGrid.PivotCellDisplayTextEventHandler(this.pivotGridControl_CustomCellDisplayText);
            this.pivotGridControl.CellDoubleClick += pivotGridControl_CellDoubleClick;
            this.pivotGridControl.CellClick += pivotGridControl_CellClick;
            this.pivotGridControl.CustomDrawFieldHeader += new DevExpress.XtraPivotGrid.PivotCustomDrawFieldHeaderEventHandler(this.pivotGridControl_CustomDrawFieldHeader);
            this.pivotGridControl.CustomDrawFieldValue += new DevExpress.XtraPivotGrid.PivotCustomDrawFieldValueEventHandler(this.pivotGridControl_CustomDrawFieldValue);
            // 
            // BasePivotGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pivotGridControl);
            this.Name = "BasePivotGrid";
            this.Size = new System.Drawing.Size(640, 386);
            this.Controls.SetChildIndex(this.pivotGridControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pivotGridControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// These explicit implementations forward IView subscribers to the control's own Enter and
        /// Leave events, and IView.Focus returns the result of Control.Focus.
        /// </summary>
        event EventHandler IView.Enter
        {
            add { Enter += value; }
            remove { Enter -= value; }
        }

        event EventHandler IView.Leave
        {
            add { Leave += value; }
            remove { Leave -= value; }
        }

        bool IView.Focus()
        {
            return Focus();
        }
    }
}
