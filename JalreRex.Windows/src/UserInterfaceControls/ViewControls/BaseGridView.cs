/*
 * Wraps a DevExpress grid control and its one grid view as a data view. The view is bound to the
 * inherited binding source, its selection and focus calls are passed to an XtraGridColumnView
 * wrapper, and grid events are turned into the base class's item events (validation, update,
 * double click, cell change). The column header menu is replaced by nine menu items that run
 * global commands through the command provider; they are attached in InitCommandProvider and
 * detached in Dispose. The layout is loaded by a GridPresentationService in InitViewPresentation
 * and written back from the control during Dispose. Helpers export visible, selected or all rows
 * to DataTables, toggle sorting, filtering and grouping on ActiveGridView, draw one-based row
 * numbers in the indicator and search a column for text.
 */
namespace JalreRex.Windows.UserInterfaceControls.ViewControls {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Linq;

    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using System.Reflection;

    using DevExpress.Data;
    using DevExpress.XtraLayout;
    using DevExpress.Utils;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraGrid;
    using DevExpress.XtraEditors;
    using DevExpress.LookAndFeel;

    using DevExpress.XtraEditors.Controls;
    using DevExpress.Utils.Drawing;
    using JalreRex.Windows.UserInterfaceControls.BuscarDialog;
    using System.Drawing.Drawing2D;
    using DevExpress.XtraEditors.ViewInfo;
    using System.Globalization;
    using DevExpress.Utils.Menu;
    using JalreRex.Commons.Services;
    using JalreRex.Windows.Views.DataTransfer;
    using JalreRex.Presentation;
    using JalreRex.Windows.Commands;
    using JalreRex.Windows.Views;

    /// <summary>
    /// All Base Control
    /// </summary>
    public partial class BaseGridView : BaseColumnView, IActiveTextEditorInfo, IColumnsView {
        /// <summary>
        /// Wrapper around gridView that handles focus, editor state, text operations and selection;
        /// it is created in the constructor after InitializeComponent has built gridView.
        /// </summary>
        protected XtraGridColumnView xtraGridColumnView;

        /// <summary>
        /// Column header menu items. They are created in the constructor, tied to global commands
        /// in InitCommandProvider, placed in the header menu by GridView_ShowGridMenu and detached
        /// from their commands in Dispose.
        /// </summary>
        protected DXMenuCheckItem menuItemGridGroupPanel;
        protected DXMenuItem menuItemGridColumnCustomization;
        protected DXMenuItem menuItemGridBestFitAllColumns;
        protected DXMenuItem menuItemClearFilter;
        protected DXMenuItem menuItemShowFilterEditor;
        protected DXMenuItem menuItemOrdenAscendente;
        protected DXMenuItem menuItemOrdenDescendente;
        protected DXMenuItem menuItemFiltrosAutomaticos;
        protected DXMenuItem menuItemPanelFilter;

        /// <summary>
        /// Variables que guarda grid activo para guardar la presentación
        /// </summary>
        protected GridView ActiveGridView;

        /// <summary>
        /// Editor show mode captured right after InitializeComponent, so it holds the designer's
        /// MouseDownFocused. GridViewMouseDown may switch the grid to Default for filter-row and
        /// check cells, and gridView_MouseUp puts this value back.
        /// </summary>
        private EditorShowMode editorMode;

        /// <summary>
        /// Created once by InitMultiLineBehavior and switched off in Dispose before being dropped.
        /// </summary>
        protected GridViewAutoHeightHelper gridViewAutoHeightHelper;

        public BaseGridView() {
            InitializeComponent();
            // Must follow InitializeComponent, because gridView does not exist before it and the
            // mode would not hold the designer value.
            this.editorMode = gridView.OptionsBehavior.EditorShowMode;

            this.menuItemGridGroupPanel = new DXMenuCheckItem();
            this.menuItemGridColumnCustomization = new DXMenuItem();
            this.menuItemGridBestFitAllColumns = new DXMenuItem();
            this.menuItemShowFilterEditor = new DXMenuItem();
            this.menuItemClearFilter = new DXMenuItem();
            this.menuItemOrdenAscendente = new DXMenuItem();
            this.menuItemOrdenDescendente = new DXMenuItem();
            this.menuItemFiltrosAutomaticos = new DXMenuItem();
            this.menuItemPanelFilter = new DXMenuItem();

            // These handlers are wired here in code; the rest of the grid handlers are wired in
            // InitializeComponent.
            this.gridView.ValidateRow += this.GridViewValidateRow;
            this.gridView.RowUpdated += this.GridViewRowUpdated;
            this.gridView.KeyUp += this.GridViewKeyUp;
            this.gridView.MouseDown += this.GridViewMouseDown;
            this.gridView.ShowGridMenu += this.GridView_ShowGridMenu;
            this.gridView.DoubleClick += this.GridViewDoubleClick;

            this.xtraGridColumnView = new XtraGridColumnView(this.gridView);
            // ActiveGridView is only set when GetEntryAssembly returns an assembly. When it stays
            // null, every method that goes through ActiveGridView (grouping, sorting, column
            // chooser, filter editor) cannot run.
            if (Assembly.GetEntryAssembly() != null) ActiveGridView = gridView;
        }

        #region Other Properties
        /// <summary>
        /// Habilitar o no el uso de mostrar el formato de cada grid.
        /// </summary>
        public bool CanShowFormatRow {
            // Always false, so any format-row feature that checks this flag stays off for every
            // grid view.
            get { return false; }
        }

        bool IActiveTextEditorInfo.IsEditorActive {
            // True while either a cell editor or the find panel's search box is active, so
            // clipboard style operations apply to whichever one has the text.
            get { return this.xtraGridColumnView.IsEditorActive || this.xtraGridColumnView.IsFindEditorActive; }
        }

        string IActiveTextEditorInfo.SelectedText {
            get { return this.xtraGridColumnView.SelectedText; }
        }

        public bool GridGroupPanelVisible {
            get {
                return this.gridView.OptionsView.ShowGroupPanel;
            }
            set {
                this.gridView.OptionsView.ShowGroupPanel = value;
            }
        }

        /// <summary>
        /// Reports whether the auto filter row is shown; HabilitarFiltrosAutomaticos changes this
        /// state.
        /// </summary>
        public bool EstatusFiltrosAutomaticos() {
            return this.gridView.OptionsView.ShowAutoFilterRow;
        }

        public bool EstatusPanelFilter() {
            return ((GridView)this.gridView).FindPanelVisible;
        }

        public void HabilitarFiltrosAutomaticos() {
            // Flips the auto filter row. Hiding it also clears every column filter, so filters
            // typed into that row do not keep limiting the rows after the row is gone.
            gridView.OptionsView.ShowAutoFilterRow = !gridView.OptionsView.ShowAutoFilterRow;
            if (!gridView.OptionsView.ShowAutoFilterRow) {
                gridView.ClearColumnsFilter();
            }
        }

        public void HabilitarFindPanel() {
            // Same toggle as above for the find panel. Closing it clears column filters, not the
            // find panel's own search text.
            gridView.FindPanelVisible = !gridView.FindPanelVisible;
            if (!gridView.FindPanelVisible) {
                gridView.ClearColumnsFilter();
            }
        }

        /// <summary>
        /// Get/Set FocusedField value.
        /// </summary>
        [Browsable(false)]
        public override string FocusedColumn {
            get { return this.xtraGridColumnView.FocusedColumn; }
            set { this.xtraGridColumnView.FocusedColumn = value; }
        }

        /// <summary>
        /// Hit test taken on every mouse down in GridViewMouseDown and kept for derived views to
        /// read after the click.
        /// </summary>
        protected GridHitInfo MouseDownGridHitInfo { get; set; }

        #endregion

        #region IActiveTextEditorInfo Members

        void IActiveTextEditorInfo.ExecuteActiveEditorOperation(DataTransferOperation operation) {
            // Cut, copy, paste and similar operations are run by the wrapper on whichever editor
            // it finds active.
            this.xtraGridColumnView.ExecuteActiveEditorOperation(operation);
        }

        /// <summary>
        /// Clears selection.
        /// </summary>
        public void ClearSelection() {
            gridView.ClearSelection();
        }

        #endregion

        #region IView members

        /// <summary>
        /// Initialize the view UI components.
        /// </summary>
        public override void InitViewLayout() {
            // Base layout runs first, then the custom columns are built on top of it.
            base.InitViewLayout();
            this.CreateCustomColumns();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void InitView() {
            base.InitView();

            // The helper is not stored, so whatever it does to the grid is set up when it is
            // constructed with the grid control and the view controller.
            new DxGridControlDragDropHelper(gridControl, ViewController);
        }

        #endregion

        #region IDataBindable members

        /// <summary>
        /// Data sourve binding.
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="dataMember"></param>
        public override void BindDataSource(object dataSource, string dataMember) {
            base.BindDataSource(dataSource, dataMember);
            // The base call may change what bindingSource points to. Setting the grid's DataSource
            // again keeps the grid attached to the same bindingSource.
            this.gridControl.DataSource = this.bindingSource;
        }

        #endregion

        #region IPresentation members

        /// <summary>
        /// Inicialización de la presentación de la vista.
        /// </summary>
        public override void InitViewPresentation() {
            base.InitViewPresentation();

            // The presentation service is built for this grid, the project session, the view
            // descriptor and the default presentation path, and it replaces any service the base
            // call left.
            this.PresentationService = new GridPresentationService(this.gridControl, this.ViewController.ProjectContext.ProjectSessionId, this.OpusViewDescriptor, ProjectConstants.PresentationDefaultPath);
            // Both handlers are subscribed before ApplyPresentation, so derived views can respond
            // in OnPresentationApplied if the first apply raises the event.
            this.PresentationService.PresentationApplied += this.PresentationService_PresentationApplied;
            this.PresentationService.BeforeSavePresentation += this.PresentationService_BeforeSavePresentation;

            this.PresentationService.ApplyPresentation(this.ViewPresentationKey);
            // Runs after the saved layout is applied, so the auto-height helper starts from the
            // restored columns.
            this.InitMultiLineBehavior();
        }

        void PresentationService_BeforeSavePresentation(object sender, PresentationEventArgs e) {
            // Lets derived views add to the presentation before the service saves it, for example
            // during Dispose.
            this.OnBeforeSavePresentation(e.Presentation);
        }

        /// <summary>
        /// On presentation applied virtual method.
        /// </summary>
        /// <param name="presentation"></param>
        /// <remarks>This virtual method is used only by toolbox.</remarks>
        public virtual void OnBeforeSavePresentation(ControlPresentation presentation) {
        }

        void PresentationService_PresentationApplied(object sender, PresentationEventArgs e) {
            // Forwards the service's event to the virtual hook so derived views can change the
            // grid after a layout is loaded.
            this.OnPresentationApplied(e.Presentation);
        }

        /// <summary>
        /// On presentation applied virtual method.
        /// </summary>
        /// <param name="presentation"></param>
        /// <remarks>This virtual method is used by toolbox.</remarks>
        public virtual void OnPresentationApplied(ControlPresentation presentation) {
        }

        public void InitMultiLineBehavior()
        {
            // Forces the grid control to finish its setup before the helper is attached to the
            // view.
            gridView.GridControl.ForceInitialize();
            
            // The null check means repeated calls, for example after presentations are applied
            // again, never create a second helper.
            if(gridViewAutoHeightHelper == null)
            {
                gridViewAutoHeightHelper = new GridViewAutoHeightHelper(gridView);
            }
        }

        #endregion

        #region Other Base Methods

        public override void PostPendingChanges() {
            // CloseEditor writes the active editor's value into the cell first. UpdateCurrentRow
            // then commits the row, which raises ValidateRow and RowUpdated and so reaches
            // OnValidateItem and OnItemUpdated.
            gridView.CloseEditor();
            gridView.UpdateCurrentRow();
        }

        /// <summary>
        /// Create columns.
        /// </summary>
        public override void CreateCustomColumns() {
            // Without custom type info the grid keeps only its existing columns.
            if (ViewContext.ViewCustomTypeInfo != null) {
                XtraGridColumnBuilder columnBuilder = new XtraGridColumnBuilder(ViewContext.ViewCustomTypeInfo, gridView);
                // Previous custom columns are removed before new ones are built, so calling this
                // again does not duplicate them.
                columnBuilder.ClearCustomColumns();
                columnBuilder.CreateCustomColumns();
            }
        }

        /// <summary> 
        /// Gets the selected items.
        /// </summary>
        /// <returns></returns>
        public override T[] GetSelectedItems<T>() {
            // This method and the selection methods below pass straight through to
            // xtraGridColumnView, which owns how rows are turned into items.
            return this.xtraGridColumnView.GetSelectedItems<T>();
        }

        /// <summary> 
        /// Gets all registers in the DataView
        /// </summary>
        /// <returns></returns>
        public override T[] GetSelectedAllItems<T>() {
            return this.xtraGridColumnView.GetSelectedAllItems<T>();
        }

        /// <summary>
        /// Sets the selected items.
        /// </summary>
        /// <param name="items"></param>
        public override void SetSelectedItems<T>(T[] items) {
            this.xtraGridColumnView.SetSelectedItems<T>(items);
        }

        /// <summary>
        /// Gets the count of the selected items.
        /// </summary>
        /// <returns></returns>
        public override int GetSelectedItemsCount() {
            return this.xtraGridColumnView.GetSelectedItemsCount();
        }

        /// <summary>
        /// Selects all items.
        /// </summary>
        public override void SelectAllItems() {
            this.xtraGridColumnView.SelectAllItems();
        }

        /// <summary>
        /// Gets the selected items as text.
        /// </summary>
        /// <returns></returns>
        public override string GetSelectedItemsAsText() {
            return this.xtraGridColumnView.GetSelectedItemsAsText();
        }

        /// <summary>
        /// Move to next valid row.
        /// </summary>
        public override void MoveNextVisible() {
            // A negative handle means no data row has focus (for example a group row or no focus
            // at all), so the first row is focused instead of stepping from it.
            if (gridView.FocusedRowHandle >= 0) {
                gridView.MoveNext();
            } else {
                gridView.MoveFirst();
            }
        }

        /// <summary>
        /// Move to Privios valid row.
        /// </summary>
        public override void MovePrevVisible() {
            // With no data row focused, moving back wraps to the last row.
            if (gridView.FocusedRowHandle >= 0) {
                gridView.MovePrev();
            } else {
                gridView.MoveLast();
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Looks up the columns "Indice1" to "Indice6" in that order and skips any that are
        /// missing. For example, if only Indice1 and Indice3 exist the list has two entries,
        /// Indice1 first. Derived views may override this.
        /// </summary>
        public virtual IList<GridColumn> ObtenerColumnasIndice() {
            IList<GridColumn> indices = new List<GridColumn>();

            GridColumn columnIndice = gridView.Columns["Indice1"];
            if (columnIndice != null) {
                indices.Add(columnIndice);
            }

            columnIndice = gridView.Columns["Indice2"];
            if (columnIndice != null) {
                indices.Add(columnIndice);
            }

            columnIndice = gridView.Columns["Indice3"];
            if (columnIndice != null) {
                indices.Add(columnIndice);
            }

            columnIndice = gridView.Columns["Indice4"];
            if (columnIndice != null) {
                indices.Add(columnIndice);
            }

            columnIndice = gridView.Columns["Indice5"];
            if (columnIndice != null) {
                indices.Add(columnIndice);
            }

            columnIndice = gridView.Columns["Indice6"];
            if (columnIndice != null) {
                indices.Add(columnIndice);
            }

            return indices;
        }

        public void AssignGridView(GridView gridViewBase) {
            // Copies the settings of another grid view onto this one; the true argument also
            // copies its event handlers.
            gridView.Assign(gridViewBase, true);
        }

        public void ClearGridGroups() {
            // This method and those below act on ActiveGridView, not directly on gridView, so they
            // need ActiveGridView to be set.
            ActiveGridView.ClearGrouping();
        }

        public void BestFitColumns() {
            ActiveGridView.BestFitColumns();
        }

        public void ExpandGridGroups() {
            ActiveGridView.ExpandAllGroups();
        }

        public void CollapseGridGroups() {
            ActiveGridView.CollapseAllGroups();
        }

        public void ShowColumnChooser() {
            // ColumnsCustomization opens the form first. The CustomizationForm styling below can
            // only be set after it, because the form does not exist before.
            ActiveGridView.ColumnsCustomization();
            ActiveGridView.CustomizationForm.LookAndFeel.SkinName = "Blue";
            ActiveGridView.CustomizationForm.LookAndFeel.Style = LookAndFeelStyle.Skin;
            ActiveGridView.CustomizationForm.LookAndFeel.UseDefaultLookAndFeel = false;
            ActiveGridView.CustomizationForm.LookAndFeel.UseWindowsXPTheme = false;
            ActiveGridView.CustomizationForm.ActiveListBox.BackColor = Color.FromArgb(226, 238, 255);
            ActiveGridView.CustomizationForm.Text = "Arrastre la columna que desea ver en el encabezado";
            ActiveGridView.CustomizationForm.Width = 350;
        }

        public void ShowFilterEditor() {
            ActiveGridView.ShowFilterEditor(null);
        }

        public void SetSelectedItem<T>(T item) {
            this.xtraGridColumnView.SetSelectedItem(item);
        }

        public void ShowColumnSorting(bool sorting) {
            if (!sorting) {
                // Sorting is cleared only when false is passed; passing true changes nothing.
                ActiveGridView.SortedColumns.View.ClearSorting();
            }
        }

        public void EjecutaOrden(ColumnSortOrder orden) {
            // AllowSort is turned on first so the sort order set on the focused column takes
            // effect even if sorting was disabled.
            ActiveGridView.OptionsCustomization.AllowSort = true;
            ActiveGridView.FocusedColumn.SortOrder = orden;
        }

        public void ShowSortOrder() {
            // Flips whether users may sort. Turning it off also clears the current sort so the
            // rows do not keep an order that users can no longer change.
            ActiveGridView.OptionsCustomization.AllowSort = !ActiveGridView.OptionsCustomization.AllowSort;
            if (!ActiveGridView.OptionsCustomization.AllowSort) {
                ActiveGridView.SortedColumns.View.ClearSorting();
            }

        }

        public bool OrdenamientoActivo() {
            return ActiveGridView.OptionsCustomization.AllowSort;
        }

        public List<GridColumn> GetColumnsGroup() {
            var listColumns = new List<GridColumn>();

            // A GroupIndex of -1 means the column is not grouped.
            for (var i = 0; i < ActiveGridView.Columns.Count; i++) {
                if (ActiveGridView.Columns[i].GroupIndex != -1)
                    listColumns.Add(ActiveGridView.Columns[i]);
            }

            // The deepest grouping level comes first: with group indexes 0, 1 and 2 the list is
            // ordered 2, 1, 0.
            return listColumns.OrderByDescending(c => c.GroupIndex).ToList();
        }

        public List<GridColumn> GetColumnsSort() {
            var listColumns = new List<GridColumn>();

            for (var i = 0; i < ActiveGridView.Columns.Count; i++) {
                // A SortIndex of -1 means the column is not sorted.
                if (ActiveGridView.Columns[i].SortIndex != -1)
                    listColumns.Add(ActiveGridView.Columns[i]);
            }

            // Ascending by SortIndex, so the first element is the primary sort column.
            return listColumns.OrderBy(c => c.SortIndex).ToList();
        }

        public void HabilitarOrdenamiento(bool activar) {
            // Sets AllowSort to the given value instead of flipping it; disabling also clears the
            // current sort.
            ActiveGridView.OptionsCustomization.AllowSort = activar;
            if (!activar) {
                ActiveGridView.SortedColumns.View.ClearSorting();
            }
        }

        public GridColumnReadOnlyCollection ObtenerColumnasVisibles() {
            return gridView.VisibleColumns;
        }

        public DataTable GetDataTableView(string tableName) {
            // Builds a table with one column per visible grid column, in visible order, named by
            // FieldName and captioned like the header.
            DataTable dt = new DataTable(tableName);
            int columnCount = gridView.VisibleColumns.Count;

            for (int i = 0; i <= columnCount - 1; i++) {
                dt.Columns.Add(gridView.VisibleColumns[i].FieldName);
                dt.Columns[i].Caption = gridView.VisibleColumns[i].Caption;

                // Enum and class columns (string included) are left at the DataColumn default type
                // because they are filled with display text below. Nullable value types stay
                // untyped and allow DBNull, and other value types keep their exact type.
                if (gridView.VisibleColumns[i].ColumnType.IsEnum | gridView.VisibleColumns[i].ColumnType.IsClass) {
                } else {
                    if (gridView.VisibleColumns[i].ColumnType.Name.ToLower().Contains("nullable")) {
                        dt.Columns[i].AllowDBNull = true;
                    } else {
                        dt.Columns[i].DataType = gridView.VisibleColumns[i].ColumnType;
                    }
                }
            }

            // Each row handle from 0 to RowCount - 1 becomes one table row. Cells whose value is
            // null are left as DBNull.
            for (int i = 0; i <= gridView.RowCount - 1; i++) {
                DataRow dr = dt.NewRow();

                for (int j = 0; j <= columnCount - 1; j++) {
                    string fieldName = gridView.VisibleColumns[j].FieldName;

                    if (gridView.GetRowCellValue(i, fieldName) != null) {
                        // Enums and reference types store the grid's display text, so an enum cell
                        // shows as its caption and not as its number.
                        if (gridView.VisibleColumns[j].ColumnType.IsEnum | gridView.VisibleColumns[j].ColumnType.IsClass) {
                            dr[fieldName] = gridView.GetRowCellDisplayText(i, fieldName);
                        } else {
                            dr[fieldName] = gridView.GetRowCellValue(i, fieldName);
                        }
                    }
                }
                dt.Rows.Add(dr);
            }
            return dt;
        }

        public DataTable GetDataTableViewSeleccionados(string tableName) {
            // Same column layout rules as GetDataTableView, but only selected rows are copied.
            DataTable dt = new DataTable(tableName);
            int columnCount = gridView.VisibleColumns.Count;

            for (int i = 0; i <= columnCount - 1; i++) {
                dt.Columns.Add(gridView.VisibleColumns[i].FieldName);
                dt.Columns[i].Caption = gridView.VisibleColumns[i].Caption;

                if (gridView.VisibleColumns[i].ColumnType.IsEnum | gridView.VisibleColumns[i].ColumnType.IsClass) {
                } else {
                    // Nullable columns stay untyped because DataTable columns cannot use Nullable
                    // types.
                    if (gridView.VisibleColumns[i].ColumnType.Name.ToLower().Contains("nullable")) {
                        dt.Columns[i].AllowDBNull = true;
                    } else {
                        dt.Columns[i].DataType = gridView.VisibleColumns[i].ColumnType;
                    }
                }
            }

            // Negative handles among the selected rows, such as group rows, are skipped, so the
            // table holds only data rows in selection order.
            int[] _SelectedRows = gridView.GetSelectedRows();
            for (int row = 0; row < _SelectedRows.Count(); row++) {
                if (_SelectedRows[row] >= 0) {
                    DataRow dr = dt.NewRow();

                    for (int j = 0; j <= columnCount - 1; j++) {
                        string fieldName = gridView.VisibleColumns[j].FieldName;

                        if (gridView.GetRowCellValue(_SelectedRows[row], fieldName) != null) {
                            if (gridView.VisibleColumns[j].ColumnType.IsEnum | gridView.VisibleColumns[j].ColumnType.IsClass) {
                                dr[fieldName] = gridView.GetRowCellDisplayText(_SelectedRows[row], fieldName);
                            } else {
                                dr[fieldName] = gridView.GetRowCellValue(_SelectedRows[row], fieldName);
                            }
                        }
                    }
                    dt.Rows.Add(dr);
                }
            }

            return dt;
        }

        public Dictionary<GridColumn, string> ObtenerDiccionarioColumnasVisibles() {
            // Each key is a new GridColumn carrying only FieldName and Caption, so keys never
            // repeat and changing them does not touch the grid. Every value is an empty string.
            Dictionary<GridColumn, string> lista = new Dictionary<GridColumn, string>();
            var totalColumnas = gridView.VisibleColumns.Count;
            for (int i = 0; i <= totalColumnas - 1; i++) {
                var col = new GridColumn() { FieldName = gridView.VisibleColumns[i].FieldName, Caption = gridView.VisibleColumns[i].Caption };
                if (col.FieldName.Contains("Recurso_")) {
                    // Replace removes every "Recurso_" in the name, not only a leading one:
                    // "Recurso_Costo" becomes "Costo".
                    col.FieldName = col.FieldName.Replace("Recurso_", string.Empty);
                }
                lista.Add(col, string.Empty);
            }
            return lista;
        }

        public DataTable ObtenerRenglonesSeleccionadosOle(string tableName) {
            // Unlike GetDataTableView, every visible column keeps its grid type and raw cell
            // values are stored, with no display text.
            DataTable dt = new DataTable(tableName);
            int columnCount = gridView.VisibleColumns.Count;

            for (int i = 0; i <= columnCount - 1; i++) {
                dt.Columns.Add(gridView.VisibleColumns[i].FieldName);
                dt.Columns[i].Caption = gridView.VisibleColumns[i].Caption;
                dt.Columns[i].DataType = gridView.VisibleColumns[i].ColumnType;
            }

            int[] _SelectedRows = gridView.GetSelectedRows();
            for (int row = 0; row < _SelectedRows.Count(); row++) {
                if (_SelectedRows[row] >= 0) {
                    DataRow dr = dt.NewRow();

                    for (int j = 0; j <= columnCount - 1; j++) {
                        string fieldName = gridView.VisibleColumns[j].FieldName;

                        if (gridView.GetRowCellValue(_SelectedRows[row], fieldName) != null) {
                            dr[fieldName] = gridView.GetRowCellValue(_SelectedRows[row], fieldName);
                        }
                    }
                    // The untyped "Oid" column is added on the first selected data row unless a
                    // visible column already has that name, and each row stores the row's Oid
                    // value.
                    if (!dt.Columns.Contains("Oid")) {
                        dt.Columns.Add("Oid");
                    }
                    dr["Oid"] = gridView.GetRowCellValue(_SelectedRows[row], "Oid");
                    dt.Rows.Add(dr);
                }
            }

            return dt;
        }

        public DataTable ObtenerColumnaOle(string fieldName, Type dataType) {
            // Table with the requested column typed as given plus an untyped "Oid" column, filled
            // from every row handle from 0 to RowCount - 1.
            DataTable dt = new DataTable();
            dt.Columns.Add(fieldName);
            dt.Columns[0].DataType = dataType;
            if (!dt.Columns.Contains("Oid")) {
                dt.Columns.Add("Oid");
            }

            for (int i = 0; i <= gridView.RowCount - 1; i++) {
                DataRow dr = dt.NewRow();
                dr[fieldName] = gridView.GetRowCellValue(i, fieldName);
                dr["Oid"] = gridView.GetRowCellValue(i, "Oid");
                dt.Rows.Add(dr);
            }
            return dt;
        }

        public DataTable ObtenerDataTableGrid(string tableName) {
            DataTable dt = new DataTable(tableName);
            // Uses all grid columns, hidden ones included, each with its grid type, and stores raw
            // values.
            int columnCount = gridView.Columns.Count;

            for (int i = 0; i <= columnCount - 1; i++) {
                dt.Columns.Add(gridView.Columns[i].FieldName);
                dt.Columns[i].Caption = gridView.Columns[i].Caption;
                dt.Columns[i].DataType = gridView.Columns[i].ColumnType;
            }

            for (int i = 0; i <= gridView.RowCount - 1; i++) {
                DataRow dr = dt.NewRow();

                for (int j = 0; j <= columnCount - 1; j++) {
                    string fieldName = gridView.Columns[j].FieldName;
                    if (gridView.GetRowCellValue(i, fieldName) != null) {
                        dr[fieldName] = gridView.GetRowCellValue(i, fieldName);
                    }
                }
                // "Oid" is added while the first row is built unless a grid column already has
                // that name, so an empty grid gives a table without it.
                if (!dt.Columns.Contains("Oid")) {
                    dt.Columns.Add("Oid");
                }
                dr["Oid"] = gridView.GetRowCellValue(i, "Oid");
                dt.Rows.Add(dr);
            }
            return dt;
        }

        public JalreRexGridView ObtenerGrid() {
            return gridView;
        }

        public void MostrarColumnasFasar(bool visible) {
            // Shows or hides every column whose Name is in the list in EsColumnaFsr; all other
            // columns keep their visibility.
            for (var i = 0; i < gridView.Columns.Count; i++) {
                if (EsColumnaFsr(gridView.Columns[i])) {
                    gridView.Columns[i].Visible = visible;
                }
            }
        }

        protected bool IsInDesignMode() {
            // Returns true when there is no entry assembly, or when the entry assembly's
            // recursively referenced names do not include this assembly's full name.
            var thisTypeAssemblyName = Assembly.GetAssembly(typeof (BaseGridView)).GetName().FullName;
            var entryAssembly = Assembly.GetEntryAssembly();
            return entryAssembly == null || !entryAssembly.GetRecursiveReferencedAssemblyNames().Where(assemblyName => assemblyName.FullName == thisTypeAssemblyName).Any();
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each header menu item is tied to one global command, so clicking it runs that command;
        /// Dispose detaches the same nine pairs.
        /// </summary>
        protected override void InitCommandProvider() {
            base.InitCommandProvider();
            this.commandProvider.AttachCommandTarget(this.menuItemGridGroupPanel, GlobalCommandKeys.ShowGridGroupPanelCommand);
            this.commandProvider.AttachCommandTarget(this.menuItemGridBestFitAllColumns, GlobalCommandKeys.ColumnsBestFitCommand);
            this.commandProvider.AttachCommandTarget(this.menuItemGridColumnCustomization, GlobalCommandKeys.ShowColumnChooserCommand);
            this.commandProvider.AttachCommandTarget(this.menuItemShowFilterEditor, GlobalCommandKeys.ShowViewFilterEditorCommand);
            this.commandProvider.AttachCommandTarget(this.menuItemClearFilter, GlobalCommandKeys.ClearFilterCommand);
            this.commandProvider.AttachCommandTarget(this.menuItemOrdenAscendente, GlobalCommandKeys.OrdenarAscendenteCommand);
            this.commandProvider.AttachCommandTarget(this.menuItemOrdenDescendente, GlobalCommandKeys.OrdenarDescendenteCommand);
            this.commandProvider.AttachCommandTarget(this.menuItemFiltrosAutomaticos, GlobalCommandKeys.MostrarFiltrosAutomaticosCommand);
            this.commandProvider.AttachCommandTarget(this.menuItemPanelFilter, GlobalCommandKeys.MostrarPanelFilterCommand);
        }

        #endregion

        #region Paint Methods

        /// <summary>
        /// Checks if the control is a valid area for the object popup menu to be display when
        /// right button is pressed.
        /// </summary>
        /// <param name="gridHitInfo"> This parameter is passed by reference.
        /// </param>
        /// <returns></returns>
        protected virtual bool IsValidAreaForViewPopup(GridHitInfo gridHitInfo) {
            // These are the row areas where the popup may open.
            return gridHitInfo.HitTest == GridHitTest.EmptyRow || gridHitInfo.HitTest == GridHitTest.RowDetail || gridHitInfo.HitTest == GridHitTest.RowDetailIndicator || gridHitInfo.HitTest == GridHitTest.RowEdge || gridHitInfo.HitTest == GridHitTest.RowCell || gridHitInfo.HitTest == GridHitTest.Row || gridHitInfo.HitTest == GridHitTest.RowIndicator;
        }

        /// <summary>
        /// Only row indicator cells of data rows are drawn here; negative handles such as group
        /// rows keep the default drawing.
        /// </summary>
        protected void gridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e) {
            const string trailingSpace = " ";
            if (!e.Info.IsRowIndicator || e.RowHandle < 0) return;
            // The indicator image is removed before the background is drawn, so only the number
            // appears.
            e.Info.ImageIndex = -1;
            e.Painter.DrawObject(e.Info);
            e.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            // Row handle 0 shows as "1 "; the trailing space keeps the right-aligned number off
            // the cell edge.
            var rowNumber = (e.RowHandle + 1).ToString(CultureInfo.InvariantCulture) + trailingSpace;
            e.Appearance.DrawString(e.Cache, rowNumber, e.Bounds);
            // Handled stops the grid from drawing the indicator again over this output.
            e.Handled = true;
        }

        protected void RefreshIndicator() {
            ActualizarIndicador();
        }

        private void ActualizarIndicador() {
            const string columnBlankSpace = "  ";
            // Sizes the indicator from the number of items in the bound list plus two spaces,
            // measured in a bold header font. For example, 250 items measure "250  ", which is
            // wide enough for every row number up to 250.
            var graphics = gridView.GridControl.CreateGraphics();
            var widestNumber = bindingSource.List.Count.ToString(CultureInfo.InvariantCulture) + columnBlankSpace;
            var font = new Font(gridView.Appearance.HeaderPanel.Font, FontStyle.Bold);
            int indicatorWidth = Convert.ToInt32(graphics.MeasureString(widestNumber, font).Width);
            gridView.IndicatorWidth = indicatorWidth;
            // Invalidate and Update redraw the grid at once with the new indicator width.
            gridView.Invalidate();
            gridView.GridControl.Update();
        }

        #endregion

        #region Events

        private void GridViewValidateRow(object sender, ValidateRowEventArgs e) {
            // Row validation is handed to OnValidateItem as a ValidateItemEventArgs. The result is
            // copied back, so an invalid item keeps the row from being committed and shows its
            // error text.
            ValidateItemEventArgs args = new ValidateItemEventArgs(e.Valid, e.Row, e.ErrorText);
            this.OnValidateItem(args);
            e.Valid = args.IsValid;
            e.ErrorText = args.ErrorText;
        }

        private void GridViewRowUpdated(object sender, RowObjectEventArgs e) {
            // Raised after the grid commits a row, for example through PostPendingChanges.
            this.OnItemUpdated(EventArgs.Empty);
        }

        /// <summary>
        /// The column header menu shows this view's items, which run through their commands, in
        /// place of the grid's own; the header clicked is remembered as the selected one.
        /// </summary>
        private void GridView_ShowGridMenu(object sender, PopupMenuShowingEventArgs e) {
            // Only column header menus are replaced; every other grid menu keeps its own items.
            if (e.Menu == null || e.MenuType != DevExpress.XtraGrid.Menu.GridMenuType.Column)
                return;
            if (e.HitInfo != null && e.HitInfo.Column != null) selectedColumnHeaderName = e.HitInfo.Column.Name;

            e.Menu.Items.Clear();
            // BeginGroup flags are set on each showing and draw separators before the group panel,
            // filter editor and sorting items.
            this.menuItemGridBestFitAllColumns.BeginGroup = false;
            this.menuItemGridGroupPanel.BeginGroup = true;
            this.menuItemShowFilterEditor.BeginGroup = true;
            this.menuItemOrdenAscendente.BeginGroup = true;
            e.Menu.Items.Add(this.menuItemGridColumnCustomization);
            e.Menu.Items.Add(this.menuItemGridBestFitAllColumns);
            e.Menu.Items.Add(this.menuItemGridGroupPanel);
            e.Menu.Items.Add(this.menuItemShowFilterEditor);
            e.Menu.Items.Add(this.menuItemClearFilter);
            e.Menu.Items.Add(this.menuItemFiltrosAutomaticos);
            e.Menu.Items.Add(this.menuItemPanelFilter);
            e.Menu.Items.Add(this.menuItemOrdenAscendente);
            e.Menu.Items.Add(this.menuItemOrdenDescendente);
        }

        private void GridViewDoubleClick(object sender, EventArgs e) {
            // Mouse DoubleClick in the column header.
            GridView view = sender as GridView;
            if (view == null)
                return;
            // MousePosition is in screen coordinates, so it is converted to grid client
            // coordinates before the hit test. Only double clicks on a column header go on.
            GridHitInfo hi = view.CalcHitInfo(this.gridControl.PointToClient(MousePosition));
            if (!hi.InColumn)
                return;

            if (hi.Column != null) selectedColumnHeaderName = hi.Column.Name;
            this.OnItemDoubleClick(EventArgs.Empty);
            // After the item double click event, controllers that are IBusinessViewController are
            // asked to show the view presentation.
            var controller = this.ViewController as IBusinessViewController;
            if (controller != null) {
                controller.ShowViewPresentation();
            }
        }

        private void GridViewKeyUp(object sender, KeyEventArgs e) {
            // Apps is the keyboard's context menu key; it opens the view popup near the grid's
            // top-left corner.
            if (e.KeyCode == Keys.Apps) {
                ShowViewPopup(gridControl, new Point(1, 1));
            }
        }

        void gridView_ShownEditor(object sender, EventArgs e) {
            // For check and popup editors, each value change is posted to the cell at once instead
            // of waiting for the editor to close.
            if (gridView.ActiveEditor is CheckEdit || gridView.ActiveEditor is PopupBaseEdit) {
                this.gridView.ActiveEditor.EditValueChanged += this.BaseGridView_EditValueChanged;
            }
        }

        void BaseGridView_EditValueChanged(object sender, EventArgs e) {
            this.gridView.PostEditor();
        }

        private void GridViewMouseDown(object sender, MouseEventArgs e) {
            // The hit test is kept in MouseDownGridHitInfo for the checks below and for derived
            // views.
            MouseDownGridHitInfo = this.gridView.CalcHitInfo(e.Location);
                
            if (MouseDownGridHitInfo == null) {
                return;
            }

            if (MouseDownGridHitInfo.InRowCell && MouseDownGridHitInfo.RowInfo != null) {
                // In the auto filter row the editor show mode is switched to Default and the rest
                // of the handler is skipped; gridView_MouseUp restores the saved mode.
                if (this.gridView.IsFilterRow(MouseDownGridHitInfo.RowInfo.RowHandle)) {
                    this.gridView.OptionsBehavior.EditorShowMode = EditorShowMode.Default;
                    return;
                }

                if (MouseDownGridHitInfo.RowInfo.ViewInfo != null) {
                    var cellInfo = MouseDownGridHitInfo.RowInfo.ViewInfo.GetGridCellInfo(MouseDownGridHitInfo);
                    // Check box cells get the same switch, so one click can toggle them instead of
                    // first only focusing the cell.
                    if (cellInfo?.ViewInfo is CheckEditViewInfo) {
                        this.gridView.OptionsBehavior.EditorShowMode = EditorShowMode.Default;
                        return;
                    }
                }
            }

            this.gridView.Focus();
            
            if (e.Button == MouseButtons.Right && IsValidAreaForViewPopup(MouseDownGridHitInfo)) {
                // A right click inside the current selection keeps a multi-row selection; a click
                // on an unselected row replaces the selection with that row before the popup
                // opens.
                if (!gridView.GetSelectedRows().Contains(MouseDownGridHitInfo.RowHandle)) {
                    gridView.ClearSelection();
                    gridView.SelectRow(MouseDownGridHitInfo.RowHandle);
                }
                ShowViewPopup(gridControl, e.Location);
            } else {
                // A left click on the column button above the row indicators toggles select all:
                // if every row is selected the selection is cleared, otherwise all rows are
                // selected.
                if (e.Button == MouseButtons.Left && MouseDownGridHitInfo.HitTest == GridHitTest.ColumnButton) {
                    if (gridView.SelectedRowsCount == gridView.RowCount) {
                        gridView.ClearSelection();
                    } else {
                        gridView.SelectAll();
                    }
                }
            }
        }

        private void gridView_MouseUp(object sender, MouseEventArgs e) {
            // Runs on every mouse up, so a Default mode set in GridViewMouseDown lasts for just
            // one click.
            this.gridView.OptionsBehavior.EditorShowMode = this.editorMode;
        }

        private void GridViewCellValueChanged(object sender, CellValueChangedEventArgs e) {
            // RowIndex carries the grid row handle, not a position in the bound list.
            this.OnCellValueChanged(new ViewCellValueChangedEventArgs() { Field = e.Column.FieldName, RowIndex = e.RowHandle, Value = e.Value });
        }

        private void ToolTipControllerGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e) {

            // Tooltips are only built for this grid control; other controls sharing the controller
            // keep their own handling.
            if (e.SelectedControl != gridControl) return;

            DevExpress.Utils.ToolTipControlInfo info = null;
            try {
                // The finally block always assigns e.Info, so every early return leaves it null
                // and no tooltip shows outside the row indicator.
                GridView view = gridControl.GetViewAt(e.ControlMousePosition) as GridView;
                if (view == null) return;
                GridHitInfo hi = view.CalcHitInfo(e.ControlMousePosition);

                if (hi.HitTest != GridHitTest.RowIndicator) return;

                // Shows the same one-based number as the indicator drawing: handle 4 gives "5".
                info = new DevExpress.Utils.ToolTipControlInfo("", (hi.RowHandle + 1).ToString(CultureInfo.InvariantCulture));
            } finally {
                e.Info = info;
            }
        }

        private void BindingSourceDataSourceChanged(object sender, EventArgs e) {
            // A new data source can change the item count, so the indicator width is measured
            // again.
            ActualizarIndicador();
        }

        #endregion

        #region Busquedas en grid

        private bool EsColumnaFsr(GridColumn column) {
            // Matches by column Name, not FieldName; these names are the set that
            // MostrarColumnasFasar shows or hides.
            return column.Name == "columnFsr" || column.Name == "columnSbc" || column.Name == "columnVecesSalarioMin" ||
                   column.Name == "columnFactorSalarioBase" || column.Name == "columnExcendenteTresSalarios" ||
                   column.Name == "columnAplicacionIMMS" || column.Name == "columnCuotaFija" || column.Name == "columnPrestacionesEnEspecie" ||
                   column.Name == "columnPrestacionesEnDinero" || column.Name == "columnInvalidezVida" || column.Name == "columnCesantiaEdadAvanzada" ||
                   column.Name == "columnRiesgosDeTrabajo" || column.Name == "columnGuarderias" || column.Name == "columnSAR" ||
                   column.Name == "columnSumaPrestacionesIMSS" || column.Name == "columnFactorCuotaPatronalIMSS" || column.Name == "columnINFONAVIT" ||
                   column.Name == "columnImpuestoSobreNomina" || column.Name == "columnSumaPrestaciones" || column.Name == "columnObligacionObreroPatronal" ||
                   column.Name == "columnFactorSalarioGravable" || column.Name == "columnSalarioGravable";
        }

        public string FocusedColumnFieldName() {
            return gridView.FocusedColumn.FieldName;
        }

        public ArrayList ObtenerFieldNameColumnasVisibles() {
            ArrayList columnFieldNames = new ArrayList();

            int totalColumnas = gridView.VisibleColumns.Count;

            for (int i = 0; i <= totalColumnas - 1; i++) {
                columnFieldNames.Add(gridView.VisibleColumns[i].FieldName);
            }

            return columnFieldNames;
        }

        /// <summary>
        /// Scans rows from handle index to the end on criterios.FieldName and stops at the first
        /// match. It then clears the selection, focuses and selects that row and returns the next
        /// handle, so passing the result back continues the search. It returns 0 when nothing
        /// matches, which also means a new search starts from the top.
        /// </summary>
        public int PosicionarCeldaPorValor(CriteriosDeBusqueda criterios, int index) {

            for (int i = index; i <= gridView.RowCount - 1; i++) {

                var cellValue = gridView.GetRowCellValue(i, criterios.FieldName);

                if (cellValue != null) {
                    // TipoBusqueda 1 matches the text anywhere in the cell, ignoring case and
                    // outer spaces.
                    if (criterios.TipoBusqueda == 1) {
                        if (cellValue.ToString().Trim().ToUpper().Contains(criterios.TextoDeBusqueda.Trim().ToUpper())) {
                            gridView.ClearSelection();
                            gridView.FocusedRowHandle = i;
                            gridView.FocusedColumn = gridView.Columns[criterios.FieldName];
                            gridView.SelectRow(i);
                            i++;
                            return i;
                        }
                    } else {
                        // Any other TipoBusqueda matches only at the start: the cell must be at
                        // least as long as the text, then its leading part is compared. Example:
                        // text "ab" and cell " Abc " give "Abc", whose first two letters "AB"
                        // match.
                        if (cellValue.ToString().Trim().Length >= criterios.TextoDeBusqueda.Trim().Length) {
                            if (cellValue.ToString().Trim().Substring(0, criterios.TextoDeBusqueda.Trim().Length).ToUpper().Contains(criterios.TextoDeBusqueda.Trim().ToUpper())) {
                                gridView.ClearSelection();
                                gridView.FocusedRowHandle = i;
                                gridView.FocusedColumn = gridView.Columns[criterios.FieldName];
                                gridView.SelectRow(i);
                                i++;
                                return i;
                            }
                        }
                    }
                }
            }
            return 0;
        }

        public int FocusedRowHandle() {
            return gridView.FocusedRowHandle;
        }

        public bool ContieneDatos() {
            // True when the view has at least one row.
            return gridView.RowCount > 0;
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing) {
            if (disposing) {
                // The helper is switched off before it is released, so the grid header stops its
                // auto-height behavior.
                if (gridViewAutoHeightHelper != null)
                {
                    gridViewAutoHeightHelper.DisableColumnPanelAutoHeight();
                    gridViewAutoHeightHelper = null;
                }

                if (this.PresentationService != null) {
                    // The current grid layout is written back under ViewPresentationKey before the
                    // service is dropped, so the user's changes persist when the view closes.
                    this.PresentationService.UpdatePresentationFromControl(this.ViewPresentationKey);
                    this.PresentationService = null;
                }

                // Detaches the same nine menu item and command pairs that InitCommandProvider
                // attached.
                if (this.commandProvider != null) {
                    this.commandProvider.DetachCommandTarget(this.menuItemGridGroupPanel, GlobalCommandKeys.ShowGridGroupPanelCommand);
                    this.commandProvider.DetachCommandTarget(this.menuItemGridBestFitAllColumns, GlobalCommandKeys.ColumnsBestFitCommand);
                    this.commandProvider.DetachCommandTarget(this.menuItemGridColumnCustomization, GlobalCommandKeys.ShowColumnChooserCommand);
                    this.commandProvider.DetachCommandTarget(this.menuItemShowFilterEditor, GlobalCommandKeys.ShowViewFilterEditorCommand);
                    this.commandProvider.DetachCommandTarget(this.menuItemClearFilter, GlobalCommandKeys.ClearFilterCommand);
                    this.commandProvider.DetachCommandTarget(this.menuItemOrdenAscendente, GlobalCommandKeys.OrdenarAscendenteCommand);
                    this.commandProvider.DetachCommandTarget(this.menuItemOrdenDescendente, GlobalCommandKeys.OrdenarDescendenteCommand);
                    this.commandProvider.DetachCommandTarget(this.menuItemFiltrosAutomaticos, GlobalCommandKeys.MostrarFiltrosAutomaticosCommand);
                    this.commandProvider.DetachCommandTarget(this.menuItemPanelFilter, GlobalCommandKeys.MostrarPanelFilterCommand);
                }

                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
