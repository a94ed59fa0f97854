// Stand-in for DevExpress XtraGrid: GridColumn, a column of a grid view: the field it shows, its
// caption, place, width, sort, group, format and editor.
using System;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn : Component
    {
        private bool visible;
        private int visibleIndex = -1;
        private int width = 75;
        private string caption;
        private ColumnSortOrder sortOrder;
        private int groupIndex = -1;

        public ColumnView View { get; internal set; }

        public int AbsoluteIndex { get { return View == null ? -1 : View.Columns.IndexOf(this); } }

        public string Name { get; set; }

        public string FieldName { get; set; } = string.Empty;

        public string Caption
        {
            get { return caption ?? FieldName; }
            set { caption = value; View?.LayoutChanged(); }
        }

        public string ToolTip { get; set; }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value)
                {
                    return;
                }
                visible = value;
                visibleIndex = value ? (View == null ? 0 : View.VisibleColumns.Count) : -1;
                View?.LayoutChanged();
            }
        }

        public int VisibleIndex
        {
            get { return visible ? visibleIndex : -1; }
            set
            {
                visible = value >= 0;
                visibleIndex = value;
                View?.LayoutChanged();
            }
        }

        public int Width
        {
            get { return width; }
            // MaxWidth is never applied here; DevExpress also caps Width at a MaxWidth that is not
            // zero.
            set { width = Math.Max(value, MinWidth); View?.LayoutChanged(); }
        }

        public int MinWidth { get; set; } = 20;

        public int MaxWidth { get; set; }

        /// <summary>The type of the column's values: the field's type, or object.</summary>
        public Type ColumnType
        {
            get
            {
                PropertyDescriptor property = View?.GetProperty(FieldName);
                return property != null ? property.PropertyType : typeof(object);
            }
        }

        public ColumnSortOrder SortOrder
        {
            get { return sortOrder; }
            set
            {
                sortOrder = value;
                SortIndex = value == ColumnSortOrder.None ? -1 : Math.Max(SortIndex, 0);
                View?.RefreshData();
            }
        }

        public int SortIndex { get; set; } = -1;

        public int GroupIndex
        {
            get { return groupIndex; }
            set { groupIndex = value; View?.RefreshData(); }
        }

        public UnboundColumnType UnboundType { get; set; }

        public string UnboundExpression { get; set; }

        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        public RepositoryItem ColumnEdit { get; set; }

        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();

        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();

        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();

        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();

        public GridSummaryItem SummaryItem { get; } = new GridSummaryItem();

        public GridColumnSummaryItemCollection Summary { get; } = new GridColumnSummaryItemCollection();

        /// <summary>Removes the column's condition from the view's filter.</summary>
        public void ClearFilter()
        {
            View?.ClearColumnFilter(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && View != null)
            {
                View.Columns.Remove(this);
            }
            base.Dispose(disposing);
        }
    }
}
