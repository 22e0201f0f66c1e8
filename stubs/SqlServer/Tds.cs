// TDS 7.4 on a TCP connection: packets, pre-login, login7, SQL batch, RPC, transaction manager requests,
// attention; result tokens (COLMETADATA, ROW, DONE*, ENVCHANGE, ERROR/INFO, LOGINACK, RETURNSTATUS).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>
    /// Answers one client connection by imitating a SQL Server endpoint, but unlike SQL Server it
    /// never checks the user name or password in the login record: it reads only the database name
    /// and the packet size from it. After login it handles only SQL batch, RPC, transaction manager
    /// and attention messages. Any other message type, such as a bulk load, ends the session
    /// without a reply, where SQL Server would process it.
    /// </summary>
    sealed class Session
    {
        readonly TcpClient client;
        readonly Stream s;
        readonly W w = new W();
        readonly Engine e;
        int packetSize = 4096;
        string loginDb;

        public Session(TcpClient c, string dataDir)
        {
            client = c;
            s = c.GetStream();
            e = new Engine(w, dataDir);
        }

        public void Run()
        {
            try
            {
                var m = Read();
                if (m == null) return;
                if (m.Value.type == 0x12) { Send(0x04, PreLogin()); m = Read(); }
                if (m == null || m.Value.type != 0x10) return;
                if (!Login(m.Value.data)) return;
                while ((m = Read()) != null)
                {
                    var (type, status, data) = m.Value;
                    w.Reset();
                    // Both reset bits get the same treatment here: only NOCOUNT is cleared, any
                    // open transaction is rolled back and the login database is selected again.
                    // SQL Server resets far more session state, and when only the skip-transaction
                    // bit is set it keeps the open transaction rather than rolling it back.
                    if ((status & 0x18) != 0) { e.NoCount = false; if (e.TranCount > 0) e.Rollback(); w.Reset(); if (!string.Equals(e.Db, loginDb, StringComparison.OrdinalIgnoreCase)) e.Use(loginDb, false); }
                    switch (type)
                    {
                        case 0x01: e.Batch(Encoding.Unicode.GetString(data, AllHeaders(data), data.Length - AllHeaders(data))); break;
                        case 0x03: Rpc(data); break;
                        case 0x0E: Tm(data); break;
                        case 0x06: w.Done(Engine.DONE, 0x20, 0, 0); break;
                        default: return;
                    }
                    Send(0x04, w.ToArray());
                }
            }
            catch (IOException) { }
            catch (Exception ex) { Console.Error.WriteLine("session error: " + ex); }
            finally { e.Dispose(); client.Close(); }
        }

        static int AllHeaders(byte[] d) => d.Length >= 4 ? BitConverter.ToInt32(d, 0) : 0;

        (byte type, byte status, byte[] data)? Read()
        {
            var ms = new MemoryStream();
            byte type = 0, status0 = 0;
            bool first = true;
            var h = new byte[8];
            while (true)
            {
                if (!Fill(h, 8)) return null;
                int len = (h[2] << 8) | h[3];
                var body = new byte[len - 8];
                if (!Fill(body, body.Length)) return null;
                if (first) { type = h[0]; status0 = h[1]; first = false; }
                ms.Write(body, 0, body.Length);
                if ((h[1] & 0x01) != 0) return (type, status0, ms.ToArray());
            }
        }

        bool Fill(byte[] b, int n)
        {
            int got = 0;
            while (got < n) { int r = s.Read(b, got, n - got); if (r <= 0) return false; got += r; }
            return true;
        }

        void Send(byte type, byte[] data)
        {
            int max = packetSize - 8, off = 0, id = 1;
            do
            {
                int n = Math.Min(max, data.Length - off);
                var p = new byte[n + 8];
                p[0] = type; p[1] = (byte)(off + n >= data.Length ? 1 : 0);
                p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8); p[4] = 0; p[5] = 0x33; p[6] = (byte)id++; p[7] = 0;
                Buffer.BlockCopy(data, off, p, 8, n);
                s.Write(p, 0, p.Length);
                off += n;
            } while (off < data.Length);
            s.Flush();
        }

        /// <summary>VERSION 15.0.2000, ENCRYPTION = ENCRYPT_NOT_SUP (no TLS), INSTOPT, THREADID, MARS off.</summary>
        static byte[] PreLogin()
        {
            var data = new List<byte[]> { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            var r = new List<byte>();
            int off = data.Count * 5 + 1;
            for (int i = 0; i < data.Count; i++)
            {
                r.Add((byte)i); r.Add((byte)(off >> 8)); r.Add((byte)off); r.Add(0); r.Add((byte)data[i].Length);
                off += data[i].Length;
            }
            r.Add(0xFF);
            foreach (var d in data) r.AddRange(d);
            return r.ToArray();
        }

        bool Login(byte[] d)
        {
            string Field(int at) => Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, at), BitConverter.ToUInt16(d, at + 2) * 2);
            int size = BitConverter.ToInt32(d, 8);
            loginDb = Field(68);
            if (loginDb == "") loginDb = "master";
            w.Reset();
            try { e.Use(loginDb, false); }
            catch (SqlError ex)
            {
                w.Message(4060, "Cannot open database \"" + loginDb + "\" requested by the login. The login failed. " + ex.Message, false, 11);
                w.Done(Engine.DONE, 0x02, 0, 0);
                Send(0x04, w.ToArray());
                return false;
            }
            w.EnvChange(1, e.Db, "master");
            w.Message(5701, "Changed database context to '" + e.Db + "'.", true);
            w.EnvCollation();
            w.EnvChange(2, "us_english", "");
            w.LoginAck();
            if (size >= 512 && size <= 32767) { w.EnvChange(4, size.ToString(CultureInfo.InvariantCulture), packetSize.ToString(CultureInfo.InvariantCulture)); }
            w.Done(Engine.DONE, 0, 0, 0);
            Send(0x04, w.ToArray());
            if (size >= 512 && size <= 32767) packetSize = size;
            return true;
        }

        void Rpc(byte[] d)
        {
            var r = new Rd(d) { P = AllHeaders(d) };
            var calls = new List<(string, List<Arg>)>();
            try
            {
                while (!r.End)
                {
                    int nl = r.U16();
                    string name = nl == 0xFFFF ? ProcId(r.U16()) : r.Ucs2(nl);
                    r.U16();
                    var args = new List<Arg>();
                    while (!r.End)
                    {
                        byte b = r.B[r.P];
                        if (b == 0xFF || b == 0xFE) { r.P++; break; }
                        string pn = r.BStr();
                        r.Byte();
                        var (type, val) = r.Typed();
                        object v = Engine.Coerce(val, type);
                        if (v is string sv && Types.IsStr(type)) v = Types.NormDate(sv) ?? sv;
                        args.Add(new Arg { Name = pn == "" ? null : pn.ToLowerInvariant(), Type = type, Val = v });
                    }
                    calls.Add((name, args));
                }
            }
            catch (SqlError ex) { w.Error(ex); w.Done(Engine.DONEPROC, 0x02, 0, 0); return; }
            for (int i = 0; i < calls.Count; i++) e.Rpc(calls[i].Item1, calls[i].Item2, i == calls.Count - 1);
        }

        static string ProcId(int id)
        {
            if (id == 10) return "sp_executesql";
            throw new SqlError(8009, "RPC procedure id " + id + " (sp_prepare/sp_execute/...) is not supported by the SQL Server stand-in.");
        }

        void Tm(byte[] d)
        {
            var r = new Rd(d) { P = AllHeaders(d) };
            try
            {
                switch (r.U16())
                {
                    // The isolation level and transaction name that a begin request carries are
                    // left unread and have no effect, unlike SQL Server, which applies them.
                    case 5: e.BeginTran(); break;
                    case 7: case 8:
                        bool commit = r.B[r.P - 2] == 7;
                        r.BStr();
                        bool again = !r.End && (r.Byte() & 1) != 0;
                        if (commit) e.Commit(); else e.Rollback();
                        if (again) e.BeginTran();
                        break;
                    // Of the transaction manager requests, only begin, commit and rollback are
                    // accepted; every other request gets error 8009 here, whereas SQL Server
                    // serves them.
                    default: throw new SqlError(8009, "This transaction manager request is not supported by the SQL Server stand-in.");
                }
                w.Done(Engine.DONE, 0, 0, 0);
            }
            catch (SqlError ex) { w.Error(ex); w.Done(Engine.DONE, 0x02, 0, 0); }
        }
    }

    /// <summary>Reads the typed values of RPC parameters.</summary>
    sealed class Rd
    {
        public byte[] B; public int P;
        public Rd(byte[] b) { B = b; }
        public bool End => P >= B.Length;
        public byte Byte() => B[P++];
        public int U16() { int v = BitConverter.ToUInt16(B, P); P += 2; return v; }
        public int I32() { int v = BitConverter.ToInt32(B, P); P += 4; return v; }
        public long I64() { long v = BitConverter.ToInt64(B, P); P += 8; return v; }
        public byte[] Bytes(int n) { var r = new byte[n]; Buffer.BlockCopy(B, P, r, 0, n); P += n; return r; }
        public string Ucs2(int chars) { var s = Encoding.Unicode.GetString(B, P, chars * 2); P += chars * 2; return s; }
        public string BStr() => Ucs2(Byte());

        static readonly DateTime Base1900 = new DateTime(1900, 1, 1);

        byte[] Plp()
        {
            long total = I64();
            if (total == -1) return null;
            var ms = new MemoryStream();
            while (true) { int n = I32(); if (n == 0) break; ms.Write(B, P, n); P += n; }
            return ms.ToArray();
        }

        public (string type, object val) Typed()
        {
            byte t = Byte();
            int len, vl;
            switch (t)
            {
                case 0x26:
                    len = Byte(); vl = Byte();
                    string it = len == 1 ? "tinyint" : len == 2 ? "smallint" : len == 8 ? "bigint" : "int";
                    if (vl == 0) return (it, null);
                    { long v = vl == 1 ? B[P] : vl == 2 ? BitConverter.ToInt16(B, P) : vl == 4 ? BitConverter.ToInt32(B, P) : BitConverter.ToInt64(B, P); P += vl; return (it, v); }
                case 0x68: Byte(); vl = Byte(); return ("bit", vl == 0 ? (object)null : Byte() != 0);
                case 0x6D:
                    Byte(); vl = Byte();
                    if (vl == 0) return ("float", null);
                    { double f = BitConverter.ToDouble(B, P); P += 8; return ("float", f); }
                case 0x6E:
                    Byte(); vl = Byte();
                    return ("money", vl == 0 ? null : (object)Money8());
                case 0x6F:
                    Byte(); vl = Byte();
                    return ("datetime", vl == 0 ? null : (object)DateTime8());
                case 0x6C:
                    {
                        Byte(); int prec = Byte(), scale = Byte();
                        string dt = "decimal(" + prec + "," + scale + ")";
                        vl = Byte();
                        if (vl == 0) return (dt, null);
                        bool pos = Byte() == 1;
                        var mag = new BigInteger(Bytes(vl - 1).Concat(new byte[] { 0 }).ToArray());
                        decimal v = (decimal)mag / (decimal)BigInteger.Pow(10, scale);
                        return (dt, pos ? v : -v);
                    }
                case 0xA7: case 0xE7: case 0xEF:
                    {
                        int max = U16();
                        Bytes(5);
                        bool uni = t != 0xA7;
                        string name = (t == 0xA7 ? "varchar" : t == 0xE7 ? "nvarchar" : "nchar") + "(" + (max == 0xFFFF ? "max" : (uni ? max / 2 : max).ToString()) + ")";
                        byte[] raw;
                        if (max == 0xFFFF) raw = Plp();
                        else { int n = U16(); raw = n == 0xFFFF ? null : Bytes(n); }
                        return (name, raw == null ? null : uni ? Encoding.Unicode.GetString(raw) : W.Ansi.GetString(raw));
                    }
                case 0x23: case 0x63:
                    {
                        I32();
                        Bytes(5);
                        int n = I32();
                        byte[] raw = n == -1 ? null : Bytes(n);
                        return (t == 0x23 ? "text" : "ntext", raw == null ? null : t == 0x63 ? Encoding.Unicode.GetString(raw) : W.Ansi.GetString(raw));
                    }
            }
            throw new SqlError(8009, "The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Parameter type 0x" + t.ToString("X2") + " is not supported by the SQL Server stand-in.");
        }

        decimal Money8() { long hi = (uint)I32(), lo = (uint)I32(); return ((long)(hi << 32) | lo) / 10000m; }

        DateTime DateTime8() { int days = I32(); uint ticks = (uint)I32(); return Base1900.AddDays(days).AddMilliseconds(Math.Round(ticks * 10 / 3.0)); }
    }

    /// <summary>A result column: its SQL Server type and how it goes on the wire.</summary>
    sealed class Col
    {
        public const byte INTN = 0x26, BITN = 0x68, FLTN = 0x6D, MONEYN = 0x6E, DATETIMN = 0x6F, DECIMALN = 0x6A, GUIDN = 0x24,
            BIGVARCHR = 0xA7, NVARCHAR = 0xE7, BIGVARBIN = 0xA5, TEXT = 0x23, NTEXT = 0x63, IMAGE = 0x22;
        public string Name; public byte Tds; public int Len; public byte Prec, Scale;

        public static Col Make(string name, string type, List<object[]> rows, int i)
        {
            var c = new Col { Name = name };
            string b = Types.Base(type);
            int n = Types.Arg(type, 0, 1);
            int Longest(Func<string, int> size) => rows.Select(r => Conv.Str(r[i])).Where(x => x != null).Select(size).DefaultIfEmpty(0).Max();
            switch (b)
            {
                case "tinyint": c.Tds = INTN; c.Len = 1; break;
                case "smallint": c.Tds = INTN; c.Len = 2; break;
                case "int": c.Tds = INTN; c.Len = 4; break;
                case "bigint": c.Tds = INTN; c.Len = 8; break;
                case "bit": c.Tds = BITN; c.Len = 1; break;
                case "decimal": case "numeric":
                    c.Tds = DECIMALN; c.Len = 17;
                    c.Prec = (byte)Math.Max(1, Math.Min(38, Types.Arg(type, 0, 18)));
                    c.Scale = (byte)Math.Max(0, Math.Min(c.Prec, Types.Arg(type, 1, 0)));
                    break;
                case "money": c.Tds = MONEYN; c.Len = 8; break;
                case "smallmoney": c.Tds = MONEYN; c.Len = 4; break;
                case "float": c.Tds = FLTN; c.Len = 8; break;
                case "real": c.Tds = FLTN; c.Len = 4; break;
                // Each of these date and time types goes out as the 8-byte datetime type. SQL
                // Server sends smalldatetime as a 4-byte datetime, and under TDS 7.3 and later it
                // sends date, datetime2 and datetimeoffset in their own wire types with their own
                // precision.
                case "datetime": case "smalldatetime": case "date": case "datetime2": case "datetimeoffset": c.Tds = DATETIMN; c.Len = 8; break;
                case "uniqueidentifier": c.Tds = GUIDN; c.Len = 16; break;
                // char is described as varchar, and the declared length is widened to the longest
                // value in the result. Lengths over 8000 bytes and max become the legacy text
                // type, whereas SQL Server reports the declared char or varchar type and length
                // and sends max types as partially length-prefixed data.
                case "char": case "varchar":
                    int bytes = Math.Max(n, Longest(x => W.Ansi.GetByteCount(x)));
                    if (n == -1 || bytes > 8000) c.Tds = TEXT; else { c.Tds = BIGVARCHR; c.Len = Math.Max(1, bytes); }
                    break;
                case "text": c.Tds = TEXT; break;
                // xml is sent as ntext, whereas SQL Server uses its dedicated xml wire type.
                case "ntext": case "xml": c.Tds = NTEXT; break;
                case "binary": case "varbinary":
                    if (n == -1 || n > 8000) c.Tds = IMAGE; else { c.Tds = BIGVARBIN; c.Len = Math.Max(1, n); }
                    break;
                case "image": c.Tds = IMAGE; break;
                default:
                    int chars = Math.Max(b == "nchar" || b == "nvarchar" ? n : 1, Longest(x => x.Length));
                    if (n == -1 || chars > 4000) c.Tds = NTEXT; else { c.Tds = NVARCHAR; c.Len = Math.Max(1, chars) * 2; }
                    break;
            }
            return c;
        }
    }

    /// <summary>Writes TDS tokens into the response buffer.</summary>
    sealed class W
    {
        public static Encoding Ansi;
        /// <summary>Chinese_PRC_CI_AS: LCID 0x0804, ignore case/kana/width; code page 936 for varchar.</summary>
        static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };
        static readonly DateTime Base1900 = new DateTime(1900, 1, 1);
        readonly MemoryStream m = new MemoryStream();
        int lastDone = -1;
        public byte LastDoneTok;

        public void Reset() { m.SetLength(0); lastDone = -1; LastDoneTok = 0; }
        public byte[] ToArray() => m.ToArray();
        public long Pos => m.Length;
        public void Cut(long pos) { m.SetLength(pos); if (lastDone >= pos) { lastDone = -1; LastDoneTok = 0; } }
        public bool LastDoneAtEnd => lastDone >= 0 && lastDone + 13 == m.Length;
        public void EndDone() { m.GetBuffer()[lastDone + 1] &= 0xFE; }

        void B(int b) => m.WriteByte((byte)b);
        void U16(int v) { B(v); B(v >> 8); }
        void I32(int v) { B(v); B(v >> 8); B(v >> 16); B(v >> 24); }
        void I64(long v) { I32((int)v); I32((int)(v >> 32)); }
        void Bytes(byte[] b) => m.Write(b, 0, b.Length);
        static byte[] BVar(string s) => new[] { (byte)s.Length }.Concat(Encoding.Unicode.GetBytes(s)).ToArray();

        public void Done(byte tok, int status, int cmd, long count)
        {
            lastDone = (int)m.Length; LastDoneTok = tok;
            B(tok); U16(status); U16(cmd); I64(count);
        }

        public void EnvChange(int type, string nv, string ov)
        {
            var body = new[] { (byte)type }.Concat(BVar(nv)).Concat(BVar(ov)).ToArray();
            B(0xE3); U16(body.Length); Bytes(body);
        }

        public void EnvCollation() { B(0xE3); U16(8); B(7); B(5); Bytes(Collation); B(0); }

        /// <summary>ENVCHANGE 8 (begin, new descriptor) / 9 commit / 10 rollback (old descriptor).</summary>
        public void EnvTran(int type, long desc, bool begin)
        {
            B(0xE3); U16(11); B(type);
            if (begin) { B(8); I64(desc); B(0); } else { B(0); B(8); I64(desc); }
        }

        public void Message(int number, string msg, bool info, int cls = 0, int state = 1, int line = 1)
        {
            var body = new MemoryStream();
            body.Write(BitConverter.GetBytes(number), 0, 4);
            body.WriteByte((byte)state); body.WriteByte((byte)cls);
            body.Write(BitConverter.GetBytes((ushort)msg.Length), 0, 2);
            var t = Encoding.Unicode.GetBytes(msg); body.Write(t, 0, t.Length);
            // Every error and info message names the same fixed server and an empty procedure
            // name. SQL Server sends its real instance name and the procedure that raised the
            // message.
            var sv = BVar("SqlServerStandIn"); body.Write(sv, 0, sv.Length);
            body.WriteByte(0);
            body.Write(BitConverter.GetBytes(line), 0, 4);
            B(info ? 0xAB : 0xAA); U16((int)body.Length); Bytes(body.ToArray());
        }

        public void Error(SqlError e) => Message(e.Number, e.Message, false, e.Class, e.State, Math.Max(1, e.Line));

        public void LoginAck()
        {
            var body = new byte[] { 1, 0x74, 0x00, 0x00, 0x04 }.Concat(BVar("Microsoft SQL Server")).Concat(new byte[] { 15, 0, 0x07, 0xD0 }).ToArray();
            B(0xAD); U16(body.Length); Bytes(body);
        }

        public void ReturnStatus(int v) { B(0x79); I32(v); }

        public void ColMetadata(List<Col> cols)
        {
            B(0x81); U16(cols.Count);
            foreach (var c in cols)
            {
                I32(0); U16(0x0009); B(c.Tds);
                switch (c.Tds)
                {
                    case Col.DECIMALN: B(c.Len); B(c.Prec); B(c.Scale); break;
                    case Col.BIGVARCHR: case Col.NVARCHAR: U16(c.Len); Bytes(Collation); break;
                    case Col.BIGVARBIN: U16(c.Len); break;
                    case Col.TEXT: case Col.NTEXT: I32(0x7FFFFFFF); Bytes(Collation); B(0); break;
                    case Col.IMAGE: I32(0x7FFFFFFF); B(0); break;
                    default: B(c.Len); break;
                }
                Bytes(BVar(c.Name));
            }
        }

        public void Row(List<Col> cols, object[] row)
        {
            B(0xD1);
            for (int i = 0; i < cols.Count; i++) Value(cols[i], Conv.Nz(row[i]));
        }

        void Value(Col c, object v)
        {
            switch (c.Tds)
            {
                case Col.BIGVARCHR: case Col.NVARCHAR: case Col.BIGVARBIN:
                    if (v == null) { U16(0xFFFF); return; }
                    var raw = c.Tds == Col.BIGVARBIN ? (v as byte[] ?? Encoding.UTF8.GetBytes(Conv.Str(v))) : c.Tds == Col.NVARCHAR ? Encoding.Unicode.GetBytes(Conv.Str(v)) : Ansi.GetBytes(Conv.Str(v));
                    U16(raw.Length); Bytes(raw); return;
                case Col.TEXT: case Col.NTEXT: case Col.IMAGE:
                    if (v == null) { B(0); return; }
                    var txt = c.Tds == Col.IMAGE ? (v as byte[] ?? Encoding.UTF8.GetBytes(Conv.Str(v))) : c.Tds == Col.NTEXT ? Encoding.Unicode.GetBytes(Conv.Str(v)) : Ansi.GetBytes(Conv.Str(v));
                    // text, ntext and image values carry an all-zero text pointer and timestamp.
                    // Unlike SQL Server's, these cannot be used to address the stored value.
                    B(16); Bytes(new byte[16]); Bytes(new byte[8]); I32(txt.Length); Bytes(txt); return;
            }
            if (v == null) { B(0); return; }
            switch (c.Tds)
            {
                case Col.INTN:
                    long l = Conv.Long(v).Value;
                    long lo = c.Len == 1 ? 0 : c.Len == 2 ? short.MinValue : c.Len == 4 ? int.MinValue : long.MinValue;
                    long hi = c.Len == 1 ? 255 : c.Len == 2 ? short.MaxValue : c.Len == 4 ? int.MaxValue : long.MaxValue;
                    if (l < lo || l > hi) throw new SqlError(8115, "Arithmetic overflow error converting expression to data type " + (c.Len == 4 ? "int" : c.Len == 2 ? "smallint" : "tinyint") + ".");
                    B(c.Len); for (int k = 0; k < c.Len; k++) B((int)(l >> (8 * k))); return;
                case Col.BITN: B(1); B(Conv.Bool(v) == true ? 1 : 0); return;
                case Col.FLTN:
                    double d = Conv.Double(v).Value;
                    if (c.Len == 4) { B(4); Bytes(BitConverter.GetBytes((float)d)); } else { B(8); Bytes(BitConverter.GetBytes(d)); }
                    return;
                case Col.MONEYN:
                    long mv = (long)Math.Round(Conv.Dec(v).Value * 10000m, MidpointRounding.AwayFromZero);
                    if (c.Len == 4) { B(4); I32((int)mv); } else { B(8); I32((int)(mv >> 32)); I32((int)mv); }
                    return;
                case Col.DECIMALN:
                    decimal dm = Math.Round(Conv.Dec(v).Value, c.Scale, MidpointRounding.AwayFromZero);
                    var mag = BigInteger.Parse(Math.Abs(dm).ToString("F" + c.Scale, CultureInfo.InvariantCulture).Replace(".", ""), CultureInfo.InvariantCulture).ToByteArray();
                    B(17); B(dm >= 0 ? 1 : 0);
                    var buf = new byte[16]; Buffer.BlockCopy(mag, 0, buf, 0, Math.Min(16, mag.Length)); Bytes(buf);
                    return;
                case Col.DATETIMN:
                    var dt = Types.ToDate(v).Value;
                    int days = (dt.Date - Base1900).Days;
                    long ticks = (long)Math.Round((dt - dt.Date).Ticks / 10000.0 * 0.3);
                    if (ticks >= 25920000) { days++; ticks = 0; }
                    B(8); I32(days); I32((int)ticks); return;
                case Col.GUIDN:
                    B(16); Bytes(v is byte[] g && g.Length == 16 ? g : Guid.Parse(Conv.Str(v)).ToByteArray()); return;
            }
        }
    }
}
