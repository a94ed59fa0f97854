/*
 * A WinForms user control that serves as a base for views. It implements IView and IViewFormat and
 * declares the events, properties and overridable hooks a controller uses to drive a view: data
 * binding, selection and focus, the popup menu, command buttons, the drill-down panel, docking and
 * column formatting. Most members are virtual and have default bodies that return null or the
 * type's default, or do nothing, so a derived view supplies behaviour by overriding them. The
 * constructor must run InitializeComponent before anything touches the designer controls. Dispose
 * releases the designer's component container before the base control is disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using DevExpress.Utils.Menu;
using DevExpress.XtraLayout.Utils;
using JalreRex.Commons.Localization;
using JalreRex.Data.Services;
using JalreRex.Data.Services.UserDefinedFields;
using JalreRex.Data.Services.UserDefinedFields.Expressions;
using JalreRex.Commons.Services.Expressions;
using JalreRex.Domain;
using JalreRex.Gui.DataTransfer;
using JalreRex.Gui.ViewPresentation;
using JalreRex.Presentation;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace JalreRex.Gui
{
    /// <summary>
    /// ToolboxItem(false) keeps this control out of the Visual Studio toolbox, so it is not offered
    /// for dropping straight onto a designer surface.
    /// </summary>
    [ToolboxItem(false)]
    public class BasicView : UserControl, IView, IViewFormat
    {
        /// <summary>
        /// Context-menu entries are stored by a string key, so each key must be unique within one
        /// view.
        /// </summary>
        protected Dictionary<string, DXMenuItem> menuItems;
        protected IController controller;
        protected IList<BarItem> listButtonsDrillDown;
        /// <summary>
        /// Text shown in place of a user-defined field value that failed. Because it is a const,
        /// its value is copied into any code that uses it, so changing it means rebuilding those
        /// users.
        /// </summary>
        protected const string UdfErrorString = "¡ERROR!";
        protected string udfErrorMessage;
        
        private PresentationService presentationService;
        private UpdateViewsMediator updateViewsMediator;
        private int splitPosition;
        /// <summary>
        /// Readonly fields such as this one can only be assigned in a constructor or an
        /// initializer.
        /// </summary>
        private readonly bool readOnlyFlag;
        private ViewPresentation.ViewDescriptorInfoStruct viewDescriptor;
        private readonly string viewKey;
        /// <summary>
        /// An object kept for lock statements. Being readonly, the reference cannot be swapped
        /// after construction, so every lock on it uses the same object.
        /// </summary>
        private readonly object syncLock;
        private DrillDownViewPresentationStyle drillDownPresentationStyle;
        private string focusedColumn;
        private IActiveTextEditorInfo activeEditorInfo;
        private object parent;

        /// <summary>
        /// Container for the designer-created components. It is disposed in Dispose(bool) only when
        /// disposing is true and it is not null.
        /// </summary>
        private IContainer components;
        protected SplitContainerControl splitContainerControl;
        protected DrillDownView drillDownView;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        protected BarManager barManager;
        protected PopupMenu popupMenu;
        protected BarButtonItem btnItemInsert;
        protected BarButtonItem btnItemEdit;
        protected BarButtonItem btnItemDelete;
        protected BarButtonItem btnItemDrillDown;
        protected BarButtonItem btnItemCut;
        protected BarButtonItem btnItemCopy;
        protected BarButtonItem btnItemPaste;
        protected DockManager dockManager;
        protected ImageCollection udfImageCollection;

        /// <summary>
        /// The Win32 LockWindowUpdate call stops drawing in the given window until it is called
        /// again with IntPtr.Zero. Only one window in the system can be locked at a time, and the
        /// call returns false if another window is already locked.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "LockWindowUpdate")]
        public static extern bool LockWindowUpdate(IntPtr hWndLock);

        /// <summary>
        /// InitializeComponent must run first, because the bar, dock and split controls are created
        /// there.
        /// </summary>
        public BasicView()
        {
            InitializeComponent();
        }

        #region Events
        /// <summary>
        /// An event stays null until a handler is attached, so any code that raises it has to check
        /// for null first.
        /// </summary>
        public event EventHandler ExpandDrillDownHeader;

        public event EventHandler<PresentationStyleArgs> IterarDrillDownPresentationStyle;

        public event EventHandler DrillDown;

        public event EventHandler InitViewManagger;

        public event EventHandler DrillDownComponentFilled;
        #endregion

        #region Properties
        /// <summary>
        /// Defaults to true. A derived view overrides it to return false when the format row must
        /// not be offered.
        /// </summary>
        public virtual bool CanShowFormatRow
        {
            get { return true; }
        }

        /// <summary>
        /// This and the next two compare members default to null. They are virtual so each derived
        /// view can name its own field and value.
        /// </summary>
        public virtual string FieldNameConceptoCompare => null;

        public virtual object ValueConceptoCompare => null;

        public virtual string FieldNameNivelCompare => null;

        public PresentationService PresentationService
        { 
            get
            {
                return null;
            }
    
            set
            {
            }
        }
        public UpdateViewsMediator UpdateViewMediator
        { 
            get
            {
                return null;
            }
    
            set
            {
            }
        }
        /// <summary>
        /// Virtual, so derived views can return their own descriptor.
        /// </summary>
        public virtual ViewDescriptorInfoStruct ViewDescriptor
        { 
            get
            {
                return null;
            }
    
            set
            {
            }
        }
        public virtual DrillDownViewPresentationStyle DrillDownPresentationStyle
        { 
            get
            {
                return default(DrillDownViewPresentationStyle);
            }
    
            set
            {
            }
        }
        public virtual string FocusedColumn
        { 
            get
            {
                return null;
            }
    
            set
            {
            }
        }
        public virtual IActiveTextEditorInfo ActiveEditorInfo
        { 
            get
            {
                return null;
            }
    
            set
            {
            }
        }

        /// <summary>
        /// This member hides Control.Parent because it has the same name. Through a BasicView
        /// reference it resolves here, while through a Control reference it still gives the
        /// WinForms parent control.
        /// </summary>
        public virtual object Parent
        { 
            get
            {
                return null;
            }
    
            set
            {
            }
        }
        protected virtual string ShowAttachedFieldName
        { 
            get
            {
                return null;
            }
        }
        #endregion

        public virtual void InitPresentation()
        {
        }

        public virtual ControlPresentation GetViewPresentation()
        {
            return null;
        }

        public virtual void PostChanges()
        {
        }

        /// <summary>
        /// Generic over the item type. The default body returns null rather than an empty array, so
        /// callers of an unoverridden view must handle null.
        /// </summary>
        public virtual T[] GetSelectedItems<T>()
        {
            return null;
        }

        public virtual void FocusForm()
        {
        }

        public virtual void FocusMainComponent()
        {
        }

        public virtual void ShowDrillDown()
        {
        }

        public virtual void UpdateRow()
        {
        }

        public virtual void SetLastRow(int index)
        {
        }

        public void OnExpandDrillDownHeader()
        {
        }

        public void OnChangeDrillDownPresentationStyle(PresentationStyleArgs e)
        {
        }

        public void OnDrillDown()
        {
        }

        public virtual void InitPopupMenu()
        {
        }

        public virtual void DisablePopuMenuItemsEdit(bool disabled)
        {
        }

        public virtual void InitDragDrop()
        {
        }

        public virtual void InitDockManager()
        {
        }

        public virtual object GetSelectedItem()
        {
            return null;
        }

        public virtual void ReadOnly(bool enabled)
        {
        }

        public virtual string GetSelectedItemsAsText()
        {
            return null;
        }

        public virtual IView GetDecoratedView()
        {
            return null;
        }

        public virtual void UpdateView()
        {
        }

        public virtual void FocusNextItem(string direction)
        {
        }

        public virtual void ShowSelectedItem(int id)
        {
        }

        public virtual void SaveFocus()
        {
        }

        public virtual void RestoreFocus()
        {
        }

        public virtual void SelectAllItems()
        {
        }

        public virtual List<string> GetActiveFields()
        {
            return null;
        }

        public virtual void SetController(IController icontroller)
        {
        }

        public virtual void SetDataSource(BindingSource bindingSource)
        {
        }

        public virtual void BeforeShow()
        {
        }

        public virtual Dictionary<string, Argument> GetCurrentObjectProperties()
        {
            return null;
        }

        public virtual IController GetController()
        {
            return null;
        }

        public virtual void DoValidateEditors()
        {
        }

        /// <summary>
        /// default(T) is null for reference types and zero or false for value types, so a caller
        /// cannot tell "nothing focused" from a real zero value when T is a value type.
        /// </summary>
        public virtual T GetFocusedItem<T>()
        {
            return default(T);
        }

        public virtual void OnFilterEdition()
        {
        }

        public virtual IList<BarItem> GetBarButtons()
        {
            return null;
        }

        public virtual object GetMainComponent()
        {
            return null;
        }

        public virtual void OnFormatoColumna(object sender, EventArgs e)
        {
        }

        public virtual void GridPanelUpdate()
        {
        }

        public virtual void Notify(List<int> changedIds)
        {
        }

        public virtual void ColumnBestFit()
        {
        }

        public virtual void ColumnChooser()
        {
        }

        public virtual void ClearGridGroup()
        {
        }

        public virtual void OpenViewManager()
        {
        }

        public virtual void Send()
        {
        }

        public void OnCloseDrillDown(object sender, EventArgs e)
        {
        }

        public virtual void ShowColumnAutoFilter()
        {
        }

        public virtual void ShowColumnSorting()
        {
        }

        public void EnableDelete(bool canExecute)
        {
        }

        public virtual void EnableNew(bool canExecute)
        {
        }

        public void EnableEdit(bool canExecute)
        {
        }

        public virtual void EnableDrillDown(bool canExecute)
        {
        }

        public virtual void EnableCopy(bool canExecute)
        {
        }

        public virtual void EnableCut(bool canExecute)
        {
        }

        public virtual void EnablePaste(bool canExecute)
        {
        }

        public virtual void EnableMenuItem(string key, bool canExecute)
        {
        }

        public virtual void SetHeight(int height)
        {
        }

        public void OnInitViewManagger()
        {
        }

        public void UpdateDrillDown()
        {
        }

        public virtual void BeforePopupMenu(object sender, CancelEventArgs e)
        {
        }

        public virtual void PersonalizarFormatoEnColumnas()
        {
        }

        public void CloseCurrentDrillDown()
        {
        }

        public virtual void ShowViewPopup(Control control, Point location)
        {
        }

        public PopupMenu GetPopUpMenu()
        {
            return null;
        }

        public void SetPopUpMenu(PopupMenu popup)
        {
        }

        public DockManager GetDockManager()
        {
            return null;
        }

        public void SetDockManager(DockManager dock)
        {
        }

        public BarManager GetBarManager()
        {
            return null;
        }

        public void SetBarManager(BarManager bar)
        {
        }

        public virtual void SaveDocksState()
        {
        }

        public virtual void LoadDocksState()
        {
        }

        public virtual void SaveDrillDownHeight()
        {
        }

        public virtual void RestoreDrillDownHeight()
        {
        }

        /// <summary>
        /// IntPtr.Zero is the null window handle. Passed to LockWindowUpdate, it releases a lock
        /// instead of setting one.
        /// </summary>
        protected virtual IntPtr GetFormHandle()
        {
            return IntPtr.Zero;
        }

        protected virtual void SetMenuItems()
        {
        }

        protected virtual void ShowContextMenu(object sender, EventArgs e)
        {
        }

        protected DXMenuItem BuildContextMenuItem(string caption, string tag, Bitmap imagen, bool beginGroup)
        {
            return null;
        }

        protected void BasicViewEnter(object sender, EventArgs e)
        {
        }

        protected virtual void FillDrillDownComponent()
        {
        }

        protected virtual void OnDrillDrillDownComponentFilled()
        {
        }

        protected virtual void SetViewHeight()
        {
        }

        protected virtual void AddDrillDownView(IView view)
        {
        }

        /// <summary>
        /// Static, so it can fill a lookup editor without a view instance.
        /// </summary>
        public static void FillLookUpEdit(RepositoryItemLookUpEditBase lookUp, List<EnumValue> enumValueList)
        {
        }

        private void DrillDownViewChangePresentationStyle(object sender, PresentationStyleArgs e)
        {
        }

        private void OnDrillDown(object sender, EventArgs e)
        {
        }

        private void splitContainerControl_SplitterPositionChanged(object sender, EventArgs e)
        {
        }

        private void BasicViewLeave(object sender, EventArgs e)
        {
        }

        public string GetDockStateFileName()
        {
            return null;
        }

        public string GetDockStateDrillDown()
        {
            return null;
        }

        /// <summary>
        /// Internal virtual, so it can be overridden only by classes in the same assembly.
        /// </summary>
        internal virtual void DrillDownViewCloseDrillDown(object sender, EventArgs e)
        {
        }

        protected void ExecuteCommandByName(string key)
        {
        }

        private void BtnItemInsertItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void BtnItemEditItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void BtnItemDeleteItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void BtnItemDrillDownItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void BtnItemCopyItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void BtnItemCutItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void BtnItemPasteItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void ButtonHandlerItemClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Static and private, so it reads nothing from the view's own state and is used only
        /// inside this class.
        /// </summary>
        private static object[] GetCommandParameters(IWindsorContainer container)
        {
            return null;
        }

        /// <summary>
        /// Standard dispose pattern. When disposing is true the call came from Dispose(), so the
        /// managed components can be freed. When it is false, managed objects must not be touched.
        /// base.Dispose runs in both cases so the control's window handle is released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The designer-generated setup method. Edits made here by hand may be overwritten by the
        /// Windows Forms designer.
        /// </summary>
        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Explicit interface implementation, reachable only through an IView reference. Calling
        /// Show() on a BasicView or Control reference runs Control.Show instead.
        /// </summary>
        void IView.Show()
        {
        }
    }
}
