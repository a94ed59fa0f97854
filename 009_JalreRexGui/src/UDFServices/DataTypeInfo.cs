namespace JalreRex.Gui.UDFServices
{
    /// <summary>
    /// One entry of the type list in the column editor: Alias is shown, Name is stored.
    /// </summary>
    public class DataTypeInfo
    {
        public string Alias { get; set; }
        public string Name { get; set; }

        public DataTypeInfo(string alias, string name)
        {
            Alias = alias;
            Name = name;
        }
    }
}
