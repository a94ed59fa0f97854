/*
 * Checks column input and exposes the SQL type catalog for a column editor. Each check returns an
 * empty string when the input passes and a user-facing Spanish message when it fails. All length
 * limits and type data come from the SqlTypeFactory created in the constructor.
 */
using JalreRex.Commons.Services.DbAccess;

using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace JalreRex.Windows.UserInterfaceControls.AduService
{
  public class EditColumnController
  {
    private SqlTypeFactory factory;

    public EditColumnController()
    {
      factory = new SqlTypeFactory();
    }

    public string ValidateName(string name)
    {
      // A non-empty name is checked only for allowed characters, and that check returns null
      // rather than an empty string when it passes.
      string errorMessage = string.Empty;
      if (!string.IsNullOrEmpty(name))
      {
        errorMessage = ValidateCaracteres(name);
      }
      else
      {
        errorMessage = "La cadena debe tener 1 caracter de longitud al menos";
      }
      return errorMessage;
    }

    public string ValidateMemo(string text)
    {
      // Memo text is limited by the maximum length the factory reports for the System.String type.
      int maximumLenght = factory.GetSqlMaximumLenght("System.String");
      if (text.Length > maximumLenght)
      {
        return "Se ha excedido la longitud permitida para este campo";
      }
      return string.Empty;
    }

    public string ValidateLength(string selectedType, int valueInt)
    {
      int maxLength = factory.GetSqlMaximumLenght(selectedType);
      // Equal lengths pass: with a maximum of 50, a value of 50 returns empty and 51 returns the
      // message.
      if (maxLength < valueInt)
      {
        return "Longitud excede el tamaño permitido para el dato";
      }
      return string.Empty;
    }

    public string GetDefaultLenght(string selectedType)
    {
      return factory.GetDefaultLenght(selectedType).ToString();
    }

    public bool HasRestrictedLength(string selectedType)
    {
      return factory.HasRestrictedLenght(selectedType);
    }

    public string ValidateType(object type)
    {
      return ValidateCombo(type, "Debe seleccionar un tipo de dato");
    }

    public string SetDataType(string typeName)
    {
      return factory.GetSqlType(typeName);
    }

    public List<DataTypeInfo> LoadDataTypes()
    {
      // Each catalog entry becomes a DataTypeInfo whose display name is the entry's description,
      // keeping the factory's order.
      SqlTypeCollection dataTypes = factory.GetSqlTypes();
      List<DataTypeInfo> list = new List<DataTypeInfo>();
      foreach (var type in dataTypes)
      {
        DataTypeInfo dataType = new DataTypeInfo(type.Description, type.TypeName);
        list.Add(dataType);
      }
      return list;
    }

    private string ValidateNameLength(string name, string errorMessage)
    {
      if (name.Length > 80)
      {
        errorMessage = "La cadena no debe tener más de 80 caracteres de longitud";
      }
      if (name.Length < 6)
      {
        errorMessage = "La cadena debe tener 6 caracteres de longitud al menos";
      }
      return errorMessage;
    }

    private string ValidateCombo(object type, string message)
    {
      // Fails on null, or on an object whose ToString is empty, such as an empty string.
      if (type == null)
      {
        return message;
      }
      if (string.IsNullOrEmpty(type.ToString()))
      {
        return message;
      }
      return string.Empty;
    }

    private string ValidateCaracteres(string name)
    {
      // Matches any character outside ASCII letters, digits, underscore and space, so "Nombre-1"
      // or a name with an accented letter is rejected.
      Regex regex = new Regex("[^a-zA-Z0-9_ ]");
      if (regex.IsMatch(name))
      {
        return "El nombre no puede contener caracteres especiales.";
      }
      return null;
    }
  }
}
