// Stand-in for DevExpress XtraTreeList: TreeListColumn, a column of a TreeList: the field it shows,
// its caption, place, width, format and editor.
using System;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn : Component
    {
        private bool visible;
        private int visibleIndex = -1;
        private int width = 75;
        private string caption;

        public TreeList TreeList { get; internal set; }

        public int AbsoluteIndex { get { return TreeList == null ? -1 : TreeList.Columns.IndexOf(this); } }

        public string Name { get; set; }

        public string FieldName { get; set; } = string.Empty;

        public string Caption
        {
            get { return caption ?? FieldName; }
            set { caption = value; TreeList?.RaiseColumnChanged(this); }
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
                visibleIndex = value ? (TreeList == null ? 0 : TreeList.VisibleColumns.Count) : -1;
                TreeList?.OnColumnsChanged(this);
            }
        }

        public int VisibleIndex
        {
            get { return visible ? visibleIndex : -1; }
            set
            {
                visible = value >= 0;
                visibleIndex = value;
                TreeList?.OnColumnsChanged(this);
            }
        }

        public int Width
        {
            get { return width; }
            set
            {
                width = Math.Max(value, MinWidth);
                TreeList?.RaiseColumnWidthChanged(this);
            }
        }

        public int MinWidth { get; set; } = 20;

        public Type ColumnType
        {
            get
            {
                PropertyDescriptor property = TreeList?.GetProperty(FieldName);
                return property != null ? property.PropertyType : typeof(object);
            }
        }

        /// <summary>
        /// Setting this only stores the value in this stub; in DevExpress it sorts the nodes by
        /// this column.
        /// </summary>
        public System.Windows.Forms.SortOrder SortOrder { get; set; }

        /// <summary>The older name of OptionsColumn.AllowIncrementalSearch.</summary>
        public bool AllowIncrementalSearch
        {
            get { return OptionsColumn.AllowIncrementalSearch; }
            set { OptionsColumn.AllowIncrementalSearch = value; }
        }

        public FormatInfo Format { get; } = new FormatInfo();

        public RepositoryItem ColumnEdit { get; set; }

        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();

        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();

        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();

        public TreeListOptionsColumnFilter OptionsFilter { get; } = new TreeListOptionsColumnFilter();

        public TreeListColumnFilterInfo FilterInfo { get; set; }

        public string GetCaption()
        {
            return Caption;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && TreeList != null)
            {
                TreeList.Columns.Remove(this);
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>The filter put on a column; the TreeList stand-in keeps none.</summary>
    public class TreeListColumnFilterInfo
    {
    }
}
