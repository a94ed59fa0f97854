// Stand-in for DevExpress XtraReports (not served by any registry): report parameters and the
// parameter-request event data.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraReports.Parameters
{
    public class Parameter : Component
    {
        private object value;
        private Type type = typeof(string);

        public string Name { get; set; }
        public string Description { get; set; }
        public bool Visible { get; set; } = true;
        public bool MultiValue { get; set; }
        public bool AllowNull { get; set; }
        public object Tag { get; set; }
        public LookUpSettings LookUpSettings { get; set; }

        public Type Type
        {
            get => type;
            set { type = value ?? typeof(string); if (this.value != null) this.value = Convert(this.value); }
        }

        /// <summary>Unset, a value type's default, and an empty string for a text parameter.</summary>
        public object Value
        {
            get => value ?? (type.IsValueType ? Activator.CreateInstance(type) : type == typeof(string) ? string.Empty : null);
            set => this.value = Convert(value);
        }

        /// <summary>
        /// The value as the designer writes it: a string converted to the parameter's type (a bool
        /// may be written 0 or 1); one the type does not read ("" for a number) leaves its default.
        /// </summary>
        public string ValueInfo
        {
            get => System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            set
            {
                try { Value = value; }
                catch (Exception ex) when (ex.InnerException is FormatException || ex.InnerException is IndexOutOfRangeException) { this.value = null; }
            }
        }

        /// <summary>
        /// An enum value as the designer wrote it, bare or qualified ("Type.Member"); a name the
        /// enum does not hold leaves the type's default value.
        /// </summary>
        private object ParseEnum(string s)
        {
            try
            {
                return Enum.Parse(type, s.Substring(s.LastIndexOf('.') + 1));
            }
            catch (ArgumentException)
            {
                return Activator.CreateInstance(type);
            }
        }

        private object Convert(object v)
        {
            if (v == null || type.IsInstanceOfType(v)) return v;
            var s = v as string;
            if (type.IsEnum) return s != null ? ParseEnum(s) : Enum.ToObject(type, v);
            int flag;
            if (s != null && type == typeof(bool) && int.TryParse(s, out flag)) return flag != 0;
            if (s != null) return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(s);
            return System.Convert.ChangeType(v, type, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    public class ParameterCollection : List<Parameter>
    {
        public Parameter this[string name] => this.FirstOrDefault(p => p.Name == name);

        /// <summary>A parameter already in the collection is not added again (a derived report's designer lists its base's too).</summary>
        public void AddRange(Parameter[] parameters) => base.AddRange(parameters.Where(p => !Contains(p)).Distinct());
    }

    public abstract class LookUpSettings
    {
    }

    public class LookUpValue
    {
        public LookUpValue() { }
        public LookUpValue(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
    }

    public class LookUpValueCollection : List<LookUpValue>
    {
        public void AddRange(LookUpValue[] values) => base.AddRange(values);
    }

    public class StaticListLookUpSettings : LookUpSettings
    {
        public LookUpValueCollection LookUpValues { get; } = new LookUpValueCollection();
    }

    public class ParameterInfo
    {
        public ParameterInfo(Parameter parameter, Control editor) { Parameter = parameter; Editor = editor; }
        public Parameter Parameter { get; }
        public Control Editor { get; set; }
    }

    public class ParametersRequestEventArgs : EventArgs
    {
        public ParametersRequestEventArgs(ParameterInfo[] parametersInformation) { ParametersInformation = parametersInformation; }
        public ParameterInfo[] ParametersInformation { get; }
    }
}
