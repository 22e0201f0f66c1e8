// T-SQL statement -> SQLite statement, on the parenthesis tree of its tokens, using the declared column
// types of the tables the statement names (string '+' -> '||', 'True' for bit, TOP -> LIMIT, functions...).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SqlServerStandIn
{
    /// <summary>Tables and views of one database with their declared SQL Server column types; stored procedures.</summary>
    sealed class Catalog
    {
        public readonly Dictionary<string, Dictionary<string, string>> Cols = new Dictionary<string, Dictionary<string, string>>();
        public readonly Dictionary<string, string> Kinds = new Dictionary<string, string>(); // name -> U / V / P
    }

    sealed class Translator
    {
        public sealed class Item { public bool Star, Named; public string Type, Name; }

        static readonly HashSet<string> Bound = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "AND","OR","NOT","WHERE","ON","WHEN","THEN","ELSE","END","CASE","HAVING","SELECT","SET","FROM","BY","ORDER","GROUP","IS","IN",
          "BETWEEN","AS","VALUES","INTO","JOIN","INNER","OUTER","CROSS","FULL","LIMIT","ALL","DISTINCT","TOP",
          "EXISTS","UPDATE","DELETE","INSERT","ASC","DESC","RETURN","OVER","PARTITION" };
        static readonly HashSet<string> ListEnd = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "FROM","INTO","WHERE","GROUP","ORDER","HAVING","OPTION","FOR" };

        readonly Catalog cat;
        readonly Func<string, string> varType;
        readonly HashSet<string> tables = new HashSet<string>();
        public List<Item> Items;
        public HashSet<string> Vars = new HashSet<string>();

        public Translator(Catalog c, Func<string, string> vt) { cat = c; varType = vt; }

        public string Run(List<Tok> toks, bool items = false)
        {
            var nodes = Node.Tree(Prep(toks));
            if (nodes.Count > 1 && nodes[0].Is("DELETE") && !nodes[1].Is("FROM") && !nodes[1].Is("TOP")) nodes.Insert(1, Node.Id("FROM"));
            if (items) Items = ItemsOf(nodes);
            Level(nodes);
            return Node.Emit(nodes);
        }

        /// <summary>Flat pass: schema prefixes, N'' and date literals, @@IDENTITY, COLLATE.</summary>
        List<Tok> Prep(List<Tok> t)
        {
            var r = new List<Tok>();
            for (int i = 0; i < t.Count; i++)
            {
                var x = t[i];
                if (x.K == K.Str)
                {
                    var d = Types.NormDate(x.V);
                    r.Add(d == null ? x : new Tok(K.Str, d) { N = x.N });
                    continue;
                }
                if (x.K == K.Var)
                {
                    // @@IDENTITY is rewritten as SCOPE_IDENTITY(), and below that becomes
                    // last_insert_rowid(), so the two always give the same value here. In SQL
                    // Server, @@IDENTITY also sees identity values produced in other scopes of the
                    // session, such as triggers, while SCOPE_IDENTITY does not.
                    if (x.V == "@@identity") { r.Add(new Tok(K.Id, "scope_identity")); r.Add(new Tok(K.LP, "(")); r.Add(new Tok(K.RP, ")")); continue; }
                    // Every @@ name other than @@identity is rejected here with error 137. In SQL
                    // Server, names such as @@ROWCOUNT, @@ERROR and @@TRANCOUNT are built-in
                    // system functions.
                    if (x.V.StartsWith("@@")) throw new SqlError(137, "Must declare the scalar variable \"" + x.V + "\".");
                    Vars.Add(x.V); r.Add(x);
                    continue;
                }
                if (x.IsName && i + 1 < t.Count && t[i + 1].K == K.Dot)
                {
                    var parts = new List<Tok> { x };
                    int j = i + 1;
                    while (j < t.Count && t[j].K == K.Dot)
                    {
                        if (j + 1 < t.Count && t[j + 1].IsName) { parts.Add(t[j + 1]); j += 2; }
                        else if (j + 1 < t.Count && t[j + 1].K == K.Dot) { parts.Add(new Tok(K.Id, "")); j++; }
                        else break;
                    }
                    string p0 = parts[0].Low;
                    if (parts.Count == 2 && p0 == "information_schema") parts = new List<Tok> { new Tok(K.QId, p0 + "_" + parts[1].Low) };
                    else if (p0 == "dbo") parts.RemoveAt(0);
                    else if (parts.Count >= 3 && (parts[1].Low == "dbo" || parts[1].V == "")) parts.RemoveRange(0, 2);
                    for (int k = 0; k < parts.Count; k++) { if (k > 0) r.Add(new Tok(K.Dot, ".")); r.Add(parts[k]); }
                    i = j - 1;
                    continue;
                }
                // A COLLATE clause is dropped together with its collation name. Comparisons and
                // sorts therefore ignore the requested collation, whereas SQL Server applies it.
                if (x.Is("COLLATE") && i + 1 < t.Count) { i++; continue; }
                r.Add(x);
            }
            foreach (var x in r) if (x.IsName && cat.Cols.ContainsKey(x.Low)) tables.Add(x.Low);
            return r;
        }

        string ColType(string name)
        {
            name = name.ToLowerInvariant();
            foreach (var tb in tables) if (cat.Cols[tb].TryGetValue(name, out var ty)) return ty;
            return null;
        }

        void Level(List<Node> L)
        {
            Top(L);
            Aliases(L);
            Segments(L);
            Functions(L);
            foreach (var n in L) if (n.IsGroup) Level(n.Kids);
        }

        #region TOP, alias = expr
        void Top(List<Node> L)
        {
            for (int s = 0; s < L.Count; s++)
            {
                if (!L[s].Is("SELECT")) continue;
                int j = s + 1;
                if (j < L.Count && L[j].IsAny("DISTINCT", "ALL")) j++;
                if (j + 1 >= L.Count || !L[j].Is("TOP")) continue;
                var n = L[j + 1];
                L.RemoveRange(j, 2);
                L.Add(Node.Id("LIMIT")); L.Add(n);
            }
        }

        /// <summary>T-SQL's select-list form alias = expr becomes expr AS alias.</summary>
        void Aliases(List<Node> L)
        {
            for (int s = 0; s < L.Count; s++)
            {
                if (!L[s].Is("SELECT")) continue;
                int k = s + 1;
                while (k < L.Count && !(L[k].T != null && L[k].T.K == K.Id && ListEnd.Contains(L[k].T.V)))
                {
                    int e = k;
                    while (e < L.Count && !L[e].IsK(K.Comma) && !(L[e].T != null && L[e].T.K == K.Id && ListEnd.Contains(L[e].T.V))) e++;
                    if (e - k >= 3 && L[k].T != null && (L[k].T.IsName || L[k].T.K == K.Str) && L[k + 1].IsOp("="))
                    {
                        var alias = new Node(new Tok(L[k].T.K == K.Str ? K.QId : L[k].T.K, L[k].T.V));
                        L.RemoveRange(k, 2);
                        L.Insert(e - 2, Node.Id("AS")); L.Insert(e - 1, alias);
                    }
                    if (e >= L.Count || !L[e].IsK(K.Comma)) break;
                    k = e + 1;
                }
            }
        }
        #endregion

        #region Comparisons, LIKE and '+'
        static bool IsBound(Node n, Node next) =>
            n.IsK(K.Comma) || n.IsK(K.Semi) ||
            (n.T != null && n.T.K == K.Id && Bound.Contains(n.T.V) && !(n.Is("NOT") && next != null && next.Is("LIKE")) && !(next != null && next.IsGroup && n.IsAny("LEFT", "RIGHT")))
            || (n.IsAny("LEFT", "RIGHT") && (next == null || !next.IsGroup));

        static readonly string[] Cmp = { "=", "<>", "!=", "<", ">", "<=", ">=" };

        void Segments(List<Node> L)
        {
            var r = new List<Node>();
            int a = 0;
            while (a <= L.Count)
            {
                int b = a;
                while (b < L.Count && !IsBound(L[b], b + 1 < L.Count ? L[b + 1] : null)) b++;
                var seg = L.GetRange(a, b - a);
                if (seg.Count > 0)
                {
                    int like = seg.FindIndex(n => n.Is("LIKE"));
                    if (like > 0)
                    {
                        bool not = seg[like - 1].Is("NOT");
                        var left = seg.GetRange(0, not ? like - 1 : like);
                        var right = seg.GetRange(like + 1, seg.Count - like - 1);
                        var args = new List<Node>(left) { Node.Comma() };
                        args.AddRange(right);
                        seg = new List<Node>();
                        if (not) seg.Add(Node.Id("NOT"));
                        seg.Add(Node.Id("tsql_like")); seg.Add(new Node(args));
                    }
                    else
                    {
                        int op = seg.FindIndex(n => n.T != null && n.T.K == K.Op && Cmp.Contains(n.T.V));
                        if (op > 0 && op < seg.Count - 1)
                        {
                            var left = Chain(seg.GetRange(0, op));
                            var right = Chain(seg.GetRange(op + 1, seg.Count - op - 1));
                            Compare(left, right);
                            Compare(right, left);
                            seg = new List<Node>(left) { seg[op] };
                            seg.AddRange(right);
                        }
                        else seg = Chain(seg);
                    }
                }
                r.AddRange(seg);
                if (b < L.Count) r.Add(L[b]);
                a = b + 1;
            }
            L.Clear(); L.AddRange(r);
        }

        /// <summary>'True'/'False' against a bit column become 1/0; a string expression compared with a number becomes a number.</summary>
        void Compare(List<Node> side, List<Node> other)
        {
            string ot = Ty(other, 0, other.Count);
            if (side.Count == 1 && side[0].IsK(K.Str) && Types.Base(ot) == "bit")
            {
                string v = side[0].T.V.Trim().ToLowerInvariant();
                if (v == "true" || v == "false") side[0] = Node.Num(v == "true" ? "1" : "0");
                return;
            }
            bool Col(List<Node> x) => x.Count == 1 && x[0].T != null && x[0].T.IsName || x.Count == 3 && x[1].IsK(K.Dot);
            bool numOther = other.Count == 1 && other[0].IsK(K.Num) || Types.IsNum(ot) && !Col(other);
            if (!Col(side) && (side.Count > 1 || side[0].IsK(K.Var) || side[0].IsK(K.Str)) && Types.IsStr(Ty(side, 0, side.Count)) && numOther)
            {
                var inner = new List<Node>(side);
                side.Clear(); side.Add(Node.Id("tsql_num")); side.Add(new Node(inner));
            }
        }

        /// <summary>a + b + c: when a term is a string the '+' are string joins.</summary>
        List<Node> Chain(List<Node> seg)
        {
            var plus = new List<int>();
            for (int k = 1; k < seg.Count; k++)
                if (seg[k].IsOp("+") && !(seg[k - 1].T != null && seg[k - 1].T.K == K.Op)) plus.Add(k);
            if (plus.Count == 0) return seg;
            int st = 0;
            bool str = false;
            foreach (var p in plus.Concat(new[] { seg.Count }))
            {
                if (Types.IsStr(Ty(seg, st, p))) str = true;
                st = p + 1;
            }
            if (str) foreach (var p in plus) seg[p] = Node.Op("||");
            return seg;
        }
        #endregion

        #region Functions
        void Functions(List<Node> L)
        {
            for (int k = 0; k < L.Count; k++)
            {
                var n = L[k];
                if (n.T == null || n.T.K != K.Id) continue;
                if (k + 1 >= L.Count || !L[k + 1].IsGroup) continue;
                if (k > 0 && L[k - 1].IsK(K.Dot)) continue;
                var args = L[k + 1].Kids;
                var a = Node.Split(args);
                List<Node> rep = null;
                switch (n.T.Low)
                {
                    case "isnull": n.T = new Tok(K.Id, "ifnull"); break;
                    case "len": n.T = new Tok(K.Id, "tsql_len"); break;
                    case "substring": n.T = new Tok(K.Id, "tsql_substring"); break;
                    case "getdate":
                        rep = Fn("strftime", Node.Str("%Y-%m-%d %H:%M:%f"), Node.Str("now"), Node.Str("localtime")); break;
                    case "scope_identity": rep = Fn("last_insert_rowid"); break;
                    case "datepart":
                        if (args.Count > 0 && args[0].T != null && args[0].T.IsName) args[0] = Node.Str(args[0].T.Low);
                        n.T = new Tok(K.Id, "tsql_datepart"); break;
                    case "convert":
                        if (a.Count >= 2) { int p = 0; rep = Convert(Types.Read(a[0], ref p), a[1], a.Count > 2 ? a[2] : null); }
                        break;
                    case "cast":
                        int asAt = args.FindLastIndex(x => x.Is("AS"));
                        if (asAt > 0) { int p = asAt + 1; rep = Convert(Types.Read(args, ref p), args.GetRange(0, asAt), null); }
                        break;
                }
                if (rep != null) { L.RemoveRange(k, 2); L.InsertRange(k, rep); k += rep.Count - 1; }
            }
        }

        static List<Node> Fn(string name, params Node[] args)
        {
            var kids = new List<Node>();
            foreach (var x in args) { if (kids.Count > 0) kids.Add(Node.Comma()); kids.Add(x); }
            return new List<Node> { Node.Id(name), new Node(kids) };
        }

        static List<Node> Fn(string name, List<Node> arg, params Node[] more)
        {
            var kids = new List<Node>(arg);
            foreach (var x in more) { kids.Add(Node.Comma()); kids.Add(x); }
            return new List<Node> { Node.Id(name), new Node(kids) };
        }

        static List<Node> Convert(string type, List<Node> e, List<Node> style)
        {
            if (type == null) return null;
            var st = style != null && style.Count > 0 ? new Node(style) : new Node(new Tok(K.Id, "NULL"));
            switch (Types.Base(type))
            {
                case "tinyint": case "smallint": case "int": case "bigint": return Fn("tsql_int", e);
                case "bit": return Fn("tsql_bit", e);
                case "decimal": case "numeric": return Fn("tsql_dec", e, Node.Num(Types.Arg(type, 1, 0).ToString()));
                case "money": case "smallmoney": return Fn("tsql_dec", e, Node.Num("4"));
                case "float": case "real": return Fn("tsql_float", e);
                case "char": case "varchar": case "nchar": case "nvarchar": return Fn("tsql_tostr", e, Node.Num(Types.Arg(type, 0, 30).ToString()), st);
                case "text": case "ntext": case "xml": return Fn("tsql_tostr", e, Node.Num("-1"), st);
                case "datetime": case "smalldatetime": case "datetime2": return Fn("tsql_date", e);
                case "date": return Fn("tsql_date", e, Node.Str("date"));
                // Converting to uniqueidentifier only upper-cases the value. SQL Server raises a
                // conversion error when a string is not a valid GUID.
                case "uniqueidentifier": return Fn("upper", e);
                case "binary": case "varbinary": case "image": return new List<Node> { Node.Id("CAST"), new Node(new List<Node>(e) { Node.Id("AS"), Node.Id("BLOB") }) };
                default: return new List<Node> { new Node(e) };
            }
        }
        #endregion

        #region Types of expressions (for '+' and the result columns)
        public List<Item> ItemsOf(List<Node> L)
        {
            int s = L.FindIndex(n => n.Is("SELECT"));
            if (s < 0) return null;
            int k = s + 1;
            if (k < L.Count && L[k].IsAny("DISTINCT", "ALL")) k++;
            if (k + 1 < L.Count && L[k].Is("TOP")) k += 2;
            int e = k;
            while (e < L.Count && !(L[e].T != null && L[e].T.K == K.Id && ListEnd.Contains(L[e].T.V))) e++;
            var r = new List<Item>();
            foreach (var it in Node.Split(L.GetRange(k, e - k)))
            {
                var item = new Item();
                int c = it.Count;
                if (c == 0) continue;
                if (it[c - 1].IsOp("*") && (c == 1 || it[c - 2].IsK(K.Dot)))
                {
                    string from = c == 1 ? SingleFrom(L, e) : null;
                    if (from != null) r.AddRange(cat.Cols[from].Select(x => new Item { Named = true, Type = x.Value, Name = x.Key }));
                    else { item.Star = true; r.Add(item); }
                    continue;
                }
                var ex = it;
                if (c >= 3 && it[c - 2].Is("AS")) { item.Named = true; item.Name = it[c - 1].T?.V; ex = it.GetRange(0, c - 2); }
                else if (c >= 3 && it[1].IsOp("=") && it[0].T != null && (it[0].T.IsName || it[0].T.K == K.Str)) { item.Named = true; item.Name = it[0].T.V; ex = it.GetRange(2, c - 2); }
                else if (c >= 2 && it[c - 1].T != null && (it[c - 1].T.IsName || it[c - 1].T.K == K.Str) && !it[c - 1].IsAny("END", "NULL")
                         && !it[c - 2].IsK(K.Dot) && !(it[c - 2].T != null && it[c - 2].T.K == K.Op)) { item.Named = true; item.Name = it[c - 1].T.V; ex = it.GetRange(0, c - 1); }
                int ec = ex.Count;
                if (ec == 1 && ex[0].T != null && ex[0].T.IsName && !ex[0].Is("NULL") || ec == 3 && ex[1].IsK(K.Dot)) { item.Named = true; item.Name = item.Name ?? ex[ec - 1].T?.V; }
                item.Type = Ty(ex, 0, ec);
                r.Add(item);
            }
            return r;
        }

        /// <summary>The table or view of FROM when it is the only one (select * then has its columns).</summary>
        string SingleFrom(List<Node> L, int e)
        {
            if (e >= L.Count || !L[e].Is("FROM") || e + 1 >= L.Count || L[e + 1].T == null || !L[e + 1].T.IsName) return null;
            int k = e + 2;
            if (k < L.Count && L[k].Is("AS")) k++;
            if (k < L.Count && L[k].T != null && L[k].T.IsName && !L[k].IsAny("WHERE", "GROUP", "ORDER", "HAVING", "LIMIT", "OPTION")) k++;
            if (k < L.Count && !L[k].IsAny("WHERE", "GROUP", "ORDER", "HAVING", "LIMIT", "OPTION")) return null;
            string t = L[e + 1].T.Low;
            return cat.Cols.ContainsKey(t) ? t : null;
        }

        public string Ty(List<Node> L, int a, int b)
        {
            if (a >= b) return null;
            var terms = new List<(int, int)>();
            var ops = new List<string>();
            int st = a;
            for (int k = a + 1; k < b; k++)
            {
                var n = L[k];
                if (n.T != null && n.T.K == K.Op && "+-*/%&|^||".Contains(n.T.V) && !(L[k - 1].T != null && L[k - 1].T.K == K.Op) && k > st)
                { terms.Add((st, k)); ops.Add(n.T.V); st = k + 1; }
            }
            terms.Add((st, b));
            if (terms.Count > 1)
            {
                var ts = terms.Select(x => Ty(L, x.Item1, x.Item2)).ToList();
                // A string concatenation is typed nvarchar(4000) or varchar(8000) whatever the
                // operand lengths. SQL Server derives the length from the operands, so 'ab' + 'cd'
                // is varchar(4).
                if (ops.All(o => o == "+" || o == "||") && ts.Any(Types.IsStr)) return ts.Any(Types.IsUnicode) ? "nvarchar(4000)" : "varchar(8000)";
                if (ts.Any(Types.IsDate) && ops.All(o => o == "+" || o == "-")) return "datetime";
                return Num(ts, ops.Contains("/"));
            }
            var n0 = L[a];
            if (n0.IsOp("-") || n0.IsOp("+")) return Ty(L, a + 1, b);
            int len = b - a;
            if (len == 1)
            {
                if (n0.IsGroup) return n0.Kids.Count > 0 && n0.Kids[0].Is("SELECT") ? ItemsOf(n0.Kids)?.FirstOrDefault()?.Type : Ty(n0.Kids, 0, n0.Kids.Count);
                var t = n0.T;
                switch (t.K)
                {
                    case K.Str: return (t.N ? "nvarchar(" : "varchar(") + Math.Max(1, t.V.Length) + ")";
                    case K.Num:
                        if (t.V.Contains("e") || t.V.Contains("E")) return "float";
                        if (t.V.Contains("."))
                        {
                            int sc = t.V.Length - t.V.IndexOf('.') - 1;
                            return "numeric(" + Math.Max(t.V.Length - 1, sc) + "," + sc + ")";
                        }
                        // An integer literal above int's maximum is typed bigint here. SQL Server
                        // types such a constant as numeric with scale 0, for example 3000000000 as
                        // numeric(10,0).
                        return long.TryParse(t.V, out long l) && l <= int.MaxValue ? "int" : "bigint";
                    case K.Hex: return "varbinary(8000)";
                    case K.Var: return varType(t.V);
                    case K.Id: case K.QId: return t.Is("NULL") ? null : ColType(t.V);
                }
                return null;
            }
            if (len == 3 && L[a + 1].IsK(K.Dot) && L[a + 2].T != null && L[a + 2].T.IsName) return ColType(L[a + 2].T.V);
            if ((len == 2 || len == 4 && L[a + 2].Is("OVER")) && n0.T != null && n0.T.K == K.Id && L[a + 1].IsGroup) return FnTy(n0.T.Low, L[a + 1].Kids);
            if (n0.Is("CASE"))
            {
                int th = -1;
                for (int k = a; k < b; k++) if (L[k].Is("THEN")) { th = k; break; }
                if (th < 0) return null;
                int e = th + 1;
                while (e < b && !L[e].IsAny("WHEN", "ELSE", "END")) e++;
                return Ty(L, th + 1, e);
            }
            return null;
        }

        static string Num(List<string> ts, bool div)
        {
            if (ts.All(x => x == null)) return null;
            var bs = ts.Select(Types.Base).ToList();
            if (bs.Any(x => x == "float" || x == "real")) return "float";
            if (bs.Any(x => x == "decimal" || x == "numeric"))
            {
                int sc = ts.Where(x => Types.Base(x) == "decimal" || Types.Base(x) == "numeric").Max(x => Types.Arg(x, 1, 0));
                return "decimal(38," + (div ? Math.Max(sc, 6) : sc) + ")";
            }
            if (bs.Any(x => x == "money" || x == "smallmoney")) return "money";
            if (bs.Any(x => x == "bigint")) return "bigint";
            if (bs.Any(x => x != null && !Types.IsNum(x))) return null;
            return "int";
        }

        string FnTy(string f, List<Node> kids)
        {
            var a = Node.Split(kids);
            List<Node> a0 = a[0];
            if (a0.Count > 0 && a0[0].IsAny("DISTINCT", "ALL")) a0 = a0.GetRange(1, a0.Count - 1);
            string t0() => Ty(a0, 0, a0.Count);
            switch (f)
            {
                case "count": return "int";
                case "row_number": case "rank": case "dense_rank": case "ntile": return "bigint";
                case "sum": case "avg":
                    var t = t0();
                    switch (Types.Base(t))
                    {
                        case "tinyint": case "smallint": case "int": case "bit": return "int";
                        // SUM and AVG share this case, so AVG over decimal(p,s) gives
                        // decimal(38,s) here. SQL Server gives AVG over decimal the scale
                        // max(s,6), for example decimal(38,6) for an argument of decimal(10,2).
                        case "decimal": case "numeric": return "decimal(38," + Types.Arg(t, 1, 0) + ")";
                        case "smallmoney": return "money";
                        case "real": return "float";
                        default: return t;
                    }
                case "max": case "min": case "abs": case "round": return t0();
                case "len": case "datepart": case "unicode": case "sign":
                    return "int";
                case "getdate": return "datetime";
                case "substring": case "upper": case "lower": case "ltrim": case "rtrim": case "replace": case "trim":
                    // These string functions are always typed with the maximum length
                    // (nvarchar(4000) or varchar(8000)), not the argument's declared length. In
                    // SQL Server, UPPER and LOWER keep the argument's type and length, so UPPER
                    // over a varchar(10) column is varchar(10).
                    return Types.IsUnicode(t0()) ? "nvarchar(4000)" : "varchar(8000)";
                case "char": return "varchar(8000)";
                case "scope_identity": case "last_insert_rowid": return "numeric(38,0)";
                case "isnull": case "coalesce": case "nullif": return t0() ?? (a.Count > 1 ? Ty(a[1], 0, a[1].Count) : null);
                case "exp": case "log": case "log10": case "pi": case "square": return "float";
                case "convert": int p = 0; return Types.Read(a[0], ref p);
                case "cast":
                    int asAt = kids.FindLastIndex(x => x.Is("AS"));
                    if (asAt < 0) return null;
                    int q = asAt + 1; return Types.Read(kids, ref q);
            }
            return null;
        }
        #endregion
    }
}
