/*
 * Moves column layout between a DevExpress grid view and the stored presentation schema in both
 * directions. SetSchemaToControl applies the stored sort, then the grouping, then hides every
 * column and shows only the selected ones with their stored width, alignment, position and group
 * index. It does this inside one BeginUpdate/EndUpdate block with auto column width turned off.
 * CreateSchemaFromControl reads the user's layout back: widths, alignments, visible positions and
 * group order, with hidden columns unselected at index 101. SchemaChanging or SchemaRestoring is
 * raised for the duration of each direction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using JalreRex.Domain;
using DevExpress.XtraGrid.Menu;
using JalreRex.Commons.Localization;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;

namespace JalreRex.Gui.ViewPresentation {
	/// <summary>
	/// View presentation for grid column
	/// </summary>
	public class GridColumnViewPresentation : BaseColumnViewPresentation<ColumnView> {

		public override void ClearOrphanViewColumns() {
			// The columns are copied to a list first so disposing one does not change the
			// collection being enumerated; any view column without a schema entry for its field
			// name is disposed.
			foreach(DevExpress.XtraGrid.Columns.GridColumn column in View.Columns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().ToList()) {
				ColumnSchema presentationColumn = ((ViewPresentationSchema)(ViewPresentation)).GetColumnSchema(column.FieldName);
				if(presentationColumn == null) {
					column.Dispose();
				}
			}
		}

		public override void CreateSchemaFromControl() {
			SchemaChanging = true;
			try {
				GridColumnReadOnlyCollection gridColumnReadOnlyCollection = View.VisibleColumns;
				// Positions and group order are taken from the control only when auto width is
				// off; with auto width on, SortColumns is used instead.
				if(!((GridView)View).OptionsView.ColumnAutoWidth) {
					SetOrderedColumns(gridColumnReadOnlyCollection);
					SetGroupedColumns(gridColumnReadOnlyCollection);
				}
				else {
					SortColumns();
				}
				foreach(DevExpress.XtraGrid.Columns.GridColumn column in View.Columns) {
					// Columns that are not visible keep their stored size and alignment, and are
					// marked unselected at the end of the list.
					if(column.VisibleIndex < 0) {
						ColumnSchema hiddenPresentation = ((ViewPresentationSchema)(ViewPresentation)).GetColumnSchema(column.FieldName);
						if(hiddenPresentation != null) {
							hiddenPresentation.Index = 101;
							hiddenPresentation.IsSelected = false;
						}
						continue;
					}
					ColumnSchema columnPresentation = ((ViewPresentationSchema)(ViewPresentation)).GetColumnSchema(column.FieldName);
					if(columnPresentation != null) {
						// Width and alignment go to the property fields or the entity fields
						// depending on the field name; a column that is neither keeps its stored
						// size but still gets its index and selection updated.
						if(NodoType.IsPropertyColumn(column.FieldName)) {
							columnPresentation.FieldSize = column.Width;
							columnPresentation.Align = column.AppearanceCell.TextOptions.HAlignment.ToString();
						}
						else if(NodoType.IsEntityColumn(column.FieldName)) {
							columnPresentation.EntityFieldSize = column.Width;
							columnPresentation.EntityHorizontalAlignment = column.AppearanceCell.TextOptions.HAlignment.ToString();
						}
						if(column.Visible) {
							columnPresentation.Index = column.VisibleIndex;
							columnPresentation.IsSelected = column.VisibleIndex != -1;
						}
						else {
							columnPresentation.Index = 101 /*HACK: Se le asigna un indice mayor para que se porga al final de la lista de sin seleccionar*/;
							columnPresentation.IsSelected = false;
						}
					}
				}
			}
			finally {
				SchemaChanging = false;
			}
		}

		/// <summary>
		/// Set ColumnSchemas ordered by grouped or sorted columns
		/// </summary>
		/// <param name="gridColumnReadOnlyCollection">Grid Column collection visible in grid</param>
		private void SetOrderedColumns(GridColumnReadOnlyCollection gridColumnReadOnlyCollection) {
			// Starts from the visible columns and drops each one whose schema Index is -1 or more,
			// then numbers the rest 0, 1, 2 in visible order: visible A, B, C with schema indexes
			// 0, -2, 5 leaves only B, which gets Index 0.
			List<DevExpress.XtraGrid.Columns.GridColumn> orderedColumns = gridColumnReadOnlyCollection.Cast<DevExpress.XtraGrid.Columns.GridColumn>().ToList();
			(from cs in ViewPresentation.ColumnsSchema
			 orderby cs.Index
			 select cs).ToList().ForEach(c => { 
				 if (c.Index >= -1) { 
					 orderedColumns.Remove(View.Columns.ColumnByFieldName(c.Columna)); 
				}
			 });
			int i = 0;
			foreach(DevExpress.XtraGrid.Columns.GridColumn column in orderedColumns) {
				ColumnSchema columnPresentation = ((ViewPresentationSchema)(ViewPresentation)).GetColumnSchema(column.FieldName);
				if(columnPresentation == null) continue;
				columnPresentation.Index = i;
				++i;
			}
		}

		/// <summary>
		/// Set ColumnSchemas ordered by grouped columns
		/// </summary>
		/// <param name="gridColumnReadOnlyCollection">Grid Column collection visible in grid</param>
		private void SetGroupedColumns(GridColumnReadOnlyCollection gridColumnReadOnlyCollection) {
			int i = 0;
			// Numbers group indexes from 0 in GroupedColumns order, skipping columns without a
			// schema entry: grouped X, Y, Z with Y unknown gives X 0 and Z 1.
			foreach(DevExpress.XtraGrid.Columns.GridColumn column in View.GroupedColumns) {
				if(column.GroupIndex >= 0) {
					ColumnSchema columnPresentation = ((ViewPresentationSchema)(ViewPresentation)).GetColumnSchema(column.FieldName);
					if(columnPresentation == null) continue;
					columnPresentation.GroupIndex = i;
					++i;
				}
			}
		}

		protected override void InitializeColumns() {
			SchemaChanging = true;
			try {
				DeleteColumnsFromView();
				// Every column is hidden first so that only the ones AddColumnsToView shows end up
				// visible.
				foreach(DevExpress.XtraGrid.Columns.GridColumn column in View.Columns) column.Visible = false;
				List<IViewColumnPresentation> selectedColumns = ViewPresentation.ColumnsSchema.Where(c => c.IsSelected == true).ToList<IViewColumnPresentation>();
				// With no selected column the view regenerates its columns from its data source.
				if(selectedColumns.Count() == 0) {
					View.PopulateColumns();
				}
				AddColumnsToView(ViewPresentation.ColumnsSchema.Where(c => c.IsSelected).ToList<IViewColumnPresentation>());
			}
			finally {
				SchemaChanging = false;
			}
		}

		public override void SetSchemaToControl() {
			if(ViewPresentation == null) {
				return;
			}
			SchemaRestoring = true;
			try {
				// Auto width is switched off so stored widths are applied as given; the inner
				// finally restores it after EndUpdate, even on failure.
				bool auto = ((GridView)(View)).OptionsView.ColumnAutoWidth;
				((GridView)(View)).OptionsView.ColumnAutoWidth = false;
				View.BeginUpdate();
				try {
					// Sort, then group, then column layout, all inside one BeginUpdate/EndUpdate
					// so the grid is not redrawn between steps.
					GetSortedColumns();
					GetGroupedColumns();
					InitializeColumns();
				}
				finally {
					View.EndUpdate();
                    ((GridView)(View)).OptionsView.ColumnAutoWidth = auto;
                }
			}
			finally {
				SchemaRestoring = false;
			}
		}

		/// <summary>
		/// Set sort information from ViewPresentationSchema to ColumnSchema
		/// </summary>
		private void GetSortedColumns() {
			((GridView)View).ClearSorting();
            // With at least one stored sort and AgrupacionEditable false the group panel is
            // hidden; this method does not turn it back on.
            if ((((ViewPresentationSchema)ViewPresentation).SortedColumns.Count > 0) && (!AgrupacionEditable)) {
                ((GridView)View).OptionsView.ShowGroupPanel = false;
            }
            // Any stored order other than Ascending becomes Descending in the grid; each key is
            // expected to name an existing column.
            foreach (var item in ((ViewPresentationSchema)ViewPresentation).SortedColumns) {
				((GridView)View).Columns[item.Key].SortOrder = (item.Value == ColumnSortOrder.Ascending) ? DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.Descending;
			}
			((GridView)View).BeginSort();
			((GridView)View).EndSort();
			((GridView)View).RefreshData();
		}

		/// <summary>
		/// Set group information from ViewPresentationSchema to ColumnSchema
		/// </summary>
		private void GetGroupedColumns() {
            if (((GridView)View).GroupCount > 0) {
                ((GridView)View).ClearGrouping();
            }
            // Stored pairs are re-keyed by group index so they can be applied in ascending order.
            // Negative indexes mean not grouped, and two columns with the same index make
            // Dictionary.Add throw. For example, A:1, B:0, C:-1 groups B first, then A.
            Dictionary<int, string> newGroups = new Dictionary<int, string>();
			foreach(KeyValuePair<string, int> item in ((ViewPresentationSchema)ViewPresentation).GroupedColumns) {
				if(item.Value >= 0) {
					newGroups.Add(item.Value, item.Key);
				}
			}
			foreach(KeyValuePair<int, string> item in newGroups.OrderBy(k => k.Key)) {
                ((GridView)View).Columns[item.Value].GroupIndex = item.Key;
			}
		}

		protected override void AddColumnsToView(List<IViewColumnPresentation> columnsPresentation) {
            foreach (IViewColumnPresentation columnPresentation in columnsPresentation) {
				// A schema entry not yet in ColumnsSchema is added, so later lookups by field name
				// find it.
				if(((ViewPresentationSchema)ViewPresentation).GetColumnSchema(columnPresentation.Columna) == null) {
					((ViewPresentationSchema)ViewPresentation).ColumnsSchema.Add(columnPresentation);
				}
                DevExpress.XtraGrid.Columns.GridColumn column = View.Columns[columnPresentation.Columna];
				// Entries with no matching view column stay in the schema but show nothing; for
				// the rest, filtering is turned off for the whole view and cleared on the column
				// before the stored layout is applied.
				if(column != null) {
					((GridView)View).OptionsCustomization.AllowFilter = false;
					column.ClearFilter();
					column.OptionsFilter.AllowAutoFilter = false;
					SetPropertiesFromGridColumn(column, columnPresentation);
					column.VisibleIndex = columnPresentation.Index;
					column.Visible = true;
				}
			}
		}

		private static void SetPropertiesFromGridColumn(DevExpress.XtraGrid.Columns.GridColumn column, IViewColumnPresentation columnPresentation) {
			GetPropertiesFromViewPresentation(column, columnPresentation, columnPresentation.Index);
		}

		private static void GetPropertiesFromViewPresentation(DevExpress.XtraGrid.Columns.GridColumn column, IViewColumnPresentation columnPresentation, int position) {
			// Entity columns are locked in place with a minimum width equal to their stored entity
			// width; other columns can be moved, keep a minimum of 10 and an open maximum, and are
			// resizable only when EditFieldSize is set.
			if(NodoType.IsEntityColumn(columnPresentation.Columna)) {
				column.OptionsColumn.AllowMove = false;
				column.OptionsColumn.AllowEdit = false;
				column.OptionsColumn.AllowIncrementalSearch = false;
				column.OptionsColumn.FixedWidth = false;
				// Enum.Parse expects a HorzAlignment name such as those CreateSchemaFromControl
				// stores with ToString; any other text throws.
				column.AppearanceHeader.TextOptions.HAlignment = (DevExpress.Utils.HorzAlignment)Enum.Parse(typeof(DevExpress.Utils.HorzAlignment), columnPresentation.EntityHorizontalAlignment);
				column.AppearanceCell.TextOptions.HAlignment = (DevExpress.Utils.HorzAlignment)Enum.Parse(typeof(DevExpress.Utils.HorzAlignment), columnPresentation.EntityHorizontalAlignment);
				column.MinWidth = columnPresentation.EntityFieldSize;
				column.Width = columnPresentation.EntityFieldSize;
			}
			else {
				column.OptionsColumn.AllowMove = true;
				column.OptionsColumn.AllowEdit = false;
				column.OptionsColumn.AllowIncrementalSearch = true;
				column.OptionsColumn.FixedWidth = !columnPresentation.EditFieldSize;
				column.AppearanceHeader.TextOptions.HAlignment = (DevExpress.Utils.HorzAlignment)Enum.Parse(typeof(DevExpress.Utils.HorzAlignment), columnPresentation.Align);
				column.AppearanceCell.TextOptions.HAlignment = (DevExpress.Utils.HorzAlignment)Enum.Parse(typeof(DevExpress.Utils.HorzAlignment), columnPresentation.Align);

                column.MinWidth = 10;
				column.Width = columnPresentation.FieldSize;
                column.MaxWidth = int.MaxValue;
			}
			// For a column not already sorted, the visible position is reused as sort index, then
			// any sort order this leaves on the column is cleared.
			bool alreadySorted = column.SortOrder != DevExpress.Data.ColumnSortOrder.None;
			if(!alreadySorted) {
				column.SortIndex = position;
			}
			// The schema's GroupIndex is applied after GetGroupedColumns ran, so for each shown
			// column this value replaces the grouping set there.
			column.GroupIndex = columnPresentation.GroupIndex;
			if(!alreadySorted && column.SortOrder != DevExpress.Data.ColumnSortOrder.None) {
				column.SortOrder = DevExpress.Data.ColumnSortOrder.None;
			}
		}

	}
}
