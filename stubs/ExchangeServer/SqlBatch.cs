// Stands in for SQL Server's T-SQL engine: runs one batch sent by the program against SQLite.
// Only the T-SQL that the program's statements use is handled: DECLARE, SET @v / SET NOCOUNT,
// SELECT @v=..., IF [NOT] EXISTS/condition with BEGIN ... END ELSE, EXEC of the stand-in's
// procedures (table procedures of exchange.sql), SELECT ... INTO #temp, and inside statements
// TOP n, ISNULL, WITH(NOLOCK), GETDATE(), DATEDIFF(DD,..), CONVERT(varchar,x[,103]),
// FORMAT(date,'dd/MM/yyyy'|'HH:mm:ss.fff'), DECRYPTBYPASSPHRASE, string + string, COLLATE,
// db.dbo.table names and CROSS APPLY STRING_SPLIT. TRIM, REPLACE and [names] SQLite knows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Mono.Data.Sqlite;

namespace ExchangeServer
{
    /// <summary>
    /// Parses a T-SQL batch into simple statements, IF nodes and BEGIN ... END blocks. Each
    /// statement's tokens are rewritten into SQLite text and run on the shared database while
    /// holding its lock. Every statement adds one StatementResult, and a result column takes its
    /// type from the declared type, or from the values when no declared type fits.
    /// </summary>
    public enum ColumnType { Bit, Int, BigInt, Float, DateTime, NVarChar }

    /// <summary>What one statement gives back: a result set (Names not null) and/or a row count.</summary>
    public class StatementResult
    {
        public string[] Names;
        public ColumnType[] Types;
        public List<object[]> Rows = new List<object[]>();
        public long Count;
        public bool HasCount;
        public bool InProc;
        public ushort Command;
    }

    public class SqlError : Exception
    {
        public SqlError(string message) : base(message)
        {
        }
    }

    public class SqlBatch
    {
        private class Tok
        {
            public string Text;
            public char Kind;   // w word, q quoted name, s string, n number, v @variable, p punctuation, r rewritten text
            public bool Space;
            public string Upper { get { return Kind == 'w' ? Text.ToUpperInvariant() : ""; } }
        }

        private class Node
        {
            public List<Tok> Tokens;        // a simple statement
            public List<Node> Block;        // BEGIN ... END
            public List<Tok> Condition;     // IF
            public Node Then, Else;
        }

        private static readonly string[] Databases = { "ETRADESERVER", "SERVER_TIMEANDCELL" };
        private static readonly string[] StatementStarts = { "SELECT", "INSERT", "UPDATE", "DELETE", "DECLARE", "IF", "BEGIN", "END", "ELSE", "EXEC", "EXECUTE" };

        private readonly Database db;
        private readonly Dictionary<string, object> vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private readonly List<string> tempTables = new List<string>();
        private readonly List<StatementResult> results;
        private bool nocount;

        private SqlBatch(Database db, List<StatementResult> results)
        {
            this.db = db;
            this.results = results;
        }

        /// <summary>Runs a batch. Results are added to <paramref name="results"/> as statements
        /// complete; the first failing statement throws SqlError and ends the batch.
        /// <paramref name="parameters"/> are the values of an sp_executesql call.</summary>
        public static void Run(Database db, string sql, List<StatementResult> results, Dictionary<string, object> parameters = null)
        {
            SqlBatch batch = new SqlBatch(db, results);
            if (parameters != null)
            {
                foreach (var p in parameters)
                {
                    batch.vars[p.Key] = p.Value;
                }
            }
            List<Tok> tokens = Lex(sql);
            lock (db.Lock)
            {
                try
                {
                    int i = 0;
                    Node node;
                    // Statements are parsed one at a time, and each one runs before the next is
                    // parsed. A syntax error late in the batch therefore comes after earlier
                    // statements have run, whereas SQL Server rejects the whole batch before
                    // running any of it.
                    while ((node = batch.Parse(tokens, ref i)) != null)
                    {
                        batch.Execute(node);
                    }
                }
                catch (Exception ex)
                {
                    // Any error ends the batch here, unlike SQL Server, where many run-time errors
                    // end only the failing statement and the batch goes on.
                    throw Fail(tokens, null, ex);
                }
                finally
                {
                    // Temp tables are dropped when the batch ends, unlike SQL Server, where a
                    // #table made at the top level of a batch lasts until the session ends.
                    foreach (string name in batch.tempTables)
                    {
                        batch.NonQuery("DROP TABLE IF EXISTS temp." + name);
                    }
                }
            }
        }

        /// <summary>Runs one of the stand-in's procedures (table procedures): its statements in
        /// order, the arguments bound as @p1, @p2, ...</summary>
        public static void RunProcedure(Database db, string name, object[] args, List<StatementResult> results)
        {
            lock (db.Lock)
            {
                try
                {
                    new SqlBatch(db, results).Procedure(name, args);
                }
                catch (Exception ex)
                {
                    throw Fail(Lex("EXEC " + name), null, ex);
                }
            }
        }

        #region Lexer and parser

        private static List<Tok> Lex(string sql)
        {
            List<Tok> list = new List<Tok>();
            bool space = false;
            int i = 0;
            while (i < sql.Length)
            {
                char c = sql[i];
                int start = i;
                if (char.IsWhiteSpace(c))
                {
                    space = true;
                    i++;
                    continue;
                }
                if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    while (i < sql.Length && sql[i] != '\n') i++;
                    space = true;
                    continue;
                }
                if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                {
                    int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? sql.Length : end + 2;
                    space = true;
                    continue;
                }
                Tok t = new Tok { Space = space };
                space = false;
                if ((c == 'N' || c == 'n') && i + 1 < sql.Length && sql[i + 1] == '\'')
                {
                    i++;
                    start = i;
                    c = '\'';
                }
                if (c == '\'')
                {
                    i++;
                    while (i < sql.Length && (sql[i] != '\'' || (i + 1 < sql.Length && sql[i + 1] == '\'')))
                    {
                        i += sql[i] == '\'' ? 2 : 1;
                    }
                    i++;
                    t.Kind = 's';
                    t.Text = sql.Substring(start, Math.Min(i, sql.Length) - start);
                }
                else if (c == '[' || c == '"')
                {
                    // The first closing mark ends the name, so a doubled ]] or "" inside a name,
                    // which SQL Server reads as one escaped mark, is not handled.
                    int end = sql.IndexOf(c == '[' ? ']' : '"', i + 1);
                    i = end < 0 ? sql.Length : end + 1;
                    t.Kind = 'q';
                    t.Text = sql.Substring(start, i - start);
                }
                else if (c == '@' || c == '#' || char.IsLetter(c) || c == '_')
                {
                    i++;
                    while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '_' || sql[i] == '$' || sql[i] == '@' || sql[i] == '#'))
                    {
                        i++;
                    }
                    t.Text = sql.Substring(start, i - start);
                    t.Kind = c == '@' ? 'v' : c == '#' ? 'q' : 'w';
                    if (c == '#')
                    {
                        t.Text = "\"" + t.Text + "\"";
                    }
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < sql.Length && char.IsDigit(sql[i + 1])))
                {
                    while (i < sql.Length && (char.IsDigit(sql[i]) || sql[i] == '.'))
                    {
                        i++;
                    }
                    t.Kind = 'n';
                    t.Text = sql.Substring(start, i - start);
                }
                else
                {
                    string two = i + 1 < sql.Length ? sql.Substring(i, 2) : "";
                    i += two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "||" ? 2 : 1;
                    t.Kind = 'p';
                    t.Text = sql.Substring(start, i - start);
                }
                list.Add(t);
            }
            return list;
        }

        private static bool Is(List<Tok> t, int i, string text)
        {
            return i < t.Count && i >= 0 && (t[i].Kind == 'w' || t[i].Kind == 'p') && string.Equals(t[i].Text, text, StringComparison.OrdinalIgnoreCase);
        }

        private static bool StartsStatement(List<Tok> t, int i)
        {
            if (Is(t, i, ";") || (t[i].Kind == 'w' && StatementStarts.Contains(t[i].Upper)))
            {
                return true;
            }
            return Is(t, i, "SET") && i + 1 < t.Count && (t[i + 1].Kind == 'v' || Is(t, i + 1, "NOCOUNT"));
        }

        /// <summary>Collects tokens from i up to the next statement start outside parentheses
        /// and CASE ... END.</summary>
        private static List<Tok> Collect(List<Tok> t, ref int i, bool first)
        {
            List<Tok> list = new List<Tok>();
            int depth = 0, cases = 0;
            for (; i < t.Count; i++)
            {
                if (!first && depth == 0 && cases == 0 && StartsStatement(t, i))
                {
                    break;
                }
                first = false;
                if (Is(t, i, "(")) depth++;
                else if (Is(t, i, ")")) depth--;
                else if (Is(t, i, "CASE")) cases++;
                else if (Is(t, i, "END") && cases > 0) cases--;
                list.Add(t[i]);
            }
            return list;
        }

        private Node Parse(List<Tok> t, ref int i)
        {
            while (Is(t, i, ";"))
            {
                i++;
            }
            if (i >= t.Count)
            {
                return null;
            }
            if (Is(t, i, "IF"))
            {
                i++;
                Node node = new Node { Condition = Collect(t, ref i, false) };
                node.Then = Parse(t, ref i);
                if (Is(t, i, "ELSE"))
                {
                    i++;
                    node.Else = Parse(t, ref i);
                }
                return node;
            }
            if (Is(t, i, "BEGIN"))
            {
                i++;
                Node node = new Node { Block = new List<Node>() };
                while (true)
                {
                    while (Is(t, i, ";"))
                    {
                        i++;
                    }
                    if (i >= t.Count)
                    {
                        throw new SqlError("Incorrect syntax: BEGIN without END.");
                    }
                    if (Is(t, i, "END"))
                    {
                        i++;
                        return node;
                    }
                    node.Block.Add(Parse(t, ref i));
                }
            }
            if (Is(t, i, "END") || Is(t, i, "ELSE"))
            {
                throw new SqlError("Incorrect syntax near '" + t[i].Text + "'.");
            }
            return new Node { Tokens = Collect(t, ref i, true) };
        }

        private static List<List<Tok>> Split(List<Tok> t, int from, int to)
        {
            List<List<Tok>> parts = new List<List<Tok>> { new List<Tok>() };
            int depth = 0;
            for (int i = from; i < to; i++)
            {
                if (Is(t, i, "(")) depth++;
                if (Is(t, i, ")")) depth--;
                if (depth == 0 && Is(t, i, ","))
                {
                    parts.Add(new List<Tok>());
                }
                else
                {
                    parts[parts.Count - 1].Add(t[i]);
                }
            }
            return parts;
        }

        private static int Closing(List<Tok> t, int open)
        {
            int depth = 0;
            for (int i = open; i < t.Count; i++)
            {
                if (Is(t, i, "(")) depth++;
                if (Is(t, i, ")") && --depth == 0) return i;
            }
            throw new SqlError("Incorrect syntax: missing ')'.");
        }

        private static int IndexOfWord(List<Tok> t, string word, int from)
        {
            int depth = 0;
            for (int i = from; i < t.Count; i++)
            {
                if (Is(t, i, "(")) depth++;
                if (Is(t, i, ")")) depth--;
                if (depth == 0 && Is(t, i, word)) return i;
            }
            return -1;
        }

        private static string Text(List<Tok> t)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Tok tok in t)
            {
                if (tok.Space && sb.Length > 0) sb.Append(' ');
                sb.Append(tok.Text);
            }
            return sb.ToString();
        }

        #endregion

        #region Rewriting T-SQL to SQLite

        private static string Literal(object value)
        {
            if (value == null || value is DBNull) return "NULL";
            if (value is string) return "'" + ((string)value).Replace("'", "''") + "'";
            if (value is bool) return (bool)value ? "1" : "0";
            if (value is DateTime) return "'" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "'";
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static string Unquote(Tok t)
        {
            return t.Kind == 's' ? t.Text.Substring(1, t.Text.Length - 2).Replace("''", "'") : t.Text;
        }

        /// <summary>Rewrites tokens to SQLite text.</summary>
        private string Rewrite(List<Tok> t)
        {
            List<Tok> o = new List<Tok>();
            bool space = false;
            for (int i = 0; i < t.Count; i++)
            {
                Tok k = t[i];
                if (space)
                {
                    k = new Tok { Kind = k.Kind, Text = k.Text, Space = true };
                    space = false;
                }
                string u = k.Upper;
                if (k.Kind == 'v')
                {
                    if (!vars.ContainsKey(k.Text)) throw new SqlError("Must declare the scalar variable \"" + k.Text + "\".");
                    o.Add(new Tok { Kind = 'r', Space = k.Space, Text = Literal(vars[k.Text]) });
                    continue;
                }
                if (u == "WITH" && Is(t, i + 1, "(") && Is(t, i + 2, "NOLOCK") && Is(t, i + 3, ")"))
                {
                    space = k.Space;
                    i += 3;
                    continue;
                }
                if (Databases.Contains(u) && Is(t, i + 1, "."))
                {
                    space = k.Space;
                    i++;
                    continue;
                }
                if (u == "DBO" && Is(t, i + 1, "."))
                {
                    space = k.Space;
                    i++;
                    continue;
                }
                if (u == "COLLATE" && i + 1 < t.Count)
                {
                    // Any collation becomes BINARY if its name holds _CS_, else NOCASE, whereas
                    // SQL Server applies the named collation itself.
                    o.Add(new Tok { Kind = 'r', Space = k.Space, Text = "COLLATE " + (t[i + 1].Text.ToUpperInvariant().Contains("_CS_") ? "BINARY" : "NOCASE") });
                    i++;
                    continue;
                }
                if (u == "CROSS" && Is(t, i + 1, "APPLY") && Is(t, i + 2, "STRING_SPLIT") && Is(t, i + 3, "("))
                {
                    int close = Closing(t, i + 3);
                    var args = Split(t, i + 4, close);
                    o.Add(new Tok { Kind = 'r', Space = k.Space, Text = "JOIN json_each('[\"' || replace(" + Rewrite(args[0]) + ", " + Rewrite(args[1]) + ", '\",\"') || '\"]')" });
                    i = close;
                    continue;
                }
                if (k.Kind == 'w' && Is(t, i + 1, "(") && Function(t, ref i, o))
                {
                    continue;
                }
                // + becomes || only next to a string literal, so two string columns or variables
                // joined by + stay a numeric + in SQLite, whereas SQL Server concatenates any
                // string operands.
                if (k.Kind == 'p' && k.Text == "+" && ((i > 0 && t[i - 1].Kind == 's') || (i + 1 < t.Count && t[i + 1].Kind == 's')))
                {
                    o.Add(new Tok { Kind = 'p', Space = k.Space, Text = "||" });
                    continue;
                }
                o.Add(k);
            }
            return Text(o);
        }

        /// <summary>Replaces a T-SQL function call at t[i] by its SQLite form; false if the
        /// function needs no change.</summary>
        private bool Function(List<Tok> t, ref int i, List<Tok> o)
        {
            string u = t[i].Upper;
            string[] names = { "ISNULL", "GETDATE", "DATEDIFF", "CONVERT", "FORMAT", "DECRYPTBYPASSPHRASE" };
            if (!names.Contains(u))
            {
                return false;
            }
            int close = Closing(t, i + 1);
            var args = Split(t, i + 2, close);
            string text;
            switch (u)
            {
                case "ISNULL":
                    text = "ifnull(" + Rewrite(args[0]) + "," + Rewrite(args[1]) + ")";
                    break;
                case "GETDATE":
                    text = "strftime('%Y-%m-%d %H:%M:%f','now','localtime')";
                    break;
                case "DATEDIFF":
                    // Only the day part is accepted, whereas SQL Server's DATEDIFF takes many
                    // other date parts.
                    if (!new[] { "DD", "D", "DAY" }.Contains(Text(args[0]).ToUpperInvariant())) throw new SqlError("DATEDIFF: only the day part is supported.");
                    text = "CAST(julianday(date(" + Rewrite(args[2]) + ")) - julianday(date(" + Rewrite(args[1]) + ")) AS INTEGER)";
                    break;
                case "CONVERT":
                    string type = args[0][0].Upper;
                    // Style 103 always gives a day/month/year text whatever the target type, and
                    // any other style fails, whereas SQL Server accepts many styles.
                    if (args.Count > 2 && Text(args[2]) == "103") text = "strftime('%d/%m/%Y'," + Rewrite(args[1]) + ")";
                    else if (args.Count > 2) throw new SqlError("CONVERT: only style 103 is supported.");
                    else text = "CAST(" + Rewrite(args[1]) + " AS " + (type.Contains("CHAR") ? "TEXT" : type.Contains("INT") ? "INTEGER" : "REAL") + ")";
                    break;
                case "FORMAT":
                    string format = Unquote(args[1][0]);
                    // Only these two format strings are mapped, whereas SQL Server's FORMAT takes
                    // any .NET format string and an optional culture.
                    if (format == "dd/MM/yyyy") format = "%d/%m/%Y";
                    else if (format == "HH:mm:ss.fff") format = "%H:%M:%f";
                    else throw new SqlError("FORMAT: format '" + format + "' is not supported.");
                    text = "strftime('" + format + "'," + Rewrite(args[0]) + ")";
                    break;
                default:
                    // DECRYPTBYPASSPHRASE: the stand-in keeps passwords as given.
                    text = "(" + Rewrite(args[1]) + ")";
                    break;
            }
            o.Add(new Tok { Kind = 'r', Space = t[i].Space, Text = text });
            i = close;
            return true;
        }

        #endregion

        #region Running statements

        private void Execute(Node node)
        {
            if (node == null)
            {
                return;
            }
            if (node.Block != null)
            {
                foreach (Node n in node.Block) Execute(n);
            }
            else if (node.Condition != null)
            {
                bool condition;
                try
                {
                    condition = Convert.ToInt64(Scalar("SELECT CASE WHEN " + Rewrite(node.Condition) + " THEN 1 ELSE 0 END")) == 1;
                }
                catch (Exception ex)
                {
                    throw Fail(node.Condition, null, ex);
                }
                Execute(condition ? node.Then : node.Else);
            }
            else
            {
                Simple(node.Tokens);
            }
        }

        private void Simple(List<Tok> t)
        {
            string sql = null;
            try
            {
                switch (t[0].Upper)
                {
                    case "DECLARE":
                        foreach (var part in Split(t, 1, t.Count))
                        {
                            if (part.Count == 0 || part[0].Kind != 'v') throw new SqlError("Incorrect syntax near 'DECLARE'.");
                            int eq = part.FindIndex(x => x.Text == "=");
                            // The declared type is skipped, so the variable keeps the value as
                            // SQLite gives it, whereas SQL Server converts it to the declared
                            // type.
                            vars[part[0].Text] = eq < 0 ? null : Scalar(sql = "SELECT " + Rewrite(part.GetRange(eq + 1, part.Count - eq - 1)));
                        }
                        return;
                    case "SET":
                        if (t[1].Kind == 'v')
                        {
                            vars[t[1].Text] = Scalar(sql = "SELECT " + Rewrite(t.GetRange(3, t.Count - 3)));
                        }
                        else
                        {
                            nocount = Is(t, 2, "ON");
                        }
                        return;
                    case "EXEC":
                    case "EXECUTE":
                        // Arguments are taken only in order. A named argument such as @name =
                        // value is rewritten as an expression rather than bound by name, unlike
                        // SQL Server.
                        var args = t.Count > 2 ? Split(t, 2, t.Count) : new List<List<Tok>>();
                        object[] values = args.Select(a => Scalar(sql = "SELECT " + Rewrite(a))).ToArray();
                        Procedure(t[1].Text, values);
                        return;
                    case "SELECT":
                        Select(t, ref sql);
                        return;
                    case "INSERT":
                    case "UPDATE":
                    case "DELETE":
                        sql = Rewrite(t);
                        Add(Run(sql, null), (ushort)(t[0].Upper == "INSERT" ? 0xC3 : t[0].Upper == "DELETE" ? 0xC4 : 0xC5));
                        return;
                    default:
                        throw new SqlError("Incorrect syntax near '" + t[0].Text + "'.");
                }
            }
            catch (Exception ex)
            {
                throw Fail(t, sql, ex);
            }
        }

        /// <summary>Logs a statement that failed, with its error, to standard error.</summary>
        private static Exception Fail(List<Tok> t, string sql, Exception ex)
        {
            string message = ex.Message.StartsWith("SQLite error") ? ex.Message.Substring(ex.Message.IndexOf('\n') + 1).Trim() : ex.Message;
            SqlError error = ex as SqlError ?? new SqlError(message);
            if (!error.Data.Contains("logged"))
            {
                Console.Error.WriteLine("SQL failed: " + error.Message + "\n  T-SQL : " + Text(t) + (sql == null ? "" : "\n  SQLite: " + sql));
                error.Data["logged"] = true;
            }
            return error;
        }

        private void Select(List<Tok> t, ref string sql)
        {
            int j = 1;
            string limit = "";
            if (Is(t, j, "DISTINCT")) j++;
            // Only TOP with a plain number becomes LIMIT. TOP (expression) and TOP ... PERCENT,
            // which SQL Server accepts, are left in the text.
            if (Is(t, j, "TOP") && j + 1 < t.Count && t[j + 1].Kind == 'n')
            {
                limit = " LIMIT " + t[j + 1].Text;
                t = t.Take(j).Concat(t.Skip(j + 2)).ToList();
            }
            int from = IndexOfWord(t, "FROM", 1);
            List<Tok> rest = from < 0 ? new List<Tok>() : t.GetRange(from, t.Count - from);
            if (t[j].Kind == 'v' && Is(t, j + 1, "="))
            {
                // SELECT @v=expr, ... : each row assigns, so the last row's values stay.
                var items = Split(t, j, from < 0 ? t.Count : from);
                sql = "SELECT " + string.Join(",", items.Select(x => Rewrite(x.Skip(2).ToList()))) + " " + Rewrite(rest) + limit;
                StatementResult r = Run(sql, null);
                foreach (object[] row in r.Rows)
                {
                    for (int c = 0; c < items.Count; c++) vars[items[c][0].Text] = row[c];
                }
                r.Names = null;
                Add(r, 0xC1);
                return;
            }
            int into = IndexOfWord(t, "INTO", 1);
            if (into > 0 && into + 1 < t.Count && t[into + 1].Text.StartsWith("\"#"))
            {
                string name = t[into + 1].Text;
                sql = "CREATE TEMP TABLE " + name + " AS " + Rewrite(t.Take(into).ToList()) + " " + Rewrite(t.Skip(into + 2).ToList()) + limit;
                NonQuery(sql);
                tempTables.Add(name);
                Add(new StatementResult { Count = Convert.ToInt64(Scalar("SELECT count(*) FROM temp." + name)) }, 0xC1);
                return;
            }
            sql = Rewrite(t) + limit;
            Add(Run(sql, null), 0xC1);
        }

        private void Procedure(string name, object[] args)
        {
            var body = Run("SELECT body FROM procedures WHERE name=@p1 COLLATE NOCASE ORDER BY seq", new object[] { name });
            if (body.Rows.Count == 0)
            {
                throw new SqlError("Could not find stored procedure '" + name + "'.");
            }
            foreach (object[] statement in body.Rows)
            {
                StatementResult r = Run((string)statement[0], args);
                r.InProc = true;
                Add(r, (ushort)(r.Names != null ? 0xC1 : 0xC3));
            }
        }

        private void Add(StatementResult r, ushort command)
        {
            r.Command = command;
            r.HasCount = !nocount;
            results.Add(r);
        }

        private object Scalar(string sql)
        {
            StatementResult r = Run(sql, null);
            return r.Rows.Count == 0 ? null : r.Rows[0][0];
        }

        private void NonQuery(string sql)
        {
            using (SqliteCommand cmd = db.Command(sql, null))
            {
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>Runs one SQLite statement. A statement with columns gives a result set whose
        /// column types come from the declared type (or, for an expression, the declared type of
        /// the schema column of the same name) when the values fit it, else from the values.</summary>
        private StatementResult Run(string sql, object[] args)
        {
            StatementResult r = new StatementResult();
            using (SqliteCommand cmd = db.Command(sql, args))
            using (SqliteDataReader reader = cmd.ExecuteReader())
            {
                if (reader.FieldCount == 0)
                {
                    r.Count = reader.RecordsAffected;
                    return r;
                }
                int n = reader.FieldCount;
                r.Names = new string[n];
                string[] declared = new string[n];
                for (int c = 0; c < n; c++)
                {
                    r.Names[c] = reader.GetName(c);
                    declared[c] = reader.GetDataTypeName(c);
                    if (string.IsNullOrEmpty(declared[c]) && !db.ColumnTypes.TryGetValue(r.Names[c], out declared[c]))
                    {
                        declared[c] = "";
                    }
                }
                while (reader.Read())
                {
                    object[] row = new object[n];
                    for (int c = 0; c < n; c++)
                    {
                        object v = reader.GetValue(c);
                        row[c] = v is DBNull ? null : v;
                    }
                    r.Rows.Add(row);
                }
                r.Count = r.Rows.Count;
                r.Types = new ColumnType[n];
                for (int c = 0; c < n; c++)
                {
                    r.Types[c] = Type(r.Rows, c, declared[c].ToUpperInvariant());
                }
            }
            return r;
        }

        /// <summary>
        /// A column with no fitting declared type takes its type from its values, whereas SQL
        /// Server gives each result column a fixed type from the query.
        /// </summary>
        private static ColumnType Type(List<object[]> rows, int c, string declared)
        {
            ColumnType type = declared == "BIT" ? ColumnType.Bit
                : declared.Contains("BIGINT") ? ColumnType.BigInt
                : declared.Contains("INT") ? ColumnType.Int
                : declared.Contains("DATE") ? ColumnType.DateTime
                : declared.Contains("FLOAT") || declared.Contains("REAL") || declared.Contains("DOUBLE") || declared.Contains("DEC") || declared.Contains("NUM") || declared.Contains("MONEY") ? ColumnType.Float
                : declared.Contains("CHAR") || declared.Contains("TEXT") ? ColumnType.NVarChar
                : ValueType(rows, c);
            object[] converted = new object[rows.Count];
            for (int i = 0; i < rows.Count; i++)
            {
                if ((converted[i] = ConvertTo(rows[i][c], type)) == null && rows[i][c] != null)
                {
                    if (type == ColumnType.NVarChar) throw new SqlError("Cannot convert a value to text.");
                    return Type(rows, c, "");
                }
            }
            for (int i = 0; i < rows.Count; i++)
            {
                rows[i][c] = converted[i];
            }
            if (type == ColumnType.Int && rows.Any(x => x[c] != null && ((long)x[c] > int.MaxValue || (long)x[c] < int.MinValue)))
            {
                type = ColumnType.BigInt;
            }
            return type;
        }

        private static ColumnType ValueType(List<object[]> rows, int c)
        {
            var values = rows.Select(x => x[c]).Where(v => v != null).ToList();
            if (values.Count > 0 && values.All(v => v is bool)) return ColumnType.Bit;
            if (values.Count > 0 && values.All(v => v is long || v is int)) return ColumnType.Int;
            if (values.Count > 0 && values.All(v => v is long || v is int || v is double || v is decimal)) return ColumnType.Float;
            if (values.Count > 0 && values.All(v => v is DateTime)) return ColumnType.DateTime;
            return ColumnType.NVarChar;
        }

        /// <summary>The value as the column type wants it (bool, long, double, DateTime, string),
        /// or null if it does not fit.</summary>
        private static object ConvertTo(object v, ColumnType type)
        {
            if (v == null) return null;
            string s = v as string;
            try
            {
                switch (type)
                {
                    case ColumnType.Bit:
                        if (v is bool) return v;
                        if (s == "True" || s == "False") return s == "True";
                        if (v is long || v is int) return Convert.ToInt64(v) != 0;
                        return null;
                    case ColumnType.Int:
                    case ColumnType.BigInt:
                        if (v is long || v is int || v is bool) return Convert.ToInt64(v);
                        return null;
                    case ColumnType.Float:
                        if (s != null) return null;
                        return Convert.ToDouble(v, CultureInfo.InvariantCulture);
                    case ColumnType.DateTime:
                        if (v is DateTime) return v;
                        DateTime d;
                        if (s != null && DateTime.TryParseExact(s, new[] { "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return d;
                        return null;
                    default:
                        if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                        if (v is byte[]) return null;
                        return Convert.ToString(v, CultureInfo.InvariantCulture);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion
    }
}
