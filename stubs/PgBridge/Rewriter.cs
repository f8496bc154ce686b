// Stands in for the SQL dialects of SQL Server (T-SQL) and Access (Jet SQL): turns the program's
// statements into PostgreSQL, changing only what PostgreSQL cannot take. The functions and operators
// both dialects share (isnull, iif, getdate, len, `+` on text ...) come from db/compat.sql.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace PgBridge
{
    internal enum K { W, S, N, P, X }   // word, string literal, number, punctuation, atom (parameter, Jet date)

    internal sealed class T
    {
        public K K; public string S;
        public T(K k, string s) { K = k; S = s; }
        public bool Is(string w) => (K == K.W || K == K.P) && string.Equals(S, w, StringComparison.OrdinalIgnoreCase);
        public override string ToString() => S;
    }

    internal sealed class Rewritten
    {
        public string Sql;
        public bool Proc;                 // a procedure call: refcursors it returns are fetched
        public int Marks;                 // number of '?' placeholders (named @p1..@pN)
        public Dictionary<string, string> Names = new Dictionary<string, string>();      // identifiers of the text
        public Dictionary<string, string> Literals = new Dictionary<string, string>();   // words inside its strings
    }

    internal static class Rewriter
    {
        static readonly HashSet<string> Starters = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "select", "insert", "update", "delete", "drop", "create", "exec", "execute", "truncate", "alter" };
        static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            { "select", "insert", "update", "delete", "drop", "create", "alter", "truncate", "with", "begin", "commit",
              "rollback", "declare", "set", "if", "values", "fetch", "show", "lock", "do", "call", "grant", "close", "end", "vacuum" };
        /// <summary>
        /// datetime and smalldatetime both become timestamp, which keeps microseconds, whereas SQL
        /// Server rounds datetime to steps of about 3 ms and smalldatetime to the minute.
        /// </summary>
        static readonly Dictionary<string, string> Types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["datetime"] = "timestamp", ["smalldatetime"] = "timestamp", ["datetime2"] = "timestamp", ["nvarchar"] = "varchar",
            ["nchar"] = "char", ["ntext"] = "text", ["money"] = "numeric(19,4)", ["smallmoney"] = "numeric(10,4)",
            ["bit"] = "boolean", ["tinyint"] = "smallint", ["image"] = "bytea", ["varbinary"] = "bytea", ["float"] = "float8"
        };
        static readonly Dictionary<int, string> Styles = new Dictionary<int, string>
        {
            [100] = "Mon DD YYYY HH12:MIAM", [101] = "MM/DD/YYYY", [102] = "YYYY.MM.DD", [103] = "DD/MM/YYYY", [104] = "DD.MM.YYYY",
            [105] = "DD-MM-YYYY", [106] = "DD Mon YYYY", [107] = "Mon DD, YYYY", [108] = "HH24:MI:SS", [8] = "HH24:MI:SS",
            [24] = "HH24:MI:SS", [110] = "MM-DD-YYYY", [111] = "YYYY/MM/DD", [11] = "YY/MM/DD", [112] = "YYYYMMDD", [12] = "YYMMDD",
            [120] = "YYYY-MM-DD HH24:MI:SS", [20] = "YYYY-MM-DD HH24:MI:SS", [121] = "YYYY-MM-DD HH24:MI:SS.MS",
            [21] = "YYYY-MM-DD HH24:MI:SS.MS", [25] = "YYYY-MM-DD HH24:MI:SS.MS", [23] = "YYYY-MM-DD",
            [126] = "YYYY-MM-DD\"T\"HH24:MI:SS.MS"
        };
        static readonly Dictionary<string, string> Units = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["yy"] = "year", ["yyyy"] = "year", ["year"] = "year", ["qq"] = "quarter", ["q"] = "quarter", ["quarter"] = "quarter",
            ["mm"] = "month", ["m"] = "month", ["month"] = "month", ["dy"] = "doy", ["y"] = "doy", ["dayofyear"] = "doy",
            ["dd"] = "day", ["d"] = "day", ["day"] = "day", ["wk"] = "week", ["ww"] = "week", ["week"] = "week",
            ["dw"] = "weekday", ["w"] = "weekday", ["weekday"] = "weekday", ["hh"] = "hour", ["hour"] = "hour",
            ["mi"] = "minute", ["n"] = "minute", ["minute"] = "minute", ["ss"] = "second", ["s"] = "second", ["second"] = "second",
            ["ms"] = "millisecond", ["millisecond"] = "millisecond"
        };
        static readonly Regex JetDate = new Regex(@"\G#([0-9][0-9/\-: .]*[0-9](?:\s*[AaPp][Mm])?)#");

        public static Rewritten Rewrite(string sql)
        {
            var r = new Rewritten();
            var toks = Tokenize(sql ?? "", r);
            foreach (var t in toks)
                if (t.K == K.W && t.S[0] != '"') Learn(r.Names, t.S.TrimStart('#'));
                else if (t.K == K.S) foreach (Match m in Regex.Matches(t.S, @"[A-Za-z_][A-Za-z0-9_]*")) Learn(r.Literals, m.Value);
            DropSchemaPrefixes(toks);
            IfExistsDrop(toks);
            var sb = new StringBuilder();
            foreach (var st in Split(toks))
            {
                var s = Statement(st, r);
                if (s.Length > 0) sb.Append(sb.Length > 0 ? ";\n" : "").Append(s);
            }
            r.Sql = sb.ToString();
            return r;
        }

        static void Learn(Dictionary<string, string> d, string w)
        {
            var k = w.ToLowerInvariant();
            if (!d.ContainsKey(k)) d[k] = w;
        }

        // ---- tokens ----
        static List<T> Tokenize(string s, Rewritten r)
        {
            var l = new List<T>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c)) { i++; continue; }
                if (c == '-' && i + 1 < n && s[i + 1] == '-') { while (i < n && s[i] != '\n') i++; continue; }
                if (c == '/' && i + 1 < n && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal); i = e < 0 ? n : e + 2; continue; }
                if (c == '\'')
                {
                    int j = i + 1;
                    while (j < n) { if (s[j] == '\'') { if (j + 1 < n && s[j + 1] == '\'') j += 2; else break; } else j++; }
                    l.Add(new T(K.S, s.Substring(i, Math.Min(j + 1, n) - i))); i = j + 1; continue;
                }
                if (c == '"') { int j = s.IndexOf('"', i + 1); if (j < 0) j = n - 1; l.Add(new T(K.W, s.Substring(i, j - i + 1))); i = j + 1; continue; }
                if (c == '[')
                {
                    int j = s.IndexOf(']', i + 1); if (j < 0) j = n;
                    var w = s.Substring(i + 1, j - i - 1);
                    l.Add(new T(K.W, Regex.IsMatch(w, @"^\w+$") ? w : "\"" + w + "\"")); i = j + 1; continue;
                }
                if (c == '#')
                {
                    var m = JetDate.Match(s, i);
                    // The date text reaches PostgreSQL as written, so an order like 3/4/2020 is
                    // read by the server's DateStyle setting, whereas Jet reads such literals
                    // month first.
                    if (m.Success) { l.Add(new T(K.X, "cast('" + m.Groups[1].Value + "' as timestamp)")); i += m.Length; continue; }
                    int j = i + 1; while (j < n && (char.IsLetterOrDigit(s[j]) || s[j] == '_' || s[j] == '#')) j++;
                    l.Add(new T(K.W, s.Substring(i, j - i))); i = j; continue;     // #temp table
                }
                if (c == '?') { l.Add(new T(K.X, "@p" + (++r.Marks))); i++; continue; }
                if (c == '@' || char.IsLetter(c) || c == '_')
                {
                    int j = i + 1; while (j < n && (char.IsLetterOrDigit(s[j]) || s[j] == '_' || s[j] == '$' || s[j] == '@')) j++;
                    var w = s.Substring(i, j - i); i = j;
                    if ((w == "N" || w == "n") && i < n && s[i] == '\'') continue;   // N'...' → '...'
                    l.Add(new T(c == '@' ? K.X : K.W, w)); continue;
                }
                if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1])))
                {
                    int j = i; while (j < n && (char.IsDigit(s[j]) || s[j] == '.')) j++;
                    if (j < n && (s[j] == 'e' || s[j] == 'E') && j + 1 < n && (char.IsDigit(s[j + 1]) || s[j + 1] == '-' || s[j + 1] == '+'))
                    { j += 2; while (j < n && char.IsDigit(s[j])) j++; }
                    l.Add(new T(K.N, s.Substring(i, j - i))); i = j; continue;
                }
                if (i + 1 < n && new[] { "<>", "!=", ">=", "<=", "||", "::", "=>" }.Contains(s.Substring(i, 2))) { l.Add(new T(K.P, s.Substring(i, 2))); i += 2; continue; }
                l.Add(new T(K.P, c.ToString())); i++;
            }
            return l;
        }

        static string Join(IEnumerable<T> ts)
        {
            var sb = new StringBuilder();
            T prev = null;
            foreach (var t in ts)
            {
                if (prev != null && !(t.Is(".") || prev.Is(".") || t.Is(",") || t.Is(")") || prev.Is("(") || (t.Is("(") && prev.K == K.W)))
                    sb.Append(' ');
                sb.Append(t.K == K.W && t.S[0] == '#' ? t.S.TrimStart('#') : t.S);
                prev = t;
            }
            return sb.ToString();
        }

        static int Close(List<T> l, int open)   // index of the ')' matching l[open] == '('
        {
            int d = 0;
            for (int i = open; i < l.Count; i++)
            {
                if (l[i].Is("(")) d++;
                else if (l[i].Is(")") && --d == 0) return i;
            }
            return l.Count - 1;
        }

        static List<List<T>> Args(List<T> l, int open, int close)
        {
            var a = new List<List<T>> { new List<T>() };
            int d = 0;
            for (int i = open + 1; i < close; i++)
            {
                if (l[i].Is("(")) d++; else if (l[i].Is(")")) d--;
                if (d == 0 && l[i].Is(",")) a.Add(new List<T>()); else a[a.Count - 1].Add(l[i]);
            }
            return a;
        }

        static List<T> Lex(string s) => Tokenize(s, new Rewritten());

        // db.dbo.t / dbo.t → t
        static void DropSchemaPrefixes(List<T> l)
        {
            for (int i = 0; i + 2 < l.Count; i++)
                if (l[i].Is("dbo") && l[i + 1].Is(".") && l[i + 2].K == K.W)
                {
                    int from = i;
                    if (i >= 2 && l[i - 1].Is(".") && l[i - 2].K == K.W) from = i - 2;
                    l.RemoveRange(from, i + 2 - from); i = from - 1;
                }
                else if (l[i].K == K.W && l[i + 1].Is(".") && l[i + 2].Is(".") && i + 3 < l.Count && l[i + 3].K == K.W)
                    l.RemoveRange(i, 3);   // db..t
        }

        // if exists (select * from sysobjects where id = object_id('t') ...) drop table t  → drop table if exists t
        static void IfExistsDrop(List<T> l)
        {
            for (int i = 0; i + 2 < l.Count; i++)
            {
                if (!(l[i].Is("if") && l[i + 1].Is("exists") && l[i + 2].Is("("))) continue;
                int c = Close(l, i + 2);
                if (c + 2 < l.Count && l[c + 1].Is("drop") && l[c + 2].Is("table"))
                {
                    l.RemoveRange(i, c - i + 1);
                    l.InsertRange(i + 2, new[] { new T(K.W, "if"), new T(K.W, "exists") });
                }
            }
        }

        // statements of a batch: ';' or a statement keyword at the outer level
        static List<List<T>> Split(List<T> l)
        {
            var res = new List<List<T>>();
            var cur = new List<T>();
            int d = 0; bool waitSelect = false;
            foreach (var t in l)
            {
                if (t.Is("(")) d++; else if (t.Is(")")) d--;
                if (d == 0 && t.Is(";")) { if (cur.Count > 0) res.Add(cur); cur = new List<T>(); continue; }
                if (d == 0 && cur.Count > 0 && t.K == K.W && Starters.Contains(t.S))
                {
                    var p = cur[cur.Count - 1];
                    bool inner = p.Is("(") || p.Is("union") || p.Is("all") || p.Is("except") || p.Is("intersect") || p.Is("as")
                                 || p.Is("on") || p.Is("for") || p.Is(",") || p.Is("insert")
                                 || (t.Is("select") && waitSelect) || (p.Is("table") && cur[0].Is("drop"));
                    if (!inner) { res.Add(cur); cur = new List<T>(); }
                }
                if (cur.Count == 0) waitSelect = t.Is("insert");
                else if (t.Is("select") || t.Is("values")) waitSelect = false;
                cur.Add(t);
            }
            if (cur.Count > 0) res.Add(cur);
            return res;
        }

        static int Find(List<T> l, int from, params string[] words)   // first word at the outer level
        {
            int d = 0;
            for (int i = from; i < l.Count; i++)
            {
                if (l[i].Is("(")) d++; else if (l[i].Is(")")) d--;
                else if (d == 0 && words.Any(l[i].Is)) return i;
            }
            return -1;
        }

        static string Statement(List<T> st, Rewritten r)
        {
            var w0 = st[0];
            if (w0.Is("set") && st.Count > 1 && st[1].Is("nocount")) return "";
            var pre = "";
            // Any statement that starts with an unknown word is taken as a procedure call, at any
            // place in the batch, whereas T-SQL lets EXEC be left out only for the first statement
            // of a batch.
            if (w0.Is("exec") || w0.Is("execute") || (w0.K == K.W && w0.S[0] != '#' && !Keywords.Contains(w0.S) && !(st.Count > 1 && st[1].Is("."))))
            {
                // procedure call: name arg, arg ...  → select * from name(arg, arg ...)
                int at = w0.Is("exec") || w0.Is("execute") ? 1 : 0;
                // The return-value target is skipped, so @rc is never set by the call, unlike
                // T-SQL's EXEC @rc = p.
                if (at < st.Count && st[at].K == K.X && at + 1 < st.Count && st[at + 1].Is("=")) at += 2;   // exec @rc = p
                var name = st[at];
                var args = st.Skip(at + 1).ToList();
                if (args.Count > 0 && args[0].Is("(") && Close(args, 0) == args.Count - 1) { args.RemoveAt(args.Count - 1); args.RemoveAt(0); }
                for (int i = 0; i + 1 < args.Count; i++)
                    if (args[i].K == K.X && args[i + 1].Is("=")) { args[i] = new T(K.W, args[i].S.TrimStart('@')); args[i + 1] = new T(K.P, "=>"); }
                r.Proc = true;
                st = new List<T> { new T(K.W, "select"), new T(K.P, "*"), new T(K.W, "from"), name, new T(K.P, "(") };
                // OUTPUT/OUT markers are dropped, so those arguments are only passed in and get no
                // value back, whereas SQL Server writes output parameters back.
                st.AddRange(args.Where(a => !a.Is("output") && !a.Is("out")));
                st.Add(new T(K.P, ")"));
            }
            else if (w0.Is("delete"))
            {
                if (st.Count > 3 && st[1].K == K.W && st[2].Is(".") && st[3].Is("*")) st.RemoveRange(1, 3);   // DELETE a.* FROM
                if (st.Count > 1 && !st[1].Is("from")) st.Insert(1, new T(K.W, "from"));
                int j = Find(st, 2, "join");
                if (j > 0 && st[j - 1].Is("inner"))
                {
                    int on = Find(st, j, "on"), wh = Find(st, j, "where");
                    var l = new List<T>(st.Take(j - 1)) { new T(K.W, "using") };
                    l.AddRange(st.Skip(j + 1).Take(on - j - 1));
                    l.Add(new T(K.W, "where")); l.Add(new T(K.P, "("));
                    l.AddRange(st.Skip(on + 1).Take((wh < 0 ? st.Count : wh) - on - 1)); l.Add(new T(K.P, ")"));
                    if (wh > 0) { l.Add(new T(K.W, "and")); l.Add(new T(K.P, "(")); l.AddRange(st.Skip(wh + 1)); l.Add(new T(K.P, ")")); }
                    st = l;
                }
            }
            else if (w0.Is("update"))
            {
                int j = Find(st, 1, "join"), set = Find(st, 1, "set");
                if (j > 0 && set > j && st[j - 1].Is("inner"))
                {
                    // Jet: UPDATE a INNER JOIN b ON c SET s WHERE w  → UPDATE a SET s FROM b WHERE c AND w
                    int on = Find(st, j, "on"), wh = Find(st, set, "where");
                    var sets = st.Skip(set + 1).Take((wh < 0 ? st.Count : wh) - set - 1).ToList();
                    for (int i = 0; i + 2 < sets.Count; i++)   // SET a.x = ... → SET x = ...
                        if ((i == 0 || sets[i - 1].Is(",")) && sets[i + 1].Is(".")) sets.RemoveRange(i, 2);
                    var l = new List<T>(st.Take(j - 1)) { new T(K.W, "set") };
                    l.AddRange(sets); l.Add(new T(K.W, "from"));
                    l.AddRange(st.Skip(j + 1).Take(on - j - 1));
                    l.Add(new T(K.W, "where")); l.Add(new T(K.P, "("));
                    l.AddRange(st.Skip(on + 1).Take(set - on - 1)); l.Add(new T(K.P, ")"));
                    if (wh > 0) { l.Add(new T(K.W, "and")); l.Add(new T(K.P, "(")); l.AddRange(st.Skip(wh + 1)); l.Add(new T(K.P, ")")); }
                    st = l;
                }
            }
            else if (w0.Is("create") && st.Count > 2 && st[1].Is("table") && st[2].S[0] == '#')
            {
                // A # name and a ## name both become the same session-local temp table, so a ##
                // table is not visible to other sessions, unlike a SQL Server global temp table. A
                // table that already exists is dropped first rather than raising an error as in
                // SQL Server.
                pre = "drop table if exists " + st[2].S.TrimStart('#') + ";\n";
                st.Insert(1, new T(K.W, "temp"));
            }
            if (w0.Is("select"))
            {
                int into = Find(st, 1, "into");
                if (into > 0 && into + 1 < st.Count && st[into + 1].S[0] == '#')
                {
                    pre = "drop table if exists " + st[into + 1].S.TrimStart('#') + ";\n";
                    st.Insert(into + 1, new T(K.W, "temp"));
                }
            }
            Functions(st);
            return pre + Join(st);
        }

        // expressions: top, convert, cast types, date units, Jet Now/Date()
        static void Functions(List<T> l)
        {
            for (int i = 0; i < l.Count; i++)
            {
                var t = l[i];
                if (t.K != K.W) continue;
                bool call = i + 1 < l.Count && l[i + 1].Is("(");
                if (t.Is("select"))
                {
                    int k = i + 1;
                    if (k < l.Count && (l[k].Is("distinct") || l[k].Is("all"))) k++;
                    if (k + 1 < l.Count && l[k].Is("top"))
                    {
                        int len = 2; string n = l[k + 1].S;
                        if (l[k + 1].Is("(") && k + 3 < l.Count) { n = l[k + 2].S; len = 4; }
                        l.RemoveRange(k, len);
                        int d = 0, e = k;
                        for (; e < l.Count; e++) { if (l[e].Is("(")) d++; else if (l[e].Is(")") && --d < 0) break; }
                        // Only TOP n and TOP (n) are rewritten; PERCENT or WITH TIES after the
                        // number are not translated, as PostgreSQL's limit has no such forms.
                        l.Insert(e, new T(K.W, "limit " + n));
                    }
                }
                else if (t.Is("now") && !(i > 0 && l[i - 1].Is(".")))
                {
                    // This gives the PostgreSQL session's local time, in the session's time zone,
                    // whereas Jet's Now() reads the clock of the machine running it.
                    l[i] = new T(K.W, "localtimestamp");
                    if (call && i + 2 < l.Count && l[i + 2].Is(")")) l.RemoveRange(i + 1, 2);
                }
                else if (t.Is("date") && call && i + 2 < l.Count && l[i + 2].Is(")")) { l[i] = new T(K.W, "current_date"); l.RemoveRange(i + 1, 2); }
                else if (call && (t.Is("datepart") || t.Is("datediff") || t.Is("dateadd") || t.Is("datename")) && i + 2 < l.Count
                         && l[i + 2].K == K.W && Units.TryGetValue(l[i + 2].S, out var u))
                    l[i + 2] = new T(K.S, "'" + u + "'");
                else if (call && t.Is("cast"))
                {
                    int c = Close(l, i + 1), a = -1, d = 0;
                    for (int j = i + 2; j < c; j++) { if (l[j].Is("(")) d++; else if (l[j].Is(")")) d--; else if (d == 0 && l[j].Is("as")) a = j; }
                    if (a > 0 && a + 1 < c && Types.TryGetValue(l[a + 1].S, out var ty)) l[a + 1] = new T(K.W, ty);
                }
                else if (call && t.Is("convert"))
                {
                    int c = Close(l, i + 1);
                    var a = Args(l, i + 1, c);
                    if (a.Count < 2) continue;
                    var ty = a[0].Count > 0 && Types.TryGetValue(a[0][0].S, out var m) ? m + Join(a[0].Skip(1)) : Join(a[0]);
                    var x = Join(a[1]);
                    string fmt = null;
                    // A style is used only when converting to char or varchar and only if Styles
                    // lists it. Otherwise the result is a plain cast in PostgreSQL's default text
                    // form. A style given when converting text to a date is ignored, whereas SQL
                    // Server parses by it.
                    if (a.Count > 2 && int.TryParse(Join(a[2]), out var style) && Styles.TryGetValue(style, out fmt)
                        && Regex.IsMatch(ty, "^(var)?char", RegexOptions.IgnoreCase))
                        x = "to_char(cast(" + x + " as timestamp), '" + fmt + "')";
                    var rep = Lex("cast(" + x + " as " + ty + ")");
                    l.RemoveRange(i, c - i + 1);
                    l.InsertRange(i, rep);
                    i--;   // look again at the new cast (nested rewrites inside x were not yet done)
                }
            }
        }
    }
}
