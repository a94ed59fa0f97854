// Stand-in for DevExpress XtraReports (not served by any registry): the data context that turns
// field paths of a report's data source into display names and back, and the helpers for the
// [field] placeholders of mail-merge text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace DevExpress.XtraReports.Native
{
    public class XRDataContext : DevExpress.Data.Browsing.DataContextBase, IDisposable
    {
        private readonly IEnumerable<CalculatedField> calculatedFields;

        public XRDataContext(IEnumerable<CalculatedField> calculatedFields, bool suppressListFilling)
        {
            this.calculatedFields = calculatedFields ?? new CalculatedField[0];
        }

        public XRDataContext(IEnumerable<CalculatedField> calculatedFields, IEnumerable<Parameter> parameters, bool suppressListFilling)
            : this(calculatedFields, suppressListFilling) { }

        /// <summary>The display names of a field path, relative to a data member; null when the path does not resolve.</summary>
        public string GetDataMemberDisplayName(object dataSource, string dataMember, string dataMemberName)
            => Translate(dataSource, dataMember, dataMemberName, p => p.Name, p => p.DisplayName, f => f.Name, f => f.DisplayName ?? f.Name);

        /// <summary>The field path of a display-name path, relative to a data member; null when it does not resolve.</summary>
        public string GetDataMemberFromDisplayName(object dataSource, string dataMember, string displayName)
            => Translate(dataSource, dataMember, displayName, p => p.DisplayName, p => p.Name, f => f.DisplayName ?? f.Name, f => f.Name);

        public Type GetPropertyType(object dataSource, string dataMember)
        {
            var type = ItemType(SourceType(dataSource));
            PropertyDescriptor property = null;
            foreach (var part in Split(dataMember))
            {
                property = type == null ? null : TypeDescriptor.GetProperties(type).Find(part, false);
                if (property == null) return null;
                type = ItemType(property.PropertyType);
            }
            return property?.PropertyType ?? type;
        }

        private string Translate(object dataSource, string dataMember, string path, Func<PropertyDescriptor, string> from,
            Func<PropertyDescriptor, string> to, Func<CalculatedField, string> fieldFrom, Func<CalculatedField, string> fieldTo)
        {
            if (string.IsNullOrEmpty(path)) return null;
            var type = ItemType(SourceType(dataSource));
            foreach (var part in Split(dataMember))
            {
                var property = type == null ? null : TypeDescriptor.GetProperties(type).Find(part, false);
                if (property == null) return null;
                type = ItemType(property.PropertyType);
            }
            var result = new List<string>();
            var parts = Split(path).ToList();
            for (int i = 0; i < parts.Count; i++)
            {
                // A calculated field stands beside the properties of the list its data member names
                // (the path so far, by name: the given parts or the translated ones).
                var members = new[] { parts.Take(i), result }.Select(p => string.Join(".", Split(dataMember).Concat(p)));
                var field = i < parts.Count - 1 ? null : calculatedFields.FirstOrDefault(f => fieldFrom(f) == parts[i]
                    && (members.Contains(f.DataMember ?? "") || i == 0 && string.IsNullOrEmpty(f.DataMember)));
                if (field != null)
                {
                    result.Add(fieldTo(field));
                    return string.Join(".", result);
                }
                var property = type == null ? null : TypeDescriptor.GetProperties(type).Cast<PropertyDescriptor>().FirstOrDefault(p => from(p) == parts[i]);
                if (property == null) return null;
                result.Add(to(property));
                type = ItemType(property.PropertyType);
            }
            return string.Join(".", result);
        }

        private static IEnumerable<string> Split(string path)
            => string.IsNullOrEmpty(path) ? new string[0] : path.Replace("[", "").Replace("]", "").Split('.');

        private static Type SourceType(object dataSource)
        {
            if (dataSource is BindingSource binding) return SourceType(binding.DataSource);
            return dataSource as Type ?? dataSource?.GetType();
        }

        private static Type ItemType(Type type)
        {
            if (type == null || type == typeof(string)) return type;
            if (type.IsArray) return type.GetElementType();
            var enumerable = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>) ? type
                : type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return enumerable != null ? enumerable.GetGenericArguments()[0] : type;
        }

        public void Dispose() { }
    }

    public class MailMergeFieldInfo
    {
        public MailMergeFieldInfo(string fieldName, int startPosition, int endPosition)
        {
            FieldName = fieldName; DisplayName = fieldName; StartPosition = startPosition; EndPosition = endPosition;
        }

        public string FieldName { get; }
        public string TrimmedFieldName => FieldName.Trim();
        public string DisplayName { get; set; }
        public int StartPosition { get; }
        public int EndPosition { get; }

        public override string ToString() => "[" + DisplayName + "]";
    }

    /// <summary>Finds the [field] placeholders of a text.</summary>
    public class PlainTextMailMergeFieldInfosCalculator
    {
        public static readonly PlainTextMailMergeFieldInfosCalculator Instance = new PlainTextMailMergeFieldInfosCalculator();

        public List<MailMergeFieldInfo> CalcMailMergeFieldInfos(string text)
        {
            var infos = new List<MailMergeFieldInfo>();
            int pos = 0;
            while (text != null && (pos = text.IndexOf('[', pos)) >= 0)
            {
                int end = text.IndexOf(']', pos);
                if (end < 0) break;
                infos.Add(new MailMergeFieldInfo(text.Substring(pos + 1, end - pos - 1), pos, end + 1));
                pos = end + 1;
            }
            return infos;
        }

        public string PrepareString(string text) => text;
    }

    public static class EmbeddedFieldsHelper
    {
        /// <summary>Puts each string in place of the placeholder of the same index.</summary>
        public static string AssembleStringFromEmbeddedFields(string text, IList<MailMergeFieldInfo> infos, Collection<string> strings)
        {
            var result = new StringBuilder();
            int pos = 0;
            for (int i = 0; i < infos.Count; i++)
            {
                result.Append(text, pos, infos[i].StartPosition - pos);
                result.Append(strings[i]);
                pos = infos[i].EndPosition;
            }
            result.Append(text, pos, text.Length - pos);
            return result.ToString();
        }
    }
}

namespace DevExpress.XtraReports.Native.Data
{
    /// <summary>The data context of a report: its calculated fields over its data source.</summary>
    public class ReportDataContext : Native.XRDataContext
    {
        private readonly XtraReport report;

        public ReportDataContext(XtraReport report) : base(report.CalculatedFields, true) { this.report = report; }

        /// <summary>The item at a data member path: the row being printed while the report lays out, else the first.</summary>
        public DataBrowser GetDataBrowser(object dataSource, string dataMember, bool suppressListFilling)
            => new DataBrowser(report.CurrentAt(dataSource, dataMember));

        /// <summary>The properties of the items at a data member path, with the report's calculated fields for that path.</summary>
        public override PropertyDescriptorCollection GetItemProperties(object dataSource, string dataMember)
        {
            var type = GetPropertyType(dataSource, dataMember);
            var itemType = type == null ? null : ItemTypeOf(type);
            var properties = itemType == null ? new List<PropertyDescriptor>() : TypeDescriptor.GetProperties(itemType).Cast<PropertyDescriptor>().ToList();
            foreach (var field in report.CalculatedFields)
                if (string.IsNullOrEmpty(field.DataMember) || field.DataMember == (dataMember ?? ""))
                    properties.Add(new CalculatedFieldPropertyDescriptor(report, field));
            return new PropertyDescriptorCollection(properties.ToArray());
        }

        private static Type ItemTypeOf(Type type)
        {
            if (type == typeof(string)) return type;
            var enumerable = type.GetInterfaces().Concat(new[] { type })
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            return enumerable != null ? enumerable.GetGenericArguments()[0] : type;
        }

        private class CalculatedFieldPropertyDescriptor : PropertyDescriptor
        {
            private readonly XtraReport report;
            private readonly CalculatedField calculatedField;

            public CalculatedFieldPropertyDescriptor(XtraReport report, CalculatedField calculatedField) : base(calculatedField.Name, null)
            {
                this.report = report;
                this.calculatedField = calculatedField;
            }

            public override Type ComponentType => typeof(object);
            public override bool IsReadOnly => true;
            public override Type PropertyType => typeof(object);
            public override string DisplayName => calculatedField.DisplayName ?? calculatedField.Name;
            public override bool CanResetValue(object component) => false;
            public override object GetValue(object component) => report.GetFieldValue(component, calculatedField.Name);
            public override void ResetValue(object component) { }
            public override void SetValue(object component, object value) { }
            public override bool ShouldSerializeValue(object component) => false;
        }
    }

    public class DataBrowser
    {
        public DataBrowser(object current) { Current = current; }

        public object Current { get; }
    }
}

namespace DevExpress.XtraReports.Native.Parameters
{
    /// <summary>The data source of a binding to a report parameter.</summary>
    public class ParametersDataSource
    {
    }
}
