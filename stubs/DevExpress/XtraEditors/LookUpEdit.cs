// Stand-in for DevExpress XtraEditors: LookUpEdit, an editor that picks one item of a data source,
// over a drop-down list ComboBox. EditValue is the picked item's ValueMember.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class LookUpEdit : ComboBox, BaseEdit
    {
        private object editValue;
        private bool applying;

        public LookUpEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            Properties.Changed += delegate { ApplyProperties(); };
        }

        public RepositoryItemLookUpEdit Properties { get; } = new RepositoryItemLookUpEdit();

        public object StyleController { get; set; }

        /// <summary>
        /// This stub only stores the text and shows nothing; DevExpress shows an error icon
        /// carrying it.
        /// </summary>
        public string ErrorText { get; set; }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                ShowEditValue();
                // This stub raises the event even when the value is unchanged; DevExpress raises
                // it only on a change.
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler EditValueChanged;

        /// <summary>The data source item that is picked, or null.</summary>
        public object GetSelectedDataRow()
        {
            return SelectedIndex >= 0 ? SelectedItem : null;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (applying)
            {
                return;
            }
            editValue = SelectedIndex < 0 ? null : string.IsNullOrEmpty(ValueMember) ? SelectedItem : SelectedValue;
            EditValueChanged?.Invoke(this, e);
        }

        private void ApplyProperties()
        {
            applying = true;
            try
            {
                string display = Properties.DisplayMember;
                if (display.Length == 0)
                {
                    foreach (LookUpColumnInfo column in Properties.Columns)
                    {
                        if (column.Visible)
                        {
                            display = column.FieldName;
                            break;
                        }
                    }
                }
                DataSource = null;
                DisplayMember = display;
                ValueMember = Properties.ValueMember;
                DataSource = SortedDataSource();
                Enabled = !Properties.ReadOnly;
                ShowEditValue();
            }
            finally
            {
                applying = false;
            }
        }

        protected override void OnDropDown(EventArgs e)
        {
            // A sort order given to a column after the data source is applied when the list opens.
            if (Properties.Columns.Any(c => c.SortOrder != ColumnSortOrder.None))
            {
                ApplyProperties();
            }
            base.OnDropDown(e);
        }

        /// <summary>The data source's items in the order of the first column that has a sort order.</summary>
        private object SortedDataSource()
        {
            LookUpColumnInfo sortColumn = Properties.Columns.FirstOrDefault(c => c.SortOrder != ColumnSortOrder.None);
            IEnumerable items = Properties.DataSource == null ? null : ListBindingHelper.GetList(Properties.DataSource) as IEnumerable;
            if (sortColumn == null || items == null)
            {
                return Properties.DataSource;
            }
            Func<object, object> key = item => RepositoryItemLookUpEditBase.GetMemberValue(item, sortColumn.FieldName);
            IEnumerable<object> rows = items.Cast<object>();
            return (sortColumn.SortOrder == ColumnSortOrder.Descending ? rows.OrderByDescending(key) : rows.OrderBy(key)).ToList();
        }

        private void ShowEditValue()
        {
            bool wasApplying = applying;
            applying = true;
            if (editValue == null || DataSource == null)
            {
                SelectedIndex = -1;
            }
            else if (string.IsNullOrEmpty(ValueMember))
            {
                SelectedItem = editValue;
            }
            else
            {
                SelectedValue = editValue;
            }
            applying = wasApplying;
        }
    }
}
