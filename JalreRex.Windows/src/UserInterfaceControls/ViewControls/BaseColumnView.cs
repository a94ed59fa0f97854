/*
 * Provides a base WinForms list view that wraps a BindingSource and a DevExpress popup menu
 * holding cut, copy and paste items, and offers virtual hooks for subclasses to fill in. Callers
 * bind data through BindDataSource and read or move the current row through the binding source.
 * Each position change is raised as FocusedItemChanged. List changes are forwarded as
 * ListSourceChanged only while EnableBindingSourceListChange is true. InitView builds a
 * CommandProvider from the ViewContext's command manager and attaches the menu items to global
 * command keys, and Dispose detaches the same items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using JalreRex.Presentation;
using JalreRex.Windows.Commands;
using JalreRex.Windows.Views;

namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    [ToolboxItem(false)]
    public class BaseColumnView : UserControl, IView, IBusinessView, ICollectionView
    {
        #region Events

        public event EventHandler<ViewStatusTextChangedArgs> ViewStatusTextChanged;
        public event EventHandler FocusedItemChanged;
        public event EventHandler ItemDoubleClick;
        /// <summary>
        /// Raised through OnValidateItem, which subclasses call; the base class itself never raises
        /// it.
        /// </summary>
        public event EventHandler<ValidateItemEventArgs> ValidateItem;
        public event EventHandler ItemUpdated;
        /// <summary>
        /// Raised with the binding source as sender, not this control, and only while
        /// EnableBindingSourceListChange is true.
        /// </summary>
        public event ListChangedEventHandler ListSourceChanged;
        public event EventHandler<ViewCellValueChangedEventArgs> CellValueChanged;

        #endregion

        #region Fields

        /// <summary>
        ///     Provider de comandos que engloba la lógica de cada botón del menu contextual
        /// </summary>
        protected CommandProvider commandProvider;

        /// <summary>
        ///     Menu de mantenimiento de subvistas
        /// </summary>
        protected DXMenuItem menuItemMantenerSubvistas = new DXMenuItem();

        /// <summary>
        ///     Menu de formato de vista
        /// </summary>
        protected DXMenuItem menuItemFormatoDeVista = new DXMenuItem();

        /// <summary>
        ///     Menu de formato de renglones
        /// </summary>
        protected DXMenuItem menuItemFormatoDeRenglones = new DXMenuItem();

        /// <summary>
        /// Returned as-is by GetSelectedColumnHeader; it starts empty and is not assigned in this
        /// class, so subclasses are expected to set it.
        /// </summary>
        protected string selectedColumnHeaderName = string.Empty;

        private IPresentationService _presentationService;

        /// <summary>
        /// Backing value for the virtual FieldNameConceptoCompare property; subclasses change the
        /// field name by overriding the property.
        /// </summary>
        private readonly string _FieldNameConceptoCompare = "IConceptoComparativo";

        /// <summary>
        /// Boxed false, returned by the virtual ValueConceptoCompare property.
        /// </summary>
        private readonly object _ValueConceptoCompare = false;

        private string _viewPresentationKey;

        /// <summary>
        /// Gate read by BindingSource_ListChanged; while false, list change notifications stay
        /// inside this control.
        /// </summary>
        private bool _enableBindingSourceListChange;

        private IViewContext _viewContext;

        private IViewController _viewController;

        private int _topicNumber;

        private string _focusedColumn;

        private System.ComponentModel.IContainer components = null;

        protected System.Windows.Forms.BindingSource bindingSource;
        protected DevExpress.XtraBars.PopupMenu popupMenu;
        protected DevExpress.XtraBars.BarDockControl barDockControlTop;
        protected DevExpress.XtraBars.BarDockControl barDockControlBottom;
        protected DevExpress.XtraBars.BarDockControl barDockControlLeft;
        protected DevExpress.XtraBars.BarDockControl barDockControlRight;
        protected DevExpress.XtraBars.BarButtonItem buttonItemPegar;
        protected DevExpress.XtraBars.BarManager barManager;
        protected DevExpress.XtraBars.BarButtonItem buttonItemCortar;
        protected DevExpress.XtraBars.BarButtonItem buttonItemCopiar;
        #endregion

        #region Constructors

        public BaseColumnView()
        {
            // Must run first, because the binding source, popup menu and bar items it creates are
            // used by the following lines.
            InitializeComponent();
            // Calls the virtual InitalizePopupMenu from the constructor, so a subclass override
            // runs before that subclass's own constructor body and field initializers have
            // finished.
            InitPopupMenu();

            bindingSource.PositionChanged += BindingSource_PositionChanged;
            bindingSource.ListChanged += BindingSource_ListChanged;

            // List changes are not forwarded until a caller sets this to true, for example after
            // binding is complete.
            EnableBindingSourceListChange = false;
        }

        #endregion

        #region Properties

        public IPresentationService PresentationService
        {
            get { return _presentationService; }
            // Only subclasses can assign the service; Dispose clears it again.
            protected set { _presentationService = value; }
        }

        public virtual string FieldNameConceptoCompare
        {
            get { return this._FieldNameConceptoCompare; }
        }

        public virtual object ValueConceptoCompare
        {
            get { return this._ValueConceptoCompare; }
        }

        public virtual string FieldNameNivelCompare
        {
            get { return "Nivel"; }
        }

        /// <summary>
        /// Empty unless a subclass overrides it.
        /// </summary>
        public virtual string OpusViewDescriptor
        {
            get { return String.Empty; }
        }

        public virtual string ViewPresentationKey
        {
            get { return this._viewPresentationKey; }
            set { this._viewPresentationKey = value; }
        }

        public bool EnableBindingSourceListChange
        {
            get { return this._enableBindingSourceListChange; }
            set { this._enableBindingSourceListChange = value; }
        }

        [Browsable(false)] public IViewContext ViewContext
        {
            get { return _viewContext; }
            set { _viewContext = value; }
        }

        [Browsable(false)] public IViewController ViewController
        {
            get { return _viewController; }
            set { _viewController = value; }
        }

        public int TopicNumber
        {
            get { return _topicNumber; }
            set { _topicNumber = value; }
        }

        [Browsable(false)] public virtual string FocusedColumn
        {
            get { return _focusedColumn; }
            set { this._focusedColumn = value; }
        }

        #endregion

        #region Methods

        public virtual void InitViewLayout()
        {
        }

        public virtual void InitViewPresentation()
        {
        }

        /// <summary>
        /// SetCommandProvider runs before InitViewLayout so that layout overrides can use
        /// commandProvider. When ViewContext or its command manager is null, no commands are
        /// attached and commandProvider keeps its previous value.
        /// </summary>
        public virtual void InitView()
        {
            SetCommandProvider();
            InitViewLayout();
        }

        public virtual void UpdateFocusedView()
        {
        }

        /// <summary>
        /// Shows one generic message when the list has any entries, whatever their count; the
        /// entries themselves are not displayed. A null list makes Any throw.
        /// </summary>
        public virtual void ShowLogInformation(IList<string> logInformation)
        {
            if (logInformation.Any())
            {
                XtraMessageBox.Show(
                    "Algunos campos calculados presentan errores en la evaluación, Por favor verifique que sus fórmulas sean correctas",
                    System.Windows.Forms.Application.ProductName);
            }
        }

        public virtual void BindDataSource(Object dataSource, string dataMember)
        {
            // DataSource is set before DataMember so that the member name is resolved against the
            // new source.
            bindingSource.DataSource = dataSource;
            bindingSource.DataMember = dataMember;

            // Repaints any invalidated areas right away, so the newly bound data appears without
            // waiting for the message loop.
            this.Update();
        }

        public virtual void UnbindDataSource()
        {
            bindingSource.DataSource = null;
            // Clearing the source empties the list, so IsEmpty returns true afterward.
            bindingSource.DataMember = String.Empty;
        }

        /// <summary>
        /// Pair with EndDataSourceUpdate so that bound controls stop tracking changes during a bulk
        /// update.
        /// </summary>
        public virtual void BeginDataSourceUpdate()
        {
            bindingSource.SuspendBinding();
        }

        public virtual void EndDataSourceUpdate()
        {
            bindingSource.ResumeBinding();
            // false tells bound controls that only values changed, not the list schema, so they
            // reread the items without rebuilding their columns.
            bindingSource.ResetBindings(false);
        }

        public virtual void PostPendingChanges()
        {
            // Commits the edit of the current item to the underlying list; CancelPendingChanges
            // discards it instead.
            bindingSource.EndEdit();
        }

        public virtual void CancelPendingChanges()
        {
            bindingSource.CancelEdit();
        }

        public virtual void CreateCustomColumns()
        {
        }

        /// <summary>
        /// Applies the presentation stored under ViewPresentationKey; does nothing when no service
        /// has been set.
        /// </summary>
        public virtual void ApplyCurrentPresentation()
        {
            if (PresentationService != null)
            {
                PresentationService.ApplyPresentation(ViewPresentationKey);
            }
        }

        public virtual void OnConfigurationColumnsPresentationChanged()
        {
        }

        /// <summary>
        /// Returns default(T) when there is no current row (Position -1, as in an empty list) or
        /// when the current item is not a T. For example, with a list of strings and T as int, it
        /// returns 0.
        /// </summary>
        public virtual T GetFocusedItem<T>()
        {
            if ((bindingSource.Position >= 0) && (bindingSource.Current is T))
            {
                return (T) bindingSource.Current;
            }
            else
            {
                return default(T);
            }
        }

        public virtual void SetFocusedItem<T>(T item)
        {
            // IndexOf gives -1 for an item not in the list. Moving the position raises
            // FocusedItemChanged before SetSelectedItems is called.
            bindingSource.Position = bindingSource.IndexOf(item);
            this.SetSelectedItems(new[] {item});
        }

        public virtual T[] GetSelectedItems<T>()
        {
            throw new NotImplementedException();
        }

        public virtual T[] GetSelectedAllItems<T>()
        {
            throw new NotImplementedException();
        }

        public virtual void SetSelectedItems<T>(T[] items)
        {
            throw new NotImplementedException();
        }

        public virtual int GetSelectedItemsCount()
        {
            throw new NotImplementedException();
        }

        public virtual void SelectAllItems()
        {
            throw new NotImplementedException();
        }

        public virtual string GetSelectedItemsAsText()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reports the header name kept in selectedColumnHeaderName, which is empty until something
        /// assigns it.
        /// </summary>
        public virtual string GetSelectedColumnHeader()
        {
            return selectedColumnHeaderName;
        }

        /// <summary>
        /// Moves the binding source's current row; when the position actually changes,
        /// FocusedItemChanged is raised through BindingSource_PositionChanged.
        /// </summary>
        public virtual void MoveNextVisible()
        {
            bindingSource.MoveNext();
        }

        public virtual void MovePrevVisible()
        {
            bindingSource.MovePrevious();
        }

        /// <summary>
        /// Counts the items of the bound list; with no data source the count is 0.
        /// </summary>
        public virtual bool IsEmpty()
        {
            return (bindingSource.Count == 0);
        }

        /// <summary>
        /// Explicit IView implementation that forwards to Control.Focus, which returns whether
        /// focus was taken.
        /// </summary>
        bool IView.Focus()
        {
            return this.Focus();
        }

        #endregion

        #region Other Methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // At design time no parent form event is hooked, so OnClose never runs in the
            // designer.
            if (this.DesignMode)
            {
                return;
            }

            // A control loaded without a parent form never gets OnClose calls.
            if (this.ParentForm != null)
            {
                this.ParentForm.FormClosed += OnClose;
            }
        }

        /// <summary>
        /// Empty hook run when the parent form closes; subclasses override it to release per-form
        /// state.
        /// </summary>
        protected virtual void OnClose(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Adds the links in the order cut, copy, paste, inside BeginInit/EndInit so the menu
        /// applies them as one batch. Overrides can add further links, but they run during
        /// construction.
        /// </summary>
        protected virtual void InitalizePopupMenu()
        {
            ((System.ComponentModel.ISupportInitialize) (this.popupMenu)).BeginInit();
            ((PopupMenuBase) this.popupMenu).LinksPersistInfo.AddRange(new LinkPersistInfo[]
            {
                new LinkPersistInfo(this.buttonItemCortar),
                new LinkPersistInfo(this.buttonItemCopiar),
                new LinkPersistInfo(this.buttonItemPegar)
            });
            ((System.ComponentModel.ISupportInitialize) (this.popupMenu)).EndInit();
        }

        /// <summary>
        /// Leaves commandProvider unchanged when there is no view context or command manager, so
        /// InitCommandProvider is only reached with a provider in place.
        /// </summary>
        protected void SetCommandProvider()
        {
            if (this.ViewContext != null)
            {
                var commandManager = this.ViewContext.GetCommandManager();
                if (commandManager != null)
                {
                    this.commandProvider = new CommandProvider(commandManager);
                    InitCommandProvider();
                }
            }
        }

        /// <summary>
        /// Throws when called before a provider exists. Overrides should call the base method so
        /// the five standard targets stay attached, matching the detach calls in Dispose.
        /// </summary>
        protected virtual void InitCommandProvider()
        {
            if (this.commandProvider == null)
            {
                throw new ArgumentException("CommandProvider not created yet");
            }

            commandProvider.AttachCommandTarget(buttonItemCopiar, GlobalCommandKeys.CopyCommand);
            commandProvider.AttachCommandTarget(buttonItemCortar, GlobalCommandKeys.CutCommand);
            commandProvider.AttachCommandTarget(buttonItemPegar, GlobalCommandKeys.PasteCommand);
            commandProvider.AttachCommandTarget(menuItemMantenerSubvistas,
                GlobalCommandKeys.ManageViewPresentationsCommand);
            commandProvider.AttachCommandTarget(menuItemFormatoDeVista,
                GlobalCommandKeys.SetupViewPresentationCommand);
        }

        /// <summary>
        /// Each On* raiser below checks for subscribers and then invokes the event with this
        /// control as sender; subclasses call them to raise events.
        /// </summary>
        protected virtual void OnItemDoubleClick(EventArgs eventArgs)
        {
            if (ItemDoubleClick != null)
            {
                ItemDoubleClick(this, eventArgs);
            }
        }

        protected virtual void OnFocusedItemChanged(EventArgs eventArgs)
        {
            if (FocusedItemChanged != null)
            {
                FocusedItemChanged(this, eventArgs);
            }
        }

        protected virtual void OnBindingSourceChanged(ListChangedEventArgs eventArgs)
        {
            if (ListSourceChanged != null)
            {
                ListSourceChanged(this.bindingSource, eventArgs);
            }
        }

        protected virtual void OnValidateItem(ValidateItemEventArgs eventArgs)
        {
            if (ValidateItem != null)
            {
                ValidateItem(this, eventArgs);
            }
        }

        protected virtual void OnItemUpdated(EventArgs eventArgs)
        {
            if (ItemUpdated != null)
            {
                ItemUpdated(this, eventArgs);
            }
        }

        protected virtual void OnCellValueChanged(ViewCellValueChangedEventArgs eventArgs)
        {
            if (CellValueChanged != null)
            {
                CellValueChanged(this, eventArgs);
            }
        }

        protected virtual void OnViewStatusTextChanged(ViewStatusTextChangedArgs eventArgs)
        {
            if (ViewStatusTextChanged != null)
            {
                ViewStatusTextChanged(this, eventArgs);
            }
        }

        /// <summary>
        /// Converts a point given in the control's client coordinates to screen coordinates,
        /// because ShowPopup expects screen coordinates.
        /// </summary>
        protected virtual void ShowViewPopup(Control control, Point location)
        {
            popupMenu.ShowPopup(control.PointToScreen(location));
        }

        private void InitPopupMenu()
        {
            this.InitalizePopupMenu();
        }

        /// <summary>
        /// Forwards to OnBindingSourceChanged only while forwarding is enabled, which is off right
        /// after construction.
        /// </summary>
        private void BindingSource_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (EnableBindingSourceListChange)
            {
                this.OnBindingSourceChanged(e);
            }
        }

        /// <summary>
        /// Every position change, including one caused by binding a new data source, is reported as
        /// a FocusedItemChanged with EventArgs.Empty.
        /// </summary>
        private void BindingSource_PositionChanged(object sender, EventArgs e)
        {
            OnFocusedItemChanged(EventArgs.Empty);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            
            // Unhooks the FormClosed handler added in OnLoad, so that the form no longer keeps
            // this control alive through its event.
            if (disposing && this.ParentForm != null)
            {
                this.ParentForm.FormClosed -= OnClose;
            }
            // Detaches exactly the five targets that InitCommandProvider attached; any targets a
            // subclass adds must be detached by that subclass.
            if (disposing && commandProvider != null)
            {
                commandProvider.DetachCommandTarget(buttonItemCopiar, GlobalCommandKeys.CopyCommand);
                commandProvider.DetachCommandTarget(buttonItemCortar, GlobalCommandKeys.CutCommand);
                commandProvider.DetachCommandTarget(buttonItemPegar, GlobalCommandKeys.PasteCommand);
                commandProvider.DetachCommandTarget(menuItemMantenerSubvistas,
                    GlobalCommandKeys.ManageViewPresentationsCommand);
                commandProvider.DetachCommandTarget(menuItemFormatoDeVista,
                    GlobalCommandKeys.SetupViewPresentationCommand);
            }
            // components holds the binding source, popup menu and bar manager created in
            // InitializeComponent, so disposing it releases them.
            if (disposing && (components != null))
            {
                PresentationService = null;
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.buttonItemCortar = new DevExpress.XtraBars.BarButtonItem();
            this.buttonItemCopiar = new DevExpress.XtraBars.BarButtonItem();
            this.buttonItemPegar = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            this.SuspendLayout();
            // 
            // popupMenu
            // 
            this.popupMenu.Manager = this.barManager;
            this.popupMenu.Name = "popupMenu";
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.buttonItemCortar,
            this.buttonItemCopiar,
            this.buttonItemPegar});
            this.barManager.MaxItemId = 5;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(662, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 429);
            this.barDockControlBottom.Size = new System.Drawing.Size(662, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 429);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(662, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 429);
            // 
            // buttonItemCortar
            // 
            this.buttonItemCortar.Caption = "&Cortar";
            this.buttonItemCortar.Id = 0;
            this.buttonItemCortar.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X));
            this.buttonItemCortar.Name = "buttonItemCortar";
            // 
            // buttonItemCopiar
            // 
            this.buttonItemCopiar.Caption = "&Copiar";
            this.buttonItemCopiar.Id = 1;
            this.buttonItemCopiar.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C));
            this.buttonItemCopiar.Name = "buttonItemCopiar";
            // 
            // buttonItemPegar
            // 
            this.buttonItemPegar.Caption = "&Pegar";
            this.buttonItemPegar.Id = 2;
            this.buttonItemPegar.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V));
            this.buttonItemPegar.Name = "buttonItemPegar";
            // 
            // BaseColumnView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.DoubleBuffered = true;
            this.Name = "BaseColumnView";
            this.Size = new System.Drawing.Size(662, 429);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Maps the IView Enter and Leave events onto the standard Control events, so IView
        /// subscribers get the usual focus notifications.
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
    }
}
