using System;
using System.Collections.Generic;
using JalreRex.Commons.Services.DbAccess;
using DataTypeInfo = JalreRex.Windows.UserInterfaceControls.AduService.DataTypeInfo;

namespace JalreRex.Gui.UDFServices
{
    /// <summary>
    /// Answers the column editor's questions about a type by its name in the SQL type catalogue
    /// (SqlTypeFactory): the types offered, the .NET type each holds and its maximum length.
    /// </summary>
    public static class DataTypeConvert
    {
        private static readonly SqlTypeFactory factory = new SqlTypeFactory();

        private static readonly Dictionary<string, Type> clrTypes = new Dictionary<string, Type>
        {
            { "Int", typeof(int) },
            { "Double", typeof(double) },
            { "Money", typeof(decimal) },
            { "Varchar", typeof(string) },
            { "DateTime", typeof(DateTime) },
            { "Boolean", typeof(bool) },
            { "Foo", typeof(object) },
            { "Image", typeof(byte[]) },
            { "Guid", typeof(Guid) }
        };

        /// <summary>
        /// The catalogue's types, each with its description and its type name.
        /// </summary>
        public static List<DataTypeInfo> GetAvaiableTypes()
        {
            List<DataTypeInfo> types = new List<DataTypeInfo>();
            foreach (SqlType sqlType in factory.GetSqlTypes())
                types.Add(new DataTypeInfo(sqlType.Description, sqlType.TypeName));
            return types;
        }

        /// <summary>
        /// The .NET type that a column of the named type holds.
        /// </summary>
        public static Type GetType(string typeName)
        {
            return clrTypes[typeName];
        }

        /// <summary>
        /// The largest length a column of the named type takes: a type of fixed length takes only
        /// its own, and a type whose length has no upper bound takes any.
        /// </summary>
        public static int GetMaximum(string typeName)
        {
            if (!factory.HasRestrictedLenght(typeName))
                return factory.GetDefaultLenght(typeName);
            int maximum = factory.GetSqlMaximumLenght(typeName);
            return maximum == -1 ? int.MaxValue : maximum;
        }
    }
}
