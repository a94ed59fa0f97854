/*
 * Describes one user-defined field: the table, view and object types it belongs to, its field
 * name, caption and description, its SQL and domain types, its length and display format, and
 * optional calculation and summarizing formulas kept as text.
 */
namespace JalreRex.Data.Services.UserDefinedFields

{
    public interface IUserDefinedField
    {
        int Id { get; set; }
        string DatabaseTable { get; set; }
        string DatabaseViewTable { get; set; }
        string DataObjectType { get; set; }
        string DataObjectViewType { get; set; }
        string ViewName { get; set; }
        string FieldName { get; set; }
        string Caption { get; set; }
        string Description { get; set; }
        string SqlDataType { get; set; }
        string DomainDataType { get; set; }
        /// <summary>
        /// Length is held as a string, not a number.
        /// </summary>
        string Length { get; set; }
        string Comment { get; set; }
        bool IsCalculated { get; set; }
        /// <summary>
        /// Formula text for the field, alongside the IsCalculated flag.
        /// </summary>
        string Formula { get; set; }
        bool IsSummarizing { get; set; }
        /// <summary>
        /// Restriction formula text, alongside the IsSummarizing flag.
        /// </summary>
        string SummarizeRestrictionFormula { get; set; }
        string SessionId { get; set; }
        string FormatString { get; set; }
        /// <summary>
        /// The editable copy of the field that the column editor binds to.
        /// </summary>
        UdfData UdfData { get; }
    }
}
