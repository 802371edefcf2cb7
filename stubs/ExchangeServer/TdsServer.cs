// Stands in for the exchange's SQL Server on the network: a TDS 7.x listener (written from the
// protocol's public description) that System.Data.SqlClient talks to. It answers PRELOGIN
// without encryption, LOGIN7 (the database named there is kept), SQL batches and RPC requests
// (sp_executesql with parameters, or a procedure by name) with result sets, row counts and
// errors, which reach the caller as SqlException with the message.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ExchangeServer
{
    /// <summary>
    /// Accepts TDS connections on the loopback port, giving each client its own background thread
    /// and TdsSession, numbered from spid 51, all sharing one Database. A session reads one request
    /// message at a time, dispatches it by packet type, and answers with reply tokens built in a
    /// TdsWriter. Statements and procedures run through SqlBatch. Unlike SQL Server, a failure in
    /// one session is only logged, and no setting changes the listener's address or its behaviour.
    /// </summary>
    public class TdsServer
    {
        private readonly Database db;
        private readonly int port;

        public TdsServer(Database db, int port)
        {
            this.db = db;
            this.port = port;
        }

        public void Start()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("ExchangeServer: SQL Server stand-in (TDS) listening on 127.0.0.1:" + port);
            new Thread(() =>
            {
                int spid = 51;
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    TdsSession session = new TdsSession(db, client.GetStream(), spid++);
                    new Thread(() =>
                    {
                        using (client)
                        {
                            try
                            {
                                session.Run();
                            }
                            catch (Exception ex)
                            {
                                if (!(ex is IOException))
                                {
                                    Console.Error.WriteLine("TDS session ended: " + ex.Message);
                                }
                            }
                        }
                    }) { IsBackground = true }.Start();
                }
            }) { IsBackground = true }.Start();
        }
    }

    internal class TdsSession
    {
        private const byte Batch = 0x01, Rpc = 0x03, Reply = 0x04, Attention = 0x06, Login7 = 0x10, PreLogin = 0x12;
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };   // Latin1_General, case-insensitive

        private readonly Database db;
        private readonly Stream stream;
        private readonly int spid;
        private uint version = 0x74000004;
        private byte packetId;

        public TdsSession(Database db, Stream stream, int spid)
        {
            this.db = db;
            this.stream = stream;
            this.spid = spid;
        }

        private bool Tds72 { get { return (version >> 24) >= 0x72; } }

        public void Run()
        {
            byte type;
            byte[] message;
            while ((message = Read(out type)) != null)
            {
                switch (type)
                {
                    case PreLogin:
                        Send(PreLoginReply());
                        break;
                    case Login7:
                        Send(Login(message));
                        break;
                    case Batch:
                        Send(Execute(message, false));
                        break;
                    case Rpc:
                        Send(Execute(message, true));
                        break;
                    case Attention:
                        TdsWriter w = new TdsWriter();
                        Done(w, 0xFD, 0x0020, 0, 0);
                        Send(w.ToArray());
                        break;
                    default:
                        throw new InvalidDataException("TDS packet type " + type + " is not supported.");
                }
            }
        }

        #region Packets

        private byte[] Read(out byte type)
        {
            type = 0;
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            while (true)
            {
                if (!Fill(header, message.Length == 0))
                {
                    return null;
                }
                type = header[0];
                byte[] body = new byte[(header[2] << 8 | header[3]) - 8];
                Fill(body, false);
                message.Write(body, 0, body.Length);
                if ((header[1] & 0x01) != 0)
                {
                    return message.ToArray();
                }
            }
        }

        private bool Fill(byte[] buffer, bool endAllowed)
        {
            int done = 0;
            while (done < buffer.Length)
            {
                int n = stream.Read(buffer, done, buffer.Length - done);
                if (n <= 0)
                {
                    if (done == 0 && endAllowed) return false;
                    throw new IOException("connection closed");
                }
                done += n;
            }
            return true;
        }

        private void Send(byte[] payload)
        {
            const int size = 4096 - 8;
            int offset = 0;
            do
            {
                int n = Math.Min(size, payload.Length - offset);
                byte[] packet = new byte[n + 8];
                packet[0] = Reply;
                packet[1] = (byte)(offset + n >= payload.Length ? 0x01 : 0x00);
                packet[2] = (byte)((n + 8) >> 8);
                packet[3] = (byte)(n + 8);
                packet[4] = (byte)(spid >> 8);
                packet[5] = (byte)spid;
                packet[6] = ++packetId;
                Buffer.BlockCopy(payload, offset, packet, 8, n);
                stream.Write(packet, 0, packet.Length);
                offset += n;
            }
            while (offset < payload.Length);
            stream.Flush();
        }

        #endregion

        #region Login

        private static byte[] PreLoginReply()
        {
            // Options VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS; then their data.
            byte[][] data = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            TdsWriter w = new TdsWriter();
            int offset = data.Length * 5 + 1;
            for (int i = 0; i < data.Length; i++)
            {
                w.Write((byte)i);
                w.WriteBigEndian((ushort)offset);
                w.WriteBigEndian((ushort)data[i].Length);
                offset += data[i].Length;
            }
            w.Write((byte)0xFF);
            foreach (byte[] d in data)
            {
                w.Write(d);
            }
            return w.ToArray();
        }

        private byte[] Login(byte[] m)
        {
            // The user name and password in LOGIN7 are never read, so any login succeeds if its
            // database is accepted. SQL Server checks the credentials and refuses a bad login with
            // error 18456.
            version = BitConverter.ToUInt32(m, 4);
            string database = Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, 68), BitConverter.ToUInt16(m, 70) * 2);
            TdsWriter w = new TdsWriter();
            if (database == "")
            {
                database = "ETradeServer";
            }
            // Only these two database names are accepted, and an empty name falls back to
            // ETradeServer. SQL Server opens any database that exists and uses the login's default
            // database when none is named.
            if (!database.Equals("ETradeServer", StringComparison.OrdinalIgnoreCase) && !database.Equals("Server_TimeAndCell", StringComparison.OrdinalIgnoreCase))
            {
                Error(w, 4060, "Cannot open database \"" + database + "\" requested by the login. The login failed.");
                Done(w, 0xFD, 0x0002, 0, 0);
                return w.ToArray();
            }
            EnvChange(w, 1, Unicode(database), Unicode("master"));
            EnvChange(w, 7, Collation, new byte[0]);
            TdsWriter ack = new TdsWriter();
            ack.Write((byte)1);
            // The LOGINACK echoes whatever TDS version the client sent. SQL Server replies with
            // the version it agrees to, which can be lower than the client's.
            ack.WriteBigEndian(version);
            ack.WriteBVarChar("ExchangeServer");
            ack.Write(new byte[] { 15, 0, 0x07, 0xD0 });
            w.Write((byte)0xAD);
            w.Write((ushort)ack.Length);
            w.Write(ack.ToArray());
            // The packet size is always reported as 4096, and the size the client asked for in
            // LOGIN7 is ignored. SQL Server negotiates the packet size from the client's request.
            EnvChange(w, 4, Unicode("4096"), Unicode("4096"));
            Done(w, 0xFD, 0, 0, 0);
            return w.ToArray();
        }

        private static byte[] Unicode(string s)
        {
            return Encoding.Unicode.GetBytes(s);
        }

        private static void EnvChange(TdsWriter w, byte type, byte[] value, byte[] old)
        {
            // Text values are B_VARCHAR (length in characters), the collation B_VARBYTE.
            int div = type == 7 ? 1 : 2;
            w.Write((byte)0xE3);
            w.Write((ushort)(3 + value.Length + old.Length));
            w.Write(type);
            w.Write((byte)(value.Length / div));
            w.Write(value);
            w.Write((byte)(old.Length / div));
            w.Write(old);
        }

        #endregion

        #region Requests

        private byte[] Execute(byte[] m, bool rpc)
        {
            int p = Tds72 ? (int)BitConverter.ToUInt32(m, 0) : 0;   // ALL_HEADERS
            List<StatementResult> results = new List<StatementResult>();
            TdsWriter w = new TdsWriter();
            string error = null;
            try
            {
                if (!rpc)
                {
                    SqlBatch.Run(db, Encoding.Unicode.GetString(m, p, m.Length - p), results);
                }
                else
                {
                    Call(m, p, results);
                }
            }
            catch (SqlError ex)
            {
                error = ex.Message;
            }
            for (int i = 0; i < results.Count; i++)
            {
                StatementResult r = results[i];
                if (r.Names != null)
                {
                    ColumnMetadata(w, r);
                    foreach (object[] row in r.Rows)
                    {
                        Row(w, r, row);
                    }
                }
                bool more = i < results.Count - 1 || error != null || rpc || r.InProc;
                Done(w, (byte)(rpc || r.InProc ? 0xFF : 0xFD), (ushort)((more ? 0x01 : 0) | (r.HasCount ? 0x10 : 0)), r.Command, r.Count);
            }
            if (error != null)
            {
                // Every SqlError reaches the client as error number 50000, state 1, class 16, with
                // line number 1. SQL Server sends each error with its own number, state and
                // severity.
                Error(w, 50000, error);
            }
            if (rpc)
            {
                w.Write((byte)0x79);
                w.Write(error == null ? 0 : 1);
                Done(w, 0xFE, (ushort)(error == null ? 0 : 0x02), 0, 0);
            }
            else if (error != null || results.Count == 0 || results[results.Count - 1].InProc)
            {
                Done(w, 0xFD, (ushort)(error == null ? 0 : 0x02), 0, 0);
            }
            return w.ToArray();
        }

        /// <summary>An RPC request: sp_executesql (statement, parameter list, values) or one of
        /// the stand-in's procedures with its values in order.</summary>
        private void Call(byte[] m, int p, List<StatementResult> results)
        {
            int nameLength = BitConverter.ToUInt16(m, p);
            p += 2;
            string name;
            if (nameLength == 0xFFFF)
            {
                int id = BitConverter.ToUInt16(m, p);
                p += 2;
                name = id == 10 ? "sp_executesql" : "procedure id " + id;
            }
            else
            {
                name = Encoding.Unicode.GetString(m, p, nameLength * 2);
                p += nameLength * 2;
            }
            p += 2;
            List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();
            while (p < m.Length && m[p] != 0x80 && m[p] != 0xFF && m[p] != 0xFE)
            {
                int length = m[p++];
                string parameter = Encoding.Unicode.GetString(m, p, length * 2);
                p += length * 2 + 1;
                parameters.Add(new KeyValuePair<string, object>(parameter, Value(m, ref p)));
            }
            if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                for (int i = 2; i < parameters.Count; i++)
                {
                    values[parameters[i].Key] = parameters[i].Value;
                }
                SqlBatch.Run(db, (string)parameters[0].Value, results, values);
            }
            else
            {
                SqlBatch.RunProcedure(db, name, parameters.ConvertAll(x => x.Value).ToArray(), results);
            }
        }

        /// <summary>Reads one RPC parameter value (TYPE_INFO then the value).</summary>
        private static object Value(byte[] m, ref int p)
        {
            byte type = m[p++];
            int length;
            switch (type)
            {
                case 0x26:  // INTN
                case 0x68:  // BITN
                case 0x6D:  // FLTN
                case 0x6F:  // DATETIMN
                    p++;
                    length = m[p++];
                    p += length;
                    if (length == 0) return null;
                    int at = p - length;
                    if (type == 0x68) return m[at] != 0;
                    if (type == 0x6D) return length == 4 ? BitConverter.ToSingle(m, at) : BitConverter.ToDouble(m, at);
                    if (type == 0x6F)
                    {
                        return length == 4
                            ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(m, at)).AddMinutes(BitConverter.ToUInt16(m, at + 2))
                            : new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(m, at)).AddMilliseconds(BitConverter.ToUInt32(m, at + 4) * 10 / 3.0);
                    }
                    return length == 1 ? m[at] : length == 2 ? BitConverter.ToInt16(m, at) : length == 4 ? BitConverter.ToInt32(m, at) : (object)BitConverter.ToInt64(m, at);
                case 0x6A:  // DECIMALN
                case 0x6C:  // NUMERICN
                    byte scale = m[p + 2];
                    p += 3;
                    length = m[p++];
                    p += length;
                    if (length == 0) return null;
                    byte[] magnitude = new byte[12];
                    Buffer.BlockCopy(m, p - length + 1, magnitude, 0, Math.Min(12, length - 1));
                    return new decimal(BitConverter.ToInt32(magnitude, 0), BitConverter.ToInt32(magnitude, 4), BitConverter.ToInt32(magnitude, 8), m[p - length] == 0, scale);
                case 0x28:  // DATEN
                case 0x2A:  // DATETIME2N
                    byte timeScale = type == 0x2A ? m[p++] : (byte)0;
                    length = m[p++];
                    p += length;
                    if (length == 0) return null;
                    long time = 0;
                    for (int i = length - 4; i >= 0 && type == 0x2A; i--) time = time << 8 | m[p - length + i];
                    int days = m[p - 3] | m[p - 2] << 8 | m[p - 1] << 16;
                    return new DateTime(1, 1, 1).AddDays(days).AddTicks(type == 0x2A ? time * (long)Math.Pow(10, 7 - timeScale) : 0);
                case 0xE7:  // NVARCHAR
                case 0xEF:  // NCHAR
                case 0xA7:  // VARCHAR
                case 0xAF:  // CHAR
                    int max = BitConverter.ToUInt16(m, p);
                    p += 7;
                    byte[] bytes = max == 0xFFFF ? Plp(m, ref p) : Short(m, ref p);
                    if (bytes == null) return null;
                    return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(bytes) : Encoding.GetEncoding(28591).GetString(bytes);
                default:
                    // Any other parameter type, such as VARBINARY or UNIQUEIDENTIFIER, fails the
                    // whole request with an error. SQL Server accepts these types.
                    throw new SqlError("RPC parameter type 0x" + type.ToString("X2") + " is not supported.");
            }
        }

        private static byte[] Short(byte[] m, ref int p)
        {
            int length = BitConverter.ToUInt16(m, p);
            p += 2;
            if (length == 0xFFFF) return null;
            byte[] bytes = new byte[length];
            Buffer.BlockCopy(m, p, bytes, 0, length);
            p += length;
            return bytes;
        }

        private static byte[] Plp(byte[] m, ref int p)
        {
            ulong total = BitConverter.ToUInt64(m, p);
            p += 8;
            if (total == ulong.MaxValue) return null;
            MemoryStream data = new MemoryStream();
            int chunk;
            while ((chunk = BitConverter.ToInt32(m, p)) > 0)
            {
                data.Write(m, p + 4, chunk);
                p += 4 + chunk;
            }
            p += 4;
            return data.ToArray();
        }

        #endregion

        #region Tokens

        private void ColumnMetadata(TdsWriter w, StatementResult r)
        {
            w.Write((byte)0x81);
            w.Write((ushort)r.Names.Length);
            for (int c = 0; c < r.Names.Length; c++)
            {
                if (Tds72) w.Write(0); else w.Write((ushort)0);
                // Every column is reported as nullable, whatever the data. SQL Server reports each
                // column's real nullability.
                w.Write((ushort)0x0001);    // nullable
                switch (r.Types[c])
                {
                    case ColumnType.Bit: w.Write(new byte[] { 0x68, 1 }); break;
                    case ColumnType.Int: w.Write(new byte[] { 0x26, 4 }); break;
                    case ColumnType.BigInt: w.Write(new byte[] { 0x26, 8 }); break;
                    case ColumnType.Float: w.Write(new byte[] { 0x6D, 8 }); break;
                    case ColumnType.DateTime: w.Write(new byte[] { 0x6F, 8 }); break;
                    default:
                        w.Write((byte)0xE7);
                        w.Write((ushort)8000);
                        w.Write(Collation);
                        break;
                }
                w.WriteBVarChar(r.Names[c].Length > 128 ? r.Names[c].Substring(0, 128) : r.Names[c]);
            }
        }

        private static void Row(TdsWriter w, StatementResult r, object[] row)
        {
            w.Write((byte)0xD1);
            for (int c = 0; c < row.Length; c++)
            {
                object v = row[c];
                ColumnType type = r.Types[c];
                if (type == ColumnType.NVarChar)
                {
                    if (v == null)
                    {
                        w.Write((ushort)0xFFFF);
                        continue;
                    }
                    string s = (string)v;
                    // Text longer than 4000 characters is cut off, because every text column is
                    // declared as nvarchar(4000). SQL Server returns the whole value and sends
                    // nvarchar(max) columns in PLP form.
                    byte[] bytes = Encoding.Unicode.GetBytes(s.Length > 4000 ? s.Substring(0, 4000) : s);
                    w.Write((ushort)bytes.Length);
                    w.Write(bytes);
                    continue;
                }
                if (v == null)
                {
                    w.Write((byte)0);
                    continue;
                }
                switch (type)
                {
                    case ColumnType.Bit: w.Write((byte)1); w.Write((byte)((bool)v ? 1 : 0)); break;
                    case ColumnType.Int: w.Write((byte)4); w.Write((int)(long)v); break;
                    case ColumnType.BigInt: w.Write((byte)8); w.Write((long)v); break;
                    case ColumnType.Float: w.Write((byte)8); w.Write((double)v); break;
                    case ColumnType.DateTime:
                        DateTime d = (DateTime)v;
                        w.Write((byte)8);
                        w.Write((int)(d.Date - new DateTime(1900, 1, 1)).TotalDays);
                        w.Write((uint)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3));
                        break;
                }
            }
        }

        private void Done(TdsWriter w, byte token, ushort status, ushort command, long count)
        {
            w.Write(token);
            w.Write(status);
            w.Write(command);
            if (Tds72) w.Write(count); else w.Write((int)count);
        }

        private void Error(TdsWriter w, int number, string message)
        {
            TdsWriter e = new TdsWriter();
            e.Write(number);
            e.Write((byte)1);       // state
            e.Write((byte)16);      // class: an error the caller gets as SqlException
            e.Write((ushort)message.Length);
            e.Write(Encoding.Unicode.GetBytes(message));
            e.WriteBVarChar("ExchangeServer");
            e.WriteBVarChar("");
            if (Tds72) e.Write(1); else e.Write((ushort)1);
            w.Write((byte)0xAA);
            w.Write((ushort)e.Length);
            w.Write(e.ToArray());
        }

        #endregion
    }

    internal class TdsWriter : BinaryWriter
    {
        public TdsWriter() : base(new MemoryStream())
        {
        }

        public int Length { get { return (int)BaseStream.Length; } }

        public byte[] ToArray()
        {
            return ((MemoryStream)BaseStream).ToArray();
        }

        public void WriteBigEndian(ushort v)
        {
            Write((byte)(v >> 8));
            Write((byte)v);
        }

        public void WriteBigEndian(uint v)
        {
            WriteBigEndian((ushort)(v >> 16));
            WriteBigEndian((ushort)v);
        }

        public void WriteBVarChar(string s)
        {
            Write((byte)s.Length);
            Write(Encoding.Unicode.GetBytes(s));
        }
    }
}
