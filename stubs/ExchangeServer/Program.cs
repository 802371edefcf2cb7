// Stands in for the exchange's servers that the program talks to, in one process: its SQL Server
// (databases ETradeServer and Server_TimeAndCell) as a TDS listener over SQLite, and its SignalR
// hub StockAlertHub with the live feed (StockAlertHub.cs), fed from standard input; its MongoDB
// (MongoServer.cs).
// Options: --db <file> keeps the database in a file (made from exchange.sql when missing);
// --sql-port <n> (default 1433); --hub-port <n> (default 80); --ticks <file> feed lines to play;
// --mongo-port <n> (default 17027).
using System;
using System.IO;
using System.Threading;

namespace ExchangeServer
{
    public class Options
    {
        public string Db;
        public int SqlPort = 1433;
        public int HubPort = 80;
        public string Ticks;
        public int MongoPort = 17027;

        public static Options Parse(string[] args)
        {
            Options o = new Options();
            for (int i = 0; i < args.Length; i++)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                switch (value == null ? "" : args[i++])
                {
                    case "--db": o.Db = value; break;
                    case "--sql-port": o.SqlPort = int.Parse(value); break;
                    case "--hub-port": o.HubPort = int.Parse(value); break;
                    case "--ticks": o.Ticks = value; break;
                    case "--mongo-port": o.MongoPort = int.Parse(value); break;
                    default: return null;
                }
            }
            return o;
        }
    }

    public static class Program
    {
        public static Database Database;

        public static int Main(string[] args)
        {
            Options options = Options.Parse(args);
            if (options == null)
            {
                Console.Error.WriteLine("usage: ExchangeServer.exe [--db <file>] [--sql-port <n>] [--hub-port <n>] [--ticks <file>] [--mongo-port <n>]");
                return 2;
            }
            Database = new Database(options.Db, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "exchange.sql"));
            new TdsServer(Database, options.SqlPort).Start();
            new MongoServer(Database, options.MongoPort).Start();
            StockAlertHub.Start(options.HubPort, options.Ticks);
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                StockAlertHub.Command(line);
            }
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
