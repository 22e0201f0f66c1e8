// T-SQL text: tokens, parenthesis trees, statement trees (IF/ELSE, BEGIN/END) and SQL Server type names.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    enum K { Id, QId, Var, Str, Num, Hex, Op, LP, RP, Comma, Dot, Semi, Go }

    sealed class Tok
    {
        public K K; public string V; public bool N; public int Pos, End;
        public Tok(K k, string v, int pos = 0, int end = 0) { K = k; V = v; Pos = pos; End = end; }
        public bool Is(string kw) => K == K.Id && string.Equals(V, kw, StringComparison.OrdinalIgnoreCase);
        public bool IsAny(params string[] kws) => K == K.Id && kws.Any(k => string.Equals(V, k, StringComparison.OrdinalIgnoreCase));
        public bool IsOp(string op) => K == K.Op && V == op;
        public bool IsName => K == K.Id || K == K.QId;
        public string Low => V.ToLowerInvariant();
        public override string ToString() => V;
    }

    static class Lexer
    {
        public static List<Tok> Lex(string s)
        {
            var r = new List<Tok>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && s[i + 1] == '*')
                {
                    int depth = 0;
                    do
                    {
                        if (s[i] == '/' && i + 1 < n && s[i + 1] == '*') { depth++; i += 2; }
                        else if (s[i] == '*' && i + 1 < n && s[i + 1] == '/') { depth--; i += 2; }
                        else i++;
                    } while (i < n && depth > 0);
                    continue;
                }
                int st = i;
                if ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\'') { i++; var t = Quoted(s, ref i, '\'', '\''); t.N = true; t.Pos = st; r.Add(t); continue; }
                if (c == '\'') { var t = Quoted(s, ref i, '\'', '\''); t.Pos = st; r.Add(t); continue; }
                if (c == '[') { var t = Quoted(s, ref i, '[', ']'); t.K = K.QId; t.Pos = st; r.Add(t); continue; }
                // Double quotes always make an identifier here, as in SQL Server with
                // QUOTED_IDENTIFIER ON. With that option OFF, SQL Server reads them as strings.
                if (c == '"') { var t = Quoted(s, ref i, '"', '"'); t.K = K.QId; t.Pos = st; r.Add(t); continue; }
                if (c == '0' && i + 1 < n && (s[i + 1] == 'x' || s[i + 1] == 'X'))
                {
                    i += 2; while (i < n && Uri.IsHexDigit(s[i])) i++;
                    r.Add(new Tok(K.Hex, s.Substring(st + 2, i - st - 2), st, i)); continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    while (i < n && char.IsDigit(s[i])) i++;
                    if (i < n && s[i] == '.') { i++; while (i < n && char.IsDigit(s[i])) i++; }
                    if (i < n && (s[i] == 'e' || s[i] == 'E') && i + 1 < n && (char.IsDigit(s[i + 1]) || ((s[i + 1] == '+' || s[i + 1] == '-') && i + 2 < n && char.IsDigit(s[i + 2]))))
                    { i += 2; while (i < n && char.IsDigit(s[i])) i++; }
                    r.Add(new Tok(K.Num, s.Substring(st, i - st), st, i)); continue;
                }
                if (c == '@')
                {
                    i++; if (i < n && s[i] == '@') i++;
                    while (i < n && IsIdChar(s[i])) i++;
                    r.Add(new Tok(K.Var, s.Substring(st, i - st).ToLowerInvariant(), st, i)); continue;
                }
                if (char.IsLetter(c) || c == '_' || c == '#')
                {
                    while (i < n && IsIdChar(s[i])) i++;
                    var t = new Tok(K.Id, s.Substring(st, i - st), st, i);
                    if (t.V.StartsWith("#")) t.K = K.QId;
                    else if (t.Is("GO") && LineIsOnly(s, st, i)) t.K = K.Go;
                    r.Add(t); continue;
                }
                i++;
                switch (c)
                {
                    case '(': r.Add(new Tok(K.LP, "(", st, i)); continue;
                    case ')': r.Add(new Tok(K.RP, ")", st, i)); continue;
                    case ',': r.Add(new Tok(K.Comma, ",", st, i)); continue;
                    case '.': r.Add(new Tok(K.Dot, ".", st, i)); continue;
                    case ';': r.Add(new Tok(K.Semi, ";", st, i)); continue;
                }
                // A '$' before a number, which SQL Server reads as a money constant, becomes a
                // one-character operator here.
                string op = c.ToString();
                if (i < n)
                {
                    string two = op + s[i];
                    if (two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "!<" || two == "!>" || two == "+=" || two == "-=" || two == "*=" || two == "/=" || two == "||")
                    { op = two; i++; }
                }
                if (op == "!<") op = ">="; else if (op == "!>") op = "<=";
                r.Add(new Tok(K.Op, op, st, i));
            }
            return r;
        }

        static bool IsIdChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$' || c == '@';

        static bool LineIsOnly(string s, int a, int b)
        {
            for (int j = a - 1; j >= 0 && s[j] != '\n'; j--) if (!char.IsWhiteSpace(s[j])) return false;
            for (int j = b; j < s.Length && s[j] != '\n'; j++) if (!char.IsWhiteSpace(s[j])) return false;
            return true;
        }

        static Tok Quoted(string s, ref int i, char open, char close)
        {
            var sb = new StringBuilder();
            i++;
            while (i < s.Length)
            {
                if (s[i] == close)
                {
                    if (i + 1 < s.Length && s[i + 1] == close) { sb.Append(close); i += 2; continue; }
                    i++;
                    return new Tok(K.Str, sb.ToString()) { End = i };
                }
                sb.Append(s[i++]);
            }
            throw new SqlError(105, "Unclosed quotation mark after the character string '" + sb + "'.");
        }
    }

    /// <summary>A token or a parenthesised group of nodes.</summary>
    sealed class Node
    {
        public Tok T; public List<Node> Kids;
        public Node(Tok t) { T = t; }
        public Node(List<Node> kids) { Kids = kids; }
        public bool IsGroup => Kids != null;
        public bool Is(string kw) => T != null && T.Is(kw);
        public bool IsAny(params string[] kws) => T != null && T.IsAny(kws);
        public bool IsOp(string op) => T != null && T.IsOp(op);
        public bool IsK(K k) => T != null && T.K == k;
        public static Node Id(string v) => new Node(new Tok(K.Id, v));
        public static Node Op(string v) => new Node(new Tok(K.Op, v));
        public static Node Str(string v) => new Node(new Tok(K.Str, v));
        public static Node Num(string v) => new Node(new Tok(K.Num, v));
        public static Node Comma() => new Node(new Tok(K.Comma, ","));
        public static Node Grp(params IEnumerable<Node>[] parts) => new Node(parts.SelectMany(p => p).ToList());

        public static List<Node> Tree(List<Tok> toks)
        {
            int i = 0;
            var r = Tree(toks, ref i);
            if (i < toks.Count) throw new SqlError(102, "Incorrect syntax near ')'.");
            return r;
        }

        static List<Node> Tree(List<Tok> toks, ref int i)
        {
            var r = new List<Node>();
            while (i < toks.Count)
            {
                var t = toks[i];
                if (t.K == K.RP) return r;
                i++;
                if (t.K == K.LP)
                {
                    var g = Tree(toks, ref i);
                    if (i >= toks.Count) throw new SqlError(102, "Incorrect syntax near '('.");
                    i++;
                    r.Add(new Node(g));
                }
                else r.Add(new Node(t));
            }
            return r;
        }

        public static string Emit(List<Node> nodes)
        {
            var sb = new StringBuilder();
            Emit(nodes, sb);
            return sb.ToString();
        }

        static void Emit(List<Node> nodes, StringBuilder sb)
        {
            Node prev = null;
            foreach (var n in nodes)
            {
                bool tight = prev == null || prev.IsK(K.Dot) || n.IsK(K.Dot) || n.IsK(K.Comma) || (n.IsGroup && prev.T != null && prev.T.K == K.Id);
                if (!tight) sb.Append(' ');
                if (n.IsGroup) { sb.Append('('); Emit(n.Kids, sb); sb.Append(')'); }
                else sb.Append(Text(n.T));
                prev = n;
            }
        }

        public static string Text(Tok t)
        {
            switch (t.K)
            {
                case K.Str: return "'" + t.V.Replace("'", "''") + "'";
                case K.QId: return "\"" + t.V.Replace("\"", "\"\"") + "\"";
                case K.Hex: return "X'" + (t.V.Length % 2 == 1 ? "0" : "") + t.V + "'";
                default: return t.V;
            }
        }

        /// <summary>Splits a node list at top-level commas.</summary>
        public static List<List<Node>> Split(List<Node> l)
        {
            var r = new List<List<Node>> { new List<Node>() };
            foreach (var n in l) { if (n.IsK(K.Comma)) r.Add(new List<Node>()); else r[r.Count - 1].Add(n); }
            return r;
        }
    }

    abstract class Stmt { public int Line; }
    sealed class SimpleStmt : Stmt { public List<Tok> T; }
    sealed class IfStmt : Stmt { public List<Tok> Cond; public Stmt Then, Else; }
    sealed class BlockStmt : Stmt { public List<Stmt> Body = new List<Stmt>(); }

    /// <summary>Cuts a T-SQL batch into statements; T-SQL needs no ';' between them.</summary>
    sealed class Parser
    {
        /// <summary>
        /// Only these keywords can end a statement that lacks ';'. A DROP, ALTER, WHILE, PRINT or
        /// similar statement written right after one without a semicolon is therefore taken as part
        /// of it, unlike in SQL Server.
        /// </summary>
        static readonly HashSet<string> Starts = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "SELECT","INSERT","UPDATE","DELETE","CREATE","DECLARE","SET","IF","BEGIN","EXEC","EXECUTE","USE","DBCC","RETURN" };
        readonly List<Tok> t; readonly string src; int i;
        Parser(List<Tok> toks, string text) { t = toks; src = text; }

        public static List<Stmt> Parse(string text) => Parse(Lexer.Lex(text), text);

        public static List<Stmt> Parse(List<Tok> toks, string text)
        {
            var p = new Parser(toks, text);
            var r = new List<Stmt>();
            while (true)
            {
                var s = p.Next();
                if (s != null) { r.Add(s); continue; }
                if (p.i >= p.t.Count) return r;
                throw new SqlError(156, "Incorrect syntax near the keyword '" + p.t[p.i].V + "'.") { Line = p.LineOf(p.i) };
            }
        }

        int LineOf(int k) { int pos = k < t.Count ? t[k].Pos : src.Length, l = 1; for (int j = 0; j < pos && j < src.Length; j++) if (src[j] == '\n') l++; return l; }
        void Skip() { while (i < t.Count && (t[i].K == K.Semi || t[i].K == K.Go)) i++; }

        Stmt Next()
        {
            Skip();
            if (i >= t.Count || t[i].IsAny("END", "ELSE")) return null;
            int line = LineOf(i);
            var a = t[i];
            if (a.Is("IF"))
            {
                i++;
                var cond = Cond();
                var body = Next() ?? throw new SqlError(102, "Incorrect syntax near '" + a.V + "'.") { Line = line };
                var s = new IfStmt { Cond = cond, Then = body, Line = line };
                int save = i; Skip();
                if (i < t.Count && t[i].Is("ELSE")) { i++; s.Else = Next(); } else i = save;
                return s;
            }
            if (a.Is("BEGIN"))
            {
                i++;
                var b = new BlockStmt { Line = line };
                while (true)
                {
                    var s = Next();
                    if (s != null) { b.Body.Add(s); continue; }
                    if (i < t.Count && t[i].Is("END")) { i++; return b; }
                    throw new SqlError(102, "Incorrect syntax near '" + (i < t.Count ? t[i].V : "BEGIN") + "'.") { Line = line };
                }
            }
            return new SimpleStmt { T = Simple(), Line = line };
        }

        List<Tok> Cond()
        {
            int st = i, depth = 0;
            while (i < t.Count)
            {
                var x = t[i];
                if (x.K == K.LP) depth++;
                else if (x.K == K.RP) depth--;
                else if (depth == 0 && i > st && x.K == K.Id && Starts.Contains(x.V)) break;
                i++;
            }
            return t.GetRange(st, i - st);
        }

        List<Tok> Simple()
        {
            int st = i, depth = 0, cases = 0;
            string head = t[i].V.ToUpperInvariant();
            if (head == "CREATE" && i + 1 < t.Count && t[i + 1].IsAny("PROC", "PROCEDURE", "VIEW", "FUNCTION", "TRIGGER"))
            {
                while (i < t.Count && t[i].K != K.Go) i++;
                int e = i; while (e > st && t[e - 1].K == K.Semi) e--;
                return t.GetRange(st, e - st);
            }
            bool values = false, set = false, select = head == "SELECT";
            i++;
            while (i < t.Count)
            {
                var x = t[i];
                if (x.K == K.Go) break;
                if (x.K == K.LP) depth++;
                else if (x.K == K.RP) { if (--depth < 0) break; }
                else if (x.Is("CASE")) cases++;
                else if (x.Is("END") && cases > 0) cases--;
                else if (depth == 0 && cases == 0)
                {
                    if (x.K == K.Semi) { i++; return t.GetRange(st, i - 1 - st); }
                    if (x.IsAny("END", "ELSE")) break;
                    if (x.K == K.Id && Starts.Contains(x.V) && Splits(head, x, t[i - 1], values, set, select)) break;
                    if (x.Is("VALUES")) values = true;
                    if (x.Is("SET")) set = true;
                    if (x.Is("SELECT")) select = true;
                }
                i++;
            }
            return t.GetRange(st, i - st);
        }

        static bool Splits(string head, Tok x, Tok prev, bool values, bool set, bool select)
        {
            string k = x.V.ToUpperInvariant();
            if (prev.IsAny("ON", "FOR", "AS")) return false;
            switch (k)
            {
                case "SELECT": return !(head == "INSERT" && !values && !select);
                case "SET": return !(head == "UPDATE" && !set) && !prev.IsAny("DELETE", "UPDATE");
                case "EXEC": case "EXECUTE": return !(head == "INSERT" && !values && !select);
                case "DELETE": case "UPDATE": case "INSERT": return true;
                default: return true;
            }
        }
    }

    sealed class SqlError : Exception
    {
        public int Number, Class = 16, State = 1, Line;
        public SqlError(int number, string msg) : base(msg) { Number = number; }
    }

    /// <summary>SQL Server type names and how they are stored in SQLite declarations.</summary>
    static class Types
    {
        static readonly string[] StrTypes = { "char", "varchar", "nchar", "nvarchar", "text", "ntext", "uniqueidentifier", "xml", "sysname" };
        static readonly string[] NumTypes = { "tinyint", "smallint", "int", "bigint", "bit", "decimal", "numeric", "money", "smallmoney", "float", "real" };
        static readonly string[] DateTypes = { "datetime", "smalldatetime", "date", "datetime2", "time", "datetimeoffset" };

        public static string Base(string t) { if (t == null) return null; int p = t.IndexOf('('); return (p < 0 ? t : t.Substring(0, p)).Trim().ToLowerInvariant(); }
        public static bool IsStr(string t) => t != null && StrTypes.Contains(Base(t));
        public static bool IsNum(string t) => t != null && NumTypes.Contains(Base(t));
        public static bool IsDate(string t) => t != null && DateTypes.Contains(Base(t));
        public static bool IsUnicode(string t) => t != null && (Base(t).StartsWith("n") || Base(t) == "sysname" || Base(t) == "xml");

        /// <summary>SQLite's sqlite3_column_decltype is cut at '(' by Microsoft.Data.Sqlite, so sizes are kept as nvarchar_50 / decimal_10_2.</summary>
        public static string Encode(string t) => Regex.Replace(t.ToLowerInvariant().Replace(" ", ""), @"[(),]", "_").TrimEnd('_');

        public static string Decode(string d)
        {
            if (string.IsNullOrEmpty(d)) return null;
            if (d == "integer" || d == "INTEGER") return "int";
            var p = d.ToLowerInvariant().Split('_');
            return p.Length == 1 ? p[0] : p[0] + "(" + string.Join(",", p.Skip(1)) + ")";
        }

        /// <summary>Reads a type name at nodes[k] (name plus optional size group); returns the T-SQL type text.</summary>
        public static string Read(List<Node> nodes, ref int k)
        {
            if (k >= nodes.Count || nodes[k].T == null || !nodes[k].T.IsName) return null;
            string name = nodes[k].T.V.ToLowerInvariant();
            k++;
            if (name == "double" && k < nodes.Count && nodes[k].Is("precision")) { k++; name = "float"; }
            // NATIONAL CHAR and NATIONAL CHARACTER are read as nvarchar here, where SQL Server
            // takes them as nchar.
            if ((name == "national" || name == "char" || name == "character") && k < nodes.Count && nodes[k].IsAny("varying", "char", "character")) { k++; name = name == "national" ? "nvarchar" : "varchar"; }
            if (name == "integer") name = "int";
            if (name == "sysname") return "nvarchar(128)";
            if (name == "timestamp" || name == "rowversion") return "binary(8)";
            if (k < nodes.Count && nodes[k].IsGroup)
            {
                var args = Node.Split(nodes[k].Kids).Select(a => Node.Emit(a).Trim().ToLowerInvariant());
                k++;
                return name + "(" + string.Join(",", args) + ")";
            }
            return name;
        }

        public static int Arg(string t, int index, int dflt)
        {
            int p = t == null ? -1 : t.IndexOf('(');
            if (p < 0) return dflt;
            var a = t.Substring(p + 1).TrimEnd(')').Split(',');
            if (index >= a.Length) return dflt;
            if (a[index].Trim() == "max") return -1;
            return int.TryParse(a[index], out int v) ? v : dflt;
        }

        static readonly Regex Ymd = new Regex(@"^\s*(\d{4})[-/.](\d{1,2})[-/.](\d{1,2})(?:[ T]+(\d{1,2}):(\d{1,2})(?::(\d{1,2})(?:[.:](\d{1,7}))?)?\s*(AM|PM|上午|下午)?)?\s*$", RegexOptions.IgnoreCase);
        /// <summary>
        /// Slash dates with the year last are always read month first, SQL Server's us_english
        /// order. SET DATEFORMAT and the session language have no effect here.
        /// </summary>
        static readonly Regex Mdy = new Regex(@"^\s*(\d{1,2})/(\d{1,2})/(\d{4})(?:\s+(\d{1,2}):(\d{1,2})(?::(\d{1,2})(?:[.:](\d{1,7}))?)?\s*(AM|PM|上午|下午)?)?\s*$", RegexOptions.IgnoreCase);
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";

        /// <summary>Parses the date texts the code writes (2024/1/5 0:00:00, 2024-01-05 10:20:30, 1/5/2024 12:00:00 AM, 1/5/2024 2:6:7:164 with milliseconds after a colon).</summary>
        public static bool TryDate(string s, out DateTime d, out bool hasTime)
        {
            d = default; hasTime = false;
            if (s == null || s.Length < 8 || s.Length > 40) return false;
            var m = Ymd.Match(s);
            int y, mo, da;
            if (m.Success) { y = int.Parse(m.Groups[1].Value); mo = int.Parse(m.Groups[2].Value); da = int.Parse(m.Groups[3].Value); }
            else
            {
                m = Mdy.Match(s);
                if (!m.Success) return false;
                y = int.Parse(m.Groups[3].Value); mo = int.Parse(m.Groups[1].Value); da = int.Parse(m.Groups[2].Value);
            }
            int h = 0, mi = 0, se = 0; double frac = 0;
            if (m.Groups[4].Success)
            {
                hasTime = true;
                h = int.Parse(m.Groups[4].Value); mi = int.Parse(m.Groups[5].Value);
                if (m.Groups[6].Success) se = int.Parse(m.Groups[6].Value);
                if (m.Groups[7].Success) frac = s[m.Groups[7].Index - 1] == ':' ? int.Parse(m.Groups[7].Value) / 1000.0 : double.Parse("0." + m.Groups[7].Value, CultureInfo.InvariantCulture);
                string ap = m.Groups[8].Value.ToUpperInvariant();
                if ((ap == "PM" || ap == "下午") && h < 12) h += 12;
                if ((ap == "AM" || ap == "上午") && h == 12) h = 0;
            }
            // The year is not checked against the 1753 lower limit of SQL Server's datetime type.
            if (mo < 1 || mo > 12 || da < 1 || da > DateTime.DaysInMonth(Math.Max(1, Math.Min(9999, y)), mo) || h > 23 || mi > 59 || se > 59) return false;
            d = new DateTime(y, mo, da, h, mi, se).AddMilliseconds(Math.Round(frac * 1000));
            return true;
        }

        /// <summary>The stored form of a date text, or null when it is not one.</summary>
        public static string NormDate(string s) => TryDate(s, out var d, out bool t) ? (t ? d.ToString(DateFormat, CultureInfo.InvariantCulture) : d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)) : null;

        public static DateTime? ToDate(object v)
        {
            switch (v)
            {
                case null: case DBNull _: return null;
                case DateTime dt: return dt;
                case string s:
                    if (s.Trim() == "") return new DateTime(1900, 1, 1);
                    if (TryDate(s, out var d, out _)) return d;
                    if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return d;
                    throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
                case long l: return new DateTime(1900, 1, 1).AddDays(l);
                case double f: return new DateTime(1900, 1, 1).AddDays(f);
            }
            throw new SqlError(241, "Conversion failed when converting date and/or time from character string.");
        }
    }
}
