// Stands in for the exchange's MongoDB server that 004_TimeSell reads its history from (database
// ETradeServer_TimeSell, collection trade_log): the MongoDB wire protocol (written from its public
// description) on 127.0.0.1:<mongo-port>, with what MongoDB.Driver sends for that code: hello /
// isMaster (OP_QUERY or OP_MSG), the SCRAM-SHA-256 login over saslStart / saslContinue of the one
// user of that database, find with a filter (equality, $eq, $ne, $gte, $lte, matched by MongoDB's
// rules), skip and limit, and endSessions. The documents are the Trade_Log rows of exchange.sql as
// the exchange keeps them: Symbol_id and the prices as strings, Log_date as a date.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;

namespace ExchangeServer
{
    public class MongoServer
    {
        private const string DatabaseName = "ETradeServer_TimeSell", User = "YOUR_MONGO_USER", Password = "YOUR_MONGO_PASSWORD";
        private const int Iterations = 15000;

        private readonly int port;
        private readonly List<BsonDocument> tradeLog = new List<BsonDocument>();
        private readonly byte[] salt = Guid.NewGuid().ToByteArray();
        private readonly byte[] storedKey, serverKey;
        private int connections;

        public MongoServer(Database db, int port)
        {
            this.port = port;
            foreach (DataRow row in db.Query("SELECT ASK Ask, Ask_Qty, BID Bid, bid_Qty Bid_Qty, \"CLOSE\" Close, HIGH High, Log_date, LOW Low, LTP, \"OPEN\" Open, Symbol_id FROM Trade_Log ORDER BY rowid").Rows)
            {
                BsonDocument document = new BsonDocument("_id", ObjectId.GenerateNewId());
                foreach (DataColumn column in row.Table.Columns)
                {
                    document[column.ColumnName] = column.ColumnName == "Log_date"
                        ? (BsonValue)new BsonDateTime(DateTime.SpecifyKind(DateTime.Parse(row[column].ToString(), CultureInfo.InvariantCulture), DateTimeKind.Utc))
                        : Convert.ToString(row[column], CultureInfo.InvariantCulture);
                }
                tradeLog.Add(document);
            }
            // The user's stored SCRAM-SHA-256 keys, as the server keeps them.
            byte[] saltedPassword = new Rfc2898DeriveBytes(Password, salt, Iterations, HashAlgorithmName.SHA256).GetBytes(32);
            storedKey = SHA256.Create().ComputeHash(Hmac(saltedPassword, "Client Key"));
            serverKey = Hmac(saltedPassword, "Server Key");
        }

        public void Start()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            // The driver keeps its connections open: a stand-in started again must still bind.
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            Console.WriteLine("ExchangeServer: MongoDB stand-in listening on 127.0.0.1:" + port);
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>Answers one connection's messages in turn; the login holds for that connection.</summary>
        private void Serve(TcpClient client)
        {
            string[] login = null;
            int connectionId = Interlocked.Increment(ref connections);
            using (client)
            using (BinaryReader reader = new BinaryReader(client.GetStream()))
            {
                try
                {
                    while (true)
                    {
                        int length = reader.ReadInt32(), requestId = reader.ReadInt32();
                        reader.ReadInt32();
                        int opCode = reader.ReadInt32();
                        BinaryReader body = new BinaryReader(new MemoryStream(reader.ReadBytes(length - 16)));
                        body.ReadInt32();
                        string db = null;
                        if (opCode == 2004)
                        {
                            // OP_QUERY: flags, "<db>.$cmd", skip, count, the command.
                            List<byte> name = new List<byte>();
                            for (byte b; (b = body.ReadByte()) != 0;) name.Add(b);
                            db = Encoding.UTF8.GetString(name.ToArray()).Split('.')[0];
                            body.ReadInt64();
                        }
                        else
                        {
                            // OP_MSG: flags, then the body section (kind 0).
                            body.ReadByte();
                        }
                        BsonDocument command = BsonSerializer.Deserialize<BsonDocument>(body.BaseStream);
                        byte[] reply = Run(command, db ?? command.GetValue("$db", "admin").AsString, ref login, connectionId).ToBson();
                        MemoryStream message = new MemoryStream();
                        BinaryWriter writer = new BinaryWriter(message);
                        writer.Write(0);
                        writer.Write(requestId);
                        writer.Write(requestId);
                        writer.Write(opCode == 2004 ? 1 : 2013);
                        writer.Write(0);
                        if (opCode == 2004)
                        {
                            // OP_REPLY: no cursor, one document.
                            writer.Write(0L);
                            writer.Write(0);
                            writer.Write(1);
                        }
                        else
                        {
                            writer.Write((byte)0);
                        }
                        writer.Write(reply);
                        writer.Seek(0, SeekOrigin.Begin);
                        writer.Write((int)message.Length);
                        client.GetStream().Write(message.ToArray(), 0, (int)message.Length);
                    }
                }
                catch (Exception ex)
                {
                    if (!(ex is IOException))
                    {
                        Console.Error.WriteLine("MongoDB session ended: " + ex.Message);
                    }
                }
            }
        }

        private BsonDocument Run(BsonDocument command, string db, ref string[] login, int connectionId)
        {
            try
            {
                string name = command.GetElement(0).Name;
                switch (name)
                {
                    case "hello":
                    case "isMaster":
                    case "ismaster":
                        BsonDocument hello = new BsonDocument
                        {
                            { name == "hello" ? "isWritablePrimary" : "ismaster", true },
                            { "helloOk", true },
                            { "maxBsonObjectSize", 16777216 },
                            { "maxMessageSizeBytes", 48000000 },
                            { "maxWriteBatchSize", 100000 },
                            { "localTime", DateTime.UtcNow },
                            { "logicalSessionTimeoutMinutes", 30 },
                            { "connectionId", connectionId },
                            { "minWireVersion", 0 },
                            { "maxWireVersion", 17 },
                            { "readOnly", false }
                        };
                        if (command.GetValue("saslSupportedMechs", "").ToString() == DatabaseName + "." + User)
                        {
                            hello["saslSupportedMechs"] = new BsonArray { "SCRAM-SHA-256" };
                        }
                        return hello.Add("ok", 1.0);
                    case "saslStart":
                        // "n,,n=<user>,r=<client nonce>" gets "r=<nonce>,s=<salt>,i=<iterations>".
                        string clientFirst = Encoding.UTF8.GetString(command["payload"].AsByteArray).Substring(3);
                        if (command["mechanism"] != "SCRAM-SHA-256" || db != DatabaseName || Attribute(clientFirst, 'n') != User)
                        {
                            return Error(18, "AuthenticationFailed", "Authentication failed.");
                        }
                        string serverFirst = "r=" + Attribute(clientFirst, 'r') + Convert.ToBase64String(Guid.NewGuid().ToByteArray())
                            + ",s=" + Convert.ToBase64String(salt) + ",i=" + Iterations;
                        login = new[] { clientFirst, serverFirst, null };
                        return new BsonDocument { { "conversationId", 1 }, { "done", false }, { "payload", new BsonBinaryData(Encoding.UTF8.GetBytes(serverFirst)) }, { "ok", 1.0 } };
                    case "saslContinue":
                        // "c=biws,r=<nonce>,p=<proof>": the proof is checked against the stored key.
                        string clientFinal = Encoding.UTF8.GetString(command["payload"].AsByteArray);
                        if (login == null || login[2] != null || Attribute(clientFinal, 'r') != Attribute(login[1], 'r'))
                        {
                            return Error(18, "AuthenticationFailed", "Authentication failed.");
                        }
                        string authMessage = login[0] + "," + login[1] + "," + clientFinal.Substring(0, clientFinal.IndexOf(",p="));
                        byte[] clientKey = Convert.FromBase64String(Attribute(clientFinal, 'p'));
                        byte[] signature = Hmac(storedKey, authMessage);
                        for (int i = 0; i < clientKey.Length && i < signature.Length; i++)
                        {
                            clientKey[i] ^= signature[i];
                        }
                        if (!SHA256.Create().ComputeHash(clientKey).SequenceEqual(storedKey))
                        {
                            login = null;
                            return Error(18, "AuthenticationFailed", "Authentication failed.");
                        }
                        login[2] = User;
                        string serverFinal = "v=" + Convert.ToBase64String(Hmac(serverKey, authMessage));
                        return new BsonDocument { { "conversationId", 1 }, { "done", true }, { "payload", new BsonBinaryData(Encoding.UTF8.GetBytes(serverFinal)) }, { "ok", 1.0 } };
                    case "find":
                        if (login == null || login[2] == null || db != DatabaseName)
                        {
                            return Error(13, "Unauthorized", "command find requires authentication");
                        }
                        // The command's sort, projection and batchSize are ignored here, unlike
                        // MongoDB, which orders, trims and batches results by them. Documents come
                        // back in table order with every field.
                        BsonDocument filter = command.GetValue("filter", new BsonDocument()).AsBsonDocument;
                        IEnumerable<BsonDocument> found = (command["find"] == "trade_log" ? tradeLog : new List<BsonDocument>()).Where(d => Matches(d, filter)).ToList();
                        found = found.Skip(command.GetValue("skip", 0).ToInt32());
                        if (command.GetValue("limit", 0).ToInt32() > 0)
                        {
                            found = found.Take(command["limit"].ToInt32());
                        }
                        // The whole result goes in the first batch: cursor id 0, no getMore.
                        BsonDocument cursor = new BsonDocument { { "firstBatch", new BsonArray(found) }, { "id", 0L }, { "ns", db + "." + command["find"] } };
                        return new BsonDocument { { "cursor", cursor }, { "ok", 1.0 } };
                    case "endSessions":
                        return new BsonDocument("ok", 1.0);
                    default:
                        return Error(59, "CommandNotFound", "no such command: '" + name + "'");
                }
            }
            catch (ArgumentException ex)
            {
                // Other failures, such as a missing payload field, are not caught here and end the
                // connection, where MongoDB would reply with an error document.
                return Error(2, "BadValue", ex.Message);
            }
        }

        /// <summary>MongoDB's rules for the operators the filter uses: a field is found by its exact
        /// name; equality and $eq match a present field of equal value (a missing one equals only
        /// null), $ne all the others; $gte and $lte match only a present value of the same kind
        /// (strings by code point, dates, numbers).</summary>
        private static bool Matches(BsonDocument document, BsonDocument filter)
        {
            foreach (BsonElement term in filter)
            {
                BsonValue value;
                // The term's name is looked up as a single key, so a dotted path such as a.b finds
                // nothing here, whereas MongoDB follows it into embedded documents.
                bool present = document.TryGetValue(term.Name, out value);
                BsonDocument conditions = term.Value.IsBsonDocument && term.Value.AsBsonDocument.Names.Any(n => n.StartsWith("$"))
                    ? term.Value.AsBsonDocument : new BsonDocument("$eq", term.Value);
                foreach (BsonElement condition in conditions)
                {
                    int? order = present ? Compare(value, condition.Value) : null;
                    bool equal = present ? order == 0 : condition.Value.IsBsonNull;
                    bool match;
                    switch (condition.Name)
                    {
                        case "$eq": match = equal; break;
                        case "$ne": match = !equal; break;
                        case "$gte": match = order >= 0; break;
                        case "$lte": match = order <= 0; break;
                        // Operators other than these four, such as $gt, $lt or $in, are rejected
                        // here as BadValue, although MongoDB accepts them.
                        default: throw new ArgumentException("unknown operator: " + condition.Name);
                    }
                    if (!match)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>The order of two values of the same kind; null for values of different kinds.</summary>
        private static int? Compare(BsonValue a, BsonValue b)
        {
            if (a.IsString && b.IsString)
            {
                return Math.Sign(string.CompareOrdinal(a.AsString, b.AsString));
            }
            return a.BsonType == b.BsonType || (a.IsNumeric && b.IsNumeric) ? a.CompareTo(b) : (int?)null;
        }

        private static string Attribute(string message, char name)
        {
            return message.Split(',').Where(p => p.StartsWith(name + "=")).Select(p => p.Substring(2)).FirstOrDefault();
        }

        private static byte[] Hmac(byte[] key, string text)
        {
            return new HMACSHA256(key).ComputeHash(Encoding.UTF8.GetBytes(text));
        }

        private static BsonDocument Error(int code, string codeName, string message)
        {
            return new BsonDocument { { "ok", 0.0 }, { "errmsg", message }, { "code", code }, { "codeName", codeName } };
        }
    }
}
