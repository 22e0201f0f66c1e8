// SQL Server built-in functions with T-SQL semantics, registered as SQLite functions (tsql_*).
using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    sealed partial class Engine
    {
        void Functions()
        {
            var c = C;
            c.CreateFunction<object, object, object>("tsql_like", Fn.Like, true);
            c.CreateFunction<object, object, object, object>("tsql_substring", Fn.Substring, true);
            c.CreateFunction<object, object>("tsql_len", x => Conv.Str(x)?.TrimEnd(' ').Length, true);
            c.CreateFunction<object, object, object, object>("tsql_tostr", Fn.ToStr, true);
            c.CreateFunction<object, object>("tsql_int", x => Conv.Long(x), true);
            c.CreateFunction<object, object, object>("tsql_dec", Fn.Dec, true);
            c.CreateFunction<object, object>("tsql_float", x => Conv.Double(x), true);
            c.CreateFunction<object, object>("tsql_bit", x => Conv.Bool(x) is bool b ? (object)(b ? 1L : 0L) : null, true);
            c.CreateFunction<object, object>("tsql_num", Fn.Num, true);
            c.CreateFunction<object, object>("tsql_date", x => Fn.Date(x, null), true);
            c.CreateFunction<object, object, object>("tsql_date", Fn.Date, true);
            c.CreateFunction<object, object, object>("tsql_datepart", Fn.DatePart, true);
        }
    }

    static class Fn
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static readonly ConcurrentDictionary<string, Regex> Likes = new ConcurrentDictionary<string, Regex>();

        /// <summary>T-SQL LIKE: % _ [abc] [^a-z], case-insensitive.</summary>
        public static object Like(object a, object p)
        {
            // LIKE always matches case-insensitively here and takes no ESCAPE character, while SQL
            // Server follows the collation and accepts ESCAPE.
            string s = Conv.Str(a), pat = Conv.Str(p);
            if (s == null || pat == null) return null;
            var rx = Likes.GetOrAdd(pat, _ =>
            {
                var sb = new StringBuilder("^");
                for (int i = 0; i < pat.Length; i++)
                {
                    char c = pat[i];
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
                    // Styles 1, 2, 3, 11 and 12 give four-digit years here, where SQL Server gives
                    // two. Styles 0 and 100 here lack the space SQL Server puts before a one-digit
                    // day or hour.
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

        /// <summary>
        /// Rounds in double and caps the scale at 15, so large or finely scaled values lose digits
        /// that SQL Server's exact decimal keeps.
        /// </summary>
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
            // Text with a fraction, such as '1.5', comes back as a double here, where SQL Server
            // converting to int raises error 245 for it.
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
                // Weekday and week count Sunday as day 1, SQL Server's us_english default, and SET
                // DATEFIRST has no effect here.
                case "weekday": return (long)d.DayOfWeek + 1;
                case "hour": return (long)d.Hour;
                case "minute": return (long)d.Minute;
                case "second": return (long)d.Second;
                case "millisecond": return (long)d.Millisecond;
                default: return (long)d.Day;
            }
        }
    }
}
