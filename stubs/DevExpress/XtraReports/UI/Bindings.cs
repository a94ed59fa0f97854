// Stand-in for DevExpress XtraReports (not served by any registry): data bindings, expression
// bindings, calculated fields, group and sort fields, and the data events of a report.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace DevExpress.XtraReports.UI
{
    public class XRBinding
    {
        public XRBinding(string propertyName, object dataSource, string dataMember)
            : this(propertyName, dataSource, dataMember, null) { }

        /// <summary>Binds a property to a report parameter.</summary>
        public XRBinding(Parameters.Parameter parameter, string propertyName, string formatString)
            : this(propertyName, new Native.Parameters.ParametersDataSource(), parameter.Name, formatString) { }

        public XRBinding(string propertyName, object dataSource, string dataMember, string formatString)
        {
            PropertyName = propertyName; DataSource = dataSource; DataMember = dataMember; FormatString = formatString;
        }

        public string PropertyName { get; set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public string FormatString { get; set; }
        public XRControl Control { get; internal set; }
    }

    public class XRBindingCollection : CollectionBase, IEnumerable<XRBinding>
    {
        private readonly XRControl owner;

        public XRBindingCollection(XRControl owner) { this.owner = owner; }

        public XRBinding this[int index] => (XRBinding)List[index];

        public XRBinding this[string propertyName] => InnerList.Cast<XRBinding>().FirstOrDefault(b => b.PropertyName == propertyName);

        public int Add(XRBinding binding) => List.Add(binding);

        public void AddRange(XRBinding[] bindings) { foreach (var b in bindings) Add(b); }

        public void Add(string propertyName, object dataSource, string dataMember, string formatString = null)
            => Add(new XRBinding(propertyName, dataSource, dataMember, formatString));

        public void Remove(XRBinding binding) => List.Remove(binding);

        public bool Contains(XRBinding binding) => List.Contains(binding);

        protected override void OnInsertComplete(int index, object value) => ((XRBinding)value).Control = owner;

        IEnumerator<XRBinding> IEnumerable<XRBinding>.GetEnumerator() => InnerList.Cast<XRBinding>().GetEnumerator();
    }

    public class ExpressionBinding
    {
        public ExpressionBinding() { }

        public ExpressionBinding(string propertyName, string expression) : this("BeforePrint", propertyName, expression) { }

        public ExpressionBinding(string eventName, string propertyName, string expression)
        {
            EventName = eventName; PropertyName = propertyName; Expression = expression;
        }

        public string EventName { get; set; } = "BeforePrint";
        public string PropertyName { get; set; }
        public string Expression { get; set; }
    }

    public class ExpressionBindingCollection : List<ExpressionBinding>
    {
    }

    public enum FieldType
    {
        None, String, DateTime, TimeSpan, Byte, Int16, Int32, Float, Double, Decimal, Boolean, Guid, Int64
    }

    public class CalculatedField : Component
    {
        public CalculatedField() { }

        public CalculatedField(object dataSource, string dataMember) { DataSource = dataSource; DataMember = dataMember; }

        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Expression { get; set; }
        public FieldType FieldType { get; set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public object Tag { get; set; }
        public event GetValueEventHandler GetValue;

        internal bool HasGetValue => GetValue != null;

        internal object RaiseGetValue(object row, object value, XtraReport report)
        {
            var e = new GetValueEventArgs(row, report) { Value = value };
            GetValue?.Invoke(this, e);
            return e.Value;
        }
    }

    public class CalculatedFieldCollection : List<CalculatedField>
    {
        public CalculatedField this[string name] => this.FirstOrDefault(f => f.Name == name);
    }

    public class GetValueEventArgs : EventArgs
    {
        public GetValueEventArgs(object row, XtraReport report) { Row = row; Report = report; }
        public object Row { get; }
        public XtraReport Report { get; }
        public object Value { get; set; }
        public object GetColumnValue(string columnName) => Report?.GetFieldValue(Row, columnName);
    }

    public delegate void GetValueEventHandler(object sender, GetValueEventArgs e);

    public enum XRColumnSortOrder { None, Ascending, Descending }

    public class GroupField
    {
        public GroupField() { }
        public GroupField(string fieldName) { FieldName = fieldName; }
        public GroupField(string fieldName, XRColumnSortOrder sortOrder) { FieldName = fieldName; SortOrder = sortOrder; }
        public string FieldName { get; set; }
        public XRColumnSortOrder SortOrder { get; set; } = XRColumnSortOrder.Ascending;
    }

    public class GroupFieldCollection : List<GroupField>
    {
        public void AddRange(GroupField[] fields) => base.AddRange(fields);
    }

    public class DataSourceRowEventArgs : EventArgs
    {
        public DataSourceRowEventArgs(int currentRow, int rowCount) { CurrentRow = currentRow; RowCount = rowCount; }
        public int CurrentRow { get; }
        public int RowCount { get; }
    }

    public delegate void DataSourceRowEventHandler(object sender, DataSourceRowEventArgs e);

    public class SaveComponentsEventArgs : EventArgs
    {
        public SaveComponentsEventArgs(IList components) { Components = components; }
        public IList Components { get; }
    }
}
