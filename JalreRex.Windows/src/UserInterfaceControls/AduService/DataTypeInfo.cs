/*
 * Pairs a data type's display label with its type name, both set by the constructor and changeable
 * later.
 */
namespace JalreRex.Windows.UserInterfaceControls.AduService
{
    public class DataTypeInfo
    {
      public string DisplayName { get; set; }
      public string TypeName { get; set; }

      public DataTypeInfo(string displayName, string typeName)
      {
        DisplayName = displayName;
        TypeName = typeName;
      }
    }
}
