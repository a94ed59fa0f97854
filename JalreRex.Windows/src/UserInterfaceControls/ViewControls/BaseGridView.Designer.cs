namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Runtime.CompilerServices;

    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.Data;
    using DevExpress.XtraLayout;

    using DevExpress.XtraGrid;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraTreeList;


    public partial class BaseGridView
    {
        private System.ComponentModel.IContainer components;
        protected JalreRex.Windows.UserInterfaceControls.ViewControls.JalreRexGridControl gridControl;
        protected JalreRex.Windows.UserInterfaceControls.ViewControls.JalreRexGridView gridView;
        protected DevExpress.Utils.ToolTipController toolTipController;

        /// <summary>
        /// Inicializar los elementos del formulario.
        /// </summary>
        void InitializeComponent()
        {
            this.gridControl = new JalreRex.Windows.UserInterfaceControls.ViewControls.JalreRexGridControl();
            this.gridView = new JalreRex.Windows.UserInterfaceControls.ViewControls.JalreRexGridView();
            this.toolTipController = new DevExpress.Utils.ToolTipController();

            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            //BindingSource
            this.bindingSource.DataSourceChanged += new System.EventHandler(this.BindingSourceDataSourceChanged);

            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.AllowDrop = true;
            this.gridControl.DataSource = this.bindingSource;
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 0);
            this.gridControl.MainView = this.gridView;
            this.gridControl.MenuManager = this.barManager;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(662, 429);
            this.gridControl.TabIndex = 0;
            this.gridControl.ToolTipController = this.toolTipController;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Appearance.FocusedCell.BackColor = System.Drawing.Color.Transparent;
            this.gridView.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridView.ColumnPanelRowHeight = 24;
            this.gridView.GridControl = this.gridControl;
            this.gridView.GroupPanelText = "Arrastre el encabezado de la columna para agrupar por dicha columna";
            this.gridView.IndicatorWidth = 30;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridView.OptionsCustomization.AllowRowSizing = true;
            this.gridView.OptionsSelection.MultiSelect = true;
            this.gridView.OptionsView.ColumnAutoWidth = false;
            this.gridView.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Office;
            this.gridView.OptionsView.HeaderFilterButtonShowMode = DevExpress.XtraEditors.Controls.FilterButtonShowMode.SmartTag;
            this.gridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedCell;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gridView_CustomDrawRowIndicator);
            this.gridView.ShownEditor += new System.EventHandler(this.gridView_ShownEditor);
            this.gridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.GridViewCellValueChanged);
            this.gridView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridView_MouseUp);
            // 
            // toolTipController
            // 
            this.toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.ToolTipControllerGetActiveObjectInfo);
            // 
            // BaseGridView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(gridControl);
            this.Name = "BaseGridView";
            this.Controls.SetChildIndex((System.Windows.Forms.Control)barDockControlTop, 0);
            this.Controls.SetChildIndex((System.Windows.Forms.Control)barDockControlBottom, 0);
            this.Controls.SetChildIndex((System.Windows.Forms.Control)barDockControlRight, 0);
            this.Controls.SetChildIndex((System.Windows.Forms.Control)barDockControlLeft, 0);
            this.Controls.SetChildIndex((System.Windows.Forms.Control)gridControl, 0);

            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region IView Members

        event EventHandler JalreRex.Windows.Views.IView.Enter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { this.Enter += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { this.Enter -= value; }
        }

        event EventHandler JalreRex.Windows.Views.IView.Leave
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { this.Leave += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { this.Leave -= value; }
        }

        bool JalreRex.Windows.Views.IView.Focus()
        {
            return this.Focus();
        }

        #endregion
    }
}
