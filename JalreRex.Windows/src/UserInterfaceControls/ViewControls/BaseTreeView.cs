/*
 * Wraps a DevExpress TreeList, the designer-built treeListControl, as a BaseColumnView that adds
 * tree-specific behaviour: it relays the tree's cell-change, validation, mouse, key and popup-menu
 * events into the base view's hooks, and it replaces the column-header menu with the view's own
 * command-bound items. InitViewPresentation loads the layout through a TreePresentationService,
 * and Dispose pushes the control's layout back under the same ViewPresentationKey. A
 * DxTreeListState from TreeListStateService can save and restore tree state by name and project.
 * The remaining members read the tree out as selected records, visible "Oid" values, tab-separated
 * text, and DataTables built from the visible columns and filled either from the whole tree
 * (through TreeList node operations) or from the current selection. Both constructors must run
 * InitializeComponent before touching treeListControl, and they create the menu items that
 * InitCommandProvider and the popup handler later use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.ViewInfo;
using DevExpress.XtraBars;
using JalreRex.Commons.Services;
using JalreRex.Presentation;
using JalreRex.Windows.Commands;
using JalreRex.Windows.UserInterfaceControls.BuscarDialog;
using JalreRex.Windows.Views;
using JalreRex.Windows.Views.DataTransfer;

namespace JalreRex.Windows.UserInterfaceControls.ViewControls
{
    /// <summary>
    /// Subclasses customise the view through the virtual hooks OnPresentationApplied,
    /// OnBeforeSavePresentation, OnColumnPanelHeightChanged and BaseTreeViewLeave, the overridable
    /// state and menu methods, and CanShowFormatRow; callers reach the tree itself through the
    /// read-only TreeListControl property.
    /// </summary>
    public class BaseTreeView : BaseColumnView, IActiveTextEditorInfo, ITreeView, IColumnsView
    {
        /// <summary>
        /// Backing value for decimalesCantidad, passed unchanged to the TreeListControl2DataTable
        /// and TreeListDictionaryDistribuciones operations when tables are built.
        /// </summary>
        private int decimales;
        private System.ComponentModel.IContainer components;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraBars.BarButtonItem buttonItemEditorDeFiltros;
        private DevExpress.XtraBars.BarButtonItem buttonItemQuitarFiltros;
        /// <summary>
        /// Stays null until InitTreeState runs; until then SaveTreeState(), LoadTreeState and
        /// ClearTreeState do nothing.
        /// </summary>
        private DxTreeListState treeListState;
        private bool NodosEstanSeleccionados=false;

        /// <summary>
        /// Both constructors create these items. InitCommandProvider binds them to global commands
        /// and TreeListControlShowTreeListMenu inserts them into the header menu, so they are
        /// reused on every popup rather than rebuilt.
        /// </summary>
        protected DevExpress.Utils.Menu.DXMenuItem menuItemClearFilter;
        protected DevExpress.Utils.Menu.DXMenuItem menuItemShowFilterEditor;
        protected DevExpress.Utils.Menu.DXMenuItem menuItemGridColumnCustomization;
        protected DevExpress.Utils.Menu.DXMenuItem menuItemGridBestFitAllColumns;
        protected DevExpress.Utils.Menu.DXMenuItem menuItemFiltrosAutomaticos;
        protected DevExpress.Utils.Menu.DXMenuItem menuItemPanelFilter;
        protected DevExpress.Utils.Menu.DXMenuItem menuItemOrdenAscendente;
        protected DevExpress.Utils.Menu.DXMenuItem menuItemOrdenDescendente;
        protected DevExpress.Utils.Menu.DXMenuItem menuItemGridGroupPanel;

        /// <summary>
        /// Created by InitializeComponent and bound there to bindingSource; every member of the
        /// view works through this instance.
        /// </summary>
        protected JalreRex.Windows.UserInterfaceControls.ViewControls.JalreRexTreeControl treeListControl;
        /// <summary>
        /// Holds the designer's show mode (MouseDownFocused), so TreeListControlMouseDown can
        /// restore it after switching to Default for clicks in the auto-filter row.
        /// </summary>
        private DevExpress.XtraTreeList.TreeListEditorShowMode editorShowMode;
        /// <summary>
        /// Created lazily by InitMultiLineBehavior and disabled in Dispose; it stays null if
        /// presentation was never initialised.
        /// </summary>
        protected TreeListAutoHeightHelper treeListAutoHeightHelper;

        /// <summary>
        /// Wires every tree and binding handler. Unlike BaseTreeView(bool), this constructor also
        /// subscribes DoubleClick, so only views built this way open the presentation dialog from a
        /// header double click.
        /// </summary>
        public BaseTreeView()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because treeListControl does not exist before it.
            editorShowMode = treeListControl.OptionsBehavior.EditorShowMode;

            menuItemClearFilter = new DevExpress.Utils.Menu.DXMenuItem();
            menuItemShowFilterEditor = new DevExpress.Utils.Menu.DXMenuItem();
            menuItemGridColumnCustomization = new DevExpress.Utils.Menu.DXMenuItem();
            menuItemGridBestFitAllColumns = new DevExpress.Utils.Menu.DXMenuItem();
            menuItemFiltrosAutomaticos = new DevExpress.Utils.Menu.DXMenuItem();
            menuItemPanelFilter = new DevExpress.Utils.Menu.DXMenuItem();
            menuItemOrdenDescendente = new DevExpress.Utils.Menu.DXMenuItem();
            menuItemOrdenAscendente = new DevExpress.Utils.Menu.DXMenuItem();
            menuItemGridGroupPanel = new DevExpress.Utils.Menu.DXMenuItem();

            treeListControl.MouseDown += TreeListControlMouseDown;
            treeListControl.KeyUp += TreeListControlKeyUp;
            treeListControl.CellValueChanged += TreeListControlCellValueChanged;
            treeListControl.ValidateNode += TreeListControlValidateNode;
            
            // BindingSourceListChanged forwards only ItemChanged notifications, so adds, removals
            // and resets on the bound list raise nothing here.
            bindingSource.ListChanged += BindingSourceListChanged;
            
            treeListControl.PopupMenuShowing += TreeListControlShowTreeListMenu;

            treeListControl.DoubleClick += TreeListControlDoubleClick;
        }

        /// <summary>
        /// DoubleClick carries no coordinates, so the hit test uses the current mouse position
        /// converted to client coordinates. A double click on any column area records the column
        /// name, but only a click on a header (HitInfoType.Column) opens the presentation, and only
        /// when ViewController is an IBusinessViewController.
        /// </summary>
        private void TreeListControlDoubleClick(object sender, EventArgs e)
        {
            var tree = sender as TreeList;
            if(tree == null){
                return;
            }
            var treeListHitInfo = tree.CalcHitInfo(tree.PointToClient(Control.MousePosition));
            if (treeListHitInfo.Column != null)
            {
                selectedColumnHeaderName = treeListHitInfo.Column.Name;
            }

            if (treeListHitInfo.HitInfoType != DevExpress.XtraTreeList.HitInfoType.Column){
                return;
            }

            var controller = ViewController as IBusinessViewController;
            if(controller != null)
                controller.ShowViewPresentation();
        }

        /// <summary>
        /// With iniciarEventos false, only the menu items are created and none of the mouse, key,
        /// cell, validation, list or popup handlers below are attached. The handlers that
        /// InitializeComponent wires (ShownEditor, NodeCellStyle, CustomDrawNodeIndicator, MouseUp,
        /// DataSourceChanged, tooltip, Leave) are attached either way, and DoubleClick is never
        /// attached by this constructor.
        /// </summary>
        public BaseTreeView(bool iniciarEventos)
        {
            NodosEstanSeleccionados = false;
            InitializeComponent();
            editorShowMode = treeListControl.OptionsBehavior.EditorShowMode;

            menuItemClearFilter = new DevExpress.Utils.Menu.DXMenuItem();
            menuItemShowFilterEditor = new DevExpress.Utils.Menu.DXMenuItem();
            menuItemGridColumnCustomization = new DevExpress.Utils.Menu.DXMenuItem();
            menuItemGridBestFitAllColumns = new DevExpress.Utils.Menu.DXMenuItem();
            menuItemFiltrosAutomaticos = new DevExpress.Utils.Menu.DXMenuItem();
            menuItemPanelFilter = new DevExpress.Utils.Menu.DXMenuItem();
            menuItemOrdenAscendente = new DevExpress.Utils.Menu.DXMenuItem();
            menuItemOrdenDescendente = new DevExpress.Utils.Menu.DXMenuItem();
            menuItemGridGroupPanel = new DevExpress.Utils.Menu.DXMenuItem();

            if (!iniciarEventos)
            {
                return;
            }

            treeListControl.MouseDown += TreeListControlMouseDown;
            treeListControl.KeyUp += TreeListControlKeyUp;
            treeListControl.CellValueChanged += TreeListControlCellValueChanged;
            treeListControl.ValidateNode += TreeListControlValidateNode;

            bindingSource.ListChanged += BindingSourceListChanged;

            treeListControl.PopupMenuShowing += TreeListControlShowTreeListMenu;
        }

        /// <summary>
        /// Always false here; a subclass overrides it to report that it can show a format row.
        /// </summary>
        public virtual bool CanShowFormatRow
        {
            get { return false; }
        }

        public bool AutoFocusNewNode
        {
            get
            {
                return treeListControl.OptionsBehavior.AutoFocusNewNode;
            }
            set
            {
                treeListControl.OptionsBehavior.AutoFocusNewNode = value;
            }
        }

        /// <summary>
        /// Reports the tree's own filter state, whether it comes from the auto-filter row, the find
        /// panel or the filter editor.
        /// </summary>
        public bool Filtered
        {
            get { return treeListControl.Filtered; }
        }

        /// <summary>
        /// Runs after the base layout, so the custom columns are rebuilt on top of whatever the
        /// base has set up.
        /// </summary>
        public override void InitViewLayout()
        {
            base.InitViewLayout();

            CreateCustomColumns();
        }

        /// <summary>
        /// The handlers are subscribed before ApplyPresentation, so if applying the layout raises
        /// PresentationApplied, OnPresentationApplied already sees the initial layout.
        /// InitMultiLineBehavior runs last, against the applied columns.
        /// </summary>
        public override void InitViewPresentation()
        {
            base.InitViewPresentation();
            PresentationService = new TreePresentationService(treeListControl, ViewController.ProjectContext.ProjectSessionId,
                OpusViewDescriptor, FieldNameConceptoCompare, ValueConceptoCompare, FieldNameNivelCompare,
                ProjectConstants.PresentationDefaultPath);
            PresentationService.PresentationApplied += PresentationService_PresentationApplied;
            PresentationService.BeforeSavePresentation += PresentationService_BeforeSavePresentation;
            // Dispose later calls UpdatePresentationFromControl with this same key, so the layout
            // loaded here is the one written back.
            PresentationService.ApplyPresentation(ViewPresentationKey);
            InitMultiLineBehavior();
        }

        private void PresentationService_BeforeSavePresentation(object sender, PresentationEventArgs e)
        {
            OnBeforeSavePresentation(e.Presentation);
        }

        /// <summary>
        /// Empty hook called just before the presentation service saves; a subclass can adjust the
        /// presentation object here.
        /// </summary>
        public virtual void OnBeforeSavePresentation(ControlPresentation presentation)
        {

        }

        private void PresentationService_PresentationApplied(object sender, PresentationEventArgs e)
        {
            OnPresentationApplied(e.Presentation);
        }

        /// <summary>
        /// Empty hook called after the service has applied a presentation to the tree.
        /// </summary>
        public virtual void OnPresentationApplied(ControlPresentation presentation)
        {

        }

        public void InitMultiLineBehavior()
        {
            if(treeListAutoHeightHelper == null){
                // The tree's painter must be a JalrerexTreeListPainter, or this cast yields null.
                // The null check makes the helper be created and subscribed only once, however
                // often this is called.
                treeListAutoHeightHelper = new TreeListAutoHeightHelper(treeListControl, (TreeListControl.Painter as JalrerexTreeListPainter).JalrerexElementPainters);
                // The handler is attached before auto height is enabled, so a height change raised
                // while enabling still reaches OnColumnPanelHeightChanged.
                treeListAutoHeightHelper.ColumnPanelHeightChanged += helper_ColumnPanelHeightChanged;
                treeListAutoHeightHelper.EnableColumnPanelAutoHeight();
            }
        }

        void helper_ColumnPanelHeightChanged(object sender, EventArgs e)
        {
            OnColumnPanelHeightChanged();
        }

        /// <summary>
        /// Empty hook raised when the helper changes the column header panel height.
        /// </summary>
        protected virtual void OnColumnPanelHeightChanged()
        {
            
        }
        
        /// <summary>
        /// Persists the current treeListState under the given name and project. The state is null
        /// until InitTreeState has run.
        /// </summary>
        public virtual void SaveTreeState(string name, string projectId)
        {
            TreeListStateService.Save(name, projectId, treeListState);
        }

        /// <summary>
        /// Asks the state object to capture the tree's current state; nothing is written through
        /// TreeListStateService here.
        /// </summary>
        public virtual void SaveTreeState()
        {
            if(treeListState != null){
                treeListState.SaveState();
            }
        }

        public virtual void LoadTreeState()
        {
            if(treeListState != null){
                treeListState.LoadState();
            }
        }

        /// <summary>
        /// Either creates a fresh state bound to this tree, or takes a stored one, clears its
        /// selection, re-points it at this tree, renames it and loads it. TreeList must be assigned
        /// before LoadTreeState, because LoadState applies the state to that tree. A fresh state is
        /// not loaded.
        /// </summary>
        public virtual void InitTreeState(string name, string projectId){
            treeListState = TreeListStateService.Load(name, projectId);
            if (treeListState == null){
                treeListState = new DxTreeListState(treeListControl){Name = name};
            } else{
                // Clearing first means the stored state brings no selection into the tree when it
                // is loaded below.
                treeListState.ClearSelection();
                treeListState.TreeList = treeListControl;
                treeListState.Name = name;
                LoadTreeState();
            }
        }

        public virtual void ClearTreeState(){
            if(treeListState != null){
                treeListState.Clear();
            }
        }

        public void RefreshTreeDataSource()
        {
            treeListControl.RefreshDataSource();
        }

        /// <summary>
        /// Looks the node up by its key field value, not by node Id; an oid with no matching node
        /// is ignored.
        /// </summary>
        public void RemoveTreeRow(int oid){
            var row = treeListControl.FindNodeByKeyID(oid);
            if (row != null){
                treeListControl.DeleteNode(row);
            }
        }

        public void BestFitColumns(){
            treeListControl.BestFitColumns();
        }

        /// <summary>
        /// ColumnsCustomization must run first because it opens the customization form that the
        /// following lines style. The default look and feel is turned off so the forced "Blue"
        /// skin, the light blue list background, the Spanish caption and the 350-pixel width take
        /// effect.
        /// </summary>
        public void ShowColumnChooser(){
            treeListControl.ColumnsCustomization();
            treeListControl.CustomizationForm.AutoScroll = false;
            
            treeListControl.CustomizationForm.LookAndFeel.SkinName = "Blue";
            treeListControl.CustomizationForm.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
            treeListControl.CustomizationForm.LookAndFeel.UseDefaultLookAndFeel = false;
            treeListControl.CustomizationForm.LookAndFeel.UseWindowsXPTheme = false;

            treeListControl.CustomizationForm.ActiveListBox.BackColor = Color.FromArgb(226, 238, 255);

            treeListControl.CustomizationForm.Text = "Arrastre la columna que desea ver en el encabezado";
            treeListControl.CustomizationForm.Width = 350;
        }

        public void ShowFilterEditor(){
            treeListControl.ShowFilterEditor(null);
        }

        public void ClearFilter(){
        }

        /// <summary>
        /// Node menus and right clicks over a node are left alone, and Summary menus keep their
        /// items. Every other menu, including Column menus after the hiding loop below, is emptied
        /// and refilled with the view's ten entries. A header hit also records
        /// selectedColumnHeaderName, the same field DoubleClick sets.
        /// </summary>
        protected virtual void TreeListControlShowTreeListMenu(object sender, DevExpress.XtraTreeList.PopupMenuShowingEventArgs e){
            if (e.Menu == null || e.Menu.MenuType == TreeListMenuType.Node){
                return;
            }

            TreeListHitInfo treeListHitInfo = treeListControl.CalcHitInfo(e.Point);
            
            if (treeListHitInfo.Node != null)
                return;

            if (treeListHitInfo.HitInfoType == HitInfoType.Column)
            {
                // The hit type Column guarantees a header here, so Column is read without a null
                // check.
                selectedColumnHeaderName = treeListHitInfo.Column.Name;
            }
             
            if (e.Menu.MenuType == TreeListMenuType.Column){
                // Remueve las operaciones relacionadas con los totales  de columnas
                var subMenu = e.Menu as TreeListColumnMenu;
                if (subMenu != null)
                {
                    //Para las columnas que son checbox y no estan flotadas al lado izquierdo el menu de columnas aparecia feo.
                    //Asi se observaba horrible:
                    //Oculta columna
                    //-------------
                    //Formato de columna...
                    //Filtros automaticos
                    //Editor de filtros
                    //Quitar filtros
                    //-------------
                    //Ahora asi se mira:
                    //Oculta columna
                    //Formato de columna...
                    //Filtros automaticos
                    //Editor de filtros
                    //Quitar filtros
                    subMenu.Items[0].BeginGroup = true;
                    // Built-in items are matched by their TreeListStringId tag; items whose tag is
                    // anything else keep their visibility.
                    foreach (DevExpress.Utils.Menu.DXMenuItem item in subMenu.Items)
                    {
                        if (item.Tag is DevExpress.XtraTreeList.Localization.TreeListStringId){
                            var tag = (DevExpress.XtraTreeList.Localization.TreeListStringId) item.Tag;
                            if (tag == DevExpress.XtraTreeList.Localization.TreeListStringId.MenuColumnAutoFilterRowHide ||
                                tag == DevExpress.XtraTreeList.Localization.TreeListStringId.MenuColumnFilterEditor ||
                                tag == DevExpress.XtraTreeList.Localization.TreeListStringId.MenuColumnColumnCustomization ||
                                tag == DevExpress.XtraTreeList.Localization.TreeListStringId.MenuColumnBestFit)
                            {
                                item.Visible = false;
                            }
                        }
                    }
                }
            }

            if (e.Menu.MenuType == TreeListMenuType.Summary){
                return;
            }

            // Clearing removes the menu's built-in entries, including any hidden by the loop
            // above, before the shared items are inserted.
            e.Menu.Items.Clear();
            // Desactiva opciones
            menuItemShowFilterEditor.BeginGroup = true;
            // BeginGroup draws a separator above the item. The flags are set again on every popup
            // because these item instances are shared across menus.
            menuItemMantenerSubvistas.BeginGroup = true;
            menuItemGridGroupPanel.BeginGroup = true;
            menuItemGridColumnCustomization.BeginGroup = true;
            menuItemClearFilter.BeginGroup = true;
            menuItemOrdenAscendente.BeginGroup = true;

            // Inserta las opciones
            e.Menu.Items.Insert(0, menuItemFormatoDeVista);
            // The list is empty after Clear, so inserting at 0 through 9 gives exactly this order,
            // with menuItemFormatoDeVista first.
            e.Menu.Items.Insert(1, menuItemMantenerSubvistas);
            e.Menu.Items.Insert(2, menuItemGridColumnCustomization);
            e.Menu.Items.Insert(3, menuItemGridBestFitAllColumns);
            e.Menu.Items.Insert(4, menuItemGridGroupPanel);
            e.Menu.Items.Insert(5, menuItemShowFilterEditor);
            e.Menu.Items.Insert(6, menuItemFiltrosAutomaticos);
            e.Menu.Items.Insert(7, menuItemPanelFilter);
            e.Menu.Items.Insert(8, menuItemOrdenAscendente);
            e.Menu.Items.Insert(9, menuItemOrdenDescendente);
        }

        /// <summary>
        /// Runs the base setup first, then binds eight of the menu items to their global command
        /// keys, so their clicks and states come from the command provider rather than from
        /// handlers here.
        /// </summary>
        protected override void InitCommandProvider()
        {
            base.InitCommandProvider();
            commandProvider.AttachCommandTarget(menuItemShowFilterEditor, GlobalCommandKeys.ShowViewFilterEditorCommand);
            commandProvider.AttachCommandTarget(menuItemGridBestFitAllColumns, GlobalCommandKeys.ColumnsBestFitCommand);
            commandProvider.AttachCommandTarget(menuItemGridColumnCustomization, GlobalCommandKeys.ShowColumnChooserCommand);
            commandProvider.AttachCommandTarget(menuItemFiltrosAutomaticos, GlobalCommandKeys.MostrarFiltrosAutomaticosCommand);
            commandProvider.AttachCommandTarget(menuItemPanelFilter, GlobalCommandKeys.MostrarPanelFilterCommand);
            commandProvider.AttachCommandTarget(menuItemOrdenAscendente, GlobalCommandKeys.OrdenarAscendenteCommand);
            commandProvider.AttachCommandTarget(menuItemOrdenDescendente, GlobalCommandKeys.OrdenarDescendenteCommand);
            commandProvider.AttachCommandTarget(menuItemGridGroupPanel, GlobalCommandKeys.ShowGridGroupPanelCommand);
        }

        /// <summary>
        /// Changes without a column are dropped. RowIndex carries node.Id, which other members here
        /// use as the index of the record in the bound list (see GetVisibleNodes), and
        /// NodeVisibleIndex carries the node's position among the visible rows.
        /// </summary>
        private void TreeListControlCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column == null){
                return;
            }

            OnCellValueChanged(new ViewCellValueChangedEventArgs
                                   {
                                       Field = e.Column.FieldName,
                                       RowIndex = e.Node.Id,
                                       NodeVisibleIndex = treeListControl.GetVisibleIndexByNode(e.Node),
                                       Value = e.Value
                                   });
        }

        /// <summary>
        /// The tree's own verdict and message go in, subscribers of OnValidateItem may change them,
        /// and the results are copied back, so the tree acts on the view's decision about the
        /// edited node.
        /// </summary>
        private void TreeListControlValidateNode(object sender, ValidateNodeEventArgs e)
        {
            var validateItemEventArgs = new ValidateItemEventArgs(e.Valid, e.Node, e.ErrorText);
            OnValidateItem(validateItemEventArgs);
            e.Valid = validateItemEventArgs.IsValid;
            e.ErrorText = validateItemEventArgs.ErrorText;
        }

        private void BindingSourceListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged){
                OnItemUpdated(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Opens the view popup for the Apps (context menu) key at point (1,1), the tree's top-left
        /// corner, since a key event has no mouse position.
        /// </summary>
        private void TreeListControlKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Apps)
            {
                ShowViewPopup(treeListControl, new Point(1,1));
            }
        }

        /// <summary>
        /// A click in the auto-filter row switches to the Default show mode and returns before
        /// focus and selection handling; any other click restores the designer mode. A right click
        /// on a node that is not yet selected makes it the only selection before the popup, so the
        /// menu acts on it, while a right click inside a multi-selection keeps it. A left click
        /// behind the last header toggles select-all.
        /// </summary>
        private void TreeListControlMouseDown(object sender, MouseEventArgs e)
        {
            TreeListHitInfo hitInfo = treeListControl.CalcHitInfo(e.Location);
            if (hitInfo == null){
                return;
            }

            if (hitInfo.Node != null && hitInfo.Node is TreeListAutoFilterNode){
                treeListControl.OptionsBehavior.EditorShowMode = TreeListEditorShowMode.Default;
                return;
            } else{
                treeListControl.OptionsBehavior.EditorShowMode = editorShowMode;
            }

            treeListControl.Focus();

            if (e.Button == MouseButtons.Right && IsValidAreaForViewPopup(hitInfo)){
                if (hitInfo.Node != null &&
                    treeListControl.Selection.Contains(hitInfo.Node) == false){
                    treeListControl.Selection.Clear();
                    treeListControl.SetFocusedNode(hitInfo.Node);
                    treeListControl.Selection.Add(hitInfo.Node);
                }
                ShowViewPopup(treeListControl, e.Location);
            }
            else if (e.Button == MouseButtons.Left &&
                     hitInfo.HitInfoType == HitInfoType.BehindColumn)
            {
                // For example, with 5 nodes: if all 5 are selected the selection is cleared; if 3
                // are selected, all 5 become selected.
                if (treeListControl.Selection.Count == treeListControl.AllNodesCount)
                {
                    treeListControl.Selection.Clear();
                }
                else
                {
                    SelectAllItems();
                }
            }
        }

        /// <summary>
        /// A plain left click on a cell, with no Ctrl or Shift, collapses any multi-selection to
        /// the focused node; with a modifier held the selection built by the tree is kept.
        /// </summary>
        private void TreeListControlMouseUp(object sender, MouseEventArgs e)
        {
            TreeListHitInfo hitInfo = treeListControl.CalcHitInfo(e.Location);
            if (hitInfo == null)
            {
                return;
            }

            if (hitInfo.HitInfoType == HitInfoType.Cell && e.Button == MouseButtons.Left && Control.ModifierKeys == Keys.None)
            {               
                    treeListControl.Selection.Clear();
                    if (treeListControl.FocusedNode != null)
                    {
                        treeListControl.Selection.Add(treeListControl.FocusedNode);
                    }                
            }
        }

        /// <summary>
        /// Right clicks on headers, the filter row and other chrome fall outside these areas and
        /// never open the view popup.
        /// </summary>
        private bool IsValidAreaForViewPopup(TreeListHitInfo treeListHitInfo)
        {
            return (treeListHitInfo.HitInfoType == HitInfoType.Empty ||
                    treeListHitInfo.HitInfoType == HitInfoType.StateImage ||
                    treeListHitInfo.HitInfoType == HitInfoType.SelectImage ||
                    treeListHitInfo.HitInfoType == HitInfoType.Cell ||
                    treeListHitInfo.HitInfoType == HitInfoType.RowIndicator ||
                    treeListHitInfo.HitInfoType == HitInfoType.Row);
        }

        /// <summary>
        /// The tree binds to bindingSource, not to dataSource directly; the arguments reach it only
        /// through base.BindDataSource. The BeginUpdate/EndUpdate pair holds repainting until the
        /// rebinding is done.
        /// </summary>
        public override void BindDataSource(object dataSource, string dataMember)
        {
            treeListControl.BeginUpdate();

            base.BindDataSource(dataSource, dataMember);
            treeListControl.DataSource = bindingSource;

            treeListControl.EndUpdate();
        }

        /// <summary>
        /// PostEditor first moves the active editor's value into the cell, and EndCurrentEdit then
        /// commits the node's edit to the data source; swapping the two would leave the editor's
        /// value uncommitted.
        /// </summary>
        public override void PostPendingChanges()
        {
            treeListControl.PostEditor();
            treeListControl.EndCurrentEdit();
        }

        /// <summary>
        /// Must be paired with EndDataSourceUpdate, because the tree stops repainting between the
        /// two calls.
        /// </summary>
        public override void BeginDataSourceUpdate()
        {
            treeListControl.BeginUpdate();
        }

        public override void EndDataSourceUpdate()
        {
            treeListControl.EndUpdate();
        }

        /// <summary>
        /// Pairs with EndListChange; the tree holds list-change processing in between.
        /// </summary>
        public void BeginListChange(){
            treeListControl.BeginListChanged();
        }

        public void EndListChange(){
            treeListControl.EndListChanged();
        }

        /// <summary>
        /// Does nothing without ViewCustomTypeInfo. Clearing before creating means a repeated call,
        /// such as another InitViewLayout, rebuilds the custom columns rather than adding a second
        /// copy.
        /// </summary>
        public override void CreateCustomColumns()
        {
            if (ViewContext.ViewCustomTypeInfo != null){
                var builder = new XtraTreeListColumnBuilder(ViewContext.ViewCustomTypeInfo, treeListControl);
                builder.ClearCustomColumns();
                builder.CreateCustomColumns();
            }
        }

        /// <summary>
        /// The operation walks every node, collapsed ones included, and the collected nodes replace
        /// the selection in a single Set call.
        /// </summary>
        public override void SelectAllItems()
        {
            var operation = new SelectAllNodesOperation();
            treeListControl.NodesIterator.DoOperation(operation);
            treeListControl.Selection.Set(operation.SelectedNodes);
        }

        public void EnableBindngSourceListChange(bool enable){
            EnableBindingSourceListChange = enable;
        }

        /// <summary>
        /// Returns a boxed -1 when no node is focused, otherwise the focused node's key field
        /// value. The setter assigns whatever FindNodeByKeyID returns, including null for an
        /// unknown key.
        /// </summary>
        public object FocusedKeyId
        {
            get
            {
                if (TreeListControl.FocusedNode == null){
                    return -1;
                }
                return TreeListControl.FocusedNode.GetValue(TreeListControl.KeyFieldName);
            }
            set
            {
                TreeListControl.FocusedNode =
                    TreeListControl.FindNodeByKeyID(value);
            }
        }

        /// <summary>
        /// After the base selects the item, focus moves to the first selected node. If the base
        /// selection is empty, focus is left unchanged.
        /// </summary>
        public override void SetFocusedItem<T>(T item)
        {
            base.SetFocusedItem(item);

            if (treeListControl.Selection.Count > 0){
                treeListControl.SetFocusedNode(treeListControl.Selection[0]);
            }
        }

        /// <summary>
        /// Works with the column's Name, not its FieldName (ObtenerFucusFieldName returns the
        /// FieldName). It returns an empty string at design time or when no column has focus, and
        /// the setter ignores names that match no column.
        /// </summary>
        public override string FocusedColumn
        {
            get
            {
                if (DesignMode){
                    return string.Empty;
                }
                if (treeListControl.FocusedColumn != null)
                {
                    return treeListControl.FocusedColumn.Name;
                }

                return String.Empty;
            }
            set {
                var column = treeListControl.Columns.ColumnByName(value);
                if (column != null){
                    treeListControl.FocusedColumn = column;
                }
            }
        }

        /// <summary>
        /// Returns the data record of the bottom visible node, or null when no node is visible.
        /// </summary>
        public object GetLastVisibleDataRecord(){
            TreeListNode node = GetLastVisibleNode();
            if (node != null) {
                return TreeListControl.GetDataRecordByNode(node);
            }
            return null;
        }

        /// <summary>
        /// NextVisibleNode passes over children of collapsed nodes, so the walk visits only rows on
        /// screen, one step per visible row.
        /// </summary>
        public TreeListNode GetLastVisibleNode(){
            // Walks from the first visible node through the next visible nodes and takes the last.
            var node = TreeListControl.GetNodeByVisibleIndex(0);
            while (node != null && node.NextVisibleNode != null)
                node = node.NextVisibleNode;
            return node;
        }

        /// <summary>
        /// Walks from the first root node through NextVisibleNode and reads "Oid" from
        /// bindingSource[node.Id], which must be a DataRowView. Each value is followed by a comma,
        /// so visible rows with Oid 4, 7 and 9 give "4,7,9,". The tree must hold at least one root
        /// node.
        /// </summary>
        public string GetVisibleNodes()
        {
            var nodes = treeListControl.Nodes[0].Nodes.Count;
            DevExpress.XtraTreeList.Nodes.TreeListNode node = treeListControl.Nodes[0];
            DataRowView dr = (DataRowView)bindingSource[node.Id];
            string sNodos = dr["Oid"] + ",";

            if (treeListControl.Nodes[0].NextVisibleNode == null) return sNodos;
            int i = 0;
            bool esUltimo = false;
            while (!esUltimo)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode nextNode = node.NextVisibleNode;

                if (nextNode != null)
                {
                    dr = (DataRowView)bindingSource[nextNode.Id];
                    sNodos = sNodos + dr["Oid"] + ",";
                    i++;
                    node = nextNode;
                }
                else
                {
                    esUltimo = true;
                }
            }

            return sNodos;
        }

        /// <summary>
        /// Same walk as GetVisibleNodes, but reads "Oid" straight from each node's cell and unboxes
        /// it to int, giving a list in visible order, such as [4, 7, 9]. The first root node must
        /// exist and have an int "Oid".
        /// </summary>
        public IList<int> ObtenerNodosVisibles()
        {
            IList<int> nodosIdList = new List<int>();
            DevExpress.XtraTreeList.Nodes.TreeListNode node = treeListControl.Nodes[0];
            nodosIdList.Add((int)node["Oid"]);

            if (treeListControl.Nodes[0].NextVisibleNode == null) return nodosIdList;

            bool esUltimo = false;
            while (!esUltimo)
            {
                DevExpress.XtraTreeList.Nodes.TreeListNode nextNode = node.NextVisibleNode;

                if (nextNode != null)
                {
                    nodosIdList.Add((int)nextNode["Oid"]);
                    node = nextNode;
                }
                else
                {
                    esUltimo = true;
                }
            }

            return nodosIdList;
        }

        /// <summary>
        /// Returns null, not an empty array, when nothing is selected. Items follow the Selection
        /// order and each record is cast to T.
        /// </summary>
        public override T[] GetSelectedItems<T>()
        {
            var selection = treeListControl.Selection;
            if (selection.Count > 0){
                var items = new T[selection.Count];
                int i = 0;
                foreach (TreeListNode node in selection){
                    items[i++] = (T) treeListControl.GetDataRecordByNode(node);
                }
                return items;
            }
            return null;
        }
        /// <summary>
        /// Returns every node's record, selected or not, by looking up node Ids 0 to
        /// AllNodesCount-1, so it relies on node Ids running contiguously from 0. It returns null
        /// for an empty tree.
        /// </summary>
        public override T[] GetSelectedAllItems<T>()
        {
            if (treeListControl.AllNodesCount > 0)
            {
                var items = new T[treeListControl.AllNodesCount];
                int j = 0;
                for (int i = 0; i < treeListControl.AllNodesCount; i++)
                {
                    var node = treeListControl.FindNodeByID(i);
                    items[j++] = (T)treeListControl.GetDataRecordByNode(node);
                }
                return items;
            }
            return null;
        }

        /// <summary>
        /// Keeps a selected node only when none of its ancestors is also selected. For example,
        /// with parent P, its child C and an unrelated D selected, the result holds the records of
        /// P and D. It returns null when nothing is kept.
        /// </summary>
        public T[] GetSelectedUniqueItems<T>()
        {
            var nodosSeleccionadosUnicos = new List<T>();
            foreach (TreeListNode node in treeListControl.Selection)
            {
                if (!NodoHasAsParentAny(treeListControl.Selection, node))
                {
                    nodosSeleccionadosUnicos.Add((T)treeListControl.GetDataRecordByNode(node));
                }
            }
            if (nodosSeleccionadosUnicos.Count > 0)
            {
                return nodosSeleccionadosUnicos.ToArray();
            }
            return null;
        }

        /// <summary>
        /// For each selected node, Execute adds the node itself, because DoLocalOperation walks
        /// only the child collection it is given. The single operation object gathers results from
        /// all selected subtrees into one list.
        /// </summary>
        public List<TreeListNode> GetSelectedAndIncludedVisibleNodes()
        {
            var operacionVisibles = new GetVisibleNodesListOperation();
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode nodoSeleccionado in ObtenerNodosSeleccionados())
            {
                operacionVisibles.Execute(nodoSeleccionado);
                treeListControl.NodesIterator.DoLocalOperation(operacionVisibles, nodoSeleccionado.Nodes);
            }
            return operacionVisibles.GetList();
        }

        /// <summary>
        /// Copies the live Selection into an array, so later changes to the selection do not alter
        /// what the caller holds.
        /// </summary>
        public TreeListNode[] ObtenerNodosSeleccionados()
        {
            var selection = new List<TreeListNode>();
            foreach (TreeListNode item in treeListControl.Selection){
                selection.Add(item);
            }
            return selection.ToArray();
        }

        /// <summary>
        /// Returns false for a null node and skips null entries. A node is never its own parent, so
        /// a list that contains the node itself does not count against it.
        /// </summary>
        public bool NodoHasAsParentAny(IEnumerable listaNodos, TreeListNode nodo)
        {
            if (nodo == null)
            {
                return false;
            }
            foreach(TreeListNode parentNodo in listaNodos)
            {
                if (parentNodo != null && nodo.HasAsParent(parentNodo))
                {
                    return true;
                }
            }
            
            return false;
        }

        /// <summary>
        /// Each item is located by its index in the bound IList, and that index is used as the node
        /// Id. Items not in the list, or with an index at or beyond AllNodesCount, are skipped.
        /// With no data source the method returns before clearing, so the current selection stays.
        /// </summary>
        public override void SetSelectedItems<T>(T[] items)
        {
            if (treeListControl.DataSource == null) return;

            treeListControl.Selection.Clear();
            IList list = treeListControl.DataSource as IList;
            foreach (var item in items){
                int index = list.IndexOf(item);
                if (index != -1 && index < treeListControl.AllNodesCount){
                    TreeListNode node = treeListControl.FindNodeByID(index);
                    treeListControl.Selection.Add(node);
                }
            }
        }

        public override int GetSelectedItemsCount()
        {
            return treeListControl.Selection.Count;
        }

        /// <summary>
        /// Produces one line per selected node, in Selection order, ending in "\r\n", with the
        /// visible columns separated by tabs and no tab after the last. Boolean columns print "Si"
        /// for true and "No" for false or a non-boolean value; other columns use display text. For
        /// example, columns Nombre and Activo on a node ("A", true) give "A\tSi\r\n".
        /// </summary>
        public override string GetSelectedItemsAsText()
        {
            string delimiter = "\t";
            string end = "\r\n";
            string temp = string.Empty;
            VisibleColumnsList columns = treeListControl.VisibleColumns;
            foreach (TreeListNode node in treeListControl.Selection)
            {
                foreach (TreeListColumn column in columns)
                {
                    if (column.ColumnType == typeof(Boolean)){
                        if (node.GetValue(column) is Boolean && (Boolean)node.GetValue(column)){
                            temp += "Si";
                        } else{
                            temp += "No";
                        }
                    } else{
                        var Text = node.GetDisplayText(column);
                        temp += Text;
                    }
                    if (columns.IndexOf(column) < columns.Count - 1){
                        temp += delimiter;
                    }
                }
                temp += end;
            }
            return temp;
        }

        public bool IsEditorActive
        {
            get
            {
                // PopupContainerEdit derives from TextEdit, so it is excluded before the TextEdit
                // test, which would otherwise count it as an active text editor.
                if (treeListControl.ActiveEditor is DevExpress.XtraEditors.PopupContainerEdit)
                {
                    return false;
                }
                else
                {
                    return (treeListControl.ActiveEditor is DevExpress.XtraEditors.TextEdit || IsFindEditorActive);
                }
            }
        }

        /// <summary>
        /// Looks for the find panel among the tree's child controls and reports whether its edit
        /// box is editing. It is false when the panel is hidden or not found.
        /// </summary>
        public bool IsFindEditorActive
        {
            get
            {
                if (treeListControl.FindPanelVisible)
                {
                    foreach (Control control in treeListControl.Controls)
                    {
                        if (control is DevExpress.XtraTreeList.FindControl)
                        {
                            return ((DevExpress.Utils.IFindPanel)control).FindEdit.IsEditorActive;
                        }
                    }
                    return false;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns null rather than an empty string when the active cell editor is not a TextEdit.
        /// Text selected in the find panel is not reported here.
        /// </summary>
        public string SelectedText
        {
            get
            {
                var editor = treeListControl.ActiveEditor as DevExpress.XtraEditors.TextEdit;

                if (editor == null)
                {
                    return null;
                }
                return editor.SelectedText;
            }
        }

        /// <summary>
        /// The find panel's editor takes precedence over the cell editor. SelectAll is done by
        /// setting the selection range over the whole text. The call does nothing when neither
        /// editor is available, and it ignores other operations.
        /// </summary>
        public void ExecuteActiveEditorOperation(DataTransferOperation operation)
        {
            DevExpress.XtraEditors.TextEdit editor = null;
            if (IsFindEditorActive)
            {
                editor = ObtenerFindEditorActive();
            }
            else
            {
                editor = treeListControl.ActiveEditor as DevExpress.XtraEditors.TextEdit;
            }
            if (editor == null)
            {
                return;
            }
            switch (operation)
            {
                case DataTransferOperation.Copy:
                    editor.Copy();
                    break;
                case DataTransferOperation.Cut:
                    editor.Cut();
                    break;
                case DataTransferOperation.Paste:
                    editor.Paste();
                    break;
                case DataTransferOperation.SelectAll:
                    editor.SelectionStart = 0;
                    editor.SelectionLength = editor.Text.Length;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns the find panel's edit box when the panel control is present among the tree's
        /// children, otherwise null.
        /// </summary>
        public DevExpress.XtraEditors.TextEdit ObtenerFindEditorActive()
        {
            foreach (Control control in treeListControl.Controls)
            {
                if (control is DevExpress.XtraTreeList.FindControl)
                {
                    return ((DevExpress.Utils.IFindPanel)control).FindEdit;
                }
            }
            return null;
        }

        public void CollapseAllNodes()
        {
            treeListControl.CollapseAll();
        }

        public void ExpandAllNodes()
        {
            treeListControl.ExpandAll();
        }

        /// <summary>
        /// Acts on the focused node only and does nothing when no node is focused.
        /// </summary>
        public virtual void CollapseNode()
        {
            if (treeListControl.FocusedNode == null) return;
            treeListControl.FocusedNode.Expanded = false;
        }

        public virtual void ExpandNode()
        {
            if (treeListControl.FocusedNode == null) return;
            treeListControl.FocusedNode.Expanded = true;
        }

        /// <summary>
        /// For each given node, Execute is applied to the node itself, then DoLocalOperation runs
        /// the same operation over its children. The operation's expander and operarHijos flags
        /// decide what happens to each.
        /// </summary>
        public void HacerOperacionSobreNodos(TreeListNode[] nodosSeleccionados, bool expander, bool operarHijos)
        {
            var operacion = new OperacionDeExpansionyColapsadoDeNodos(expander, operarHijos);
            foreach (TreeListNode node in nodosSeleccionados)
            {
                operacion.Execute(node);
                treeListControl.NodesIterator.DoLocalOperation(operacion, node.Nodes);
            }
        }

        /// <summary>
        /// Collapses the whole tree first, so after the operation runs with the given nivel, only
        /// what it expands under the given nodes is open.
        /// </summary>
        public void HacerOperacionSobreNodos(TreeListNode[] nodosSeleccionados, bool expander, bool operarHijos, int nivel)
        {
            var operacion = new OperacionDeExpansionyColapsadoDeNodos(expander, operarHijos, nivel);
            treeListControl.CollapseAll();
            foreach (TreeListNode node in nodosSeleccionados)
            {
                operacion.Execute(node);
                treeListControl.NodesIterator.DoLocalOperation(operacion, node.Nodes);
            }
        }

        /// <summary>
        /// Collapses everything, then walks every node so the operation, using the delegate,
        /// decides which nodes to expand.
        /// </summary>
        public void ExpandirResumenAgrupadores(CalculateEsAgrupadorDelegate calculateEsAgrupadorDelegate)
        {
            var operacion = new OperacionExpandirAgrupadores(calculateEsAgrupadorDelegate);
            treeListControl.CollapseAll();
            treeListControl.NodesIterator.DoOperation(operacion);
        }

        /// <summary>
        /// Looks the node up by key field value and casts its record to DataRowView; returns null
        /// when no node has that key.
        /// </summary>
        public DataRowView GetDataViewRowById(int id)
        {
            TreeListNode row = treeListControl.FindNodeByKeyID(id);
            if (row != null){
                return (DataRowView)treeListControl.GetDataRecordByNode(row);
            }
            return null;
        }

        public DevExpress.XtraTreeList.TreeList TreeListControl
        {
            get { return treeListControl; }
        }

        /// <summary>
        /// Supplies a tooltip only over the row indicator of a node whose Tag is set. It shows
        /// Tag+1 as a one-based number, so Tag 0 shows "1". The finally block always assigns
        /// e.Info, so every early return leaves it null and no tooltip appears.
        /// </summary>
        private void toolTipController_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl != treeListControl) { return; }

            DevExpress.Utils.ToolTipControlInfo info = null;

            try
            {
                DevExpress.XtraTreeList.TreeListHitInfo hInfo = treeListControl.CalcHitInfo(e.ControlMousePosition);
                if (hInfo.HitInfoType != DevExpress.XtraTreeList.HitInfoType.RowIndicator) { return; }
                if (hInfo.Node.Tag == null)
                {
                    return;
                }
                var vistaTag = (int)hInfo.Node.Tag;
                info = new DevExpress.Utils.ToolTipControlInfo(string.Empty, (vistaTag + 1).ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            finally
            {
                e.Info = info;
            }
        }

        /// <summary>
        /// Paints the same Tag+1 number that the tooltip shows, right-aligned in the indicator.
        /// Setting ImageIndex to -1 removes the indicator glyph on every node, including nodes
        /// without a Tag.
        /// </summary>
        private void TreeListControlCustomDrawNodeIndicator(object sender, DevExpress.XtraTreeList.CustomDrawNodeIndicatorEventArgs e)
        {
            DevExpress.Utils.Drawing.IndicatorObjectInfoArgs args = (DevExpress.Utils.Drawing.IndicatorObjectInfoArgs)e.ObjectArgs;
            if (e.Node.Tag != null) {
                e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
                var vistaTag = (int)e.Node.Tag;
                args.DisplayText = (vistaTag + 1).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            e.ImageIndex = -1;
        }
 
        /// <summary>
        /// Width is the pixel width of the row count's text plus 10 of padding; for 1,234 rows it
        /// is the width of "1234" in the tree font, plus 10.
        /// </summary>
        private int CalculaAnchoIndicator(System.Drawing.Graphics g)
        {
            return Convert.ToInt32(g.MeasureString(bindingSource.List.Count.ToString(), treeListControl.Font).Width) + 10;
        }

        /// <summary>
        /// Resizes the indicator whenever the binding source's data source changes, so the widest
        /// row number fits. Update repaints at once instead of waiting for the next paint message.
        /// </summary>
        private void BindingSourceDataSourceChanged(object sender, EventArgs e)
        {
            System.Drawing.Graphics g = treeListControl.CreateGraphics();
            treeListControl.IndicatorWidth = CalculaAnchoIndicator(g);
            treeListControl.Invalidate();
            treeListControl.Update();
        }

        public int decimalesCantidad
        {
            get { return this.decimales; }
            set { this.decimales = value; }
        }
        
        /// <summary>
        /// Columns come from the visible columns in visible order, taking their field name, caption
        /// and type. A table named "Master" also gets "Clave" captioned "Matriz" unless a visible
        /// column already uses that name. TreeListControl2DataTable then fills the rows from a walk
        /// over every node.
        /// </summary>
        public DataTable GetDataTableView(String tableName)
        {
            DataTable dt = new DataTable(tableName);
            int CountColumns = this.treeListControl.VisibleColumns.Count;

            for (int i = 0; i <= CountColumns - 1; i++)
            {
                dt.Columns.Add(treeListControl.GetColumnByVisibleIndex(i).FieldName);
                dt.Columns[i].Caption = treeListControl.GetColumnByVisibleIndex(i).Caption;
                dt.Columns[i].DataType = this.treeListControl.GetColumnByVisibleIndex(i).ColumnType;
            }
            // Only the exact table name "Master" gets the extra column; any other name gives a
            // table with the visible columns only.
            if (tableName == "Master" && !dt.Columns.Contains("Clave"))
            {
                dt.Columns.Add("Clave");
                dt.Columns["Clave"].Caption = "Matriz";
            }
            TreeListControl2DataTable operacion = new TreeListControl2DataTable(dt, this.treeListControl, this.decimalesCantidad);
            treeListControl.NodesIterator.DoOperation(operacion);
            return operacion.DataTable;
        }
   
        /// <summary>
        /// Has the same schema as GetDataTableView, but rows come only from selected nodes whose
        /// Visible is true, in Selection order. Decimal columns take the display text with "$"
        /// removed, or, when there is no "$", with "%" removed; so "$1,250.00" becomes "1,250.00"
        /// and "15%" becomes "15". Other columns copy the raw cell value.
        /// </summary>
        public DataTable GetDataTableViewSeleccionados(String tableName)
        {
            DataTable dt = new DataTable(tableName);
            int CountColumns = this.treeListControl.VisibleColumns.Count;
            
            for (int i = 0; i <= CountColumns - 1; i++)
            {
                treeListControl.GetColumnByVisibleIndex(i);
                dt.Columns.Add(treeListControl.GetColumnByVisibleIndex(i).FieldName);
                dt.Columns[i].Caption = treeListControl.GetColumnByVisibleIndex(i).Caption;
                dt.Columns[i].DataType = this.treeListControl.GetColumnByVisibleIndex(i).ColumnType;
            }
            if (tableName == "Master" && !dt.Columns.Contains("Clave"))
            {
                dt.Columns.Add("Clave");
                dt.Columns["Clave"].Caption = "Matriz";
            }
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in treeListControl.Selection)
            {
                if (node.Visible)
                {
                    DataRow dr = dt.NewRow();
                    foreach (DataColumn c in dt.Columns)
                    {
                        if (c.DataType == typeof(System.Decimal))
                        {
                            string v = node.GetDisplayText(c.ColumnName);
                            if (v.Contains("$"))
                            {
                                v = v.Replace("$", string.Empty);
                            }
                            else if (v.Contains("%"))
                            {
                                v = v.Replace("%", string.Empty);
                            }
                            dr[c.ColumnName] = v;
                        }
                        else
                        {
                            dr[c.ColumnName] = node[c.ColumnName];
                        }
                    }

                    // When a visible column is named FormulaCantidad, its cell is replaced by the
                    // string form of the record's "Cantidad" field, so the record must be a
                    // DataRowView that has that field.
                    if (dt.Columns.Contains("FormulaCantidad"))
                    {
                        DataRowView row = treeListControl.GetDataRecordByNode(node) as DataRowView;

                        if (row != null && row["Cantidad"] != null)
                            dr["FormulaCantidad"] = row["Cantidad"].ToString();
                    }
                    dt.Rows.Add(dr);
                }
            }
            return dt;
        }

        /// <summary>
        /// Builds only the schema of the visible columns; the table has no rows.
        /// </summary>
        public DataTable ObtenerDataTableColumnasVisibles(String tableName)
        {
            DataTable dt = new DataTable(tableName);
            int CountColumns = this.treeListControl.VisibleColumns.Count;

            for (int i = 0; i <= CountColumns - 1; i++)
            {
                dt.Columns.Add(treeListControl.GetColumnByVisibleIndex(i).FieldName);
                dt.Columns[i].Caption = treeListControl.GetColumnByVisibleIndex(i).Caption;
                dt.Columns[i].DataType = this.treeListControl.GetColumnByVisibleIndex(i).ColumnType;
            }
            return dt;
        }

        /// <summary>
        /// The caller's table is handed to the operation, which fills it over a full tree walk
        /// together with incluirAgrupadores and columnaTmp; the operation's Dt is returned.
        /// </summary>
        public DataTable ObtenerDataTableDistribuciones(DataTable dt, bool incluirAgrupadores, string columnaTmp)
        {

            TreeListDictionaryDistribuciones operacion = new TreeListDictionaryDistribuciones(this.treeListControl, incluirAgrupadores, columnaTmp, dt, this.decimalesCantidad);
            treeListControl.NodesIterator.DoOperation(operacion);
            return operacion.Dt;
        }

        /// <summary>
        /// Compares field names, not column names, against the visible columns only; a hidden
        /// column with that field gives false.
        /// </summary>
        public bool ColumnaVisible(String fieldName)
        {
            int CountColumns = this.treeListControl.VisibleColumns.Count;

            for (int i = 0; i <= CountColumns - 1; i++)
            {
                if (treeListControl.VisibleColumns[i].FieldName == fieldName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Exportar los elementos seleccionados en el arbol EPS.
        /// Utiliza ObtenerRenglonesSeleccionadosOle para copiar al portapales informacion en formato .Xls
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public DataTable ObtenerRenglonesSeleccionadosOle(String tableName)
        {
            DataTable dt = new DataTable(tableName);
            int CountColumns = this.treeListControl.VisibleColumns.Count;

            for (int i = 0; i <= CountColumns - 1; i++)
            {
                dt.Columns.Add(treeListControl.GetColumnByVisibleIndex(i).FieldName);
                dt.Columns[i].Caption = treeListControl.GetColumnByVisibleIndex(i).Caption;
                dt.Columns[i].DataType = treeListControl.GetColumnByVisibleIndex(i).ColumnType;
            }
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in treeListControl.Selection)
            {
                if (node.Visible)
                {
                    DataRow dr = dt.NewRow();

                    foreach (DataColumn c in dt.Columns)
                    {
                        if (c.DataType == typeof(System.Decimal))
                        {
                            // Non-empty text is stored with "$" or "%" stripped as in
                            // GetDataTableViewSeleccionados. An empty string leaves the cell
                            // unset.
                            var cadNombreConcepto = string.Empty;
                            // PrecioUnitario takes the raw value's ToString, not the display text,
                            // and only on rows whose "Tipo" is not "Agrupador"; those rows, and
                            // rows with a null price, leave the cell unset. Reading "Tipo"
                            // requires the column to exist and to hold a value.
                            if (c.ColumnName=="PrecioUnitario"
                                && node.GetValue(c.ColumnName)!=null)
                            {
                                if (node.GetValue("Tipo").ToString() != "Agrupador"){
                                    cadNombreConcepto = node.GetValue(c.ColumnName).ToString();
                                }
                            }
                            else
                            {
                                cadNombreConcepto = node.GetDisplayText(c.ColumnName);
                            }
                            if (!string.IsNullOrEmpty(cadNombreConcepto))
                            {
                                if (cadNombreConcepto.Contains("$"))
                                {
                                    cadNombreConcepto = cadNombreConcepto.Replace("$", string.Empty);
                                }
                                else if (cadNombreConcepto.Contains("%"))
                                {
                                    cadNombreConcepto = cadNombreConcepto.Replace("%", string.Empty);
                                }
                                dr[c.ColumnName] = cadNombreConcepto;
                            }                            
                        }
                        else
                        {
                            dr[c.ColumnName] = node[c.ColumnName];
                        }
                    }

                    if (dt.Columns.Contains("FormulaCantidad"))
                    {
                        DataRowView row = treeListControl.GetDataRecordByNode(node) as DataRowView;

                        if (row != null && row["Cantidad"] != null)
                            dr["FormulaCantidad"] = row["Cantidad"].ToString();
                    }

                    // The "Oid" column is added on the first selected visible node, so when no
                    // such node exists the returned table has no "Oid" column.
                    if (!dt.Columns.Contains("Oid"))
                    {
                        dt.Columns.Add("Oid");
                    }
                    dr["Oid"] = node.GetValue("Oid");

                    dt.Rows.Add(dr);
                }
            }
            return dt;
        }
#region Crear y copiar a portapapales la columna del tree view y regresa un data table.
        /// <summary>
        /// Builds a two-column table, the requested field with the given type plus "Oid", filled by
        /// a full tree walk; excluirAgrupadores is passed to the operation, which decides which
        /// rows to leave out.
        /// </summary>
        public DataTable ObtenerColumnaOle(string fieldName, Type dataType, bool excluirAgrupadores)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(fieldName);
            dt.Columns[0].DataType = dataType;
            if (!dt.Columns.Contains("Oid"))
            {
                dt.Columns.Add("Oid");
            }
            TreeListControl2DataTable operacion = new TreeListControl2DataTable(dt, this.treeListControl, this.decimalesCantidad, excluirAgrupadores);
            treeListControl.NodesIterator.DoOperation(operacion);
            return operacion.DataTable;
        }
#endregion
        /// <summary>
        /// Unlike the other builders, this one takes every column in Columns order, hidden ones
        /// included, and adds "Oid" when no column already uses that name.
        /// </summary>
        public DataTable ObtenerDataTableTreeView(String tableName)
        {
            DataTable dt = new DataTable(tableName);
            int CountColumns = this.treeListControl.Columns.Count;

            for (int i = 0; i <= CountColumns - 1; i++)
            {
                dt.Columns.Add(treeListControl.Columns[i].FieldName);
                dt.Columns[i].Caption = treeListControl.Columns[i].Caption;
                dt.Columns[i].DataType = treeListControl.Columns[i].ColumnType;
            }
            if (!dt.Columns.Contains("Oid"))
            {
                dt.Columns.Add("Oid");
            }
            TreeListControl2DataTable operacion = new TreeListControl2DataTable(dt, this.treeListControl, this.decimalesCantidad);
            treeListControl.NodesIterator.DoOperation(operacion);
            return operacion.DataTable;
        }

        public DataTable GetDataTableViewIndirectos(String tableName)
        {
            DataTable dt = new DataTable(tableName);
            int CountColumns = this.treeListControl.VisibleColumns.Count;

            for (int i = 0; i <= CountColumns - 1; i++)
            {
                dt.Columns.Add(treeListControl.GetColumnByVisibleIndex(i).FieldName);
                dt.Columns[i].Caption = treeListControl.GetColumnByVisibleIndex(i).Caption;
                dt.Columns[i].DataType = this.treeListControl.GetColumnByVisibleIndex(i).ColumnType;
            }
            // Same flow as GetDataTableView, except that a "Master" table gets an "Oid" column
            // captioned "Matriz" instead of "Clave".
            if (tableName == "Master" && !dt.Columns.Contains("Oid"))
            {
                dt.Columns.Add("Oid");
                dt.Columns["Oid"].Caption = "Matriz";
            }
            TreeListControl2DataTable operacion = new TreeListControl2DataTable(dt, this.treeListControl, this.decimalesCantidad);
            treeListControl.NodesIterator.DoOperation(operacion);
            return operacion.DataTable;
        }

        /// <summary>
        /// Same flow as GetDataTableViewSeleccionados, with the "Master" extra column named "Oid".
        /// Because that column is typed string, it is filled through the generic node[...] path
        /// like any other non-decimal column.
        /// </summary>
        public DataTable GetDataTableViewSeleccionadosIndirectos(String tableName)
        {
            DataTable dt = new DataTable(tableName);
            int CountColumns = this.treeListControl.VisibleColumns.Count;

            for (int i = 0; i <= CountColumns - 1; i++)
            {
                treeListControl.GetColumnByVisibleIndex(i);
                dt.Columns.Add(treeListControl.GetColumnByVisibleIndex(i).FieldName);
                dt.Columns[i].Caption = treeListControl.GetColumnByVisibleIndex(i).Caption;
                dt.Columns[i].DataType = this.treeListControl.GetColumnByVisibleIndex(i).ColumnType;
            }
            if (tableName == "Master" && !dt.Columns.Contains("Oid"))
            {
                dt.Columns.Add("Oid");
                dt.Columns["Oid"].Caption = "Matriz";
            }
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in treeListControl.Selection)
            {
                if (node.Visible)
                {
                    DataRow dr = dt.NewRow();
                    foreach (DataColumn c in dt.Columns)
                    {
                        if (c.DataType == typeof(System.Decimal))
                        {
                            string v = node.GetDisplayText(c.ColumnName);
                            if (v.Contains("$"))
                            {
                                v = v.Replace("$", string.Empty);
                            }
                            else if (v.Contains("%"))
                            {
                                v = v.Replace("%", string.Empty);
                            }
                            dr[c.ColumnName] = v;
                        }
                        else
                        {
                            dr[c.ColumnName] = node[c.ColumnName];
                        }
                    }

                    if (dt.Columns.Contains("FormulaCantidad"))
                    {
                        DataRowView row = treeListControl.GetDataRecordByNode(node) as DataRowView;

                        if (row != null && row["Cantidad"] != null)
                            dr["FormulaCantidad"] = row["Cantidad"].ToString();
                    }

                    dt.Rows.Add(dr);
                }
            }
            return dt;
        }

        /// <summary>
        /// Empty virtual handler, wired to the control's Leave event by InitializeComponent, for
        /// subclasses to override.
        /// </summary>
        protected virtual void BaseTreeViewLeave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns the focused column's FieldName, as opposed to FocusedColumn, which returns its
        /// Name; empty at design time or when no column has focus.
        /// </summary>
        public string ObtenerFucusFieldName()
        {
            if (this.DesignMode)
            {
                return string.Empty;
            }
            if (treeListControl.FocusedColumn != null)
            {
                return treeListControl.FocusedColumn.FieldName;
            }
            return String.Empty;
        }

        /// <summary>
        /// Field names are listed in VisibleColumns order.
        /// </summary>
        public System.Collections.ArrayList ObtenerFieldNameColumnasVisibles()
        {
            ArrayList columns = new ArrayList();
            int CountColumns = this.treeListControl.VisibleColumns.Count;

            for (int i = 0; i <= CountColumns - 1; i++)
            {
                columns.Add(treeListControl.VisibleColumns[i].FieldName);
            }
            return columns;
        }
        /// <summary>
        /// Walks the whole tree with the search operation. On a hit it focuses the node, appends
        /// its Id to the caller's nodosIdList and returns that Id, which the caller can pass back
        /// as index to resume after this hit. When nothing matches it returns 0 and leaves the list
        /// unchanged.
        /// </summary>
        public  int PosicionarCeldaPorValor(CriteriosDeBusqueda criterios, int index, IList<int> nodosIdList)
        { 
            ObtieneInformacionNodo operacion = new ObtieneInformacionNodo(criterios, index, nodosIdList);
            treeListControl.NodesIterator.DoOperation(operacion);
            if (operacion.Node != null)
            {
                TreeListControl.SetFocusedNode(operacion.Node);
                index = operacion.Node.Id;
                nodosIdList.Add(index);
                return index;
            }
            return 0;
        }
        public DevExpress.XtraTreeList.Nodes.TreeListNode FocusedNode()
        {
            return treeListControl.FocusedNode;
        }
        /// <summary>
        /// Toggles the auto-filter row. Hiding it also clears the column filters, so a hidden row
        /// leaves no filter behind.
        /// </summary>
        public void HabilitarFiltrosAutomaticos()
        {
            treeListControl.OptionsView.ShowAutoFilterRow = (!(treeListControl.OptionsView.ShowAutoFilterRow));

            if (!treeListControl.OptionsView.ShowAutoFilterRow)
            {
                treeListControl.ClearColumnsFilter();
            }
        }
        /// <summary>
        /// Toggles the find panel. Hiding it clears both the search text and the column filters, so
        /// no hidden search stays applied.
        /// </summary>
        public void HabilitarFindPanel()
        {
            treeListControl.FindPanelVisible = !treeListControl.FindPanelVisible;

            if (!treeListControl.FindPanelVisible)
            {
                treeListControl.FindFilterText = string.Empty;
                treeListControl.ClearColumnsFilter();
            }
        }
        public bool EstatusFiltrosAutomaticos()
        {
            return treeListControl.OptionsView.ShowAutoFilterRow;
        }
        public bool EstatusPanelFilter()
        {
            return treeListControl.FindPanelVisible;
        }

        /// <summary>
        /// A search operation run over every node: it keeps the first node that matches after the
        /// resume point and ignores later matches.
        /// </summary>
        internal class ObtieneInformacionNodo : TreeListOperation
        {
            /// <summary>
            /// Set once the node with Id equal to Index has been passed, which marks where a
            /// resumed search starts.
            /// </summary>
            private bool localizado;
            public bool nodoLocalizado
            {
                get { return localizado; }
                set { localizado = value; }
            }

            /// <summary>
            /// When true, the search starts at the first node instead of resuming after Index.
            /// </summary>
            private bool primera;
            public bool primerCoincidencia
            {
                get { return primera; }
                set { primera = value; }
            }

            private readonly string fieldName;
            private readonly string valor;
            private readonly TreeList tree;
            private readonly int tipoBusqueda;
            private DataRowView dr;
            private bool existe=false;
            private TreeListNode treeListNode;
            private int Index;
            private IList<int> ListaNodos;

            public ObtieneInformacionNodo(CriteriosDeBusqueda criterios, int index, IList<int> nodosIdList)
            {
                this.fieldName = criterios.FieldName;
                // The search text is trimmed and upper-cased once here; node values are
                // upper-cased at comparison time, so matching ignores case.
                this.valor = criterios.TextoDeBusqueda.Trim().ToUpper();
                this.tipoBusqueda = criterios.TipoBusqueda;
                this.primerCoincidencia = criterios.PrimerCoincidencia;
                this.Index = index;
                this.ListaNodos = nodosIdList;
            }

            public TreeListNode Node
            {
                get { return treeListNode; }
            }

            public override void Execute(TreeListNode node)
            {
                // While resuming, nodes are passed over until the one with Id equal to Index has
                // been visited, and that node itself is passed over too. With Index non-zero,
                // nodes already in ListaNodos (earlier hits) are passed over as well. Each
                // passed-over node sets nodoLocalizado to whether it is the Index node.
                if (!this.primerCoincidencia && ( this.nodoLocalizado == false || (Index!=0 && ListaNodos.Contains(node.Id)) ))
                {
                    this.nodoLocalizado = Index == node.Id;
                    return;
                }
                // Type 1 matches when the field contains the text anywhere, so "CRET" matches
                // "Concreto". This branch calls ToString on "Clave" and on the field, so both must
                // hold values.
                if (this.tipoBusqueda == 1)
                {
                    string clave = node.GetValue("Clave").ToString().Trim().ToUpper();
                    string palabra = node.GetValue(this.fieldName).ToString().Trim().ToUpper();
                    if (palabra.Contains(valor.ToUpper()) && !existe)
                    {
                        treeListNode = node;
                        existe = true;
                        return;
                    }
                }
                else
                {
                    // Other types match on a prefix: the first valor.Length characters, compared
                    // without case. So "CONC" matches "Concreto", while a value shorter than the
                    // search text never matches.
                    if (node.GetValue(this.fieldName) != null && node.GetValue(this.fieldName).ToString().Length >= valor.Length && node.GetValue(this.fieldName).ToString().Substring(0, valor.Length).ToUpper().Contains(valor.ToUpper()) && existe == false)
                    {
                        treeListNode = node;
                        existe = true;
                    }
                }
            }
        }

        /// <summary>
        /// For check boxes, every toggle is posted at once, so CellValueChanged fires on the click
        /// rather than when the cell is left.
        /// </summary>
        private void treeView_ShownEditor(object sender, EventArgs e)
        {
            if (treeListControl.ActiveEditor is DevExpress.XtraEditors.CheckEdit)
            {
                treeListControl.ActiveEditor.EditValueChanged += new EventHandler(BaseTreeView_EditValueChanged);
            }
        }

        private void BaseTreeView_EditValueChanged(object sender, EventArgs e)
        {
            treeListControl.PostEditor();
        }

        /// <summary>
        /// Applies only while more than one node is selected: each selected node is drawn with the
        /// SelectedRow colours. The appearance is cloned and assigned back so the shared appearance
        /// object is not changed. A single selection keeps the tree's default styling.
        /// </summary>
        private void treeListControl_NodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            if (e.Node.Selected && treeListControl.Selection.Count > 1)
            {
                DevExpress.Utils.AppearanceObject newStyle = (e.Appearance.Clone()) as DevExpress.Utils.AppearanceObject;
                if (newStyle == null)
                {
                    return;
                }

                newStyle.BackColor = treeListControl.Appearance.SelectedRow.BackColor;
                newStyle.BackColor2 = treeListControl.Appearance.SelectedRow.BackColor2;
                newStyle.ForeColor = treeListControl.Appearance.SelectedRow.ForeColor;

                e.Appearance.Assign(newStyle);
            }
        }
	
        /// <summary>
        /// The IsDisposed check makes a second call return at once. The layout is pushed back to
        /// the presentation service before base.Dispose, while treeListControl still exists to read
        /// from; components, which owns the tooltip controller, is disposed first.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.IsDisposed)
            {
                return;
            }
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if(treeListAutoHeightHelper!= null)
                    treeListAutoHeightHelper.DisableColumnPanelAutoHeight();

                if(PresentationService != null)
                    PresentationService.UpdatePresentationFromControl(ViewPresentationKey);
            }
            base.Dispose(disposing);
        }

        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonItemEditorDeFiltros = new DevExpress.XtraBars.BarButtonItem();
            this.buttonItemQuitarFiltros = new DevExpress.XtraBars.BarButtonItem();
            this.treeListControl = new JalreRex.Windows.UserInterfaceControls.ViewControls.JalreRexTreeControl();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListControl)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingSource
            // 
            this.bindingSource.DataSourceChanged += new System.EventHandler(this.BindingSourceDataSourceChanged);
            // 
            // buttonItemEditorDeFiltros
            // 
            this.buttonItemEditorDeFiltros.Caption = "Editor de filtros";
            this.buttonItemEditorDeFiltros.Id = 5;
            this.buttonItemEditorDeFiltros.Name = "buttonItemEditorDeFiltros";
            // 
            // buttonItemQuitarFiltros
            // 
            this.buttonItemQuitarFiltros.Caption = "Quitar Filtros";
            this.buttonItemQuitarFiltros.Id = 6;
            this.buttonItemQuitarFiltros.Name = "buttonItemQuitarFiltros";
            // 
            // treeListControl
            // 
            this.treeListControl.Appearance.Row.Options.UseTextOptions = true;
            this.treeListControl.Appearance.Row.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.treeListControl.Appearance.Row.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.treeListControl.DataSource = this.bindingSource;
            this.treeListControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListControl.Location = new System.Drawing.Point(0, 0);
            this.treeListControl.LookAndFeel.SkinName = "Liquid Sky";
            this.treeListControl.MenuManager = this.barManager;
            this.treeListControl.Name = "treeListControl";
            this.treeListControl.OptionsBehavior.AutoNodeHeight = false;
            this.treeListControl.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
            this.treeListControl.OptionsCustomization.AllowFilter = false;
            this.treeListControl.OptionsFilter.AllowAutoFilterConditionChange = DevExpress.Utils.DefaultBoolean.True;
            this.treeListControl.OptionsNavigation.AutoFocusNewNode = true;
            this.treeListControl.OptionsNavigation.EnterMovesNextColumn = true;
            this.treeListControl.OptionsSelection.MultiSelect = true;
            this.treeListControl.OptionsView.AutoWidth = false;
            this.treeListControl.RowHeight = 20;
            this.treeListControl.Size = new System.Drawing.Size(662, 429);
            this.treeListControl.TabIndex = 0;
            this.treeListControl.ToolTipController = this.toolTipController;
            this.treeListControl.ShownEditor += new System.EventHandler(this.treeView_ShownEditor);
            this.treeListControl.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.treeListControl_NodeCellStyle);
            this.treeListControl.CustomDrawNodeIndicator += new DevExpress.XtraTreeList.CustomDrawNodeIndicatorEventHandler(this.TreeListControlCustomDrawNodeIndicator);
            this.treeListControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TreeListControlMouseUp);
            // 
            // toolTipController
            // 
            this.toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController_GetActiveObjectInfo);
            // 
            // BaseTreeView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeListControl);
            this.Name = "BaseTreeView";
            this.Leave += new System.EventHandler(this.BaseTreeViewLeave);
            this.Controls.SetChildIndex(this.barDockControlTop, 0);
            this.Controls.SetChildIndex(this.barDockControlBottom, 0);
            this.Controls.SetChildIndex(this.barDockControlRight, 0);
            this.Controls.SetChildIndex(this.barDockControlLeft, 0);
            this.Controls.SetChildIndex(this.treeListControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region IView Members

        /// <summary>
        /// Maps the interface's Enter and Leave events onto the control's own events, so
        /// subscribers through IView receive the WinForms notifications.
        /// </summary>
        event EventHandler IView.Enter
        {
            add
            {
                this.Enter += value;
            }
            remove
            {
                this.Enter -= value;
            }
        }

        event EventHandler IView.Leave
        {
            add
            {
                this.Leave += value;
            }
            remove
            {
                this.Leave -= value;
            }
        }

        /// <summary>
        /// Returns whether Control.Focus succeeded, which is false when the control cannot take
        /// focus.
        /// </summary>
        bool IView.Focus()
        {
            return this.Focus();
        }

        #endregion
    }
}
