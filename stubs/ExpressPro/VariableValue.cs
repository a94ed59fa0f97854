// Stands in for USP.Express.Pro (formula parser): the value given to one variable of a tree.
namespace USP.Express.Pro
{
    public class VariableValue
    {
        public VariableValue(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public string Key => Name;
        public object Value { get; set; }
    }
}
