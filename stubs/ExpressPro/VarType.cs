// Stands in for USP.Express.Pro (formula parser): the kind of value a variable holds.
namespace USP.Express.Pro
{
    public enum VarType
    {
        Numeric,
        String,
        Boolean,
        DateTime,
        Object
    }
}
