// Stand-in for Microsoft SQL Server: turns the T-SQL that the program sends into PostgreSQL SQL,
// one statement at a time. Unquoted names fold to lower case in PostgreSQL and [bracketed] ones
// are lowered here, so names are case-insensitive as in SQL Server's default collation.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SqlServer
{
    public enum StatementKind { Query, Ignore, Use, CreateDatabase, DropDatabase }

    public class Statement
    {
        public StatementKind Kind;
        public string Sql;
        public string Name;
        public Dictionary<string, string> Names = new Dictionary<string, string>();
        // Keeps the names of a new table and its columns as written, for result sets and sys views.
        public List<string> Comments = new List<string>();
    }

    public static class Translator
    {
        private enum T { Word, Quoted, String, Number, Variable, Symbol }

        private class Token
        {
            public T Kind;
            public string Text;
            public Token(T kind, string text) { Kind = kind; Text = text; }
            public bool Is(string word) => (Kind == T.Word || Kind == T.Symbol) && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
        }

        // Strings are citext, which compares without regard to case as SQL Server's default collation does.
        private static readonly Dictionary<string, string> Types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["nvarchar"] = "citext", ["varchar"] = "citext", ["nchar"] = "citext", ["char"] = "citext",
            ["ntext"] = "citext", ["text"] = "citext", ["datetime"] = "timestamp(3)",
            ["datetime2"] = "timestamp", ["smalldatetime"] = "timestamp(0)", ["tinyint"] = "smallint",
            ["bit"] = "boolean", ["money"] = "numeric(19,4)", ["smallmoney"] = "numeric(10,4)",
            ["uniqueidentifier"] = "uuid", ["image"] = "bytea", ["varbinary"] = "bytea", ["binary"] = "bytea",
            ["float"] = "double precision",
        };

        // Words after which a name is an expression, not a type.
        private static readonly HashSet<string> BeforeExpression = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "select", "where", "and", "or", "on", "by", "set", "from", "join", "when", "then", "else", "not",
            "distinct", "in", "is", "values", "having", "case", "into", "update", "table", "exists", "return",
        };

        private static readonly HashSet<string> Hints = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "nolock", "updlock", "rowlock", "holdlock", "readpast", "tablock", "tablockx", "xlock", "paglock", "readcommitted",
            "readuncommitted", "repeatableread", "serializable",
        };

        private static readonly HashSet<string> NativeTypes = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "int", "integer", "bigint", "smallint", "decimal", "numeric", "real", "date", "time",
        };

        // Words that PostgreSQL reserves and SQL Server takes as plain names.
        private static readonly HashSet<string> Reserved = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "limit", "offset", "array", "returning", "only", "window", "do", "analyse", "analyze", "verbose",
            "lateral", "both", "leading", "trailing", "placing", "symmetric", "asymmetric", "variadic", "ilike", "similar", "notnull",
        };

        private static readonly HashSet<string> SelectEnd = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "from", "where", "into", "union", "order", "group", "having", "except", "intersect",
        };

        public static List<Statement> Translate(string sql)
        {
            var statements = new List<Statement>();
            var current = new List<Token>();
            // Statements are split only at semicolons. SQL Server also runs several statements
            // sent in one batch with no separator between them; here those become one statement.
            foreach (var token in Tokenize(sql).Concat(new[] { new Token(T.Symbol, ";") }))
            {
                if (token.Is(";"))
                {
                    if (current.Count > 0) statements.Add(Translate(current));
                    current = new List<Token>();
                }
                else current.Add(token);
            }
            return statements;
        }

        private static Statement Translate(List<Token> tokens)
        {
            var statement = new Statement { Kind = StatementKind.Query };
            var first = tokens[0];
            if (first.Is("use"))
            {
                statement.Kind = StatementKind.Use;
                statement.Name = tokens[1].Text;
                return statement;
            }
            if ((first.Is("create") || first.Is("drop")) && tokens.Count > 2 && tokens[1].Is("database"))
            {
                statement.Kind = first.Is("create") ? StatementKind.CreateDatabase : StatementKind.DropDatabase;
                statement.Name = tokens[2].Text;
                return statement;
            }
            // SET options other than variable assignments, and ALTER DATABASE, are dropped. SQL
            // Server applies them, so options such as NOCOUNT or IDENTITY_INSERT have no effect
            // here.
            if (first.Is("set") && tokens.Count > 1 && tokens[1].Kind != T.Variable || first.Is("alter") && tokens[1].Is("database"))
            {
                statement.Kind = StatementKind.Ignore;
                return statement;
            }
            if ((first.Is("begin") || first.Is("commit") || first.Is("rollback")) && tokens.Count > 1 && tokens[1].Text.StartsWith("tran", StringComparison.OrdinalIgnoreCase))
            {
                tokens.RemoveRange(1, tokens.Count - 1);
            }
            if ((first.Is("exec") || first.Is("execute")) && tokens.Count > 1)
            {
                // EXEC name arguments: the procedures here are PostgreSQL functions that return rows
                int arguments = 2;
                while (arguments + 1 < tokens.Count && tokens[arguments].Is(".")) arguments += 2;
                var call = new List<Token> { new Token(T.Word, "SELECT * FROM") };
                call.AddRange(tokens.GetRange(1, arguments - 1));
                call.Add(new Token(T.Symbol, "("));
                call.AddRange(tokens.GetRange(arguments, tokens.Count - arguments));
                call.Add(new Token(T.Symbol, ")"));
                tokens = call;
            }
            if (first.Is("if") && tokens.Count > 2)
            {
                // IF [NOT] EXISTS (...) statement, as NHibernate's schema export sends it
                int open = tokens.FindIndex(token => token.Is("("));
                int close = Close(tokens, open, tokens.Count);
                var body = Translate(tokens.GetRange(close + 1, tokens.Count - close - 1));
                var condition = new List<Token>();
                Rewrite(tokens, 1, close + 1, condition);
                body.Sql = "DO $tds$ BEGIN IF " + Render(condition) + " THEN " + body.Sql + "; END IF; END $tds$";
                return body;
            }
            if (first.Is("with") && !tokens[1].Is("recursive"))
            {
                // A T-SQL common table expression may refer to itself; PostgreSQL wants that said
                tokens.Insert(1, new Token(T.Word, "RECURSIVE"));
            }
            if ((first.Is("delete") && !tokens[1].Is("from")) || (first.Is("insert") && !tokens[1].Is("into")))
            {
                tokens.Insert(1, new Token(T.Word, first.Is("delete") ? "FROM" : "INTO"));
            }
            if ((first.Is("create") || first.Is("alter")) && tokens.Count > 3 && tokens[1].Is("table"))
            {
                Comments(tokens, statement.Comments);
            }
            foreach (var token in tokens.Where(t => t.Kind == T.Word || t.Kind == T.Quoted))
            {
                statement.Names[token.Text.ToLowerInvariant()] = token.Text;
            }
            var output = new List<Token>();
            Rewrite(tokens, 0, tokens.Count, output);
            statement.Sql = Render(output);
            return statement;
        }

        private static string Render(List<Token> tokens) => string.Join(" ", tokens.Select(token => token.Text));

        private static string Literal(string text) => "'" + text.Replace("'", "''") + "'";

        private static string Identifier(string text) => "\"" + text.ToLowerInvariant().Replace("\"", "\"\"") + "\"";

        // CREATE TABLE t (c type, ...) and ALTER TABLE t ADD c type, ...
        private static void Comments(List<Token> tokens, List<string> comments)
        {
            int i = 2;
            while (i + 2 < tokens.Count && tokens[i + 1].Is(".")) i += 2;
            var table = tokens[i].Text;
            bool create = tokens[0].Is("create");
            if (create) comments.Add("COMMENT ON TABLE " + Identifier(table) + " IS " + Literal(table));
            else if (!tokens[i + 1].Is("add")) return;
            int depth = create ? 0 : 1;
            bool columnStart = !create;
            for (int j = i + 1; j < tokens.Count; j++)
            {
                var token = tokens[j];
                if (columnStart && depth == 1 && (token.Kind == T.Quoted || token.Kind == T.Word && !token.Is("add") && !token.Is("constraint")
                    && !token.Is("primary") && !token.Is("foreign") && !token.Is("unique") && !token.Is("check") && !token.Is("column")))
                {
                    comments.Add("COMMENT ON COLUMN " + Identifier(table) + "." + Identifier(token.Text) + " IS " + Literal(token.Text));
                }
                if (token.Is("constraint") || token.Is("primary") || token.Is("foreign") || token.Is("unique") || token.Is("check")) columnStart = false;
                if (token.Is("(")) depth++;
                else if (token.Is(")")) depth--;
                if (!token.Is("add") && !token.Is("column")) columnStart = depth == 1 && (token.Is("(") || token.Is(","));
            }
        }

        // Copies tokens[start, end) to output, rewriting T-SQL forms; a SELECT's TOP becomes a LIMIT
        // at the end of that SELECT, and "SELECT name = expr" becomes "SELECT expr AS name".
        private static void Rewrite(List<Token> tokens, int start, int end, List<Token> output)
        {
            int i = start;
            while (i < end)
            {
                var token = tokens[i];
                if (token.Is("("))
                {
                    int close = Close(tokens, i, end);
                    output.Add(token);
                    Rewrite(tokens, i + 1, close, output);
                    if (close < end) output.Add(tokens[close]);
                    i = close + 1;
                    continue;
                }
                if (token.Is("select"))
                {
                    output.Add(token);
                    i++;
                    if (i < end && (tokens[i].Is("distinct") || tokens[i].Is("all"))) output.Add(tokens[i++]);
                    string limit = null;
                    if (i < end && tokens[i].Is("top"))
                    {
                        if (tokens[i + 1].Is("(")) { limit = tokens[i + 2].Text; i += 4; }
                        else { limit = tokens[i + 1].Text; i += 2; }
                    }
                    int stop = i;
                    while (stop < end && !tokens[stop].Is("union") && !tokens[stop].Is("except") && !tokens[stop].Is("intersect"))
                    {
                        stop = tokens[stop].Is("(") ? Close(tokens, stop, end) + 1 : stop + 1;
                    }
                    SelectList(tokens, i, stop, output);
                    if (limit != null)
                    {
                        output.Add(new Token(T.Word, "LIMIT"));
                        output.Add(new Token(T.Number, limit));
                    }
                    i = stop;
                    continue;
                }
                i = Word(tokens, i, end, output);
            }
        }

        private static void SelectList(List<Token> tokens, int start, int end, List<Token> output)
        {
            int i = start;
            int itemStart = start;
            while (i <= end)
            {
                bool atEnd = i == end || SelectEnd.Contains(tokens[i].Text) && tokens[i].Kind == T.Word;
                if (atEnd || tokens[i].Is(","))
                {
                    if (i - itemStart > 2 && (tokens[itemStart].Kind == T.Word || tokens[itemStart].Kind == T.Quoted) && tokens[itemStart + 1].Is("="))
                    {
                        Rewrite(tokens, itemStart + 2, i, output);
                        output.Add(new Token(T.Word, "AS"));
                        Word(tokens, itemStart, i, output);
                    }
                    else Rewrite(tokens, itemStart, i, output);
                    if (atEnd)
                    {
                        Rewrite(tokens, i, end, output);
                        return;
                    }
                    output.Add(tokens[i]);
                    itemStart = i + 1;
                    i++;
                    continue;
                }
                i = tokens[i].Is("(") ? Close(tokens, i, end) + 1 : i + 1;
            }
        }

        private static int Close(List<Token> tokens, int open, int end)
        {
            int depth = 0;
            for (int i = open; i < end; i++)
            {
                if (tokens[i].Is("(")) depth++;
                else if (tokens[i].Is(")") && --depth == 0) return i;
            }
            return end;
        }

        // Copies one token (or a short T-SQL form starting there) and returns the index after it.
        private static int Word(List<Token> tokens, int i, int end, List<Token> output)
        {
            var token = tokens[i];
            bool next(string s) => i + 1 < end && tokens[i + 1].Is(s);
            switch (token.Kind)
            {
                case T.Quoted:
                    if (TypePosition(tokens, i) && (Types.ContainsKey(token.Text) || NativeTypes.Contains(token.Text)))
                    {
                        token = new Token(T.Word, token.Text);
                        break;
                    }
                    if ((token.Text.Equals("dbo", StringComparison.OrdinalIgnoreCase) || token.Text.Equals("master", StringComparison.OrdinalIgnoreCase)) && next(".")) return i + 2;
                    output.Add(new Token(T.Quoted, "\"" + token.Text.ToLowerInvariant().Replace("\"", "\"\"") + "\""));
                    return i + 1;
                case T.String:
                    output.Add(token);
                    return i + 1;
                case T.Variable:
                    if (token.Text.Equals("@@identity", StringComparison.OrdinalIgnoreCase))
                    {
                        // Both this and SCOPE_IDENTITY give the session's last sequence value
                        // here. SQL Server tells them apart: @@IDENTITY includes values made by
                        // triggers, SCOPE_IDENTITY only those of the current scope, and either is
                        // NULL before any identity insert.
                        output.Add(new Token(T.Word, "CAST(lastval() AS numeric(38,0))"));
                        return i + 1;
                    }
                    output.Add(token);
                    return i + 1;
                case T.Word:
                    break;
                default:
                    output.Add(token);
                    return i + 1;
            }
            var word = token.Text.ToLowerInvariant();
            bool qualified = i > 0 && tokens[i - 1].Is(".");
            if (qualified || next("."))
            {
                if ((word == "dbo" || word == "master") && next(".")) return i + 2;
                if (word == "information_schema" && next("."))
                {
                    output.Add(new Token(T.Word, "information_schema_tsql"));
                    return i + 1;
                }
                output.Add(Reserved.Contains(word) ? new Token(T.Quoted, "\"" + word + "\"") : token);
                return i + 1;
            }
            switch (word)
            {
                case "count":
                    if (!next("(")) break;
                    {
                        // COUNT is an int in SQL Server, a bigint in PostgreSQL
                        int close = Close(tokens, i + 1, end);
                        output.Add(new Token(T.Word, "CAST ( COUNT"));
                        Rewrite(tokens, i + 1, Math.Min(close + 1, end), output);
                        output.Add(new Token(T.Word, "AS integer )"));
                        return close + 1;
                    }
                case "isnull":
                    output.Add(new Token(T.Word, "COALESCE"));
                    return i + 1;
                case "getdate":
                case "sysdatetime":
                    // PostgreSQL fixes LOCALTIMESTAMP at the start of the transaction. Every
                    // GETDATE in one transaction therefore gives the same time here, unlike SQL
                    // Server, which reads the clock for each statement.
                    output.Add(new Token(T.Word, "LOCALTIMESTAMP"));
                    return i + 3;
                case "scope_identity":
                    output.Add(new Token(T.Word, "CAST(lastval() AS numeric(38,0))"));
                    return i + 3;
                case "identity":
                    output.Add(new Token(T.Word, "GENERATED BY DEFAULT AS IDENTITY"));
                    return next("(") ? Close(tokens, i + 1, end) + 1 : i + 1;
                case "with":
                    // Table hints are dropped, so NOLOCK, UPDLOCK and the others change no locking
                    // here as they do in SQL Server.
                    if (next("(") && Hints.Contains(tokens[i + 2].Text)) return Close(tokens, i + 1, end) + 1;
                    break;
                // Only the type and value are kept. A third argument, the style that SQL Server
                // uses to format dates and numbers, is ignored.
                case "convert":
                    if (next("("))
                    {
                        int close = Close(tokens, i + 1, end);
                        int comma = i + 3;
                        while (comma < close && !tokens[comma].Is(",")) comma = tokens[comma].Is("(") ? Close(tokens, comma, end) + 1 : comma + 1;
                        int valueEnd = comma + 1;
                        while (valueEnd < close && !tokens[valueEnd].Is(",")) valueEnd = tokens[valueEnd].Is("(") ? Close(tokens, valueEnd, end) + 1 : valueEnd + 1;
                        output.Add(new Token(T.Word, "CAST"));
                        output.Add(tokens[i + 1]);
                        Rewrite(tokens, comma + 1, valueEnd, output);
                        output.Add(new Token(T.Word, "AS"));
                        Rewrite(tokens, i + 2, comma, output);
                        output.Add(tokens[close]);
                        return close + 1;
                    }
                    break;
            }
            if (word == "clustered" || word == "nonclustered" || word == "asc") return i + 1;
            if (TypePosition(tokens, i) && Types.TryGetValue(word, out var type))
            {
                output.Add(new Token(T.Word, type));
                // The declared length or precision is dropped. An nvarchar(10) column accepts
                // longer text where SQL Server fails with a truncation error, and float(n) is
                // always double precision, while SQL Server makes float(24) and below a 4-byte
                // real.
                bool sized = type == "citext" || type == "bytea" || type == "double precision";
                return sized && next("(") ? Close(tokens, i + 1, end) + 1 : i + 1;
            }
            output.Add(Reserved.Contains(word) ? new Token(T.Quoted, "\"" + word + "\"") : token);
            return i + 1;
        }

        private static bool TypePosition(List<Token> tokens, int i)
        {
            var before = i > 0 ? tokens[i - 1] : null;
            return before != null && (before.Kind == T.Quoted || before.Is("as")
                || before.Kind == T.Word && !BeforeExpression.Contains(before.Text)
                || before.Is("(") && i > 1 && tokens[i - 2].Is("convert"));
        }

        private static IEnumerable<Token> Tokenize(string sql)
        {
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    while (i < sql.Length && sql[i] != '\n') i++;
                    continue;
                }
                if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                {
                    int close = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = close < 0 ? sql.Length : close + 2;
                    continue;
                }
                int start = i;
                if ((c == 'N' || c == 'n') && i + 1 < sql.Length && sql[i + 1] == '\'')
                {
                    start = ++i;
                    c = '\'';
                }
                if (c == '\'')
                {
                    i++;
                    while (i < sql.Length && !(sql[i] == '\'' && (i + 1 >= sql.Length || sql[i + 1] != '\''))) i += sql[i] == '\'' ? 2 : 1;
                    i++;
                    yield return new Token(T.String, sql.Substring(start, Math.Min(i, sql.Length) - start));
                }
                else if (c == '[' || c == '"')
                {
                    int close = sql.IndexOf(c == '[' ? ']' : '"', i + 1);
                    if (close < 0) close = sql.Length;
                    yield return new Token(T.Quoted, sql.Substring(i + 1, close - i - 1));
                    i = close + 1;
                }
                else if (char.IsLetter(c) || c == '_' || c == '#' || c == '@')
                {
                    i++;
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '#' || sql[i] == '@' || sql[i] == '$')) i++;
                    yield return new Token(c == '@' ? T.Variable : T.Word, sql.Substring(start, i - start));
                }
                else if (char.IsDigit(c) || c == '.' && i + 1 < sql.Length && char.IsDigit(sql[i + 1]))
                {
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '.')) i++;
                    string number = sql.Substring(start, i - start);
                    // A binary constant (0x0A1B...) is PostgreSQL's bytea literal in hex
                    yield return number.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                        ? new Token(T.String, "'\\x" + number.Substring(2) + "'")
                        : new Token(T.Number, number);
                }
                else
                {
                    i++;
                    if (i < sql.Length && "<>!=".IndexOf(c) >= 0 && "=>".IndexOf(sql[i]) >= 0) i++;
                    yield return new Token(T.Symbol, sql.Substring(start, i - start));
                }
            }
        }
    }
}
