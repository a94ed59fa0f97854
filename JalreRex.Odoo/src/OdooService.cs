/*
 * Wraps Odoo's XML-RPC external API for one server URL and one database. Login stores the user
 * name, the password and the returned user id. Every model call after it sends these through
 * execute_kw on a single proxy to the object endpoint, which is created on first use. Login,
 * Version and ListDatabases instead build a fresh proxy for the common or db endpoint on each
 * call. Record-reading methods turn the returned structs into lists of dictionaries, and the
 * enum-based methods translate through the two lookup tables.
 */
using CookComputing.XmlRpc;
using JalreRex.Odoo.Infrastructura;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalreRex.Odoo
{
    public class OdooService
    {
        /// <summary>
        /// Format string whose {0} takes the user name when a login reply cannot be read as an
        /// integer id.
        /// </summary>
        const string BadLoginMsg = "Bad login or password from user '{0}'.";
        /// <summary>
        /// Endpoint paths appended to the base URL: common serves login and version, object serves
        /// execute_kw, and db serves the database list.
        /// </summary>
        const string XmlRpcCommon = "/xmlrpc/2/common";
        const string XmlRpcObject = "/xmlrpc/2/object";
        const string XmlRpcDb = "/xmlrpc/2/db";
        readonly string databaseName;
        readonly string xmlRpcUrl;
        IOdooWebService webService;
        /// <summary>
        /// userId and password are set only by Login and are sent with every execute_kw call;
        /// before Login, userId is 0 and password is null.
        /// </summary>
        int userId;
        string userName;
        string password;

        /// <summary>
        /// Maps each access right to the operation name that check_access_rights expects; Delete
        /// maps to unlink, Odoo's name for deletion.
        /// </summary>
        readonly IDictionary<AccessRights, string> permisos = new Dictionary<AccessRights, string>()
        {
            [AccessRights.Read] = "read",
            [AccessRights.Create] = "create",
            [AccessRights.Write] = "write",
            [AccessRights.Delete] = "unlink"
        };        

        /// <summary>
        /// Maps each FieldType to the lowercase ttype string stored on a new ir.model.fields
        /// record.
        /// </summary>
        readonly IDictionary<FieldType, string> odooTypes = new Dictionary<FieldType, string>()
        {
            [FieldType.Binary] = "binary",
            [FieldType.Boolean] = "boolean",
            [FieldType.Char] = "char",
            [FieldType.Date] = "date",
            [FieldType.DateTime] = "datetime",
            [FieldType.Float] = "float",
            [FieldType.Html] = "html",
            [FieldType.Integer] = "integer",
            [FieldType.Many2Many] = "many2many",
            [FieldType.Many2One] = "many2one",
            [FieldType.Monetary] = "monetary",
            [FieldType.One2Many] = "one2many",
            [FieldType.Reference] = "reference",
            [FieldType.Selection] = "selection",
            [FieldType.Text] = "text"
        };

        public OdooService(string serviceUrl, string aDatabaseName)
        {
            xmlRpcUrl = serviceUrl;
            databaseName = aDatabaseName;   
        }

        /// <summary>
        /// Creates the object-endpoint proxy on first access and reuses it for every later model
        /// call.
        /// </summary>
        IOdooWebService WebService
        {
            get
            {
                if (webService == null)
                {
                    webService = XmlRpcProxyGen.Create<IOdooWebService>();
                    webService.Url = xmlRpcUrl + XmlRpcObject;
                }

                return webService;
            }
        }

        public int Login(string aUserName, string aPassword)
        {
            userName = aUserName;
            password = aPassword;

            // A separate proxy is built because login lives on the common endpoint, not on the
            // object endpoint that the shared proxy uses.
            var server = XmlRpcProxyGen.Create<IOdooWebService>();
            server.Url = xmlRpcUrl + XmlRpcCommon;

            // The user name and password are stored before the call, so they stay set even if the
            // login fails.
            try
            {
                userId = server.Login(databaseName, userName, password);
            }
            catch (XmlRpcTypeMismatchException)
            {
                // The proxy raises a type mismatch when the reply is not an integer, as when Odoo
                // answers a failed login with false; the caller gets an InvalidOperationException
                // naming the user instead.
                throw new InvalidOperationException(string.Format(BadLoginMsg, userName));
            }

            return userId;
        }

        public string Version()
        {
            var server = XmlRpcProxyGen.Create<IOdooWebService>();
            server.Url = xmlRpcUrl + XmlRpcCommon;

            var retVal = server.Version() as XmlRpcStruct;
            if (retVal == null)
            {
                throw new InvalidOperationException("No fue posible consultar la versión de Odoo.");
            }

            // server_version_info is an array whose first element is the major version, so a reply
            // like [14, 0, ...] returns "14"; a missing key or a non-array value throws.
            var versionArr = retVal["server_version_info"] as object[];
            if (versionArr == null)
            {
                throw new InvalidOperationException("No fue posible consultar la versión de Odoo.");
            }

            return versionArr[0].ToString();
        }

        public string[] ListDatabases()
        {
            var server = XmlRpcProxyGen.Create<IOdooWebService>();
            server.Url = xmlRpcUrl + XmlRpcDb;

            // Only a reply that is not an array throws; an empty array returns an empty string
            // array, and each name is turned into text with ToString.
            if (server.List() is object[] dbArr)
            {
                var dbNamesArr = new string[dbArr.Length];
                
                for(int i = 0; i < dbArr.Length; i++)
                {
                    dbNamesArr[i] = dbArr[i].ToString();
                }

                return dbNamesArr;
            }

            throw new InvalidOperationException("El servidor de Odoo por el momento no tiene bases de datos.");
        }

        /// <summary>
        /// Checks whether the user has the specified permission on the document.
        /// </summary>
        public bool HasAccess(string odooModel, AccessRights right)
        {
            // The right is sent as its operation name, and raise_exception false asks the server
            // to answer with a boolean instead of raising an error for a denied right; the cast
            // throws if the reply is not a bool.
            object[] positionalPrams = { permisos[right] };
            var kwPrams = new XmlRpcStruct
            {
                { "raise_exception", false }
            };
            var retVal = WebService.Execute(databaseName, userId, password, odooModel, "check_access_rights", positionalPrams, kwPrams);
            return (bool)retVal;
        }

        /// <summary>
        /// Each criteria entry is one domain term such as ["name", "=", "x"]; the whole domain is
        /// wrapped in one more array so it arrives as the single positional argument to search.
        /// </summary>
        public int[] Search(string odooModel, List<object[]> criteria)
        {
            object[][] parameters = criteria.ToArray();
            var kwPrams = new XmlRpcStruct();
            var retVal = WebService.Execute(databaseName, userId, password, odooModel, "search", new object[] { parameters }, kwPrams);
            // Any reply that is not an int[] becomes an empty array, so an empty result and an
            // unexpected reply look the same to the caller.
            return retVal as int[] ?? new int[0];
        }

        public int[] Search(string odooModel, List<object[]> criteria, Dictionary<string, object> prams)
        {
            object[][] parameters = criteria.ToArray();
            var kwPrams = new XmlRpcStruct();
            // Each entry becomes a search keyword argument, e.g. {"limit", 10} sends limit=10;
            // null or empty prams sends no keywords.
            if (prams != null && prams.Count > 0)
            {
                foreach (var item in prams)
                {
                    kwPrams.Add(item.Key, item.Value);
                }
            }

            var retVal = WebService.Execute(databaseName, userId, password, odooModel, "search", new object[] { parameters }, kwPrams);
            return retVal as int[] ?? new int[0];
        }

        public int SearchCount(string odooModel, List<object[]> criteria)
        {
            object[][] parameters = criteria.ToArray();
            var kwPrams = new XmlRpcStruct();

            // The count is cast straight to int, so a non-integer reply throws
            // InvalidCastException.
            return (int)WebService.Execute(databaseName, userId, password, odooModel, "search_count", new object[] { parameters }, kwPrams);
        }

        public Dictionary<string, Dictionary<string, string>> FieldsGet(string odooModel)
        {
            // fields_get is called with no arguments, so the server describes every field of the
            // model.
            XmlRpcStruct retVal = WebService.Execute(databaseName, userId, password, odooModel, "fields_get", new object[] { }, new XmlRpcStruct()) as XmlRpcStruct;
            if (retVal == null)
            {
                return new Dictionary<string, Dictionary<string, string>>();
            }

            var fields = new Dictionary<string, Dictionary<string, string>>();

            foreach (var item in retVal.Keys)
            {
                Dictionary<string, string> attrbs;
                var attrbValues = retVal[item];

                // Entries whose value is not a struct are skipped; for the rest, every attribute
                // key and value is converted to text, so a non-text attribute value is reduced to
                // its ToString text.
                if (attrbValues is XmlRpcStruct attributes)
                {
                    attrbs = attributes.Keys.Cast<object>().ToDictionary(attrb => attrb.ToString(), attrb => attributes[attrb].ToString());

                    fields.Add(item.ToString(), attrbs);
                }
            }

            return fields;
        }

        /// <param name="idsArray"></param>
        /// <param name="fieldList">Optional list of fields (names)</param>
        public List<Dictionary<object, object>> Read(string odooModel, int[] idsArray, string[] fieldList)
        {
            // Boxes each id into an object array, which is then sent as the single positional
            // argument to read.
            var ids = new object[idsArray.Length];
            for (int i = 0; i < idsArray.Length; i++)
            {
                ids[i] = idsArray[i];
            }

            XmlRpcStruct fieldListStruct = new XmlRpcStruct();
            // With a null fieldList no fields keyword is sent; otherwise the names go into a
            // fields keyword argument.
            if (fieldList != null)
            {
                var fieldsArr = new object[fieldList.Length];

                for (int i = 0; i < fieldList.Length; i++)
                {
                    fieldsArr[i] = fieldList[i];
                }

                fieldListStruct = new XmlRpcStruct
                {
                    {"fields", fieldsArr}
                };
            }

            object[] parameters = { ids };

            // The reply is cast to object[], so a non-array reply throws InvalidCastException.
            var retVal = (object[])WebService.Execute(databaseName, userId, password, odooModel, "read", parameters, fieldListStruct);
            var dataTable = new List<Dictionary<object, object>>();

            // Each struct in the reply becomes one row keyed by field name, and non-struct items
            // are skipped. Relational values such as a many2one pair arrive as object[] and are
            // stored as they are, so callers must unpack them.
            foreach (var item in retVal)
            {
                if (item is XmlRpcStruct record)
                {
                    var dataRow = new Dictionary<object, object>();
                    foreach (var key in record.Keys)
                    {

                        if (record[key] is object[] ids_array)
                        {
                            dataRow.Add(key, ids_array);
                        }
                        else
                        {
                            dataRow.Add(key, record[key]);
                        }
                    }

                    dataTable.Add(dataRow);
                }
            }

            return dataTable;
        }

        /// <summary>
        /// Returns an already parsed data. The nesting of record in relation of fields to an array
        /// ([[2, 'Mr. Smith'], 30, 'Vendor', ['This is a test']]) objects are solved and added as an object[ ] element.
        /// </summary>
        /// <param name="odooModel"></param>
        /// <param name="criteria"></param>
        /// <param name="fieldList"></param>
        public List<Dictionary<object, object>> SearchRead(string odooModel, List<object[]> criteria, string[] fieldList)
        {
            // As in Read, a null fieldList means no fields keyword, and the string names are
            // copied into an object array for sending.
            XmlRpcStruct fieldListStruct = new XmlRpcStruct();
            if (fieldList != null)
            {
                var fieldsArr = new object[fieldList.Length];

                Array.Copy(fieldList, fieldsArr, fieldList.Length);

                fieldListStruct = new XmlRpcStruct
                {
                    { "fields", fieldsArr }
                };
            }

            // The criteria list becomes the domain, passed as the one positional argument to
            // search_read.
            object[] parameters = { criteria.ToArray() };

            // The reply cast and the row building below match Read: non-array replies throw,
            // non-struct items are skipped, and array values are kept as object[].
            var retVal = (object[])WebService.Execute(databaseName, userId, password, odooModel, "search_read", parameters, fieldListStruct);
            var dataTable = new List<Dictionary<object, object>>();

            foreach (var item in retVal)
            {
                if (item is XmlRpcStruct record)
                {
                    var dataRow = new Dictionary<object, object>();
                    foreach (var key in record.Keys)
                    {

                        if (record[key] is object[] ids_array)   
                        {
                            dataRow.Add(key, ids_array);
                        }
                        else
                        {
                            dataRow.Add(key, record[key]);
                        }
                    }

                    dataTable.Add(dataRow);
                }
            }

            return dataTable;
        }

        public List<Dictionary<object, object>> SearchRead(string odooModel, List<object[]> criteria, string[] fieldList, Dictionary<string, object> prams)
        {
            // Fields and the extra parameters share one keyword struct, and Add throws on a
            // duplicate key, so a "fields" entry in prams fails when fieldList is also given.
            var kwPrams = new XmlRpcStruct();
            if (fieldList != null)
            {
                var fieldsArr = new object[fieldList.Length];

                Array.Copy(fieldList, fieldsArr, fieldList.Length);

               kwPrams.Add("fields", fieldsArr);
                
            }

            // Each prams entry is sent as its own keyword argument, e.g. {"limit", 5} and
            // {"order", "name"}.
            if (prams != null && prams.Count > 0)
            {
                foreach (var item in prams)
                {
                    kwPrams.Add(item.Key, item.Value);
                }
            }

            object[] parameters = { criteria.ToArray() };

            // Reply handling matches the first SearchRead overload.
            var retVal = (object[])WebService.Execute(databaseName, userId, password, odooModel, "search_read", parameters, kwPrams);
            var dataTable = new List<Dictionary<object, object>>();

            foreach (var item in retVal)
            {
                if (item is XmlRpcStruct record)
                {
                    var dataRow = new Dictionary<object, object>();
                    foreach (var key in record.Keys)
                    {

                        if (record[key] is object[] ids_array)
                        {
                            dataRow.Add(key, ids_array);
                        }
                        else
                        {
                            dataRow.Add(key, record[key]);
                        }
                    }

                    dataTable.Add(dataRow);
                }
            }

            return dataTable;
        }

        /// <summary>
        /// Copies the field values into a struct sent as the single positional argument to create;
        /// the reply is cast to the new record's integer id.
        /// </summary>
        public int CreateRecord(string odooModel, Dictionary<string, object> fieldValuePair)
        {
            var record = new XmlRpcStruct();
            foreach (var item in fieldValuePair.Keys)
            {
                record.Add(item, fieldValuePair[item]);
            }

            object[] parameters = { record };

            return (int)WebService.Execute(databaseName, userId, password, odooModel, "create", parameters, new XmlRpcStruct());
        }

        public int CreateRecord(string odooModel, Dictionary<string, object> fieldValuePair, Dictionary<string, object> kwPrams)
        {
            var record = new XmlRpcStruct();
            foreach (var item in fieldValuePair.Keys)
            {
                record.Add(item, fieldValuePair[item]);
            }

            // The extra entries are nested under a context keyword instead of being sent as
            // top-level keywords, e.g. {"lang", "es_ES"} becomes context={lang: es_ES}; a null
            // kwPrams throws in this loop.
            var context = new XmlRpcStruct();
            foreach (var item in kwPrams)
            {
                context.Add(item.Key, item.Value);
            }

            var keywordPrams = new XmlRpcStruct
            {
                {"context", context }
            };

            Console.WriteLine(keywordPrams);

            return (int)WebService.Execute(databaseName, userId, password, odooModel, "create", new object[] { record }, keywordPrams);
        }

        public void Update(string odooModel, int instanceId, Dictionary<string, object> fieldValuePair)
        {
            // write takes the id list and the value struct as two positional arguments; the
            // server's reply is discarded.
            int[] idToupdate = { instanceId };

            var updateKeyValue = new XmlRpcStruct();
            foreach (var item in fieldValuePair.Keys)
            {
                updateKeyValue.Add(item, fieldValuePair[item]);
            }

            object[] parameters = { idToupdate, updateKeyValue };

            WebService.Execute(databaseName, userId, password, odooModel, "write", parameters, new XmlRpcStruct());
        }

        public void Delete(string odooModel, int idToDelete)
        {
            // unlink receives a one-element id list as its only positional argument; the reply is
            // discarded.
            int[] idToDeleteArr = { idToDelete };

            WebService.Execute(databaseName, userId, password, odooModel, "unlink", new object[] { idToDeleteArr }, new XmlRpcStruct());
        }

        public object Execute(string odooModel, string methodName, int instanceId)
        {
            // This overload passes the int[] itself as the positional argument list, so the method
            // receives the id directly, unlike Delete, which wraps its array one level deeper.
            int[] idToExecuteArr = { instanceId };
            return WebService.Execute(databaseName, userId, password, odooModel, methodName, idToExecuteArr, new XmlRpcStruct());
        }

        public object Execute(string odooModel, string methodName)
        {
            object[] noArgs = { false };
            return WebService.Execute(databaseName, userId, password, odooModel, methodName, noArgs, new XmlRpcStruct());
        }

        /// <summary>
        /// Despite the parameter name, the dictionary entries are sent as keyword arguments, with a
        /// single false as the positional argument list, as in the two-argument overload.
        /// </summary>
        public object Execute(string odooModel, string methodName, Dictionary<string, object> positionalPrams)
        {
            var kwArgs = new XmlRpcStruct();
            foreach (var item in positionalPrams)
            {
                kwArgs.Add(item.Key, item.Value);
            }

            object[] noArgs = { false };
            return WebService.Execute(databaseName, userId, password, odooModel, methodName, noArgs, kwArgs);
        }

        /// <summary>
        /// Creates a new model in Odoo.
        /// </summary>
        /// <param name="modelName">The name of the model, must start with the prefix 'x_'.</param>
        public int CreateModel(string modelName, string name)
        {
            // The x_ prefix is checked before any server call; a null modelName throws
            // NullReferenceException here.
            if (!modelName.StartsWith("x_"))
            {
                throw new ArgumentException("El parámetro modelName no tiene un valor valido. Debe iniciar con el prefijo 'x_'.");
            }

            // state manual marks the model as user-defined; the returned id is the ir.model id
            // that CreateNewField takes as modelId.
            var model = new XmlRpcStruct();
            model.Add("name", name);
            model.Add("model", modelName);
            model.Add("state", "manual");

            object[] parameters = { model };

            return (int)WebService.Execute(databaseName, userId, password, "ir.model", "create", parameters, new XmlRpcStruct());
        }

        public int CreateNewField(int modelId, string fieldName, string fieldDescription, string fieldHelp, FieldType type, IsRequiredField required)
        {
            // The same x_ rule applies to field names and is checked before any server call.
            if (!fieldName.StartsWith("x_"))
            {
                throw new ArgumentException("El parámetro fieldName no tiene un valor valido. Debe iniciar con el prefijo 'x_'.");
            }

            var field = new XmlRpcStruct();
            field.Add("model_id", modelId);
            field.Add("name", fieldName);
            field.Add("field_description", fieldDescription);
            field.Add("help", fieldHelp);
            // The type goes through odooTypes and required becomes a boolean, so
            // IsRequiredField.Yes sends true and No sends false.
            field.Add("ttype", odooTypes[type]);
            field.Add("state", "manual");
            field.Add("required", required == IsRequiredField.Yes);

            object[] parameters = { field };

            return (int)WebService.Execute(databaseName, userId, password, "ir.model.fields", "create", parameters, new XmlRpcStruct());
        }
    }
}
