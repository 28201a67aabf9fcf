// Stand-in for Microsoft SQL Server, used on machines without one: it speaks the part of TDS the
// program needs (TdsServer.cs) and runs the statements on SQLite. This file rewrites the bits of
// T-SQL the program uses into SQLite, runs the statements on one SQLite file through
// Mono.Data.Sqlite and writes their results as TDS tokens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServer
{
    sealed class Database : IDisposable
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        const RegexOptions Opt = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;
        /// <summary>
        /// GETDATE() becomes SQLite text without milliseconds, so SELECT GETDATE() reads back as a
        /// string in this stub, unlike SQL Server, which returns a datetime.
        /// </summary>
        static readonly KeyValuePair<Regex, string>[] Rules =
        {
            new KeyValuePair<Regex, string>(new Regex(@"\bWITH\s*\(\s*NOLOCK\s*\)", Opt), ""),
            new KeyValuePair<Regex, string>(new Regex(@"\bGETDATE\s*\(\s*\)", Opt), "datetime('now','localtime')"),
            new KeyValuePair<Regex, string>(new Regex(@"\bCONVERT\s*\(\s*DATE\s*,\s*", Opt), "date("),
            new KeyValuePair<Regex, string>(new Regex(@"\bSCOPE_IDENTITY\s*\(\s*\)", Opt), "last_insert_rowid()"),
            new KeyValuePair<Regex, string>(new Regex(@"\bINT\s+IDENTITY\s*(\(\s*\d+\s*,\s*\d+\s*\))?\s+(NOT\s+NULL\s+)?PRIMARY\s+KEY\b", Opt), "INTEGER PRIMARY KEY AUTOINCREMENT"),
        };
        static readonly Regex PlusBefore = new Regex(@"\+\s*$"), PlusAfter = new Regex(@"^\s*\+");

        readonly SqliteConnection conn;

        public Database(string path, string schemaPath)
        {
            bool create = !File.Exists(path);
            conn = new SqliteConnection("Data Source=" + path);
            conn.Open();
            if (!create) return;
            try
            {
                foreach (string statement in Split(Rewrite(File.ReadAllText(schemaPath))))
                    using (SqliteCommand cmd = new SqliteCommand(statement, conn))
                        cmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
                conn.Dispose();
                File.Delete(path); // so that the next start tries the schema again
                throw;
            }
        }

        public void Dispose()
        {
            lock (conn) conn.Dispose();
        }

        // Pieces of SQL text: even indexes are plain text, odd ones string literals ('...' with ''
        // escapes) or -- comments, which are left alone.
        static List<string> Pieces(string sql)
        {
            List<string> pieces = new List<string>();
            int start = 0;
            for (int i = 0; i < sql.Length; i++)
            {
                int end;
                if (sql[i] == '\'')
                {
                    end = i + 1;
                    while (end < sql.Length && (sql[end] != '\'' || (end + 1 < sql.Length && sql[end + 1] == '\''))) end += sql[end] == '\'' ? 2 : 1;
                    end = Math.Min(end + 1, sql.Length);
                }
                else if (sql[i] == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    end = sql.IndexOf('\n', i);
                    if (end < 0) end = sql.Length;
                }
                else continue;
                pieces.Add(sql.Substring(start, i - start));
                pieces.Add(sql.Substring(i, end - i));
                start = end;
                i = end - 1;
            }
            pieces.Add(sql.Substring(start));
            return pieces;
        }

        internal static string Rewrite(string sql)
        {
            List<string> pieces = Pieces(sql);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < pieces.Count; i++)
            {
                string p = pieces[i];
                if (i % 2 == 0)
                {
                    // Only a + directly beside a string literal becomes ||. In this stub a +
                    // between two string columns stays SQLite's numeric addition, unlike SQL
                    // Server, which concatenates the strings.
                    if (i > 0 && pieces[i - 1].StartsWith("'")) p = PlusAfter.Replace(p, m => m.Value.Replace("+", "||"));
                    if (i + 1 < pieces.Count && pieces[i + 1].StartsWith("'")) p = PlusBefore.Replace(p, m => m.Value.Replace("+", "||"));
                    foreach (KeyValuePair<Regex, string> rule in Rules) p = rule.Key.Replace(p, rule.Value);
                }
                sb.Append(p);
            }
            return sb.ToString();
        }

        // The statements between ';' outside literals and comments, without the comments.
        internal static List<string> Split(string sql)
        {
            List<string> statements = new List<string>();
            StringBuilder current = new StringBuilder();
            List<string> pieces = Pieces(sql);
            pieces[pieces.Count - 1] += ";"; // flushes the last statement
            for (int i = 0; i < pieces.Count; i++)
            {
                if (i % 2 == 1 && pieces[i].StartsWith("'")) current.Append(pieces[i]);
                if (i % 2 == 1) continue;
                foreach (char ch in pieces[i])
                {
                    if (ch != ';') { current.Append(ch); continue; }
                    string statement = current.ToString().Trim();
                    if (statement.Length > 0) statements.Add(statement);
                    current.Length = 0;
                }
            }
            return statements;
        }

        /// <summary>Runs every statement of one request under the lock and writes the result tokens.</summary>
        public void Execute(string sql, List<KeyValuePair<string, object>> parameters, bool rpc, Tokens t)
        {
            byte done = rpc ? Tokens.TokDoneInProc : Tokens.TokDone, final = rpc ? Tokens.TokDoneProc : Tokens.TokDone;
            lock (conn)
            {
                List<string> statements = Split(Rewrite(sql));
                for (int i = 0; i < statements.Count; i++)
                {
                    ushort more = rpc || i < statements.Count - 1 ? Tokens.DoneMore : (ushort)0;
                    try { Run(statements[i], parameters, t, done, more); }
                    catch (Exception ex)
                    {
                        t.Error(ex.Message);
                        t.Done(final, Tokens.DoneError, 0, 0);
                        return;
                    }
                }
                if (rpc || statements.Count == 0) t.Done(final, 0, 0, 0);
            }
        }

        void Run(string sql, List<KeyValuePair<string, object>> parameters, Tokens t, byte done, ushort more)
        {
            using (SqliteCommand cmd = new SqliteCommand(sql, conn))
            {
                foreach (KeyValuePair<string, object> p in parameters) // by name; unused ones are ignored
                    cmd.Parameters.Add(new SqliteParameter(p.Key, ToSqlite(p.Value)));
                using (SqliteDataReader r = cmd.ExecuteReader())
                {
                    int n = r.FieldCount;
                    if (n == 0)
                    {
                        string verb = sql.TrimStart().Split(' ', '\t', '\r', '\n')[0].ToUpperInvariant();
                        bool counted = verb == "INSERT" || verb == "UPDATE" || verb == "DELETE" || verb == "REPLACE";
                        t.Done(done, (ushort)(more | (counted ? Tokens.DoneCount : 0)), 0, counted ? Math.Max(0, r.RecordsAffected) : 0);
                        return;
                    }
                    Column[] columns = new Column[n];
                    for (int i = 0; i < n; i++) columns[i] = new Column(r.GetName(i), r.GetDataTypeName(i));
                    List<object[]> rows = new List<object[]>();
                    while (r.Read())
                    {
                        object[] row = new object[n];
                        for (int i = 0; i < n; i++) row[i] = Read(r, i);
                        rows.Add(row);
                    }
                    foreach (Column c in columns) c.Settle(rows, Array.IndexOf(columns, c));
                    t.W.Write((byte)0x81);
                    t.W.Write((ushort)n);
                    foreach (Column c in columns) c.WriteMetadata(t);
                    foreach (object[] row in rows)
                    {
                        t.W.Write((byte)0xD1);
                        for (int i = 0; i < n; i++) columns[i].WriteValue(t.W, row[i]);
                    }
                    t.Done(done, (ushort)(more | Tokens.DoneCount), 0xC1, rows.Count);
                }
            }
        }

        static object ToSqlite(object v)
        {
            if (v is bool) return (bool)v ? 1L : 0L;
            if (v is decimal) return (double)(decimal)v;
            if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);
            if (v is Guid) return v.ToString();
            return v;
        }

        // Mono.Data.Sqlite converts by the declared type and may throw on values of another kind.
        static object Read(SqliteDataReader r, int i)
        {
            if (r.IsDBNull(i)) return null;
            try { return r.GetValue(i); } catch (Exception) { }
            try { return r.GetString(i); } catch (Exception) { }
            try { return r.GetInt64(i); } catch (Exception) { }
            try { return r.GetDouble(i); } catch (Exception) { }
            return null;
        }

        enum Kind { Int, BigInt, Bit, Decimal, Float, DateTime, NVarChar, NVarCharMax }

        sealed class Column
        {
            readonly string name, declared;
            Kind kind;
            int scale;

            public Column(string name, string declared)
            {
                this.name = name ?? "";
                this.declared = (declared ?? "").Trim().ToUpperInvariant();
            }

            // Picks the TDS type from the declared type, or from the values when there is none.
            public void Settle(List<object[]> rows, int index)
            {
                string d = declared;
                if (d.Length > 0)
                {
                    if (d.Contains("BIGINT")) kind = Kind.BigInt;
                    else if (d.Contains("INT")) kind = Kind.Int;
                    else if (d.Contains("BIT")) kind = Kind.Bit;
                    else if (d.Contains("DECIMAL") || d.Contains("NUMERIC") || d.Contains("MONEY"))
                    {
                        kind = Kind.Decimal;
                        Match m = Regex.Match(d, @"\(\s*\d+\s*,\s*(\d+)\s*\)");
                        scale = m.Success ? Math.Min(28, int.Parse(m.Groups[1].Value, Inv)) : d.Contains("MONEY") ? 4 : 0;
                    }
                    else if (d.Contains("FLOAT") || d.Contains("REAL") || d.Contains("DOUBLE")) kind = Kind.Float;
                    else if (d.Contains("DATE") || d.Contains("TIME")) kind = Kind.DateTime;
                    else kind = Kind.NVarChar;
                    if (kind == Kind.Int)
                        foreach (object[] row in rows)
                        {
                            object v = Convert(row[index], Kind.BigInt);
                            if (v != null && ((long)v < int.MinValue || (long)v > int.MaxValue)) kind = Kind.BigInt;
                        }
                }
                else
                {
                    bool any = false, ints = true, big = false, doubles = true, bits = true, dates = true;
                    foreach (object[] row in rows)
                    {
                        object v = row[index];
                        if (v == null) continue;
                        any = true;
                        bool integer = v is long || v is int || v is short || v is byte;
                        ints &= integer;
                        if (integer) big |= System.Convert.ToInt64(v) < int.MinValue || System.Convert.ToInt64(v) > int.MaxValue;
                        doubles &= integer || v is double || v is float || v is decimal;
                        bits &= v is bool;
                        dates &= v is DateTime;
                    }
                    // When there is no declared type and every value is NULL, the column is sent
                    // as nvarchar in this stub. SQL Server would report the expression's own type,
                    // such as int for MAX over an int column.
                    kind = !any ? Kind.NVarChar : ints ? (big ? Kind.BigInt : Kind.Int) : doubles ? Kind.Float
                        : bits ? Kind.Bit : dates ? Kind.DateTime : Kind.NVarChar;
                }
                if (kind == Kind.NVarChar)
                    foreach (object[] row in rows)
                    {
                        string s = Convert(row[index], Kind.NVarChar) as string;
                        if (s != null && s.Length > 4000) kind = Kind.NVarCharMax;
                    }
            }

            public void WriteMetadata(Tokens t)
            {
                BinaryWriter w = t.W;
                w.Write(0u);            // user type
                w.Write((ushort)0x0001); // nullable
                switch (kind)
                {
                    case Kind.Int: w.Write((byte)0x26); w.Write((byte)4); break;
                    case Kind.BigInt: w.Write((byte)0x26); w.Write((byte)8); break;
                    case Kind.Bit: w.Write((byte)0x68); w.Write((byte)1); break;
                    // Precision is always sent as 38 with the declared scale, whereas SQL Server
                    // sends the column's declared precision, such as 18 for DECIMAL(18,2).
                    case Kind.Decimal: w.Write((byte)0x6A); w.Write((byte)17); w.Write((byte)38); w.Write((byte)scale); break;
                    case Kind.Float: w.Write((byte)0x6D); w.Write((byte)8); break;
                    case Kind.DateTime: w.Write((byte)0x6F); w.Write((byte)8); break;
                    default:
                        w.Write((byte)0xE7);
                        // Every string column is described as nvarchar of 8000 bytes, or as max
                        // once a value exceeds 4000 characters, whatever its declared length. SQL
                        // Server sends the declared size, such as 100 bytes for NVARCHAR(50).
                        w.Write((ushort)(kind == Kind.NVarCharMax ? 0xFFFF : 8000));
                        w.Write(TdsServer.Collation);
                        break;
                }
                t.BVarChar(name.Length > 128 ? name.Substring(0, 128) : name);
            }

            public void WriteValue(BinaryWriter w, object raw)
            {
                object v = Convert(raw, kind);
                if (kind == Kind.NVarChar || kind == Kind.NVarCharMax)
                {
                    byte[] data = v == null ? null : Encoding.Unicode.GetBytes((string)v);
                    if (kind == Kind.NVarChar) w.Write((ushort)(data == null ? 0xFFFF : data.Length));
                    else
                    {
                        w.Write(data == null ? ulong.MaxValue : (ulong)data.Length);
                        if (data != null && data.Length > 0) w.Write((uint)data.Length);
                    }
                    if (data != null) w.Write(data);
                    if (data != null && kind == Kind.NVarCharMax) w.Write(0u);
                    return;
                }
                if (v == null) { w.Write((byte)0); return; }
                switch (kind)
                {
                    case Kind.Int: w.Write((byte)4); w.Write((int)(long)v); break;
                    case Kind.BigInt: w.Write((byte)8); w.Write((long)v); break;
                    case Kind.Bit: w.Write((byte)1); w.Write((byte)((bool)v ? 1 : 0)); break;
                    case Kind.Float: w.Write((byte)8); w.Write((double)v); break;
                    case Kind.Decimal:
                        {
                            decimal d = (decimal)v;
                            int[] bits;
                            try { bits = decimal.GetBits(decimal.Truncate(Math.Round(Math.Abs(d) * Pow10(scale), MidpointRounding.AwayFromZero))); }
                            catch (OverflowException) { w.Write((byte)0); break; }
                            w.Write((byte)17);
                            w.Write((byte)(d < 0 ? 0 : 1));
                            w.Write(bits[0]); w.Write(bits[1]); w.Write(bits[2]); w.Write(0);
                            break;
                        }
                    case Kind.DateTime:
                        {
                            DateTime dt = (DateTime)v;
                            int days = (int)(dt.Date - new DateTime(1900, 1, 1)).TotalDays;
                            long ticks = (long)Math.Round(dt.TimeOfDay.Ticks * 300m / 10000000m);
                            if (ticks >= 300L * 86400) { days++; ticks = 0; }
                            w.Write((byte)8); w.Write(days); w.Write((uint)ticks);
                            break;
                        }
                }
            }

            static decimal Pow10(int n)
            {
                decimal p = 1;
                for (int i = 0; i < n; i++) p *= 10;
                return p;
            }

            // The value as long, bool, decimal, double, DateTime or string for the column's kind; null when it has none.
            static object Convert(object v, Kind kind)
            {
                if (v == null || v is DBNull) return null;
                try
                {
                    string s = v as string;
                    switch (kind)
                    {
                        case Kind.Int: case Kind.BigInt:
                            if (s != null) return (long)Math.Round(decimal.Parse(s.Trim(), NumberStyles.Float, Inv));
                            if (v is double || v is float || v is decimal) return (long)Math.Round(System.Convert.ToDecimal(v));
                            return System.Convert.ToInt64(v, Inv);
                        case Kind.Bit:
                            if (s != null) return s.Trim() == "1" || s.Trim().Equals("true", StringComparison.OrdinalIgnoreCase);
                            return System.Convert.ToBoolean(v, Inv);
                        case Kind.Decimal:
                            return s != null ? decimal.Parse(s.Trim(), NumberStyles.Float, Inv) : System.Convert.ToDecimal(v, Inv);
                        case Kind.Float:
                            return s != null ? double.Parse(s.Trim(), NumberStyles.Float, Inv) : System.Convert.ToDouble(v, Inv);
                        case Kind.DateTime:
                            if (v is DateTime) return v;
                            return s != null ? DateTime.Parse(s.Trim(), Inv, DateTimeStyles.AllowWhiteSpaces) : (object)null;
                        default:
                            if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);
                            if (v is double) return ((double)v).ToString("R", Inv);
                            if (v is bool) return (bool)v ? "1" : "0";
                            if (v is byte[]) return BitConverter.ToString((byte[])v).Replace("-", "");
                            return System.Convert.ToString(v, Inv);
                    }
                }
                catch (Exception)
                {
                    return null; // a value SQL Server could not have had in this column
                }
            }
        }
    }
}
