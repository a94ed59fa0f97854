/*
 * Answers questions about a fixed table of SQL column types, built once per instance and looked up
 * by type name. Every lookup goes through the keyed collection, so an unknown name throws
 * KeyNotFoundException. GetSqlTypeString first checks the length limit and then fills the "@size"
 * placeholder in the type's SQL text.
 */
using System;

namespace JalreRex.Commons.Services.DbAccess
{
    public class SqlTypeFactory
    {
        #region members variables
        SqlTypeCollection sqlTypes;
        #endregion members variables

        #region constructor
        public SqlTypeFactory()
        {
            sqlTypes = GetTypes();
        }
        #endregion constructor

        #region public methods

        public string GetSqlType(string typeName)
        {
            return sqlTypes[typeName].SqlTypeString;
        }

        public int GetSqlMaximumLenght(string typeName)
        {
            return sqlTypes[typeName].MaximumLenght;
        }

        public string GetSqlTypeString(string typeName, int length)
        {
            CheckLength(typeName, length);
            var sqlType = sqlTypes[typeName];
            // For Varchar, 100 gives "varchar(100)" and -1 gives "varchar(max)"; types without
            // "@size" come back unchanged whatever length is passed.
            return sqlType.SqlTypeString.Replace("@size", length == -1 ? "max" : length.ToString());
             
        }

        public string GetSqlTypeDescription(string typeName)
        {
            return sqlTypes[typeName].Description;
        }

        public string GetDefaultValue(string typeName)
        {
            return sqlTypes[typeName].DefaultValue;
        }

        public SqlTypeCollection GetSqlTypes()
        {
            // Returns the factory's own collection, so changes made by the caller affect later
            // lookups.
            return sqlTypes;
        }

        public bool HasRestrictedLenght(string typeName)
        {
            return sqlTypes[typeName].RestrictedLenght;
        }

        public int GetDefaultLenght(string typeName)
        {
            return sqlTypes[typeName].DefaultLenght;
        }
        #endregion public methods

        #region private methods

        private SqlTypeCollection GetTypes()
        {
            // Only Varchar is built with the longer constructor, so it is the only type with
            // RestrictedLenght true, and its limit of -1 means no upper bound.
            return new SqlTypeCollection() {   
                new SqlType("Int", "integer", "Integer 32 bits","0", 11),
                new SqlType("Double", "double precision", "Double 64 bits","0", 11),
                new SqlType("Money", "decimal(19,5)", "Money (decimal) 19 and 5 decimals","0", 19),
                new SqlType("Varchar", "varchar(@size)", "String","",50,true,-1),
                new SqlType("DateTime", "datetime", "Date-Time","''", 19),
                new SqlType("Boolean", "bit", "True/1 False/0","true", 1),
                new SqlType("Foo", "nvarchar(2000)", "Serializable object","<object/>", 4),
                new SqlType("Image", "image", "Image","Null",-1),
                new SqlType("Guid", "uniqueidentifier ", "A UUID","Guid.NewGuid()",-1)};
        }

        private void CheckLength(string typeName, int length)
        {
            if (HasRestrictedLenght(typeName))
            {
                int maxLength = GetSqlMaximumLenght(typeName);
                // With the table above no length is rejected, since the only restricted type has
                // limit -1; a restricted type with limit 4000 would reject 4001 and accept 4000.
                if (maxLength != -1 && length > maxLength)
                {
                    throw new ArgumentOutOfRangeException("length",
                        length,
                        String.Format("La longitud maxima del tipo {0} es {1}", typeName,
                        maxLength));
                }
            }
        }
        #endregion private methods
    }
}
