// Stand-in for DevExpress XtraEditors: RepositoryItemLookUpEditBase, the settings of an editor that picks from a data source.
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        private object dataSource;
        private string displayMember = string.Empty;
        private string valueMember = string.Empty;

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; OnChanged(); }
        }

        public string DisplayMember
        {
            get { return displayMember; }
            set { displayMember = value ?? string.Empty; OnChanged(); }
        }

        public string ValueMember
        {
            get { return valueMember; }
            set { valueMember = value ?? string.Empty; OnChanged(); }
        }

        /// <summary>
        /// Stored only; in DevExpress it decides whether the user may clear the value to null with
        /// Ctrl+Del, but this class never reads it.
        /// </summary>
        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;

        /// <summary>The DisplayMember of the data source item whose ValueMember is the value.</summary>
        public override string DisplayText(object value)
        {
            if (value != null && dataSource != null && valueMember.Length > 0)
            {
                foreach (object row in ListBindingHelper.GetList(dataSource) as IEnumerable ?? new object[0])
                {
                    if (Equals(GetMemberValue(row, valueMember), value))
                    {
                        return base.DisplayText(displayMember.Length > 0 ? GetMemberValue(row, displayMember) : row);
                    }
                }
            }
            return base.DisplayText(value);
        }

        /// <summary>A property of a data source item, by name.</summary>
        internal static object GetMemberValue(object row, string member)
        {
            PropertyDescriptor property = row == null ? null : TypeDescriptor.GetProperties(row)[member];
            return property?.GetValue(row);
        }
    }
}
