using System.Data;
using JalreRex.Domain;

namespace JalreRex.Data.Services.UserDefinedFields
{
    /// <summary>
    /// The editable copy of a user-defined field that the column editor binds to: the field's
    /// values under the names the editor uses (Name, Type), and a one-row table of its column.
    /// Once edited it stands as the field itself.
    /// </summary>
    public class UdfData : UserDefinedField
    {
        /// <summary>
        /// The field's column: its name, domain type and length.
        /// </summary>
        public DataTable columnTypeTable;

        public UdfData()
        {
            columnTypeTable = new DataTable("columnType");
            columnTypeTable.Columns.Add("Name", typeof(string));
            columnTypeTable.Columns.Add("Type", typeof(string));
            columnTypeTable.Columns.Add("Length", typeof(string));
        }

        /// <summary>
        /// Copies every value of the given field.
        /// </summary>
        public UdfData(IUserDefinedField field) : this()
        {
            Id = field.Id;
            DatabaseTable = field.DatabaseTable;
            DatabaseViewTable = field.DatabaseViewTable;
            DataObjectType = field.DataObjectType;
            DataObjectViewType = field.DataObjectViewType;
            ViewName = field.ViewName;
            FieldName = field.FieldName;
            Caption = field.Caption;
            Description = field.Description;
            SqlDataType = field.SqlDataType;
            DomainDataType = field.DomainDataType;
            Length = field.Length;
            Comment = field.Comment;
            IsCalculated = field.IsCalculated;
            Formula = field.Formula;
            IsSummarizing = field.IsSummarizing;
            SummarizeRestrictionFormula = field.SummarizeRestrictionFormula;
            SessionId = field.SessionId;
            FormatString = field.FormatString;
            columnTypeTable.Rows.Add(FieldName, DomainDataType, Length);
        }

        /// <summary>
        /// The field's name in the database.
        /// </summary>
        public string Name
        {
            get { return FieldName; }
            set { FieldName = value; }
        }

        /// <summary>
        /// The domain type name, as the type catalogue names it.
        /// </summary>
        public string Type
        {
            get { return DomainDataType; }
            set { DomainDataType = value; }
        }
    }
}
