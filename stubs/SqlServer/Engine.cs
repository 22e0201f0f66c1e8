// Runs T-SQL batches, RPCs and stored procedures of one client session on SQLite (Microsoft.Data.Sqlite):
// a small interpreter for DECLARE/SET/SELECT @v/IF/ELSE/BEGIN..END/EXEC/RETURN, DDL kept with its declared types.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    sealed class Var { public string Type; public object Val; }
    sealed class Ctx { public Dictionary<string, Var> Vars = new Dictionary<string, Var>(); public bool InProc, Returned; public int? Ret; public string Src; }
    sealed class Arg { public string Name, Type; public object Val; public bool Default; }

    sealed partial class Engine : IDisposable
    {
        public const byte DONE = 0xFD, DONEPROC = 0xFE, DONEINPROC = 0xFF;
        public const int CmdSelect = 0xC1, CmdInsert = 0xC3, CmdDelete = 0xC4, CmdUpdate = 0xC5;
        static readonly ConcurrentDictionary<string, int> Versions = new ConcurrentDictionary<string, int>();
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public readonly W W;
        readonly string dir;
        public string Db;
        public bool NoCount;
        public int TranCount;
        long tranId;
        SqliteConnection C;
        Catalog cat;
        int catVer = -1;

        public Engine(W w, string dataDir) { W = w; dir = dataDir; }

        public void Dispose() { C?.Dispose(); }

        #region Databases and catalog
        public void Use(string name, bool announce)
        {
            name = (name ?? "").Trim();
            if (name == "") name = "master";
            if (!Regex.IsMatch(name, @"^[\w\-. ]+$")) throw new SqlError(911, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
            string old = Db;
            // USE rolls back an open transaction here, while in SQL Server the transaction stays
            // open across the change of database.
            if (TranCount > 0) { NonQuery("ROLLBACK"); TranCount = 0; }
            C?.Dispose();
            C = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = FileOf(name), Pooling = false, DefaultTimeout = 30 }.ToString());
            C.Open();
            NonQuery("PRAGMA journal_mode=WAL");
            NonQuery("PRAGMA busy_timeout=30000");
            NonQuery("CREATE TABLE IF NOT EXISTS __procs(name TEXT PRIMARY KEY COLLATE NOCASE, body TEXT)");
            NonQuery("CREATE TABLE IF NOT EXISTS __viewcols(view TEXT COLLATE NOCASE, col TEXT COLLATE NOCASE, type TEXT)");
            Db = name;
            catVer = -1;
            Functions();
            NonQuery(@"CREATE TEMP VIEW information_schema_tables AS SELECT '" + name + @"' AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, name AS TABLE_NAME,
                CASE type WHEN 'table' THEN 'BASE TABLE' ELSE 'VIEW' END AS TABLE_TYPE
                FROM main.sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite%' AND name NOT LIKE '\_\_%' ESCAPE '\'");
            if (announce)
            {
                W.EnvChange(1, name, old ?? "master");
                W.Message(5701, "Changed database context to '" + name + "'.", true);
            }
        }

        string FileOf(string db) => Path.Combine(dir, db.ToLowerInvariant() + ".db");

        void Bump() { Versions.AddOrUpdate(Db.ToLowerInvariant(), 1, (k, v) => v + 1); catVer = -1; }

        void Refresh()
        {
            int v = Versions.GetOrAdd(Db.ToLowerInvariant(), 0);
            if (v == catVer && cat != null) return;
            var c = new Catalog();
            foreach (var r in Rows("SELECT name, type FROM sqlite_master WHERE type IN ('table','view') UNION ALL SELECT name, type FROM sqlite_temp_master WHERE type IN ('table','view')"))
            {
                string name = (string)r[0];
                if (name.StartsWith("sqlite_") || name.StartsWith("__")) continue;
                var cols = new Dictionary<string, string>();
                try { foreach (var col in Rows("PRAGMA table_info(\"" + name.Replace("\"", "\"\"") + "\")")) cols[((string)col[1]).ToLowerInvariant()] = Types.Decode(col[2] as string); }
                catch (SqliteException) { }
                c.Cols[name.ToLowerInvariant()] = cols;
                c.Kinds[name.ToLowerInvariant()] = (string)r[1] == "table" ? "U" : "V";
            }
            foreach (var r in Rows("SELECT name FROM __procs")) c.Kinds[((string)r[0]).ToLowerInvariant()] = "P";
            foreach (var r in Rows("SELECT view, col, type FROM __viewcols"))
                if (c.Cols.TryGetValue(((string)r[0]).ToLowerInvariant(), out var vc) && vc.TryGetValue(((string)r[1]).ToLowerInvariant(), out var have) && have == null)
                    vc[((string)r[1]).ToLowerInvariant()] = (string)r[2];
            cat = c;
            catVer = v;
        }

        int NonQuery(string sql, params (string, object)[] ps)
        {
            using (var cmd = C.CreateCommand())
            {
                cmd.CommandText = sql;
                foreach (var p in ps) cmd.Parameters.AddWithValue(p.Item1, p.Item2 ?? DBNull.Value);
                return cmd.ExecuteNonQuery();
            }
        }

        List<object[]> Rows(string sql, params (string, object)[] ps)
        {
            using (var cmd = C.CreateCommand())
            {
                cmd.CommandText = sql;
                foreach (var p in ps) cmd.Parameters.AddWithValue(p.Item1, p.Item2 ?? DBNull.Value);
                using (var r = cmd.ExecuteReader())
                {
                    var l = new List<object[]>();
                    while (r.Read()) { var v = new object[r.FieldCount]; r.GetValues(v); l.Add(v.Select(Conv.Nz).ToArray()); }
                    return l;
                }
            }
        }
        #endregion

        #region Requests
        public void Batch(string sql)
        {
            var c = new Ctx { Src = sql };
            // Any error ends the whole batch at the failing statement. SQL Server goes on with the
            // next statement after statement-level errors such as a duplicate key.
            try { Run(Parser.Parse(sql), c); }
            catch (SqlError e) { W.Error(e); W.Done(DONE, 0x02, 0, 0); }
            catch (Exception e) when (!(e is IOException)) { W.Error(Internal(e)); W.Done(DONE, 0x02, 0, 0); }
            if (W.LastDoneTok == DONE && W.LastDoneAtEnd) W.EndDone();
            else W.Done(DONE, 0, 0, 0);
        }

        public void Rpc(string name, List<Arg> args, bool last)
        {
            var c = new Ctx { InProc = true };
            int ret = 0;
            try
            {
                string n = name.Split('.').Last().Trim('[', ']');
                if (n.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)) ExecuteSql(args, c);
                else ret = CallProc(n, args);
            }
            catch (SqlError e) { W.Error(e); W.Done(DONEPROC, 0x02 | (last ? 0 : 1), 0, 0); return; }
            catch (SqliteException e) { W.Error(Map(e)); W.Done(DONEPROC, 0x02 | (last ? 0 : 1), 0, 0); return; }
            catch (Exception e) when (!(e is IOException)) { W.Error(Internal(e)); W.Done(DONEPROC, 0x02 | (last ? 0 : 1), 0, 0); return; }
            W.ReturnStatus(ret);
            W.Done(DONEPROC, last ? 0 : 1, 0, 0);
        }

        public void BeginTran()
        {
            // BEGIN IMMEDIATE takes SQLite's write lock on the whole database file at once, so
            // another session's writes wait until COMMIT or ROLLBACK. SQL Server's row and page
            // locks are taken only as data is touched.
            if (TranCount == 0) { NonQuery("BEGIN IMMEDIATE"); W.EnvTran(8, ++tranId, true); }
            TranCount++;
        }

        public void Commit()
        {
            if (TranCount == 0) throw new SqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            if (--TranCount == 0) { NonQuery("COMMIT"); W.EnvTran(9, tranId, false); }
        }

        public void Rollback()
        {
            if (TranCount == 0) throw new SqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
            TranCount = 0;
            NonQuery("ROLLBACK");
            W.EnvTran(10, tranId, false);
        }
        #endregion

        #region Statements
        void Run(List<Stmt> list, Ctx c)
        {
            foreach (var s in list) { if (c.Returned) return; Exec(s, c); }
        }

        void Exec(Stmt s, Ctx c)
        {
            try
            {
                switch (s)
                {
                    case BlockStmt b: Run(b.Body, c); break;
                    case IfStmt f: if (Truth(f.Cond, c)) Exec(f.Then, c); else if (f.Else != null) Exec(f.Else, c); break;
                    case SimpleStmt x: Simple(x.T, c); break;
                }
            }
            catch (SqliteException e) { var m = Map(e); m.Line = s.Line; throw m; }
            catch (SqlError e) when (e.Line == 0) { e.Line = s.Line; throw; }
        }

        void Simple(List<Tok> t, Ctx c)
        {
            Refresh();
            string h = t[0].K == K.Id ? t[0].V.ToUpperInvariant() : t[0].K == K.LP ? "SELECT" : "";
            switch (h)
            {
                case "SELECT":
                    if (t.Count > 2 && t[1].K == K.Var && t[2].IsOp("=")) AssignSelect(t, c); else Query(t, c);
                    break;
                case "INSERT": Dml(t, c, CmdInsert); break;
                case "UPDATE": Dml(t, c, CmdUpdate); break;
                case "DELETE": Dml(t, c, CmdDelete); break;
                case "SET": Set(t, c); break;
                case "DECLARE": Declare(t, c); break;
                case "EXEC": case "EXECUTE": ExecStmt(t, c); break;
                case "CREATE": Create(t, c); break;
                case "USE": Use(t.Count > 1 ? t[1].V : "", true); break;
                case "DBCC": Dbcc(t); Done(c, 0, null); break;
                case "RETURN":
                    c.Ret = t.Count > 1 ? (int)(Conv.Long(Eval(t.GetRange(1, t.Count - 1), c)) ?? 0) : 0;
                    c.Returned = true;
                    break;
                // A statement starting with any word not listed above, such as DROP or ALTER, is
                // never run and fails with error 102, where SQL Server would run it.
                default: throw new SqlError(102, "Incorrect syntax near '" + t[0].V + "'.");
            }
        }

        void Done(Ctx c, int cmd, long? count) =>
            W.Done(c.InProc ? DONEINPROC : DONE, 0x01 | (count != null && !NoCount ? 0x10 : 0), cmd, count ?? 0);

        Translator Tr(Ctx c) { Refresh(); return new Translator(cat, v => c.Vars.TryGetValue(v, out var x) ? x.Type : null); }

        SqliteCommand Cmd(string sql, Translator tr, Ctx c)
        {
            var cmd = C.CreateCommand();
            cmd.CommandText = sql;
            foreach (var v in tr.Vars)
            {
                if (!c.Vars.TryGetValue(v, out var x)) { cmd.Dispose(); throw new SqlError(137, "Must declare the scalar variable \"" + v + "\"."); }
                cmd.Parameters.AddWithValue(v, x.Val ?? DBNull.Value);
            }
            return cmd;
        }

        /// <summary>Runs a SELECT; gives column names, SQL Server types and rows.</summary>
        (List<string> names, List<string> types, List<object[]> rows) Select(List<Tok> t, Ctx c)
        {
            var tr = Tr(c);
            string sql = tr.Run(t, true);
            using (var cmd = Cmd(sql, tr, c))
            using (var r = cmd.ExecuteReader())
            {
                int n = r.FieldCount;
                var names = new List<string>();
                var decl = new List<string>();
                for (int i = 0; i < n; i++) { names.Add(r.GetName(i)); decl.Add(r.GetDataTypeName(i)); }
                var rows = new List<object[]>();
                while (r.Read()) { var v = new object[n]; r.GetValues(v); for (int i = 0; i < n; i++) v[i] = Conv.Nz(v[i]); rows.Add(v); }
                var items = tr.Items;
                var types = new List<string>();
                for (int i = 0; i < n; i++)
                {
                    Translator.Item it = null;
                    if (items != null)
                    {
                        int fs = items.FindIndex(x => x.Star), ls = items.FindLastIndex(x => x.Star);
                        if (fs < 0) { if (items.Count == n) it = items[i]; }
                        else if (i < fs) it = items[i];
                        else if (n - i <= items.Count - 1 - ls) it = items[items.Count - (n - i)];
                    }
                    string d = decl[i], ty;
                    if (d != null && d.Any(char.IsLower)) ty = Types.Decode(d);
                    else ty = it?.Type != null && Fits(it.Type, rows, i) ? it.Type : FromValues(rows, i);
                    types.Add(ty);
                    if (it != null && !it.Named) names[i] = "";
                }
                return (names, types, rows);
            }
        }

        static bool Fits(string type, List<object[]> rows, int i)
        {
            foreach (var row in rows)
            {
                var v = row[i];
                if (v is string s && s != "")
                {
                    if (Types.IsNum(type) && !double.TryParse(s, NumberStyles.Float, Inv, out _) && !(Types.Base(type) == "bit" && bool.TryParse(s, out _))) return false;
                    if (Types.IsDate(type) && !Types.TryDate(s, out _, out _)) return false;
                }
                if (v is byte[] && !Types.Base(type).Contains("binary") && Types.Base(type) != "image") return false;
            }
            return true;
        }

        static string FromValues(List<object[]> rows, int i)
        {
            var vs = rows.Select(r => r[i]).Where(v => v != null).ToList();
            if (vs.Count == 0) return "int";
            if (vs.Any(v => v is byte[])) return "varbinary(max)";
            if (vs.Any(v => v is string)) return vs.Max(v => Conv.Str(v).Length) > 4000 ? "ntext" : "nvarchar(4000)";
            if (vs.Any(v => v is double)) return "float";
            return vs.All(v => v is long l && l >= int.MinValue && l <= int.MaxValue) ? "int" : "bigint";
        }

        void Query(List<Tok> t, Ctx c)
        {
            var (names, types, rows) = Select(t, c);
            var cols = names.Select((nm, i) => Col.Make(nm, types[i], rows, i)).ToList();
            long at = W.Pos;
            try { W.ColMetadata(cols); foreach (var row in rows) W.Row(cols, row); }
            catch { W.Cut(at); throw; }
            Done(c, CmdSelect, rows.Count);
        }

        void Dml(List<Tok> t, Ctx c, int cmdType)
        {
            var tr = Tr(c);
            string sql = tr.Run(t);
            using (var cmd = Cmd(sql, tr, c))
            {
                Done(c, cmdType, cmd.ExecuteNonQuery());
            }
        }

        object Eval(List<Tok> expr, Ctx c)
        {
            var t = new List<Tok> { new Tok(K.Id, "SELECT") };
            t.AddRange(expr);
            var rows = Select(t, c).rows;
            return rows.Count > 0 ? rows[0][0] : null;
        }

        bool Truth(List<Tok> cond, Ctx c)
        {
            var t = new List<Tok> { new Tok(K.Id, "CASE"), new Tok(K.Id, "WHEN") };
            t.AddRange(cond);
            t.Add(new Tok(K.Id, "THEN")); t.Add(new Tok(K.Num, "1")); t.Add(new Tok(K.Id, "ELSE")); t.Add(new Tok(K.Num, "0")); t.Add(new Tok(K.Id, "END"));
            return Conv.Long(Eval(t, c)) == 1;
        }

        void AssignSelect(List<Tok> t, Ctx c)
        {
            var q = new List<Tok> { t[0] };
            var targets = new List<string>();
            int depth = 0; bool start = true, list = true;
            for (int i = 1; i < t.Count; i++)
            {
                var x = t[i];
                if (list && depth == 0 && start && x.K == K.Var && i + 1 < t.Count && t[i + 1].IsOp("=")) { targets.Add(x.V); i++; start = false; continue; }
                if (x.K == K.LP) depth++; else if (x.K == K.RP) depth--;
                start = depth == 0 && x.K == K.Comma;
                if (depth == 0 && x.IsAny("FROM", "WHERE", "GROUP", "ORDER", "HAVING")) list = false;
                q.Add(x);
            }
            var rows = Select(q, c).rows;
            if (rows.Count > 0)
                for (int i = 0; i < targets.Count && i < rows[rows.Count - 1].Length; i++) Assign(c, targets[i], rows[rows.Count - 1][i]);
        }

        void Assign(Ctx c, string name, object v)
        {
            if (!c.Vars.TryGetValue(name, out var x)) throw new SqlError(137, "Must declare the scalar variable \"" + name + "\".");
            x.Val = Coerce(v, x.Type);
        }

        /// <summary>
        /// Besides assignment to a variable, only SET NOCOUNT has an effect. Other SET options such
        /// as ROWCOUNT, XACT_ABORT or DATEFORMAT are accepted and ignored, while SQL Server applies
        /// them.
        /// </summary>
        void Set(List<Tok> t, Ctx c)
        {
            if (t.Count >= 3 && t[1].K == K.Var)
            {
                var expr = t.GetRange(3, t.Count - 3);
                string op = t[2].V;
                if (op.Length == 2 && op[1] == '=')
                {
                    var e = new List<Tok> { t[1], new Tok(K.Op, op.Substring(0, 1)), new Tok(K.LP, "(") };
                    e.AddRange(expr); e.Add(new Tok(K.RP, ")"));
                    expr = e;
                }
                else if (op != "=") throw new SqlError(102, "Incorrect syntax near '" + op + "'.");
                Assign(c, t[1].V, Eval(expr, c));
            }
            else if (t.Count >= 3 && t[1].Is("NOCOUNT")) NoCount = t[2].Is("ON");
        }

        static List<List<Tok>> SplitToks(List<Tok> t, int from)
        {
            var r = new List<List<Tok>> { new List<Tok>() };
            int depth = 0;
            for (int i = from; i < t.Count; i++)
            {
                if (t[i].K == K.LP) depth++; else if (t[i].K == K.RP) depth--;
                if (depth == 0 && t[i].K == K.Comma) r.Add(new List<Tok>()); else r[r.Count - 1].Add(t[i]);
            }
            return r;
        }

        static string ReadType(List<Tok> t, ref int k)
        {
            int st = k;
            k++;
            if (k < t.Count && t[k].IsAny("VARYING", "PRECISION")) k++;
            if (k < t.Count && t[k].K == K.LP) { int d = 0; do { if (t[k].K == K.LP) d++; else if (t[k].K == K.RP) d--; k++; } while (k < t.Count && d > 0); }
            int p = 0;
            return Types.Read(Node.Tree(t.GetRange(st, k - st)), ref p);
        }

        void Declare(List<Tok> t, Ctx c)
        {
            foreach (var part in SplitToks(t, 1))
            {
                if (part.Count < 2 || part[0].K != K.Var) throw new SqlError(102, "Incorrect syntax near 'DECLARE'.");
                int k = 1;
                if (part[k].Is("AS")) k++;
                if (part[k].IsAny("TABLE", "CURSOR")) throw new SqlError(50000, "DECLARE " + part[k].V + " is not supported by the SQL Server stand-in.");
                string type = ReadType(part, ref k);
                // Declaring a name that is already declared replaces the variable and its value,
                // where SQL Server rejects the batch with error 134.
                c.Vars[part[0].V] = new Var { Type = type };
                if (k < part.Count && part[k].IsOp("=")) Assign(c, part[0].V, Eval(part.GetRange(k + 1, part.Count - k - 1), c));
            }
        }

        static string NameAt(List<Tok> t, int k, out int next)
        {
            string name = null;
            while (k < t.Count && t[k].IsName)
            {
                name = t[k].V; k++;
                if (k < t.Count && t[k].K == K.Dot) k++; else break;
            }
            while (k < t.Count && t[k].K == K.Dot) k++;
            next = k;
            if (name == null) throw new SqlError(102, "Incorrect syntax near '" + (k < t.Count ? t[k].V : "") + "'.");
            return name;
        }
        #endregion

        #region EXEC, procedures, sp_executesql
        void ExecStmt(List<Tok> t, Ctx c)
        {
            if (t.Count > 1 && t[1].K == K.LP)
            {
                string sql = Conv.Str(Eval(t.GetRange(1, t.Count - 1), c)) ?? "";
                bool nocount = NoCount;
                try { Run(Parser.Parse(sql), new Ctx { InProc = true, Src = sql }); }
                finally { NoCount = nocount; }
                return;
            }
            int k = 1;
            string target = null;
            if (k + 1 < t.Count && t[k].K == K.Var && t[k + 1].IsOp("=")) { target = t[k].V; k += 2; }
            string name = NameAt(t, k, out k);
            var args = new List<Arg>();
            if (k < t.Count)
                foreach (var part in SplitToks(t, k))
                {
                    var a = new Arg();
                    int s = 0, e = part.Count;
                    if (e > 1 && part[0].K == K.Var && part[1].IsOp("=")) { a.Name = part[0].V; s = 2; }
                    // OUTPUT and OUT are dropped. The called procedure's final parameter values
                    // are never copied back into the caller's variables, unlike SQL Server.
                    if (e > s && part[e - 1].IsAny("OUTPUT", "OUT")) e--;
                    var val = part.GetRange(s, e - s);
                    if (val.Count == 1 && val[0].Is("DEFAULT")) a.Default = true;
                    else if (val.Count == 1 && val[0].K == K.Var && c.Vars.TryGetValue(val[0].V, out var v)) { a.Val = v.Val; a.Type = v.Type; }
                    else a.Val = Eval(val, c);
                    args.Add(a);
                }
            int ret;
            if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)) { ExecuteSql(args, new Ctx { InProc = true }); ret = 0; }
            else ret = CallProc(name, args);
            if (target != null) Assign(c, target, (long)ret);
        }

        void ExecuteSql(List<Arg> args, Ctx c)
        {
            if (args.Count == 0) throw new SqlError(201, "Procedure or function 'sp_executesql' expects parameter '@statement', which was not supplied.");
            string sql = Conv.Str(args[0].Val) ?? "";
            c.Src = sql;
            var decl = new List<(string, string)>();
            if (args.Count > 1 && args[1].Val is string ds && ds.Trim() != "")
                foreach (var part in SplitToks(Lexer.Lex(ds), 0))
                {
                    if (part.Count < 2 || part[0].K != K.Var) continue;
                    int k = 1;
                    if (part[k].Is("AS")) k++;
                    decl.Add((part[0].V, ReadType(part, ref k)));
                }
            int pos = 0;
            foreach (var a in args.Skip(2))
            {
                string n = a.Name ?? (pos < decl.Count ? decl[pos].Item1 : null);
                pos++;
                if (n == null) continue;
                n = n.ToLowerInvariant();
                string type = decl.FirstOrDefault(d => d.Item1 == n).Item2 ?? a.Type;
                // a text the TDS reader has already cut to its length and, if it is a date, put in the stored form (which may be longer)
                c.Vars[n] = new Var { Type = type, Val = Types.IsStr(type) && Types.IsStr(a.Type) ? a.Val : Coerce(a.Val, type) };
            }
            Run(Parser.Parse(sql), c);
        }

        sealed class Proc { public string Name; public List<(string name, string type, List<Tok> dflt)> Params = new List<(string, string, List<Tok>)>(); public List<Stmt> Body; }
        static readonly ConcurrentDictionary<string, Proc> Procs = new ConcurrentDictionary<string, Proc>();

        static Proc ParseProc(string src) => Procs.GetOrAdd(src, s =>
        {
            var t = Lexer.Lex(s);
            var p = new Proc();
            int k = 0;
            while (k < t.Count && !t[k].IsAny("PROC", "PROCEDURE")) k++;
            p.Name = NameAt(t, k + 1, out k);
            if (k + 1 < t.Count && t[k].K == K.Semi && t[k + 1].K == K.Num) k += 2;
            bool paren = k < t.Count && t[k].K == K.LP;
            if (paren) k++;
            while (k < t.Count)
            {
                if (paren && t[k].K == K.RP) { k++; break; }
                if (!paren && t[k].Is("AS")) break;
                if (t[k].K == K.Comma) { k++; continue; }
                if (t[k].K != K.Var) throw new SqlError(102, "Incorrect syntax near '" + t[k].V + "'.");
                string name = t[k++].V;
                if (k < t.Count && t[k].Is("AS")) k++;
                string type = ReadType(t, ref k);
                List<Tok> dflt = null;
                if (k < t.Count && t[k].IsOp("="))
                {
                    int st = ++k, d = 0;
                    while (k < t.Count && !(d == 0 && (t[k].K == K.Comma || (paren && t[k].K == K.RP) || t[k].IsAny("AS", "OUTPUT", "OUT", "READONLY"))))
                    { if (t[k].K == K.LP) d++; else if (t[k].K == K.RP) d--; k++; }
                    dflt = t.GetRange(st, k - st);
                }
                while (k < t.Count && t[k].IsAny("OUTPUT", "OUT", "READONLY", "VARYING")) k++;
                p.Params.Add((name, type, dflt));
            }
            if (k >= t.Count || !t[k].Is("AS")) throw new SqlError(156, "Incorrect syntax near the keyword 'PROCEDURE'.");
            p.Body = Parser.Parse(t.GetRange(k + 1, t.Count - k - 1), s);
            return p;
        });

        int CallProc(string name, List<Arg> args)
        {
            Refresh();
            var rows = Rows("SELECT body FROM __procs WHERE name = @n", ("@n", name));
            if (rows.Count == 0)
            {
                // These system procedures return 0 having done nothing, where SQL Server carries
                // them out.
                if (Regex.IsMatch(name, "^sp_(addextendedproperty|dropextendedproperty|dboption|configure|changedbowner|fulltext_database)$", RegexOptions.IgnoreCase)) return 0;
                throw new SqlError(2812, "Could not find stored procedure '" + name + "'.");
            }
            var p = ParseProc((string)rows[0][0]);
            var c = new Ctx { InProc = true, Src = (string)rows[0][0] };
            var positional = args.Where(a => a.Name == null).ToList();
            for (int i = 0; i < p.Params.Count; i++)
            {
                var (pn, pt, pd) = p.Params[i];
                var a = args.FirstOrDefault(x => x.Name != null && x.Name.Equals(pn, StringComparison.OrdinalIgnoreCase)) ?? (i < positional.Count ? positional[i] : null);
                object v;
                if (a != null && !a.Default) v = a.Val;
                else if (pd != null) v = Eval(pd, c);
                else throw new SqlError(201, "Procedure or function '" + p.Name + "' expects parameter '" + pn + "', which was not supplied.");
                c.Vars[pn] = new Var { Type = pt, Val = Coerce(v, pt) };
            }
            foreach (var a in args)
                if (a.Name != null && !p.Params.Any(x => x.name.Equals(a.Name, StringComparison.OrdinalIgnoreCase)))
                    throw new SqlError(8145, a.Name + " is not a parameter for procedure " + p.Name + ".");
            bool nocount = NoCount;
            try { Run(p.Body, c); }
            finally { NoCount = nocount; }
            return c.Ret ?? 0;
        }
        #endregion

        #region Values
        /// <summary>A value in SQLite's form (long, double, string, byte[], null) for a variable or column of the given type.</summary>
        public static object Coerce(object value, string type)
        {
            object v = Conv.Sqlite(value);
            if (v == null || type == null) return v;
            switch (Types.Base(type))
            {
                // Integer types are not range-checked, so 300 stays 300 in a tinyint, where SQL
                // Server raises an arithmetic overflow error.
                case "tinyint": case "smallint": case "int": case "bigint": return Conv.Long(v);
                case "bit": return Conv.Bool(v) == true ? 1L : 0L;
                case "decimal": case "numeric":
                    // Precision is not checked either; only the scale rounds the value. For
                    // example, 123.456 into decimal(4,2) becomes 123.46 instead of SQL Server's
                    // overflow error.
                    int sc = Types.Arg(type, 1, 0);
                    double d = Conv.Double(v) ?? 0;
                    return sc == 0 ? (object)(long)Math.Round(d, MidpointRounding.AwayFromZero) : Math.Round(d, sc, MidpointRounding.AwayFromZero);
                case "money": case "smallmoney": return Math.Round(Conv.Double(v) ?? 0, 4, MidpointRounding.AwayFromZero);
                case "float": case "real": return Conv.Double(v);
                case "datetime": case "smalldatetime": case "datetime2": case "date":
                    return Types.ToDate(v)?.ToString(Types.DateFormat, Inv);
                // char and nchar are not padded with spaces. A char(10) value 'ab' stays two
                // characters here, where SQL Server pads it to ten.
                case "char": case "varchar": case "nchar": case "nvarchar":
                    string s = Conv.Str(v);
                    int n = Types.Arg(type, 0, 1);
                    return n > 0 && s.Length > n ? s.Substring(0, n) : s;
                case "text": case "ntext": case "xml": return Conv.Str(v);
                case "uniqueidentifier": return Conv.Str(v).ToUpperInvariant();
            }
            return v;
        }

        static SqlError Internal(Exception e) => new SqlError(50000, "SQL Server stand-in: " + e.Message);

        static SqlError Map(SqliteException e)
        {
            string m = e.Message;
            var mm = Regex.Match(m, @"^SQLite Error \d+: '(.*)'\.?$", RegexOptions.Singleline);
            if (mm.Success) m = mm.Groups[1].Value;
            Match x;
            if ((x = Regex.Match(m, @"no such table: (?:\w+\.)?(.+)")).Success) return new SqlError(208, "Invalid object name '" + x.Groups[1].Value + "'.");
            if ((x = Regex.Match(m, @"no such column: (?:.*\.)?(.+)")).Success) return new SqlError(207, "Invalid column name '" + x.Groups[1].Value + "'.");
            if ((x = Regex.Match(m, @"near ""(.*)"": syntax error")).Success) return new SqlError(102, "Incorrect syntax near '" + x.Groups[1].Value + "'.");
            if ((x = Regex.Match(m, @"UNIQUE constraint failed: (\w+)\.(\w+)")).Success) return new SqlError(2627, "Violation of PRIMARY KEY or UNIQUE KEY constraint. Cannot insert duplicate key in object 'dbo." + x.Groups[1].Value + "'.") { Class = 14 };
            if ((x = Regex.Match(m, @"NOT NULL constraint failed: (\w+)\.(\w+)")).Success) return new SqlError(515, "Cannot insert the value NULL into column '" + x.Groups[2].Value + "', table '" + x.Groups[1].Value + "'; column does not allow nulls. INSERT fails.");
            if ((x = Regex.Match(m, @"(?:table|view) (\S+) already exists")).Success) return new SqlError(2714, "There is already an object named '" + x.Groups[1].Value.Trim('"') + "' in the database.");
            if ((x = Regex.Match(m, @"no such function: (\w+)")).Success) return new SqlError(195, "'" + x.Groups[1].Value + "' is not a recognized built-in function name.");
            if (m.StartsWith("Conversion failed when converting date")) return new SqlError(241, m);
            if (m.StartsWith("Conversion failed")) return new SqlError(245, m);
            if (m.StartsWith("Error converting")) return new SqlError(8114, m);
            if (m.Contains("database is locked")) return new SqlError(1222, "Lock request time out period exceeded.");
            return new SqlError(50000, m + " (SQLite)");
        }
        #endregion
    }

    static class Conv
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        public static object Nz(object o) => o is DBNull ? null : o;

        public static object Sqlite(object o)
        {
            switch (Nz(o))
            {
                case null: return null;
                case bool b: return b ? 1L : 0L;
                case byte _: case sbyte _: case short _: case ushort _: case int _: case uint _: case long _: return System.Convert.ToInt64(o);
                case ulong u: return (long)u;
                case decimal m: return (double)m;
                case float f: return (double)f;
                case DateTime d: return d.ToString(Types.DateFormat, Inv);
                case Guid g: return g.ToString().ToUpperInvariant();
                case char ch: return ch.ToString();
                default: return o;
            }
        }

        public static string Str(object o)
        {
            switch (Nz(o))
            {
                case null: return null;
                case string s: return s;
                case long l: return l.ToString(Inv);
                case double d: return d == Math.Floor(d) && Math.Abs(d) < 1e15 ? ((long)d).ToString(Inv) : d.ToString("0.###############", Inv);
                case byte[] b: return Encoding.UTF8.GetString(b);
                case DateTime t: return t.ToString(Types.DateFormat, Inv);
                case bool b: return b ? "1" : "0";
                case decimal m: return m.ToString(Inv);
                default: return System.Convert.ToString(o, Inv);
            }
        }

        public static long? Long(object o)
        {
            switch (Nz(o))
            {
                case null: return null;
                case long l: return l;
                case double d: return (long)Math.Truncate(d);
                case bool b: return b ? 1 : 0;
                case decimal m: return (long)Math.Truncate(m);
                case int i: return i;
                case string s:
                    s = s.Trim();
                    if (s == "") return 0;
                    if (long.TryParse(s, NumberStyles.Integer, Inv, out long r)) return r;
                    if (double.TryParse(s, NumberStyles.Float, Inv, out double f)) return (long)Math.Truncate(f);
                    // A string such as 'true' converts to 1 here, where SQL Server fails to
                    // convert it to an int.
                    if (bool.TryParse(s, out bool bb)) return bb ? 1 : 0;
                    throw new SqlError(245, "Conversion failed when converting the varchar value '" + s + "' to data type int.");
            }
            throw new SqlError(245, "Conversion failed when converting a value to data type int.");
        }

        public static double? Double(object o)
        {
            switch (Nz(o))
            {
                case null: return null;
                case long l: return l;
                case double d: return d;
                case decimal m: return (double)m;
                case bool b: return b ? 1 : 0;
                case string s:
                    s = s.Trim();
                    if (s == "") return 0;
                    if (double.TryParse(s, NumberStyles.Float, Inv, out double f)) return f;
                    throw new SqlError(8114, "Error converting data type varchar to numeric.");
            }
            return System.Convert.ToDouble(o, Inv);
        }

        public static decimal? Dec(object o)
        {
            switch (Nz(o))
            {
                case null: return null;
                case long l: return l;
                case double d: return (decimal)d;
                case decimal m: return m;
                case string s:
                    s = s.Trim();
                    // An empty or blank string gives 0 here, where converting it to decimal in SQL
                    // Server fails with error 8114.
                    if (s == "") return 0;
                    if (decimal.TryParse(s, NumberStyles.Float, Inv, out decimal r)) return r;
                    throw new SqlError(8114, "Error converting data type varchar to numeric.");
            }
            return System.Convert.ToDecimal(o, Inv);
        }

        public static bool? Bool(object o)
        {
            switch (Nz(o))
            {
                case null: return null;
                case bool b: return b;
                case string s:
                    s = s.Trim();
                    if (bool.TryParse(s, out bool r)) return r;
                    if (s == "") return false;
                    return Long(s) != 0;
            }
            return Double(o) != 0;
        }
    }
}
