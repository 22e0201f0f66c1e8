// CREATE of tables, views and procedures, DBCC CHECKIDENT. Tables keep their SQL Server column types
// as SQLite declarations (nvarchar_50, decimal_10_2, ...); IDENTITY becomes INTEGER PRIMARY KEY AUTOINCREMENT.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    sealed partial class Engine
    {
        sealed class ColDef { public string Name, Type, Default; public bool Identity, NotNull, Pk, Unique; }
        sealed class TableDef { public string Name; public List<ColDef> Cols = new List<ColDef>(); public List<string> Pk = new List<string>(); public List<List<string>> Uniques = new List<List<string>>(); }

        static string Q(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";

        void Create(List<Tok> t, Ctx c)
        {
            int k = 1;
            var w = t[k];
            if (w.Is("TABLE"))
            {
                var def = ParseTable(t);
                if (cat.Kinds.ContainsKey(def.Name.ToLowerInvariant())) throw new SqlError(2714, "There is already an object named '" + def.Name + "' in the database.");
                NonQuery(ToSqlite(def));
                Bump();
            }
            else if (w.Is("VIEW")) View(t, k + 1, c);
            else if (w.IsAny("PROC", "PROCEDURE")) SaveProc(t, c);
            else if (w.Is("DATABASE"))
            {
                string name = NameAt(t, k + 1, out _);
                if (System.IO.File.Exists(FileOf(name))) throw new SqlError(1801, "Database '" + name + "' already exists. Choose a different database name.");
                using (var x = new SqliteConnection("Data Source=" + FileOf(name))) x.Open();
            }
            else if (!w.IsAny("INDEX", "UNIQUE", "CLUSTERED", "NONCLUSTERED", "STATISTICS", "SCHEMA", "USER", "LOGIN", "ROLE"))
                throw new SqlError(50000, "CREATE " + w.V.ToUpperInvariant() + " is not supported by the SQL Server stand-in.");
            // CREATE INDEX, SCHEMA, USER, LOGIN, ROLE, STATISTICS and the other words listed above
            // reach here having created nothing, while SQL Server creates the object.
            Done(c, 0, null);
        }

        void View(List<Tok> t, int k, Ctx c)
        {
            string name = NameAt(t, k, out k);
            string cols = "";
            if (k < t.Count && t[k].K == K.LP)
            {
                int e = t.FindIndex(k, x => x.K == K.RP);
                cols = "(" + string.Join(", ", t.GetRange(k + 1, e - k - 1).Where(x => x.IsName).Select(x => Q(x.V))) + ")";
                k = e + 1;
            }
            while (k < t.Count && !t[k].Is("AS")) k++;
            var tr = Tr(c);
            string sql = tr.Run(t.GetRange(k + 1, t.Count - k - 1), true);
            if (cat.Kinds.ContainsKey(name.ToLowerInvariant())) throw new SqlError(2714, "There is already an object named '" + name + "' in the database.");
            NonQuery("CREATE VIEW " + Q(name) + cols + " AS " + sql);
            foreach (var it in tr.Items ?? new List<Translator.Item>())
                if (it.Name != null && it.Type != null)
                    NonQuery("INSERT INTO __viewcols(view, col, type) VALUES (@v, @c, @t)", ("@v", name), ("@c", it.Name), ("@t", it.Type));
            Bump();
        }

        void SaveProc(List<Tok> t, Ctx c)
        {
            string src = c.Src.Substring(t[0].Pos, t[t.Count - 1].End - t[0].Pos);
            var p = ParseProc(src);
            if (Rows("SELECT 1 FROM __procs WHERE name = @n", ("@n", p.Name)).Count > 0) throw new SqlError(2714, "There is already an object named '" + p.Name + "' in the database.");
            NonQuery("INSERT INTO __procs(name, body) VALUES (@n, @b)", ("@n", p.Name), ("@b", src));
            Bump();
        }

        #region Tables
        /// <summary>Reads CREATE TABLE.</summary>
        TableDef ParseTable(List<Tok> t)
        {
            int k = t.FindIndex(x => x.Is("TABLE")) + 1;
            var def = new TableDef { Name = NameAt(t, k, out k) };
            var g = Node.Tree(t.GetRange(k, t.Count - k)).FirstOrDefault(n => n.IsGroup) ?? throw new SqlError(102, "Incorrect syntax near '" + def.Name + "'.");
            foreach (var el in Node.Split(g.Kids))
            {
                if (el.Count == 0) continue;
                int j = el[0].Is("CONSTRAINT") ? 2 : 0;
                if (j >= el.Count) continue;
                if (el[j].Is("PRIMARY")) { var grp = el.Skip(j).FirstOrDefault(n => n.IsGroup); if (grp != null) def.Pk = Names(grp); continue; }
                if (el[j].Is("UNIQUE")) { var grp = el.Skip(j).FirstOrDefault(n => n.IsGroup); if (grp != null) def.Uniques.Add(Names(grp)); continue; }
                // FOREIGN KEY, CHECK and INDEX entries of the table are dropped, so SQLite
                // enforces none of them, unlike SQL Server.
                if (el[j].IsAny("FOREIGN", "CHECK", "INDEX")) continue;
                var col = Column(el);
                if (col.Pk) def.Pk = new List<string> { col.Name };
                def.Cols.Add(col);
            }
            return def;
        }

        static List<string> Names(Node g) => Node.Split(g.Kids).Where(p => p.Count > 0 && p[0].T != null).Select(p => p[0].T.V).ToList();

        static int ExprEnd(List<Node> el, int k)
        {
            if (k < el.Count && (el[k].IsOp("-") || el[k].IsOp("+"))) k++;
            if (k + 1 < el.Count && el[k].T != null && el[k].T.K == K.Id && el[k + 1].IsGroup) return k + 2;
            return Math.Min(k + 1, el.Count);
        }

        string DefaultSql(List<Node> e)
        {
            while (e.Count == 1 && e[0].IsGroup) e = e[0].Kids;
            return new Translator(cat ?? new Catalog(), v => null).Run(Lexer.Lex(Node.Emit(e)));
        }

        ColDef Column(List<Node> el)
        {
            if (el[0].T == null || !el[0].T.IsName) throw new SqlError(102, "Incorrect syntax near '" + Node.Emit(el) + "'.");
            var c = new ColDef { Name = el[0].T.V };
            int k = 1;
            if (k < el.Count && el[k].Is("AS")) throw new SqlError(50000, "Computed column '" + c.Name + "' is not supported by the SQL Server stand-in.");
            c.Type = Types.Read(el, ref k) ?? throw new SqlError(173, "The definition for column '" + c.Name + "' must include a data type.");
            while (k < el.Count)
            {
                var n = el[k];
                // The seed and increment in IDENTITY(seed, increment) are skipped, so the column
                // becomes AUTOINCREMENT counting from 1 by 1. SQL Server starts at the seed and
                // steps by the increment.
                if (n.Is("IDENTITY")) { c.Identity = true; k++; if (k < el.Count && el[k].IsGroup) k++; }
                else if (n.Is("NOT") && k + 1 < el.Count && el[k + 1].Is("NULL")) { c.NotNull = true; k += 2; }
                else if (n.Is("PRIMARY")) { c.Pk = true; k += 2; }
                else if (n.Is("UNIQUE")) { c.Unique = true; k++; }
                else if (n.Is("DEFAULT")) { int st = ++k; k = ExprEnd(el, k); c.Default = DefaultSql(el.GetRange(st, k - st)); }
                else if (n.IsAny("CONSTRAINT", "COLLATE", "CHECK")) k += 2;
                else k++;
            }
            return c;
        }

        static string ToSqlite(TableDef def)
        {
            var id = def.Cols.FirstOrDefault(x => x.Identity);
            var parts = new List<string>();
            foreach (var c in def.Cols)
            {
                if (c == id) { parts.Add(Q(c.Name) + " integer PRIMARY KEY AUTOINCREMENT"); continue; }
                parts.Add(Q(c.Name) + " " + Types.Encode(c.Type) + (Types.IsStr(c.Type) ? " COLLATE NOCASE" : "") + (c.NotNull ? " NOT NULL" : "")
                    + (c.Default != null ? " DEFAULT (" + c.Default + ")" : "") + (c.Unique ? " UNIQUE" : ""));
            }
            var pk = def.Pk.Where(p => def.Cols.Any(c => c.Name.Equals(p, StringComparison.OrdinalIgnoreCase))).ToList();
            if (pk.Count > 0 && !(id != null && pk.Count == 1 && pk[0].Equals(id.Name, StringComparison.OrdinalIgnoreCase)))
                parts.Add((id != null ? "UNIQUE (" : "PRIMARY KEY (") + string.Join(", ", pk.Select(Q)) + ")");
            foreach (var u in def.Uniques) parts.Add("UNIQUE (" + string.Join(", ", u.Select(Q)) + ")");
            return "CREATE " + (def.Name.StartsWith("#") ? "TEMP " : "") + "TABLE " + Q(def.Name) + " (" + string.Join(", ", parts) + ")";
        }

        /// <summary>DBCC CHECKIDENT ('t', RESEED, n): the next identity is n + 1 once the table has had rows, else n.</summary>
        void Dbcc(List<Tok> t)
        {
            // Any DBCC command other than CHECKIDENT does nothing here and sends no message,
            // unlike SQL Server.
            if (t.Count < 3 || !t[1].Is("CHECKIDENT")) return;
            var g = Node.Tree(t.GetRange(2, t.Count - 2)).FirstOrDefault(n => n.IsGroup);
            if (g == null) return;
            var a = Node.Split(g.Kids);
            string table = a[0].Last().T.V.Split('.').Last().Trim('[', ']');
            var exact = Rows("SELECT name FROM sqlite_master WHERE type = 'table' AND name = @n COLLATE NOCASE", ("@n", table));
            if (exact.Count == 0) throw new SqlError(2501, "Cannot find a table or object with the name \"" + table + "\". Check the system catalog.");
            // CHECKIDENT without RESEED only checks that the table exists and sends none of the
            // identity information SQL Server reports.
            if (a.Count < 3 || !a[1].Any(n => n.Is("RESEED"))) return;
            long seed = long.Parse(Node.Emit(a[2]).Replace(" ", ""));
            string n0 = (string)exact[0][0];
            try
            {
                if (NonQuery("UPDATE sqlite_sequence SET seq = @s WHERE name = @n", ("@s", seed), ("@n", n0)) == 0)
                    NonQuery("INSERT INTO sqlite_sequence(name, seq) VALUES (@n, @s)", ("@n", n0), ("@s", seed - 1));
            }
            catch (SqliteException) { }
        }
        #endregion
    }
}
