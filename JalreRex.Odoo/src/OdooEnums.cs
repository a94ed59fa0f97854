/*
 * Enumerations that OdooService translates for Odoo: access rights into operation names, field
 * types into type names, and IsRequiredField into a boolean.
 */
namespace JalreRex.Odoo
{
    public enum AccessRights
    {
        Read,
        Create,
        Write,
        Delete
    }

    public enum FieldType
    {
        Binary,
        Boolean,
        Char,
        Date,
        DateTime,
        Float,
        Html,
        Integer,
        Many2Many,
        Many2One,
        Monetary,
        One2Many,
        Reference,
        Selection,
        Text
    }

    public enum IsRequiredField
    {
        Yes,
        No
    }
}
