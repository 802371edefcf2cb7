// Stands in for the storage of the exchange's SQL Server (databases ETradeServer and
// Server_TimeAndCell): one SQLite database through Mono.Data.Sqlite, made from exchange.sql.
// Query and Execute run SQLite SQL with values bound as @p1, @p2, ...; every caller (the TDS
// listener and any other service of this program) goes through Lock, so one connection serves all.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;

namespace ExchangeServer
{
    public class Database
    {
        public readonly object Lock = new object();
        internal readonly SqliteConnection Connection;

        /// <summary>Declared type of each column name of the schema (upper case), used to type
        /// result columns that SQLite gives without one, such as ISNULL(Is_Desktop,0)Is_Desktop.</summary>
        internal readonly Dictionary<string, string> ColumnTypes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Opens the database: in memory, or in <paramref name="file"/> when given. A new
        /// database is filled from <paramref name="script"/>.</summary>
        public Database(string file, string script)
        {
            bool fresh = file == null || !File.Exists(file);
            Connection = new SqliteConnection("Data Source=" + (file ?? ":memory:"));
            Connection.Open();
            if (fresh)
            {
                Execute(File.ReadAllText(script));
            }
            foreach (DataRow table in Query("SELECT name FROM sqlite_master WHERE type='table'").Rows)
            {
                foreach (DataRow column in Query("PRAGMA table_info(\"" + table[0] + "\")").Rows)
                {
                    string name = column["name"].ToString(), type = column["type"].ToString().ToUpperInvariant();
                    if (!ColumnTypes.ContainsKey(name))
                    {
                        ColumnTypes[name] = type;
                    }
                    // SQL Server turns 'True'/'False' written to a bit column into 1/0; so do these.
                    if (fresh && type == "BIT")
                    {
                        string set = " WHEN NEW.\"" + name + "\" IN ('True','False') BEGIN UPDATE \"" + table[0] + "\" SET \"" + name
                            + "\"=(NEW.\"" + name + "\"='True') WHERE rowid=NEW.rowid; END;";
                        Execute("CREATE TRIGGER \"bit_i_" + table[0] + "_" + name + "\" AFTER INSERT ON \"" + table[0] + "\"" + set
                            + "CREATE TRIGGER \"bit_u_" + table[0] + "_" + name + "\" AFTER UPDATE OF \"" + name + "\" ON \"" + table[0] + "\"" + set);
                    }
                }
            }
        }

        public DataTable Query(string sql, params object[] args)
        {
            lock (Lock)
            {
                using (SqliteCommand cmd = Command(sql, args))
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    DataTable table = new DataTable();
                    table.Load(reader);
                    return table;
                }
            }
        }

        public int Execute(string sql, params object[] args)
        {
            lock (Lock)
            {
                using (SqliteCommand cmd = Command(sql, args))
                {
                    return cmd.ExecuteNonQuery();
                }
            }
        }

        internal SqliteCommand Command(string sql, object[] args)
        {
            SqliteCommand cmd = new SqliteCommand(sql, Connection);
            for (int i = 0; args != null && i < args.Length; i++)
            {
                cmd.Parameters.Add(new SqliteParameter("@p" + (i + 1), args[i] ?? DBNull.Value));
            }
            return cmd;
        }
    }
}
