// The Odoo replacement (stands in for an Odoo 14 server, for 008's OdooBridgeService over 003's
// OdooService): XML-RPC on /xmlrpc/2/common (version, login, authenticate), /xmlrpc/2/db (list) and
// /xmlrpc/2/object (execute_kw). It keeps the records of the models the bridge uses in memory, by id,
// evaluates the domains it sends, and answers faults as Odoo does for bad logins, unknown models and
// methods. A new database holds one company with its currency, a purchase tax, a purchase journal,
// an expense account (the products' default), the physical and partner locations and the unit "Unit(s)".
// Start: OdooServer.exe <port> <database> <user>:<password> [<user>:<password>...]
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace OdooServer
{
    public class OdooServer : IDisposable
    {
        // The models the bridge reads or writes; any other is refused as Odoo refuses a model it lacks.
        static readonly string[] Models =
        {
            "res.users", "res.company", "res.currency", "res.partner", "project.project", "project.mvg", "stock.warehouse",
            "stock.location", "stock.picking.type", "stock.picking", "stock.move", "product.template", "product.product",
            "uom.uom", "purchase.order", "purchase.order.line", "purchase.requisition", "account.move", "account.move.line",
            "account.journal", "account.tax", "account.account", "account.analytic.account", "account.analytic.tag",
            "account.payment", "ir.attachment"
        };

        // Many-to-one fields and the model they point at: read gives [id, name], or false when unset.
        static readonly Dictionary<string, string> ManyToOne = new Dictionary<string, string>
        {
            ["company_id"] = "res.company", ["currency_id"] = "res.currency", ["partner_id"] = "res.partner",
            ["uom_id"] = "uom.uom", ["uom_po_id"] = "uom.uom", ["product_uom"] = "uom.uom", ["product_uom_id"] = "uom.uom",
            ["product_tmpl_id"] = "product.template", ["product_id"] = "product.product",
            ["property_account_expense_id"] = "account.account", ["account_id"] = "account.account",
            ["journal_id"] = "account.journal", ["warehouse_id"] = "stock.warehouse", ["picking_type_id"] = "stock.picking.type",
            ["lot_stock_id"] = "stock.location", ["location_id"] = "stock.location", ["location_dest_id"] = "stock.location",
            ["order_id"] = "purchase.order", ["move_id"] = "account.move", ["picking_id"] = "stock.picking",
            ["purchase_line_id"] = "purchase.order.line", ["account_analytic_id"] = "account.analytic.account",
            ["analytic_account_id"] = "account.analytic.account", ["project_id"] = "project.project",
        };

        // One-to-many fields: the lines' model and the field of a line that points back at its document.
        static readonly Dictionary<string, (string Model, string Inverse)> OneToMany = new Dictionary<string, (string, string)>
        {
            ["purchase.order.order_line"] = ("purchase.order.line", "order_id"),
            ["account.move.invoice_line_ids"] = ("account.move.line", "move_id"),
            ["stock.picking.move_lines"] = ("stock.move", "picking_id"),
        };

        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, SortedDictionary<int, Dictionary<string, object>>> tables = Models.ToDictionary(m => m, m => new SortedDictionary<int, Dictionary<string, object>>());
        readonly Dictionary<string, int> lastIds = Models.ToDictionary(m => m, m => 0);
        readonly Dictionary<int, string> passwords = new Dictionary<int, string>();
        readonly string database;

        public OdooServer(int port, string database, IDictionary<string, string> users)
        {
            this.database = database;
            Url = "http://127.0.0.1:" + port;
            int currency = Add("res.currency", new Dictionary<string, object> { ["name"] = "MXN", ["active"] = true });
            Add("res.currency", new Dictionary<string, object> { ["name"] = "USD", ["active"] = true });
            int company = Add("res.company", new Dictionary<string, object> { ["name"] = "Mi compañía", ["currency_id"] = currency });
            foreach (var user in users)
                passwords[Add("res.users", new Dictionary<string, object> { ["login"] = user.Key, ["name"] = user.Key, ["lang"] = "es_MX", ["company_id"] = company, ["company_ids"] = new List<object> { company } })] = user.Value;
            Add("account.account", new Dictionary<string, object> { ["name"] = "Gastos de operación", ["code"] = "601.84", ["company_id"] = company });
            Add("account.tax", new Dictionary<string, object> { ["name"] = "IVA 16% compras", ["type_tax_use"] = "purchase", ["amount"] = 16.0, ["company_id"] = company });
            Add("account.journal", new Dictionary<string, object> { ["name"] = "Facturas de proveedores", ["type"] = "purchase", ["code"] = "BILL", ["company_id"] = company });
            Add("stock.location", new Dictionary<string, object> { ["name"] = "Physical Locations", ["usage"] = "view" });
            Add("stock.location", new Dictionary<string, object> { ["name"] = "Customers", ["usage"] = "customer" });
            Add("stock.location", new Dictionary<string, object> { ["name"] = "Vendors", ["usage"] = "supplier" });
            Add("uom.uom", new Dictionary<string, object> { ["name"] = "Unit(s)" });
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Url { get; }

        public static void Main(string[] args)
        {
            var users = args.Skip(2).Select(a => a.Split(new[] { ':' }, 2)).ToDictionary(a => a[0], a => a[1]);
            using (var server = new OdooServer(int.Parse(args[0]), args[1], users))
            {
                Console.WriteLine("Odoo replacement on " + server.Url + ", database " + args[1]);
                Thread.Sleep(Timeout.Infinite);
            }
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext http;
                try { http = listener.GetContext(); }
                catch (Exception) { return; }
                XDocument answer;
                try
                {
                    var call = XDocument.Load(http.Request.InputStream);
                    var args = call.Root.Element("params").Elements("param").Select(p => XmlRpc.Read(p.Element("value"))).ToList();
                    lock (tables)
                        answer = XmlRpc.Response(Dispatch(http.Request.Url.AbsolutePath, call.Root.Element("methodName").Value, args));
                }
                catch (OdooFault fault) { answer = XmlRpc.Fault(fault.Code, fault.Message); }
                catch (Exception e) { answer = XmlRpc.Fault(1, "Traceback (most recent call last):\n" + e.GetType().Name + ": " + e.Message); }
                http.Response.ContentType = "text/xml";
                answer.Save(http.Response.OutputStream);
                http.Response.Close();
            }
        }

        object Dispatch(string path, string method, List<object> args)
        {
            switch (path + " " + method)
            {
                case "/xmlrpc/2/common version":
                    return new Dictionary<string, object> { ["server_version"] = "14.0", ["server_version_info"] = new List<object> { 14, 0, 0, "final", 0, "" }, ["server_serie"] = "14.0", ["protocol_version"] = 1 };
                case "/xmlrpc/2/common login":
                case "/xmlrpc/2/common authenticate":
                    int uid = (string)args[0] == database ? tables["res.users"].Where(u => (string)u.Value["login"] == (string)args[1]).Select(u => u.Key).FirstOrDefault() : 0;
                    return uid > 0 && passwords[uid] == (string)args[2] ? (object)uid : false;
                case "/xmlrpc/2/db list":
                    return new List<object> { database };
                case "/xmlrpc/2/object execute_kw":
                    if ((string)args[0] != database || !(args[1] is int user) || !passwords.TryGetValue(user, out string password) || password != (string)args[2])
                        throw new OdooFault(3, "Access Denied");
                    var model = (string)args[3];
                    if (!tables.ContainsKey(model))
                        throw new OdooFault(1, "Traceback (most recent call last):\nKeyError: '" + model + "'");
                    var kwargs = args.Count > 6 ? (Dictionary<string, object>)args[6] : new Dictionary<string, object>();
                    return Execute(model, (string)args[4], (List<object>)args[5], kwargs, user);
                default:
                    throw new OdooFault(1, "Traceback (most recent call last):\nNameError: method '" + method + "' is not supported on " + path);
            }
        }

        object Execute(string model, string method, List<object> args, Dictionary<string, object> kwargs, int user)
        {
            var table = tables[model];
            object Arg(int index, string name) => args.Count > index ? args[index] : kwargs.TryGetValue(name, out var value) ? value : null;
            switch (method)
            {
                case "search":
                    return Search(model, (List<object>)Arg(0, "domain"), Arg(1, "offset"), Arg(2, "limit")).Cast<object>().ToList();
                case "search_count":
                    return Search(model, (List<object>)Arg(0, "domain"), null, null).Count;
                case "search_read":
                    return Search(model, (List<object>)Arg(0, "domain"), Arg(2, "offset"), Arg(3, "limit")).Select(id => Read(model, id, Arg(1, "fields") as List<object>)).ToList();
                case "read":
                    // Ids that no longer exist are skipped here, while Odoo's read raises a
                    // missing-record error for them.
                    return Ids(Arg(0, "ids")).Where(table.ContainsKey).Select(id => Read(model, id, Arg(1, "fields") as List<object>)).ToList();
                case "create":
                    return Create(model, (Dictionary<string, object>)Arg(0, "vals_list"));
                case "write":
                    foreach (int id in Ids(Arg(0, "ids")))
                        Write(model, Existing(model, id), (Dictionary<string, object>)Arg(1, "vals"));
                    return true;
                case "unlink":
                    foreach (int id in Ids(Arg(0, "ids")))
                        table.Remove((int)Existing(model, id)["id"]);
                    return true;
                case "fields_get":
                    // Only fields that some stored record already has are listed, and each is
                    // typed many2one or char; Odoo lists every field of the model with its real
                    // type.
                    return table.Values.SelectMany(r => r.Keys).Distinct().ToDictionary(f => f, f => (object)new Dictionary<string, object> { ["string"] = f, ["type"] = ManyToOne.ContainsKey(f) ? "many2one" : "char" });
                case "button_cancel" when model == "purchase.order":
                    foreach (int id in Ids(args))
                        Existing(model, id)["state"] = "cancel";
                    return true;
                case "get_assigned_companies" when model == "res.users":
                    var companies = (List<object>)tables["res.users"][(int)kwargs["user_id"]]["company_ids"];
                    return companies.Cast<int>().Select(c => tables["res.company"][c]).Select(c => (object)new Dictionary<string, object>
                    {
                        ["id"] = c["id"], ["name"] = c["name"], ["currency_id"] = c["currency_id"], ["currency"] = tables["res.currency"][(int)c["currency_id"]]["name"]
                    }).ToList();
                default:
                    throw new OdooFault(1, "Traceback (most recent call last):\nAttributeError: type object '" + model + "' has no attribute '" + method + "'");
            }
        }

        static IEnumerable<int> Ids(object ids)
        {
            return ids is IList list ? list.Cast<object>().Select(Convert.ToInt32) : new[] { Convert.ToInt32(ids) };
        }

        Dictionary<string, object> Existing(string model, int id)
        {
            if (!tables[model].TryGetValue(id, out var record))
                throw new OdooFault(2, "Record does not exist or has been deleted.\n(Record: " + model + "(" + id + ",), User: 2)");
            return record;
        }

        int Add(string model, Dictionary<string, object> values)
        {
            int id = ++lastIds[model];
            tables[model][id] = new Dictionary<string, object>(values) { ["id"] = id };
            return id;
        }

        /// <summary>A new record with its defaults, its lines, and what Odoo makes with it: a product's variant, a warehouse's stock location and operation types.</summary>
        int Create(string model, Dictionary<string, object> values)
        {
            int id = Add(model, new Dictionary<string, object>());
            var record = tables[model][id];
            switch (model)
            {
                case "purchase.order":
                    record["name"] = "P" + id.ToString("00000");
                    record["state"] = "draft";
                    break;
                case "account.move":
                    record["name"] = "/";
                    record["state"] = "draft";
                    break;
                case "stock.picking":
                    record["state"] = "draft";
                    break;
                case "product.template":
                    record["property_account_expense_id"] = tables["account.account"].Keys.First();
                    break;
            }
            Write(model, record, values);
            switch (model)
            {
                case "product.template":
                    Add("product.product", new Dictionary<string, object> { ["product_tmpl_id"] = id, ["name"] = record["name"], ["default_code"] = record.TryGetValue("default_code", out var code) ? code : false });
                    break;
                case "stock.warehouse":
                    int stock = Add("stock.location", new Dictionary<string, object> { ["name"] = record["code"] + "/Stock", ["usage"] = "internal" });
                    record["lot_stock_id"] = stock;
                    Add("stock.picking.type", new Dictionary<string, object> { ["name"] = "Receipts", ["code"] = "incoming", ["warehouse_id"] = id, ["default_location_dest_id"] = stock });
                    Add("stock.picking.type", new Dictionary<string, object> { ["name"] = "Delivery Orders", ["code"] = "outgoing", ["warehouse_id"] = id, ["default_location_src_id"] = stock });
                    break;
            }
            return id;
        }

        /// <summary>Sets the values; a one-to-many field takes commands (0, 0, values) that create its lines, a many-to-many
        /// field a list of ids or the commands (6, 0, ids) and (4, id). A document's totals follow its lines.</summary>
        void Write(string model, Dictionary<string, object> record, Dictionary<string, object> values)
        {
            foreach (var value in values)
            {
                if (OneToMany.TryGetValue(model + "." + value.Key, out var lines))
                {
                    // Only command 0 (create) takes effect, and any other command is ignored
                    // without error; Odoo also applies update, delete and link commands.
                    foreach (List<object> command in (IList)value.Value)
                        if ((int)command[0] == 0)
                            Create(lines.Model, new Dictionary<string, object>((Dictionary<string, object>)command[2]) { [lines.Inverse] = record["id"] });
                }
                else if (value.Value is List<object> list && value.Key.EndsWith("_ids"))
                    record[value.Key] = ManyIds(list, record.TryGetValue(value.Key, out var old) ? (List<object>)old : new List<object>());
                else
                    record[value.Key] = value.Value;
            }
            if (model == "purchase.order.line" || model == "account.move.line")
            {
                string quantity = model == "purchase.order.line" ? "product_qty" : "quantity";
                double subtotal = Number(record, quantity) * Number(record, "price_unit");
                var taxes = record.TryGetValue(model == "purchase.order.line" ? "taxes_id" : "tax_ids", out var t) ? (List<object>)t : new List<object>();
                record["price_subtotal"] = subtotal;
                // Tax is a plain percentage of the subtotal with no rounding: for example, 3 ×
                // 10.5 = 31.5 plus 16% gives 36.54. Odoo rounds to the currency's precision.
                record["price_total"] = subtotal + taxes.Sum(tax => subtotal * Number(tables["account.tax"][(int)tax], "amount") / 100);
                string parentModel = model == "purchase.order.line" ? "purchase.order" : "account.move";
                string inverse = model == "purchase.order.line" ? "order_id" : "move_id";
                if (record.TryGetValue(inverse, out var parent) && parent is int parentId && tables[parentModel].TryGetValue(parentId, out var document))
                {
                    var documentLines = tables[model].Values.Where(l => Equals(l.TryGetValue(inverse, out var p) ? p : null, parentId)).ToList();
                    document["amount_untaxed"] = documentLines.Sum(l => (double)l["price_subtotal"]);
                    document["amount_total"] = documentLines.Sum(l => (double)l["price_total"]);
                    document["amount_tax"] = (double)document["amount_total"] - (double)document["amount_untaxed"];
                }
            }
        }

        static List<object> ManyIds(List<object> commands, List<object> ids)
        {
            if (commands.All(c => c is int))
                return commands.ToList();
            var result = ids.ToList();
            foreach (var item in commands)
            {
                var command = item as List<object> ?? commands;
                switch ((int)command[0])
                {
                    case 4: result.Add(command[1]); break;
                    case 6: result = command[2] is List<object> set && set.Count == 3 && (int)set[0] == 4 ? new List<object> { set[1] } : ((List<object>)command[2]).ToList(); break;
                }
                if (command == commands)
                    break;
            }
            return result.Distinct().ToList();
        }

        static double Number(Dictionary<string, object> record, string field)
        {
            return record.TryGetValue(field, out var value) && (value is int || value is double) ? Convert.ToDouble(value) : 0;
        }

        Dictionary<string, object> Read(string model, int id, List<object> fields)
        {
            var record = tables[model][id];
            var names = fields == null || fields.Count == 0 ? record.Keys.ToList() : fields.Cast<string>().Prepend("id").Distinct().ToList();
            var result = new Dictionary<string, object>();
            foreach (string name in names)
            {
                if (OneToMany.TryGetValue(model + "." + name, out var lines))
                    result[name] = tables[lines.Model].Values.Where(l => Equals(l.TryGetValue(lines.Inverse, out var p) ? p : null, id)).Select(l => l["id"]).ToList();
                else if (!record.TryGetValue(name, out var value) || value == null)
                    result[name] = name.EndsWith("_ids") ? (object)new List<object>() : false;
                else if (ManyToOne.TryGetValue(name, out var target) && value is int key)
                    result[name] = tables[target].TryGetValue(key, out var other) ? new List<object> { key, other.TryGetValue("name", out var n) ? n : "" } : (object)false;
                else
                    result[name] = value;
            }
            return result;
        }

        /// <summary>The ids of the records that a domain takes: terms (field, operator, value) joined by "&amp;" unless "|" or "!" go before them, in prefix order.</summary>
        List<int> Search(string model, List<object> domain, object offset, object limit)
        {
            // Results always come in ascending id order; Odoo sorts by the model's own default
            // order.
            var ids = tables[model].Values.Where(r => Matches(r, domain ?? new List<object>())).Select(r => (int)r["id"]).Skip(offset is int o ? o : 0);
            return (limit is int l && l > 0 ? ids.Take(l) : ids).ToList();
        }

        static bool Matches(Dictionary<string, object> record, List<object> domain)
        {
            var stack = new Stack<bool>();
            for (int i = domain.Count - 1; i >= 0; i--)
            {
                switch (domain[i])
                {
                    case "|": stack.Push(stack.Pop() | stack.Pop()); break;
                    case "&": stack.Push(stack.Pop() & stack.Pop()); break;
                    case "!": stack.Push(!stack.Pop()); break;
                    case List<object> term: stack.Push(Term(record, (string)term[0], (string)term[1], term[2])); break;
                    default: throw new OdooFault(1, "Traceback (most recent call last):\nValueError: Invalid leaf " + domain[i]);
                }
            }
            return stack.All(b => b);
        }

        static bool Term(Dictionary<string, object> record, string field, string op, object value)
        {
            // A field the record lacks compares as false; Odoo raises an invalid-field error for a
            // field the model does not define.
            record.TryGetValue(field, out var actual);
            if (actual == null)
                actual = false;
            switch (op)
            {
                case "=": return Same(actual, value);
                case "!=": return !Same(actual, value);
                case "in": return ((IList)value).Cast<object>().Any(v => Same(actual, v));
                case "not in": return !((IList)value).Cast<object>().Any(v => Same(actual, v));
                case "like": return Like(actual, "%" + value + "%", false);
                case "ilike": return Like(actual, "%" + value + "%", true);
                case "=like": return Like(actual, (string)value, false);
                case "=ilike": return Like(actual, (string)value, true);
                case "<": return Compare(actual, value) < 0;
                case ">": return Compare(actual, value) > 0;
                case "<=": return Compare(actual, value) <= 0;
                case ">=": return Compare(actual, value) >= 0;
                default: throw new OdooFault(1, "Traceback (most recent call last):\nValueError: Invalid domain operator " + op);
            }
        }

        static bool Same(object actual, object value)
        {
            if ((actual is int || actual is double) && (value is int || value is double))
                return Convert.ToDouble(actual) == Convert.ToDouble(value);
            if (actual is IList ids && !(value is IList))
                return ids.Cast<object>().Any(i => Same(i, value));
            return Equals(actual, value) || (actual is string a && value is bool v && bool.TryParse(a, out var b) && b == v);
        }

        static bool Like(object actual, string pattern, bool ignoreCase)
        {
            var regex = "^" + string.Concat(pattern.Select(c => c == '%' ? ".*" : c == '_' ? "." : Regex.Escape(c.ToString()))) + "$";
            return actual is string text && Regex.IsMatch(text, regex, ignoreCase ? RegexOptions.IgnoreCase | RegexOptions.Singleline : RegexOptions.Singleline);
        }

        static int Compare(object actual, object value)
        {
            return actual is string a ? string.CompareOrdinal(a, (string)value) : Convert.ToDouble(actual).CompareTo(Convert.ToDouble(value));
        }

        public void Dispose()
        {
            listener.Close();
        }

        class OdooFault : Exception
        {
            public OdooFault(int code, string message) : base(message) { Code = code; }
            public int Code { get; }
        }
    }
}
