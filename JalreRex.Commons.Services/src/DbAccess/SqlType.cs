/*
 * Describes one SQL column type: the name callers look it up by, the SQL text template, a
 * description, a default value as text and a default length, plus an optional length limit that
 * SqlTypeFactory checks before filling the template.
 */
namespace JalreRex.Commons.Services.DbAccess
{
    public class SqlType
    {
        #region members variables
        string typeName;
        int maxLenght;  //-1 for max 
        string sqlType;
        bool restricted;
        string defaultValue;
        string description;
        int defaultLenght;
        #endregion members variables

        #region public members
        public string TypeName { get => typeName; set => typeName = value; }
        public string Description { get => description; set => description = value; }
        public int MaximumLenght { get => maxLenght; set => maxLenght = value; }
        public string SqlTypeString { get => sqlType; set => sqlType = value; }
        public bool RestrictedLenght { get => restricted; set => restricted = value; }
        public string DefaultValue { get => defaultValue; set => defaultValue = value; }
        public int DefaultLenght { get => defaultLenght; set => defaultLenght = value; }
        #endregion public members

        #region constructor 
        /// <summary>
        /// Leaves RestrictedLenght false and MaximumLenght at zero, so a length limit applies only
        /// through the longer constructor.
        /// </summary>
        public SqlType(string typeName, string sqlType, string description, string defaultValue, int defaultLenght)
        {
            this.typeName = typeName;
            this.sqlType = sqlType;
            this.description = description;
            this.defaultValue = defaultValue;
            this.defaultLenght = defaultLenght;
        }

        /// <summary>
        /// Chains to the shorter constructor for the shared values, then sets whether length is
        /// limited and the limit itself.
        /// </summary>
        public SqlType(string typeName, string sqlType, string description, string defaultValue,
            int defaultLenght, bool restrictedLenght, int lenght)
            : this(typeName, sqlType, description, defaultValue, defaultLenght)
        {
            this.restricted = restrictedLenght;
            this.maxLenght = lenght;
        } 
        #endregion constructors
    }
}
