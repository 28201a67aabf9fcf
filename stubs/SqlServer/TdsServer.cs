// Stand-in for Microsoft SQL Server, used on machines without one: it speaks the part of TDS
// (the SQL Server wire protocol) that the program's System.Data.SqlClient needs - prelogin
// without encryption, login, SQL batches and sp_executesql calls - and runs the statements on
// a SQLite file through Mono.Data.Sqlite (see Database.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServer
{
    /// <summary>
    /// Accepts loopback TCP connections on a background thread and serves each one on its own
    /// thread. Each client message is read by joining packets until the end-of-message bit, passed
    /// to Handle, which builds a token stream with Tokens, and written back split into packets.
    /// Prelogin and login are answered directly, while batches and sp_executesql calls go to
    /// Database.Execute, with Reader decoding the RPC parameter values. The clients list is shared
    /// by the accept thread, the client threads and Dispose, so every access takes its lock.
    /// </summary>
    public sealed class TdsServer : IDisposable
    {
        const int PacketSize = 4096;
        internal static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        readonly Database db;
        readonly List<TcpClient> clients = new List<TcpClient>();
        TcpListener listener;
        volatile bool stopped;

        /// <summary>Opens the SQLite file; creates it from the T-SQL schema file when it does not exist.</summary>
        public TdsServer(string databasePath, string schemaPath)
        {
            db = new Database(databasePath, schemaPath);
        }

        /// <summary>Listens on 127.0.0.1:port (0 = any free port) and returns the bound port.</summary>
        public int Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(AcceptLoop) { IsBackground = true, Name = "tds-accept" }.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        public void Dispose()
        {
            stopped = true;
            if (listener != null) listener.Stop();
            lock (clients)
            {
                foreach (TcpClient c in clients) c.Close();
                clients.Clear();
            }
            db.Dispose();
        }

        /// <summary>Arguments: port databasePath schemaPath. Runs until stdin closes or the process is killed.</summary>
        public static void Main(string[] args)
        {
            if (args.Length != 3)
            {
                Console.Error.WriteLine("usage: SqlServer.exe PORT DATABASE.sqlite SCHEMA.sql");
                Environment.Exit(2);
            }
            using (TdsServer server = new TdsServer(args[1], args[2]))
            {
                int port = server.Start(int.Parse(args[0]));
                Console.WriteLine("listening on 127.0.0.1:" + port);
                Console.Out.Flush();
                while (Console.In.ReadLine() != null) { }
            }
        }

        void AcceptLoop()
        {
            while (!stopped)
            {
                TcpClient c;
                try { c = listener.AcceptTcpClient(); }
                catch (Exception)
                {
                    if (stopped) return;
                    Thread.Sleep(50);
                    continue;
                }
                lock (clients)
                {
                    if (stopped) { c.Close(); return; }
                    clients.Add(c);
                }
                new Thread(() => Serve(c)) { IsBackground = true, Name = "tds-client" }.Start();
            }
        }

        void Serve(TcpClient c)
        {
            try
            {
                c.NoDelay = true;
                NetworkStream s = c.GetStream();
                byte type;
                byte[] message;
                while (ReadMessage(s, out type, out message))
                    Send(s, Handle(type, message));
            }
            catch (Exception) { } // the client went away or the server is stopping
            finally
            {
                lock (clients) clients.Remove(c);
                c.Close();
            }
        }

        // One client message: packets concatenated until the one with the EOM status bit.
        static bool ReadMessage(Stream s, out byte type, out byte[] message)
        {
            MemoryStream body = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            while (true)
            {
                if (!ReadExactly(s, header, 8)) { message = null; return false; }
                type = header[0];
                int length = (header[2] << 8) | header[3];
                if (length < 8) throw new IOException("bad TDS packet length");
                byte[] data = new byte[length - 8];
                if (!ReadExactly(s, data, data.Length)) { message = null; return false; }
                body.Write(data, 0, data.Length);
                if ((header[1] & 0x01) != 0) break;
            }
            message = body.ToArray();
            return true;
        }

        static bool ReadExactly(Stream s, byte[] buffer, int count)
        {
            int done = 0;
            while (done < count)
            {
                int n = s.Read(buffer, done, count - done);
                if (n <= 0) return false;
                done += n;
            }
            return true;
        }

        // Replies are tabular results (type 4) in packets of at most PacketSize bytes.
        static void Send(Stream s, byte[] reply)
        {
            int offset = 0;
            byte packetId = 1;
            do
            {
                int n = Math.Min(PacketSize - 8, reply.Length - offset);
                bool last = offset + n == reply.Length;
                byte[] packet = new byte[n + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((n + 8) >> 8);
                packet[3] = (byte)(n + 8);
                packet[6] = packetId++;
                Buffer.BlockCopy(reply, offset, packet, 8, n);
                s.Write(packet, 0, packet.Length);
                offset += n;
            } while (offset < reply.Length);
            s.Flush();
        }

        byte[] Handle(byte type, byte[] message)
        {
            Tokens t = new Tokens();
            switch (type)
            {
                case 0x12: return PreLogin();
                case 0x10: Login(message, t); break;
                case 0x01: // SQL batch: ALL_HEADERS, then the text
                    {
                        int skip = BitConverter.ToInt32(message, 0);
                        db.Execute(Encoding.Unicode.GetString(message, skip, message.Length - skip), new List<KeyValuePair<string, object>>(), false, t);
                        break;
                    }
                case 0x03: Rpc(message, t); break;
                // An attention only gets a DONE with the attention bit set. Each message is
                // handled to completion before the next is read, so no batch is running to be
                // cancelled. SQL Server, by contrast, stops the current request.
                case 0x06: t.Done(Tokens.TokDone, Tokens.DoneAttn, 0, 0); break;
                default:
                    t.Error("The SQL Server stand-in does not support TDS message type 0x" + type.ToString("X2") + ".");
                    t.Done(Tokens.TokDone, Tokens.DoneError, 0, 0);
                    break;
            }
            return t.ToArray();
        }

        static byte[] PreLogin()
        {
            // option token, offset (BE), length (BE); then the data: VERSION, ENCRYPTION, INSTOPT, THREADID, MARS
            byte[][] data = { new byte[] { 13, 0, 0, 0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            MemoryStream m = new MemoryStream();
            int offset = data.Length * 5 + 1;
            for (int i = 0; i < data.Length; i++)
            {
                m.WriteByte((byte)i);
                m.WriteByte((byte)(offset >> 8)); m.WriteByte((byte)offset);
                m.WriteByte((byte)(data[i].Length >> 8)); m.WriteByte((byte)data[i].Length);
                offset += data[i].Length;
            }
            m.WriteByte(0xFF);
            foreach (byte[] d in data) m.Write(d, 0, d.Length);
            return m.ToArray();
        }

        /// <summary>
        /// Every login succeeds here. The user name and password in the message are never read,
        /// whereas SQL Server rejects wrong credentials. Only the database name, found through the
        /// offset and length at bytes 68 to 71, is taken.
        /// </summary>
        static void Login(byte[] message, Tokens t)
        {
            string database = "master";
            if (message.Length >= 72)
            {
                int offset = BitConverter.ToUInt16(message, 68), chars = BitConverter.ToUInt16(message, 70);
                if (chars > 0 && offset + chars * 2 <= message.Length) database = Encoding.Unicode.GetString(message, offset, chars * 2);
            }
            t.LoginAck();
            t.EnvChange(1, database, "master");
            t.EnvChangeCollation();
            // The packet size is always reported as 4096, and any size the client asks for in its
            // login is ignored. SQL Server can grant the requested size instead.
            t.EnvChange(4, PacketSize.ToString(), PacketSize.ToString());
            t.Done(Tokens.TokDone, 0, 0, 0);
        }

        void Rpc(byte[] message, Tokens t)
        {
            Reader r = new Reader(message);
            r.Pos = (int)r.UInt32(); // ALL_HEADERS
            int nameLength = r.UInt16();
            int procId = nameLength == 0xFFFF ? r.UInt16() : -1;
            // Only procedure id 10, the id clients use for sp_executesql, is run. SQL Server runs
            // any stored procedure, whether it is called by name or by id.
            if (procId != 10)
            {
                string name = procId < 0 ? r.Text(nameLength) : "ProcID " + procId;
                t.Error("The SQL Server stand-in only runs sp_executesql, not " + name + ".");
                t.Done(Tokens.TokDoneProc, Tokens.DoneError, 0, 0);
                return;
            }
            r.UInt16(); // option flags
            string sql = null;
            List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>();
            for (int i = 0; r.Pos < message.Length && message[r.Pos] < 0x80; i++) // 0x80/0xFF would start another RPC
            {
                string name = r.Text(r.Byte());
                r.Byte(); // status flags
                object value = r.Value();
                if (i == 0) sql = value as string;
                else if (i > 1 && name.Length > 0) parameters.Add(new KeyValuePair<string, object>(name, value));
            }
            db.Execute(sql ?? "", parameters, true, t);
        }
    }

    /// <summary>Reads RPC parameters: TYPE_INFO followed by the value.</summary>
    sealed class Reader
    {
        readonly byte[] b;
        public int Pos;
        public Reader(byte[] bytes) { b = bytes; }

        public byte Byte() { return b[Pos++]; }
        public ushort UInt16() { Pos += 2; return BitConverter.ToUInt16(b, Pos - 2); }
        public uint UInt32() { Pos += 4; return BitConverter.ToUInt32(b, Pos - 4); }
        public ulong UInt64() { Pos += 8; return BitConverter.ToUInt64(b, Pos - 8); }
        public byte[] Bytes(int n) { byte[] r = new byte[n]; Buffer.BlockCopy(b, Pos, r, 0, n); Pos += n; return r; }
        public string Text(int chars) { Pos += chars * 2; return Encoding.Unicode.GetString(b, Pos - chars * 2, chars * 2); }

        public object Value()
        {
            byte type = Byte();
            switch (type)
            {
                case 0x30: return Byte();                                  // TINYINT
                case 0x32: return Byte() != 0;                             // BIT
                case 0x34: return (short)UInt16();                         // SMALLINT
                case 0x38: return (int)UInt32();                           // INT
                case 0x7F: return (long)UInt64();                          // BIGINT
                case 0x3B: Pos += 4; return (double)BitConverter.ToSingle(b, Pos - 4); // REAL
                case 0x3E: Pos += 8; return BitConverter.ToDouble(b, Pos - 8); // FLOAT
                case 0x3D: return DateTime8();                             // DATETIME
                case 0x3A: return SmallDateTime();                         // SMALLDATETIME
                case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24: // nullable fixed types
                    {
                        Byte(); // max length
                        int n = Byte();
                        if (n == 0) return DBNull.Value;
                        switch (type)
                        {
                            case 0x26: return n == 1 ? (object)Byte() : n == 2 ? (object)(short)UInt16() : n == 4 ? (object)(int)UInt32() : (long)UInt64();
                            case 0x68: return Byte() != 0;
                            case 0x6D: Pos += n; return n == 4 ? BitConverter.ToSingle(b, Pos - 4) : BitConverter.ToDouble(b, Pos - 8);
                            case 0x6F: return n == 4 ? SmallDateTime() : DateTime8();
                            default: return new Guid(Bytes(16));
                        }
                    }
                case 0x6A: case 0x6C: // DECIMAL, NUMERIC
                    {
                        Byte(); Byte();
                        int scale = Byte(), n = Byte();
                        if (n == 0) return DBNull.Value;
                        bool positive = Byte() == 1;
                        byte[] m = Bytes(n - 1);
                        Array.Resize(ref m, 16);
                        decimal d = new decimal(BitConverter.ToInt32(m, 0), BitConverter.ToInt32(m, 4), BitConverter.ToInt32(m, 8), !positive, (byte)scale);
                        return d;
                    }
                case 0x28: { int n = Byte(); return n == 0 ? (object)DBNull.Value : Date(); }        // DATE
                case 0x2A: // DATETIME2
                    {
                        int scale = Byte(), n = Byte();
                        if (n == 0) return DBNull.Value;
                        byte[] time = Bytes(n - 3);
                        Array.Resize(ref time, 8);
                        long ticks = BitConverter.ToInt64(time, 0);
                        for (int i = scale; i < 7; i++) ticks *= 10;
                        return Date().AddTicks(ticks);
                    }
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD: // (N)(VAR)CHAR, (VAR)BINARY
                    {
                        int max = UInt16();
                        bool binary = type == 0xA5 || type == 0xAD;
                        if (!binary) Pos += 5; // collation
                        byte[] data;
                        if (max == 0xFFFF) data = Plp();
                        else
                        {
                            int n = UInt16();
                            data = n == 0xFFFF ? null : Bytes(n);
                        }
                        if (data == null) return DBNull.Value;
                        if (binary) return data;
                        return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(data) : Ansi.GetString(data);
                    }
                case 0x63: case 0x23: case 0x22: // NTEXT, TEXT, IMAGE
                    {
                        UInt32();
                        if (type != 0x22) Pos += 5;
                        uint n = UInt32();
                        if (n == 0xFFFFFFFF) return DBNull.Value;
                        byte[] data = Bytes((int)n);
                        return type == 0x63 ? Encoding.Unicode.GetString(data) : type == 0x23 ? Ansi.GetString(data) : (object)data;
                    }
                default:
                    throw new NotSupportedException("The SQL Server stand-in cannot read parameters of TDS type 0x" + type.ToString("X2") + ".");
            }
        }

        static Encoding Ansi
        {
            get
            {
                try { return Encoding.GetEncoding(1252); }
                catch (Exception) { return Encoding.GetEncoding(28591); }
            }
        }

        byte[] Plp()
        {
            ulong total = UInt64();
            if (total == ulong.MaxValue) return null;
            MemoryStream m = new MemoryStream();
            for (uint n = UInt32(); n != 0; n = UInt32())
            {
                m.Write(b, Pos, (int)n);
                Pos += (int)n;
            }
            return m.ToArray();
        }

        DateTime DateTime8()
        {
            int days = (int)UInt32();
            uint ticks = UInt32();
            return new DateTime(1900, 1, 1).AddDays(days).AddTicks((long)Math.Round(ticks * (10000000m / 300m)));
        }

        DateTime SmallDateTime()
        {
            int days = UInt16(), minutes = UInt16();
            return new DateTime(1900, 1, 1).AddDays(days).AddMinutes(minutes);
        }

        DateTime Date()
        {
            int days = b[Pos] | (b[Pos + 1] << 8) | (b[Pos + 2] << 16);
            Pos += 3;
            return new DateTime(1, 1, 1).AddDays(days);
        }
    }

    /// <summary>Builds a reply token stream (little-endian).</summary>
    sealed class Tokens
    {
        public const byte TokDone = 0xFD, TokDoneProc = 0xFE, TokDoneInProc = 0xFF;
        public const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;
        readonly MemoryStream m = new MemoryStream();
        readonly BinaryWriter w;

        public Tokens() { w = new BinaryWriter(m, Encoding.Unicode); }
        public BinaryWriter W { get { return w; } }
        public byte[] ToArray() { w.Flush(); return m.ToArray(); }

        public void BVarChar(string s) { w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { w.Write((ushort)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

        public void LoginAck()
        {
            string prog = "Microsoft SQL Server";
            w.Write((byte)0xAD);
            w.Write((ushort)(1 + 4 + 1 + prog.Length * 2 + 4));
            w.Write((byte)1);
            w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            BVarChar(prog);
            w.Write(new byte[] { 13, 0, 0, 0 });
        }

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            w.Write((byte)0xE3);
            w.Write((ushort)(1 + 1 + newValue.Length * 2 + 1 + oldValue.Length * 2));
            w.Write(type);
            BVarChar(newValue);
            BVarChar(oldValue);
        }

        public void EnvChangeCollation()
        {
            w.Write((byte)0xE3);
            w.Write((ushort)(1 + 1 + 5 + 1));
            w.Write((byte)7);
            w.Write((byte)5);
            w.Write(TdsServer.Collation);
            w.Write((byte)0);
        }

        public void Done(byte token, ushort status, ushort command, long count)
        {
            w.Write(token);
            w.Write(status);
            w.Write(command);
            w.Write(count);
        }

        public void Error(string message)
        {
            const string server = "SqlServerStandIn";
            if (message.Length > 4000) message = message.Substring(0, 4000);
            w.Write((byte)0xAA);
            w.Write((ushort)(4 + 1 + 1 + 2 + message.Length * 2 + 1 + server.Length * 2 + 1 + 4));
            w.Write(50000);
            w.Write((byte)1);
            w.Write((byte)16);
            UsVarChar(message);
            BVarChar(server);
            BVarChar("");
            w.Write(1);
        }
    }
}
