// SQL Server built-in functions with T-SQL semantics, registered as SQLite functions (tsql_*).
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    sealed partial class Engine
    {
        void Functions()
        {
            var c = C;
            c.CreateFunction<object, object, object>("tsql_like", (a, p) => Fn.Like(a, p, null), true);
            c.CreateFunction<object, object, object, object>("tsql_like", Fn.Like, true);
            c.CreateFunction<object, object, object, object>("tsql_substring", Fn.Substring, true);
            c.CreateFunction<object, object>("tsql_len", x => Conv.Str(x)?.TrimEnd(' ').Length, true);
            c.CreateFunction<object, object, object>("tsql_left", (s, n) => Fn.Substring(s, 1L, n), true);
            c.CreateFunction<object, object, object>("tsql_right", Fn.Right, true);
            c.CreateFunction<object, object, object>("tsql_charindex", (f, s) => Fn.CharIndex(f, s, 1L), true);
            c.CreateFunction<object, object, object, object>("tsql_charindex", Fn.CharIndex, true);
            c.CreateFunction<object, object>("tsql_str", x => Fn.Str(x, 10L, 0L), true);
            c.CreateFunction<object, object, object>("tsql_str", (x, l) => Fn.Str(x, l, 0L), true);
            c.CreateFunction<object, object, object, object>("tsql_str", Fn.Str, true);
            c.CreateFunction<object, object, object, object>("tsql_tostr", Fn.ToStr, true);
            c.CreateFunction<object, object>("tsql_int", x => Conv.Long(x), true);
            c.CreateFunction<object, object, object>("tsql_dec", Fn.Dec, true);
            c.CreateFunction<object, object>("tsql_float", x => Conv.Double(x), true);
            c.CreateFunction<object, object>("tsql_bit", x => Conv.Bool(x) is bool b ? (object)(b ? 1L : 0L) : null, true);
            c.CreateFunction<object, object>("tsql_num", Fn.Num, true);
            c.CreateFunction<object, object>("tsql_date", x => Fn.Date(x, null), true);
            c.CreateFunction<object, object, object>("tsql_date", Fn.Date, true);
            c.CreateFunction<object, object, object, object>("tsql_dateadd", Fn.DateAdd, true);
            c.CreateFunction<object, object, object, object>("tsql_datediff", Fn.DateDiff, true);
            c.CreateFunction<object, object, object>("tsql_datepart", Fn.DatePart, true);
            c.CreateFunction("tsql_newid", () => Guid.NewGuid().ToString().ToUpperInvariant());
            c.CreateFunction("tsql_rowcount", () => rowCount);
            c.CreateFunction("tsql_trancount", () => (long)TranCount);
            c.CreateFunction<object, object>("tsql_floor", x => Conv.Double(x) is double d ? (object)Math.Floor(d) : null, true);
            c.CreateFunction<object, object>("tsql_ceiling", x => Conv.Double(x) is double d ? (object)Math.Ceiling(d) : null, true);
            c.CreateFunction<object, object, object>("tsql_power", (x, y) => Conv.Double(x) is double a && Conv.Double(y) is double b ? (object)Math.Pow(a, b) : null, true);
            c.CreateFunction<object, object>("tsql_sqrt", x => Conv.Double(x) is double d ? (object)Math.Sqrt(d) : null, true);
            c.CreateFunction("tsql_rand", () => Random.Shared.NextDouble());
            c.CreateFunction<object, object>("tsql_rand", x => new Random((int)(Conv.Long(x) ?? 0)).NextDouble());
            c.CreateFunction<object, object>("tsql_isnumeric", x => x is long || x is double || (x is string s && double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out _)) ? 1L : 0L, true);
            c.CreateFunction<object, object>("tsql_space", n => Conv.Long(n) is long l ? new string(' ', (int)Math.Max(0, l)) : null, true);
            c.CreateFunction<object, object, object>("tsql_replicate", (s, n) => Conv.Str(s) is string x && Conv.Long(n) is long l ? string.Concat(Enumerable.Repeat(x, (int)Math.Max(0, l))) : null, true);
            c.CreateFunction<object, object>("tsql_reverse", s => Conv.Str(s) is string x ? new string(x.Reverse().ToArray()) : null, true);
            c.CreateFunction<object, object, object, object, object>("tsql_stuff", Fn.Stuff, true);
            c.CreateFunction<object, object>("object_id", x => ObjectId(x, null));
            c.CreateFunction<object, object, object>("object_id", ObjectId);
            c.CreateFunction<object, object, object>("objectproperty", (id, prop) =>
            {
                var k = cat?.Kinds.FirstOrDefault(x => Catalog.Id(x.Key) == (Conv.Long(id) ?? 0)).Value;
                if (k == null) return null;
                switch ((Conv.Str(prop) ?? "").ToLowerInvariant())
                {
                    case "isprocedure": return k == "P" ? 1L : 0L;
                    case "isusertable": case "istable": return k == "U" ? 1L : 0L;
                    case "isview": return k == "V" ? 1L : 0L;
                }
                return null;
            });
            c.CreateFunction("db_name", () => Db);
            c.CreateFunction<object, object>("db_name", x => Db);
        }

        object ObjectId(object name, object type)
        {
            string n = Conv.Str(name);
            if (n == null || cat == null) return null;
            n = n.Split('.').Last().Trim().Trim('[', ']').ToLowerInvariant();
            if (!cat.Kinds.TryGetValue(n, out var k)) return null;
            string want = Conv.Str(type)?.Trim().ToUpperInvariant();
            if (want != null && !(want == k || (want == "U" && k == "U") || (want == "P" && k == "P") || (want == "V" && k == "V"))) return null;
            return (long)Catalog.Id(n);
        }
    }

    static class Fn
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly ConcurrentDictionary<string, Regex> Likes = new ConcurrentDictionary<string, Regex>();

        /// <summary>T-SQL LIKE: % _ [abc] [^a-z], an optional ESCAPE character, case-insensitive.</summary>
        public static object Like(object a, object p, object esc)
        {
            string s = Conv.Str(a), pat = Conv.Str(p), e = Conv.Str(esc);
            if (s == null || pat == null) return null;
            var rx = Likes.GetOrAdd(pat + "\u0001" + e, _ =>
            {
                var sb = new StringBuilder("^");
                for (int i = 0; i < pat.Length; i++)
                {
                    char c = pat[i];
                    if (!string.IsNullOrEmpty(e) && c == e[0] && i + 1 < pat.Length) { sb.Append(Regex.Escape(pat[++i].ToString())); continue; }
                    if (c == '%') sb.Append(".*");
                    else if (c == '_') sb.Append('.');
                    else if (c == '[' && pat.IndexOf(']', i + 2) > 0)
                    {
                        int end = pat.IndexOf(']', i + 2);
                        string cls = pat.Substring(i + 1, end - i - 1);
                        sb.Append('[');
                        if (cls.StartsWith("^")) { sb.Append('^'); cls = cls.Substring(1); }
                        foreach (char ch in cls) sb.Append("\\[]^".IndexOf(ch) >= 0 ? "\\" + ch : ch.ToString());
                        sb.Append(']');
                        i = end;
                    }
                    else sb.Append(Regex.Escape(c.ToString()));
                }
                return new Regex(sb.Append('$').ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant);
            });
            return rx.IsMatch(s) ? 1L : 0L;
        }

        /// <summary>SUBSTRING with T-SQL's start: characters before position 1 count but are not returned.</summary>
        public static object Substring(object str, object start, object length)
        {
            string s = Conv.Str(str);
            long? st = Conv.Long(start), ln = Conv.Long(length);
            if (s == null || st == null || ln == null) return null;
            if (ln < 0) throw new SqlError(537, "Invalid length parameter passed to the LEFT or SUBSTRING function.");
            long from = Math.Max(st.Value, 1), to = Math.Min(st.Value + ln.Value, s.Length + 1);
            return to <= from ? "" : s.Substring((int)from - 1, (int)(to - from));
        }

        public static object Right(object str, object n)
        {
            string s = Conv.Str(str);
            long? l = Conv.Long(n);
            if (s == null || l == null) return null;
            return l >= s.Length ? s : s.Substring(s.Length - (int)Math.Max(0, l.Value));
        }

        public static object CharIndex(object find, object str, object start)
        {
            string f = Conv.Str(find), s = Conv.Str(str);
            if (f == null || s == null) return null;
            int st = (int)Math.Max(1, Conv.Long(start) ?? 1);
            if (f == "" || st > s.Length) return 0L;
            return (long)(s.IndexOf(f, st - 1, StringComparison.OrdinalIgnoreCase) + 1);
        }

        public static object Str(object x, object len, object dec)
        {
            double? d = Conv.Double(x);
            if (d == null) return null;
            int l = (int)(Conv.Long(len) ?? 10), p = (int)Math.Min(16, Conv.Long(dec) ?? 0);
            string s = Math.Round(d.Value, p, MidpointRounding.AwayFromZero).ToString("F" + p, Inv);
            return s.Length > l ? new string('*', l) : s.PadLeft(l);
        }

        /// <summary>CONVERT(varchar(n), x [, style]).</summary>
        public static object ToStr(object x, object n, object style)
        {
            x = Conv.Nz(x);
            if (x == null) return null;
            string s = Conv.Str(x);
            long? st = Conv.Long(style);
            if (st != null && x is string && Types.TryDate(s, out var d, out _))
            {
                string f;
                switch (st.Value)
                {
                    case 1: case 101: f = "MM/dd/yyyy"; break;
                    case 3: case 103: f = "dd/MM/yyyy"; break;
                    case 2: case 102: f = "yyyy.MM.dd"; break;
                    case 11: case 111: f = "yyyy/MM/dd"; break;
                    case 12: case 112: f = "yyyyMMdd"; break;
                    case 8: case 108: f = "HH:mm:ss"; break;
                    case 23: f = "yyyy-MM-dd"; break;
                    case 21: case 121: f = Types.DateFormat; break;
                    case 126: f = "yyyy-MM-ddTHH:mm:ss.fff"; break;
                    case 0: case 100: f = "MMM d yyyy h:mmtt"; break;
                    default: f = "yyyy-MM-dd HH:mm:ss"; break;
                }
                s = d.ToString(f, Inv);
            }
            long len = Conv.Long(n) ?? 30;
            return len > 0 && s.Length > len ? s.Substring(0, (int)len) : s;
        }

        public static object Dec(object x, object scale)
        {
            double? d = Conv.Double(x);
            if (d == null) return null;
            int s = (int)(Conv.Long(scale) ?? 0);
            return s == 0 ? (object)(long)Math.Round(d.Value, MidpointRounding.AwayFromZero) : Math.Round(d.Value, Math.Min(15, s), MidpointRounding.AwayFromZero);
        }

        /// <summary>A string compared with a number is read as a number, as SQL Server converts it.</summary>
        public static object Num(object x)
        {
            if (!(x is string s)) return x;
            s = s.Trim();
            if (long.TryParse(s, NumberStyles.Integer, Inv, out long l)) return l;
            if (double.TryParse(s, NumberStyles.Float, Inv, out double d)) return d;
            throw new SqlError(245, "Conversion failed when converting the varchar value '" + s + "' to data type int.");
        }

        public static object Date(object x, object kind)
        {
            var d = Types.ToDate(x);
            if (d == null) return null;
            return Conv.Str(kind) == "date" ? d.Value.ToString("yyyy-MM-dd", Inv) : d.Value.ToString(Types.DateFormat, Inv);
        }

        static string Part(object p)
        {
            switch ((Conv.Str(p) ?? "").Trim('\'').ToLowerInvariant())
            {
                case "yy": case "yyyy": case "year": return "year";
                case "qq": case "q": case "quarter": return "quarter";
                case "mm": case "m": case "month": return "month";
                case "dy": case "y": case "dayofyear": return "dayofyear";
                case "dd": case "d": case "day": return "day";
                case "wk": case "ww": case "week": return "week";
                case "dw": case "w": case "weekday": return "weekday";
                case "hh": case "hour": return "hour";
                case "mi": case "n": case "minute": return "minute";
                case "ss": case "s": case "second": return "second";
                case "ms": case "millisecond": return "millisecond";
            }
            throw new SqlError(155, "'" + p + "' is not a recognized datepart option.");
        }

        public static object DateAdd(object part, object n, object date)
        {
            var d = Types.ToDate(date);
            long? k = Conv.Long(n);
            if (d == null || k == null) return null;
            DateTime r;
            switch (Part(part))
            {
                case "year": r = d.Value.AddYears((int)k); break;
                case "quarter": r = d.Value.AddMonths(3 * (int)k); break;
                case "month": r = d.Value.AddMonths((int)k); break;
                case "week": r = d.Value.AddDays(7 * k.Value); break;
                case "hour": r = d.Value.AddHours(k.Value); break;
                case "minute": r = d.Value.AddMinutes(k.Value); break;
                case "second": r = d.Value.AddSeconds(k.Value); break;
                case "millisecond": r = d.Value.AddMilliseconds(k.Value); break;
                default: r = d.Value.AddDays(k.Value); break;
            }
            return r.ToString(Types.DateFormat, Inv);
        }

        /// <summary>DATEDIFF counts the boundaries crossed, as SQL Server does.</summary>
        public static object DateDiff(object part, object from, object to)
        {
            var a0 = Types.ToDate(from); var b0 = Types.ToDate(to);
            if (a0 == null || b0 == null) return null;
            DateTime a = a0.Value, b = b0.Value;
            switch (Part(part))
            {
                case "year": return (long)(b.Year - a.Year);
                case "quarter": return (long)((b.Year * 4 + (b.Month - 1) / 3) - (a.Year * 4 + (a.Month - 1) / 3));
                case "month": return (long)((b.Year * 12 + b.Month) - (a.Year * 12 + a.Month));
                case "week": return (long)((b.Date.AddDays(-(int)b.DayOfWeek) - a.Date.AddDays(-(int)a.DayOfWeek)).Days / 7);
                case "hour": return (long)Math.Floor((Trunc(b, TimeSpan.TicksPerHour) - Trunc(a, TimeSpan.TicksPerHour)).TotalHours);
                case "minute": return (long)Math.Floor((Trunc(b, TimeSpan.TicksPerMinute) - Trunc(a, TimeSpan.TicksPerMinute)).TotalMinutes);
                case "second": return (long)Math.Floor((Trunc(b, TimeSpan.TicksPerSecond) - Trunc(a, TimeSpan.TicksPerSecond)).TotalSeconds);
                case "millisecond": return (long)(b - a).TotalMilliseconds;
                default: return (long)(b.Date - a.Date).Days;
            }
        }

        static DateTime Trunc(DateTime d, long unit) => new DateTime(d.Ticks - d.Ticks % unit);

        public static object DatePart(object part, object date)
        {
            var d0 = Types.ToDate(date);
            if (d0 == null) return null;
            var d = d0.Value;
            switch (Part(part))
            {
                case "year": return (long)d.Year;
                case "quarter": return (long)((d.Month - 1) / 3 + 1);
                case "month": return (long)d.Month;
                case "dayofyear": return (long)d.DayOfYear;
                case "week": return (long)((d.DayOfYear + (int)new DateTime(d.Year, 1, 1).DayOfWeek - 1) / 7 + 1);
                case "weekday": return (long)d.DayOfWeek + 1;
                case "hour": return (long)d.Hour;
                case "minute": return (long)d.Minute;
                case "second": return (long)d.Second;
                case "millisecond": return (long)d.Millisecond;
                default: return (long)d.Day;
            }
        }

        public static object Stuff(object str, object start, object len, object ins)
        {
            string s = Conv.Str(str);
            long? st = Conv.Long(start), ln = Conv.Long(len);
            if (s == null || st == null || ln == null || st < 1 || st > s.Length || ln < 0) return null;
            int a = (int)st.Value - 1, l = (int)Math.Min(ln.Value, s.Length - a);
            return s.Remove(a, l).Insert(a, Conv.Str(ins) ?? "");
        }
    }
}
