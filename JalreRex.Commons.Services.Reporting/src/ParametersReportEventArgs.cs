/*
 * Carries the value a user entered in a report parameter row of a vertical grid. It keeps the raw
 * object, its string form, and int, bool and DateTime readings of it, each null when the value
 * cannot be converted.
 */
using System;
using DevExpress.XtraVerticalGrid.Rows;

namespace JalreRex.Commons.Services.Reporting
{
    public class ParametersReportEventArgs:EventArgs
    {
        string idParameter;
        string optionValueString;
        int? optionValueInt;
        bool? optionValueBoolean;
        DateTime? optionValueDateEdit;
        object optionValueObject;
        EditorRow editorRow;
        public string IdParameter { get { return idParameter; } private set { idParameter = value; } }
        public string OptionValueString { get { return optionValueString; } private set { optionValueString = value; } }
        public int? OptionValueInt { get { return optionValueInt; } private set { optionValueInt = value; } }
        public bool? OptionValueBoolean { get { return optionValueBoolean; } private set { optionValueBoolean = value; } }
        public DateTime? OptionValueDateEdit { get { return optionValueDateEdit; } private set { optionValueDateEdit = value; } }
        public object OptionValueObject { get { return optionValueObject; } private set { optionValueObject = value; } }

        public EditorRow EditorRow { get { return editorRow; } set { editorRow = value; } }

        /// <summary>
        /// The row must be a ReportParameterRow, or the cast throws. A null value leaves every
        /// reading null, and the string "12" yields 12 as an int and null as a bool.
        /// </summary>
        public ParametersReportEventArgs(EditorRow eRow, object value) {
            editorRow = eRow;
            idParameter = ((ReportParameterRow)eRow).Id;
            OptionValueString = (value != null ? value.ToString() : null);
            OptionValueObject = value;
            OptionValueInt = TryConvert<int>(value);
            OptionValueBoolean = TryConvert<bool>(value);
            OptionValueDateEdit = TryConvert<DateTime>(value);
        }

        /// <summary>
        /// Only cast, format and overflow failures map to null; any other exception from
        /// Convert.ChangeType still propagates.
        /// </summary>
        private static T? TryConvert<T>(object value) where T : struct {
            if (value == null) return null;
            try { return (T)Convert.ChangeType(value, typeof(T)); }
            catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is OverflowException) { return null; }
        }
    }
}
