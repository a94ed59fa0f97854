using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using JalreRex.Commons.Data;
using JalreRex.Commons.Services.Adu.Interfaces;
using JalreRex.Commons.Services.DbAccess;
using JalreRex.Dao;
using JalreRex.Gui.UDFServices;

namespace JalreRex.Commons.Services.Adu
{
    /// <summary>
    /// Service for extra fields on business records. The fields of a project are the rows of its
    /// database's Adu table; a stored field (not calculated) is also a column of its entity's table
    /// and view, mapped as a property of the Adus dynamic component of the classes kept in that
    /// table or view, and shown as a property of their types.
    /// </summary>
    public class AduService : IAduService
    {
        static readonly XNamespace NhibernateNs = "urn:nhibernate-mapping-2.2";

        DalServiceParameters dalParameters = null;


        #region Constructors

        public AduService()
        {
        }

        public AduService(DalServiceParameters dalParameters)
        {
            this.dalParameters = dalParameters;
        }


        #endregion

        #region Public Properties

        public DalServiceParameters DalServiceParameters
        {
            get => dalParameters;
            set
            {
                dalParameters = value;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Static, so a caller can build a field description for a project without a service
        /// instance.
        /// </summary>
        public static IAduInfo CreateAduField(string projectId)
        {
            return new AduInfo(projectId);
        }

        /// <summary>
        /// Stores the field; a stored one also gets its column in its entity's table and view. Its
        /// SQL type comes from its type and length in the SQL type catalogue; a new field is named
        /// "CAdu" and a number (its display name is the name its user gave it, which reports also
        /// take as an alias of it).
        /// </summary>
        public void AddAduField(IAduInfo adu)
        {
            if (string.IsNullOrEmpty(adu.SqlDataType))
            {
                var factory = new SqlTypeFactory();
                int length;
                if (!int.TryParse(adu.Length, out length) || length == 0)
                {
                    length = factory.GetDefaultLenght(adu.DomainDataType);
                }
                adu.SqlDataType = factory.GetSqlTypeString(adu.DomainDataType, length);
            }
            using (IDbConnection cnn = OpenConnection())
            {
                if (string.IsNullOrEmpty(adu.FieldName))
                {
                    adu.FieldName = "CAdu" + AduRepository.GetNextId(cnn);
                }
                AduRepository.SaveAdu(cnn, adu);
                if (!adu.IsCalculated)
                {
                    AddToEntityTable(adu, cnn);
                    AddToEntityView(adu, cnn);
                }
            }
        }

        /// <summary>
        /// Adds the field's column to its entity view, when the entity view is a view of the
        /// database that does not select it yet.
        /// </summary>
        public void AddToEntityView(IAduInfo adu, IDbConnection cnn)
        {
            string definition = GetViewDefinition(cnn, adu.EntityView);
            string column = ViewColumn(adu);
            if (string.IsNullOrEmpty(definition) || definition.Contains(column))
            {
                return;
            }
            AlterView(cnn, definition.Insert(Regex.Match(definition, @"\sFROM\s", RegexOptions.IgnoreCase).Index, column));
        }

        /// <summary>
        /// True when the field's name is already taken in its entity: by a column of its table or
        /// view, or by another field of its project's view.
        /// </summary>
        public bool ContainsAdu(IAduInfo aduInfo)
        {
            List<string> names = GetColumnsNameListFromVista(aduInfo);
            AduRepository.GetColumnsNameFromEntity(dalParameters.ConnectionString, aduInfo.Entity, names);
            foreach (IAduInfo adu in GetAduList(aduInfo.ProjectId, aduInfo.ViewDescriptor))
            {
                names.Add(adu.FieldName);
                names.Add(adu.DisplayName);
            }
            return names.Contains(aduInfo.FieldName, StringComparer.OrdinalIgnoreCase)
                || names.Contains(aduInfo.DisplayName, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The mapping files of the data session, each with the project's stored fields added to
        /// the classes kept in their entities' tables or views; they take the place of the mapping
        /// files named in the parameters.
        /// </summary>
        public List<System.Xml.XmlDocument> GetAduMappings(string projectId)
        {
            var mappings = new List<XmlDocument>();
            if (dalParameters.MappingFiles == null || dalParameters.MappingFiles.Length == 0)
            {
                return mappings;
            }
            List<IAduInfo> adus = GetAduList(projectId);
            Assembly assembly = Assembly.Load(dalParameters.MappingFilesAssembly);
            foreach (string mappingFile in dalParameters.MappingFiles)
            {
                var document = new XmlDocument();
                document.LoadXml(AddAduFields(assembly, mappingFile, adus));
                mappings.Add(document);
            }
            return mappings;


        }

        private void AddToEntityTable(IAduInfo adu, IDbConnection cnn)
        {
            Execute(cnn, "ALTER TABLE " + Name(adu.Entity) + " ADD " + Name(adu.FieldName) + " " + adu.SqlDataType + " NULL");
        }

        public void DeleteAduField(IAduInfo adu)
        {
            using (IDbConnection cnn = OpenConnection())
            {
                AduRepository.DeleteAdu(cnn, adu.ViewDescriptor, adu.FieldName, adu.ProjectId);
                if (!adu.IsCalculated)
                {
                    string definition = GetViewDefinition(cnn, adu.EntityView);
                    if (!string.IsNullOrEmpty(definition) && definition.Contains(ViewColumn(adu)))
                    {
                        AlterView(cnn, definition.Replace(ViewColumn(adu), ""));
                    }
                    DeleteFromEntitytable(cnn, adu);
                }
            }
        }

        /// <summary>
        /// The project's fields of the view descriptor, as custom properties named by their field
        /// names and captioned by their display names; a calculated one is read-only and not
        /// persistent.
        /// </summary>
        public CustomTypeInfo GetAdusForViewDescriptor(string projectId, string vieDescriptor)
        {
            var typeInfo = new CustomTypeInfo();
            foreach (IAduInfo adu in GetAduList(projectId, vieDescriptor))
            {
                CreateCustomProperty(typeInfo, adu);
            }
            return typeInfo;
        }

        public void DeleteAduField(string fieldName)
        {
            IAduInfo adu = GetAdu(fieldName);
            if (adu != null)
            {
                DeleteAduField(adu);
            }
        }
        public IAduInfo GetAdu(string fieldName)
        {
            using (IDbConnection cnn = OpenConnection())
            {
                return AduRepository.GetAdu(cnn, fieldName);
            }
        }

        public List<IAduInfo> GetAduList(string aProject, string viewDescriptor)
        {
            var aduList = new List<IAduInfo>();
            using (IDbConnection cnn = OpenConnection())
            {
                AduRepository.GetAdus(aProject, viewDescriptor, cnn, aduList);
            }
            return aduList;
        }

        /// <summary>
        /// The names of the columns of the field's entity view (none when it is no view of the
        /// database).
        /// </summary>
        public List<string> GetColumnsNameListFromVista(IAduInfo adu)
        {
            var columns = new List<string>();
            if (!string.IsNullOrEmpty(adu.EntityView))
            {
                AduRepository.GetColumnsNameFromEntity(dalParameters.ConnectionString, adu.EntityView, columns);
            }
            return columns;
        }

        public List<IAduInfo> GetAduList()
        {
            using (IDbConnection cnn = OpenConnection())
            {
                return GetAduList(cnn);
            }
        }

        public List<IAduInfo> GetAduList(IDbConnection cnn)
        {
            return AduRepository.GetAduList(cnn);
        }

        public void UpdateAdu(IAduInfo aduInfo)
        {
            using (IDbConnection cnn = OpenConnection())
            {
                AduRepository.UpdateAdu(cnn, aduInfo);
            }
        }

        /// <summary>
        /// Gives each class of the mapping files that keeps a table or view with fields of the
        /// project a provider that adds those fields to the properties of its type.
        /// </summary>
        public Dictionary<System.Type, AduTypeDescriptionProvider> CreateAduTypeDescriptionProviders(string projectId)
        {
            var providers = new Dictionary<Type, AduTypeDescriptionProvider>();
            List<IAduInfo> adus = GetAduList(projectId);
            if (adus.Count == 0 || dalParameters.MappingFiles == null)
            {
                return providers;
            }
            Assembly assembly = Assembly.Load(dalParameters.MappingFilesAssembly);
            foreach (string mappingFile in dalParameters.MappingFiles)
            {
                XElement mapping = LoadMapping(assembly, mappingFile);
                foreach (XElement classElement in mapping.Elements(NhibernateNs + "class"))
                {
                    List<IAduInfo> typeAdus = FindAdusForEntity((string)classElement.Attribute("table"), adus);
                    Type type = GetMappedType(mapping, classElement);
                    if (typeAdus.Count == 0 || !typeof(IAduable).IsAssignableFrom(type) || providers.ContainsKey(type))
                    {
                        continue;
                    }
                    var provider = new AduTypeDescriptionProvider(type, typeAdus);
                    TypeDescriptor.AddProvider(provider, type);
                    providers.Add(type, provider);
                }
            }
            return providers;
        }
        public void RemoveAduTypeDescriptionProviders(Dictionary<System.Type, AduTypeDescriptionProvider> providers)
        {
            foreach (KeyValuePair<Type, AduTypeDescriptionProvider> provider in providers)
            {
                TypeDescriptor.RemoveProvider(provider.Value, provider.Key);
            }
        }

        /// <summary>
        /// The custom property of the field in typeInfo, of the .NET type its domain data type
        /// names in the SQL type catalogue.
        /// </summary>
        internal static CustomPropertyInfo CreateCustomProperty(CustomTypeInfo typeInfo, IAduInfo adu)
        {
            CustomPropertyInfo property = typeInfo.CreateCustomProperty(adu.FieldName, DataTypeConvert.GetType(adu.DomainDataType),
                adu.Entity, adu.DisplayName, adu.Formula, !adu.IsCalculated, null);
            property.IsReadOnly = adu.IsCalculated;
            return property;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The mapping file with a dynamic component Adus, holding the stored fields, in each class
        /// of a record with fields (IAduable) kept in a table or view that has fields.
        /// </summary>
        private string AddAduFields(Assembly assembly, string mappingFile, List<IAduInfo> adus)
        {
            XElement mapping = LoadMapping(assembly, mappingFile);
            foreach (XElement classElement in mapping.Elements(NhibernateNs + "class"))
            {
                string table = (string)classElement.Attribute("table");
                if (typeof(IAduable).IsAssignableFrom(GetMappedType(mapping, classElement)))
                {
                    MapPersistenFields(classElement, table, FindAdusForEntity(table, adus));
                }
            }
            return mapping.ToString();
        }
        private void DeleteFromEntitytable(IDbConnection cnn, IAduInfo adu)
        {
            Execute(cnn, "ALTER TABLE " + Name(adu.Entity) + " DROP COLUMN " + Name(adu.FieldName));
        }
        private void MapPersistenFields(XElement xmlMappings, string tableInfo, List<IAduInfo> typeAdus)
        {
            List<IAduInfo> persistent = FilterByPersistence(typeAdus);
            if (persistent.Count == 0)
            {
                return;
            }
            var component = new XElement(NhibernateNs + "dynamic-component", new XAttribute("name", "Adus"));
            foreach (IAduInfo adu in persistent)
            {
                Type type = DataTypeConvert.GetType(adu.DomainDataType);
                component.Add(new XElement(NhibernateNs + "property",
                    new XAttribute("name", adu.FieldName),
                    new XAttribute("column", "`" + adu.FieldName + "`"),
                    new XAttribute("type", type == typeof(object) ? "String" : type.FullName)));
            }
            // After the class's last property, component or collection, as the mapping schema orders them.
            string[] members = { "id", "composite-id", "discriminator", "natural-id", "version", "timestamp", "property", "many-to-one", "one-to-one",
                "component", "dynamic-component", "properties", "any", "map", "set", "list", "bag", "idbag", "array", "primitive-array" };
            xmlMappings.Elements().Last(element => members.Contains(element.Name.LocalName)).AddAfterSelf(component);
        }

        private List<IAduInfo> FilterByPersistence(List<IAduInfo> typeAdus)
        {
            return typeAdus.Where(adu => !adu.IsCalculated).ToList();
        }

        /// <summary>
        /// Private overload keyed by a project id. Callers inside the class reach it only when the
        /// argument's static type is string. A database that the data session's schema update has
        /// not made yet has no Adu table, and so no fields.
        /// </summary>
        private List<IAduInfo> GetAduList(string projectId)
        {
            var aduList = new List<IAduInfo>();
            using (IDbConnection cnn = OpenConnection())
            {
                if (HasAduTable(cnn))
                {
                    AduRepository.GetAdus(projectId, cnn, aduList);
                }
            }
            return aduList;


        }
        private List<IAduInfo> FindAdusForEntity(string entityTable, IEnumerable<IAduInfo> aduList)
        {
            return aduList.Where(adu => string.Equals(adu.Entity, entityTable, StringComparison.OrdinalIgnoreCase)
                || string.Equals(adu.EntityView, entityTable, StringComparison.OrdinalIgnoreCase)).ToList();
        }

        private static bool HasAduTable(IDbConnection cnn)
        {
            using (IDbCommand command = cnn.CreateCommand())
            {
                command.CommandText = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = 'Adu'";
                return Convert.ToInt32(command.ExecuteScalar()) > 0;
            }
        }

        private IDbConnection OpenConnection()
        {
            var cnn = new SqlConnection(dalParameters.ConnectionString);
            cnn.Open();
            return cnn;
        }

        private static XElement LoadMapping(Assembly assembly, string mappingFile)
        {
            using (var stream = assembly.GetManifestResourceStream(assembly.GetName().Name + "." + mappingFile))
            {
                return XElement.Load(stream);
            }
        }

        /// <summary>
        /// The type a class element maps, named in full or within the mapping's namespace and
        /// assembly.
        /// </summary>
        private static Type GetMappedType(XElement mapping, XElement classElement)
        {
            string name = (string)classElement.Attribute("name");
            if (!name.Contains(".") && mapping.Attribute("namespace") != null)
            {
                name = (string)mapping.Attribute("namespace") + "." + name;
            }
            if (!name.Contains(",") && mapping.Attribute("assembly") != null)
            {
                name += ", " + (string)mapping.Attribute("assembly");
            }
            return Type.GetType(name, false);
        }

        /// <summary>
        /// The definition (CREATE VIEW ...) of the database's view of that name; null when there is
        /// none.
        /// </summary>
        private static string GetViewDefinition(IDbConnection cnn, string viewName)
        {
            using (IDbCommand command = cnn.CreateCommand())
            {
                command.CommandText = "SELECT VIEW_DEFINITION FROM INFORMATION_SCHEMA.VIEWS WHERE TABLE_NAME = @ViewName";
                IDbDataParameter parameter = command.CreateParameter();
                parameter.ParameterName = "@ViewName";
                parameter.Value = (object)viewName ?? DBNull.Value;
                command.Parameters.Add(parameter);
                return command.ExecuteScalar() as string;
            }
        }

        private static void AlterView(IDbConnection cnn, string definition)
        {
            Execute(cnn, Regex.Replace(definition, @"^\s*CREATE\s+VIEW", "ALTER VIEW", RegexOptions.IgnoreCase));
        }

        /// <summary>
        /// The field's column as its entity view selects it from its table.
        /// </summary>
        private static string ViewColumn(IAduInfo adu)
        {
            return ", " + Name(adu.Entity) + "." + Name(adu.FieldName);
        }

        private static string Name(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        private static void Execute(IDbConnection cnn, string sql)
        {
            using (IDbCommand command = cnn.CreateCommand())
            {
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }
        #endregion
    }
}
