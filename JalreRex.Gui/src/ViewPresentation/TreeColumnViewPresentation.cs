/*
 * Moves column layout between a TreeList and the stored presentation schema. One direction reads
 * widths, alignments and positions from the tree into the schema. The other hides all columns,
 * shows the selected ones with their stored layout, clears sorting and rebuilds the row format
 * conditions. Its ViewPresentation property returns null whatever is assigned, so
 * SetSchemaToControl returns at its first check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.StyleFormatConditions;
using System.Windows.Forms;
using System.Drawing;
using JalreRex.Domain;

namespace JalreRex.Gui.ViewPresentation {
	public class TreeColumnViewPresentation : BaseColumnViewPresentation<TreeList> {
		public override IViewPresentation ViewPresentation {
			get {
				return null;
			}
			// The setter discards the value it is given.
			set {
			}
		}

		public override void ClearOrphanViewColumns() {
			// Copied to a list so disposing columns leaves the enumeration intact; columns whose
			// field name has no schema entry are disposed.
			foreach(TreeListColumn column in View.Columns.Cast<TreeListColumn>().ToList()) {
				if(((ViewPresentationSchema)(ViewPresentation)).GetColumnSchema(column.FieldName) == null) {
					column.Dispose();
				}
			}
		}

		public override void CreateSchemaFromControl() {
			SchemaChanging = true;
			try {
                TreeList tlist = ((TreeList)(View));
                // EndUpdate is in the finally, so the tree leaves update mode even when an
                // exception is thrown.
                tlist.BeginUpdate();
				foreach(TreeListColumn column in View.Columns) {
					// Columns that are not visible are unselected and moved to the end of the list.
					ColumnSchema columnPresentation = ((ViewPresentationSchema)(ViewPresentation)).GetColumnSchema(column.FieldName);
					if(columnPresentation != null) {
						// Width and alignment go to the property or the entity fields by field
						// name; index and selection are updated for any column with a schema
						// entry.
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
				((TreeList)(View)).EndUpdate();
				SchemaChanging = false;
			}
		}

		public override void SetSchemaToControl() {
			if(ViewPresentation == null) return;
			SchemaRestoring = true;
			try {
				// Columns are laid out first; then sorting is cleared and the format conditions
				// are emptied before being rebuilt, so conditions from an earlier call do not pile
				// up.
				InitializeColumns();
				((TreeList)View).ClearSorting();
				((TreeList)View).FormatConditions.Clear();
				AddTreeFormatConditions();
			}
			finally {
				SchemaRestoring = false;
			}
		}

		protected override void InitializeColumns() {
			SchemaChanging = true;
			try {
				DeleteColumnsFromView();
                // Both Visible and VisibleIndex are reset, so every column starts hidden before
                // the selected ones are shown.
                foreach (TreeListColumn col in View.Columns)
                {
                    col.Visible = false;
                    col.VisibleIndex = -1;
                }
				List<IViewColumnPresentation> selectedColumns = ((ViewPresentationSchema)(ViewPresentation)).ColumnsSchema.Where(c => c.IsSelected == true).ToList<IViewColumnPresentation>();
				// Columns are generated from the data source only when nothing is selected and the
				// tree has no columns at all, so existing columns are never regenerated.
				if((selectedColumns.Count() == 0) && (View.Columns.Count == 0)) {
					View.PopulateColumns();
				}
				AddColumnsToView(((ViewPresentationSchema)(ViewPresentation)).ColumnsSchema.Where(c => c.IsSelected).ToList<IViewColumnPresentation>());
			}
			finally {
				SchemaChanging = false;
			}
		}

		protected override void AddColumnsToView(List<IViewColumnPresentation> columnsPresentation) {
			foreach(IViewColumnPresentation columnPresentation in columnsPresentation) {
				// A schema entry not yet in ColumnsSchema is added before its column is looked up.
				if(((ViewPresentationSchema)ViewPresentation).GetColumnSchema(columnPresentation.Columna) == null) ((ViewPresentationSchema)ViewPresentation).ColumnsSchema.Add(columnPresentation);
				TreeListColumn column = View.Columns.ColumnByFieldName(columnPresentation.Columna);
				// Entries with no matching column are skipped. For the rest, the filter is removed
				// and filtering disabled, then the stored layout and position are applied, and
				// Visible is set after VisibleIndex.
				if(column != null) {
					column.OptionsFilter.AllowFilter = false;
					column.FilterInfo = null;
					SetPropertiesFromColumn(column, columnPresentation);
					column.VisibleIndex = columnPresentation.Index;
					column.Visible = true;
				}
			}
		}

		/// <summary>
		/// Copies the row presentation's appearance into the condition and applies it to whole rows
		/// rather than a single cell.
		/// </summary>
		private static void SetRowProperties(IViewRowPresentation rowFormat, StyleFormatCondition formatCondition) {
			formatCondition.Appearance.Assign(rowFormat.Appearance);
			formatCondition.ApplyToRow = true;
		}

		private static bool IsColored(Color color) {
			return color.IsKnownColor || color.IsNamedColor || color.IsSystemColor;
		}
			
		private void AddTreeFormatConditions() {
			foreach(IConditionalPresentation condition in ((ViewPresentationSchema)ViewPresentation).ConditionalPresentations)
				AddRowFormat(condition.RowPresentation);
		}
            
		private void AddRowFormat(IViewRowPresentation rowFormat) {
			// A condition is added only when GetFormatByRowType returns one; a null result leaves
			// the row presentation without formatting.
			StyleFormatCondition styleFormatCondition = GetFormatByRowType(rowFormat);
			if(styleFormatCondition != null) {
				SetRowProperties(rowFormat, styleFormatCondition);
				((TreeList)View).FormatConditions.Add(styleFormatCondition);
			}
		}

		private StyleFormatCondition GetFormatByRowType(IViewRowPresentation rowFormat) {
			return null;
		}
		            
		private StyleFormatCondition BasicConditionFormat(string fieldName, object valueCondition) {
			TreeListColumn column = View.Columns[fieldName];
			if(column != null) {
				return new StyleFormatCondition(DevExpress.XtraGrid.FormatConditionEnum.Equal, column, null, valueCondition);
			}
			return null;
		}

		private static void SetPropertiesFromColumn(TreeListColumn column, IViewColumnPresentation columnPresentation) {
			GetPropertiesFromViewPresentation(column, columnPresentation, columnPresentation.Index);
		}
		            
		private static void GetPropertiesFromViewPresentation(TreeListColumn column, IViewColumnPresentation columnPresentation, int position) {
			// Entity columns cannot be moved and stay resizable; other columns can be moved and
			// are resizable only when EditFieldSize is set. Both keep incremental search on.
			if(NodoType.IsEntityColumn(columnPresentation.Columna)) {
				column.OptionsColumn.AllowMove = false;
				column.OptionsColumn.AllowIncrementalSearch = true;
				column.OptionsColumn.FixedWidth = false;
				// Enum.Parse throws for alignment text that is not a HorzAlignment name, such as
				// an empty string.
				column.AppearanceHeader.TextOptions.HAlignment = (DevExpress.Utils.HorzAlignment)Enum.Parse(typeof(DevExpress.Utils.HorzAlignment), columnPresentation.EntityHorizontalAlignment);
				column.AppearanceCell.TextOptions.HAlignment = (DevExpress.Utils.HorzAlignment)Enum.Parse(typeof(DevExpress.Utils.HorzAlignment), columnPresentation.EntityHorizontalAlignment);
				column.MinWidth = columnPresentation.FieldSize;
				column.Width = columnPresentation.EntityFieldSize;
			}
			else {
				column.OptionsColumn.AllowMove = true;
				column.OptionsColumn.AllowIncrementalSearch = true;
				column.OptionsColumn.FixedWidth = !columnPresentation.EditFieldSize;
				column.AppearanceHeader.TextOptions.HAlignment = (DevExpress.Utils.HorzAlignment)Enum.Parse(typeof(DevExpress.Utils.HorzAlignment), columnPresentation.Align);
				column.AppearanceCell.TextOptions.HAlignment = (DevExpress.Utils.HorzAlignment)Enum.Parse(typeof(DevExpress.Utils.HorzAlignment), columnPresentation.Align);
				column.MinWidth = columnPresentation.FieldSize;
				column.Width = columnPresentation.FieldSize;
            }
        }
	}
}
