// Stand-in for Spring.NET (Spring.Expressions): a parsed expression; the project only holds it and calls none of its members.
namespace Spring.Expressions
{
    public interface IExpression
    {
    }
}
