// Stand-in for the client's local relevance evaluator (qna), a host program these machines lack.
// "qna -t FILE" evaluates the "q: " line of FILE against a small catalogue of inspectors and
// objects of its own (catalogue.txt) and writes "Q: relevance", one "A: answer" per answer or an
// "E: message", and "T: microseconds", each line ending in "\r\n".
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using static RelevanceText.Scan;

namespace Qna
{
    public class QnaException : Exception
    {
        public QnaException(string message) : base(message) { }
    }

    public class Item
    {
        public string Type;
        public string Key;
        public Dictionary<string, List<string>> Properties = new Dictionary<string, List<string>>();
    }

    public class Value
    {
        public string Type;
        public string Text;
        public Item Item;

        public Value(string type, string text, Item item = null)
        {
            Type = type;
            Text = text;
            Item = item;
        }

        public override string ToString()
        {
            return Item != null ? Item.Key : Text;
        }
    }

    public static class Program
    {
        private static readonly List<string> properties = new List<string>();
        private static readonly List<Item> items = new List<Item>();
        private static readonly string[] comparisons = { " does not contain ", " contains ", " starts with ", " ends with ", " != ", " >= ", " <= ", " = ", " > ", " < " };

        public static int Main(string[] args)
        {
            Load();
            StringBuilder output = new StringBuilder();
            foreach (string line in File.ReadAllLines(args[args.Length - 1]).Where(l => l.StartsWith("q: ")))
            {
                string relevance = line.Substring(3);
                Stopwatch watch = Stopwatch.StartNew();
                output.Append("Q: " + relevance + "\r\n");
                try
                {
                    foreach (Value answer in Evaluate(relevance)) output.Append("A: " + answer + "\r\n");
                }
                catch (QnaException ex)
                {
                    output.Append("E: " + ex.Message + "\r\n");
                }
                output.Append("T: " + watch.ElapsedTicks * 1000000 / Stopwatch.Frequency + "\r\n");
            }
            Console.Out.Write(output.ToString());
            return 0;
        }

        private static void Load()
        {
            using (StreamReader reader = new StreamReader(typeof(Program).Assembly.GetManifestResourceStream("catalogue.txt")))
            {
                Item item = null;
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.StartsWith("#") || line.Trim() == "") continue;
                    if (line.StartsWith("["))
                    {
                        string[] header = line.Trim('[', ']').Split(new[] { '|' }, 2);
                        items.Add(item = new Item { Type = header[0], Key = header[1] });
                    }
                    else if (item == null)
                        properties.Add(line);
                    else
                    {
                        int colon = line.IndexOf(": ");
                        string name = line.Substring(0, colon);
                        if (!item.Properties.ContainsKey(name)) item.Properties[name] = new List<string>();
                        item.Properties[name].Add(line.Substring(colon + 2));
                    }
                }
            }
        }

        /// <summary>
        /// The catalogue queries the program sends, else a relevance over the catalogue's objects.
        /// </summary>
        public static List<Value> Evaluate(string relevance)
        {
            Match m = Regex.Match(relevance, @"^unique values of \(it as string\) of properties returning \(type ""(.+)""\)$");
            if (m.Success) return Strings(properties.Where(p => ResultType(p) == m.Groups[1].Value));
            m = Regex.Match(relevance, @"^unique values of \(it as string\) of properties of type ""(.+)""$");
            if (m.Success) return Strings(properties.Where(p => p.Contains(" of <" + m.Groups[1].Value + ">: ")));
            m = Regex.Match(relevance, @"^unique values of \(\(it as string\) of properties of type ""(.+)""; \(it as string\) of properties of type ""(.+)""\)$");
            if (m.Success) return Strings(properties.Where(p => p.Contains(" of <" + m.Groups[1].Value + ">: ") || p.Contains(" of <" + m.Groups[2].Value + ">: ")));
            if (relevance == "unique values of substrings after \": \" whose (it does not start with \"(\") of (it as string) of properties whose (it as string does not contain \"multiplicity\")")
                return Strings(properties.Where(p => !p.Contains("multiplicity")).Select(ResultType).Where(t => !t.StartsWith("(")));
            return Eval(relevance, null);
        }

        private static string ResultType(string property)
        {
            return property.Substring(property.LastIndexOf(": ") + 2);
        }

        private static List<Value> Strings(IEnumerable<string> strings)
        {
            return strings.Distinct().OrderBy(s => s, StringComparer.Ordinal).Select(s => new Value("string", s)).ToList();
        }

        #region Expressions

        /// <summary>
        /// From the loosest binding: tuples, "|" fallbacks, or/and, comparisons, exists/not, casts
        /// with "as", then chains of properties joined by "of".
        /// </summary>
        private static List<Value> Eval(string expression, Value it)
        {
            string expr = expression.Trim();
            List<string> parts = Split(expr, ",");
            if (parts.Count > 1)
                return new List<Value> { new Value("string", string.Join(", ", parts.Select(p => Single(Eval(p, it))))) };
            int at = TopLevel(expr, " | ");
            if (at >= 0)
            {
                try
                {
                    List<Value> first = Eval(expr.Substring(0, at), it);
                    if (first.Count > 0) return first;
                }
                catch (QnaException) { }
                return Eval(expr.Substring(at + 3), it);
            }
            parts = Split(expr, " or ");
            if (parts.Count > 1) return Bool(parts.Any(p => Truth(p, it)));
            parts = Split(expr, " and ");
            if (parts.Count > 1) return Bool(parts.All(p => Truth(p, it)));
            foreach (string comparison in comparisons)
            {
                at = TopLevel(expr, comparison);
                if (at >= 0) return Bool(Compare(Single(Eval(expr.Substring(0, at), it)), comparison.Trim(), Single(Eval(expr.Substring(at + comparison.Length), it))));
            }
            if (expr.StartsWith("exists "))
            {
                try { return Bool(Eval(expr.Substring(7), it).Count > 0); }
                catch (QnaException ex) when (ex.Message.Contains("nonexistent")) { return Bool(false); }
            }
            if (expr.StartsWith("not ")) return Bool(!Truth(expr.Substring(4), it));
            at = LastTopLevel(expr, " as ");
            if (at >= 0) return Eval(expr.Substring(0, at), it).Select(v => Cast(v, expr.Substring(at + 4).Trim())).ToList();

            List<string> chain = Split(expr, " of ");
            List<Value> values = Primary(chain[chain.Count - 1], it);
            for (int i = chain.Count - 2; i >= 0; i--) values = Apply(chain[i], values);
            return values;
        }

        private static List<Value> Primary(string segment, Value it)
        {
            string seg = segment.Trim();
            int whose = TopLevel(seg, " whose ");
            if (whose >= 0) return Filter(Primary(seg.Substring(0, whose), it), seg.Substring(whose + 7));
            if (seg == "it")
            {
                if (it == null) throw new QnaException("The operator \"it\" is not defined.");
                return new List<Value> { it };
            }
            if (Enclosed(seg)) return Eval(seg.Substring(1, seg.Length - 2), it);
            Value literal = Literal(seg);
            return literal != null ? new List<Value> { literal } : Creation(seg);
        }

        private static List<Value> Apply(string segment, List<Value> values)
        {
            string seg = segment.Trim();
            Match m = Regex.Match(seg, @"^concatenation ""(.*)""$");
            if (m.Success) return new List<Value> { new Value("string", string.Join(m.Groups[1].Value, values)) };
            if (seg == "unique values") return values.GroupBy(v => v.ToString()).Select(g => g.First()).OrderBy(v => v.ToString(), StringComparer.Ordinal).ToList();
            if (seg == "number") return new List<Value> { new Value("integer", values.Count.ToString()) };
            int whose = TopLevel(seg, " whose ");
            if (whose >= 0) return Filter(Apply(seg.Substring(0, whose), values), seg.Substring(whose + 7));
            if (Enclosed(seg)) return values.SelectMany(v => Eval(seg.Substring(1, seg.Length - 2), v)).ToList();
            return values.SelectMany(v => Property(seg, v)).ToList();
        }

        private static List<Value> Filter(List<Value> values, string condition)
        {
            string filter = condition.Trim();
            if (!Enclosed(filter)) throw new QnaException("A whose clause needs its condition in parentheses.");
            return values.Where(v => Truth(filter.Substring(1, filter.Length - 2), v)).ToList();
        }

        /// <summary>
        /// A property of an object: its singular name gives the one value it must have, its plural
        /// all of them.
        /// </summary>
        private static List<Value> Property(string name, Value of)
        {
            foreach (string property in properties)
            {
                Match m = Regex.Match(property, @"^(.+) of <(.+)>: (.+)$");
                if (!m.Success || of.Item == null || (m.Groups[2].Value != of.Item.Type && !(m.Groups[2].Value == "filesystem object" && of.Item.Type == "file"))) continue;
                string singular = m.Groups[1].Value;
                bool plural = name == singular + "s" || name == singular + "es" || (singular.EndsWith("y") && name == singular.Substring(0, singular.Length - 1) + "ies");
                if (name != singular && !plural) continue;
                List<string> texts;
                if (!of.Item.Properties.TryGetValue(singular, out texts)) texts = new List<string>();
                if (!plural && texts.Count != 1)
                    throw new QnaException("Singular expression refers to " + (texts.Count == 0 ? "nonexistent" : "non-unique") + " object.");
                return texts.Select(t => t.StartsWith("@") ? Reference(t.Substring(1)) : new Value(m.Groups[3].Value, t)).ToList();
            }
            throw new QnaException("The operator \"" + name + "\" is not defined.");
        }

        private static Value Reference(string reference)
        {
            string[] parts = reference.Split(new[] { '|' }, 2);
            Item item = items.First(i => i.Type == parts[0] && i.Key == parts[1]);
            return new Value(item.Type, item.Key, item);
        }

        /// <summary>
        /// A creation method: "name" gives every object of its type, "name "x"" the one whose name
        /// is x.
        /// </summary>
        private static List<Value> Creation(string text)
        {
            Match m = Regex.Match(text, @"^(.+?) ""(.*)""$");
            foreach (string property in properties.Where(p => !p.Contains(" of <")))
            {
                string name = property.Substring(0, property.LastIndexOf(": "));
                string type = ResultType(property);
                IEnumerable<Item> found = items.Where(i => i.Type == type);
                if (m.Success && name == m.Groups[1].Value + " <string>")
                {
                    Item item = found.FirstOrDefault(i => string.Equals(i.Key, m.Groups[2].Value, StringComparison.OrdinalIgnoreCase)
                        || (i.Properties.ContainsKey("name") && string.Equals(i.Properties["name"][0], m.Groups[2].Value, StringComparison.OrdinalIgnoreCase)));
                    if (item == null) throw new QnaException("Singular expression refers to nonexistent object.");
                    return new List<Value> { new Value(type, item.Key, item) };
                }
                if (!m.Success && name == text)
                    return found.Select(i => new Value(type, i.Key, i)).ToList();
            }
            throw new QnaException("The operator \"" + text + "\" is not defined.");
        }

        private static Value Literal(string text)
        {
            if (text.Length > 1 && text.StartsWith("\"") && text.EndsWith("\"")) return new Value("string", text.Substring(1, text.Length - 2));
            if (Regex.IsMatch(text, @"^-?\d+$")) return new Value("integer", text);
            if (text == "true" || text == "false" || text == "True" || text == "False") return new Value("boolean", text.ToLower() == "true" ? "True" : "False");
            Match m = Regex.Match(text, @"^(\d+) ?\* ?(second|minute|hour|day|week)$");
            if (m.Success)
            {
                double seconds = new Dictionary<string, double> { ["second"] = 1, ["minute"] = 60, ["hour"] = 3600, ["day"] = 86400, ["week"] = 604800 }[m.Groups[2].Value];
                TimeSpan span = TimeSpan.FromSeconds(seconds * int.Parse(m.Groups[1].Value));
                return new Value("time interval", (span.Days > 0 ? span.Days + (span.Days == 1 ? " day, " : " days, ") : "") + span.ToString(@"hh\:mm\:ss"));
            }
            return null;
        }

        private static Value Cast(Value value, string type)
        {
            switch (type)
            {
                case "string": return new Value("string", value.ToString());
                case "lowercase": return new Value("string", value.ToString().ToLowerInvariant());
                case "time": Time(value.Text); return new Value("time", value.Text);
                case "version": return new Value("version", value.Text);
                case "integer": return new Value("integer", long.Parse(value.Text).ToString());
            }
            throw new QnaException("The operator \"as " + type + "\" is not defined.");
        }

        private static bool Compare(Value left, string operation, Value right)
        {
            string a = left.ToString(), b = right.ToString();
            switch (operation)
            {
                case "contains": return a.Contains(b);
                case "does not contain": return !a.Contains(b);
                case "starts with": return a.StartsWith(b, StringComparison.Ordinal);
                case "ends with": return a.EndsWith(b, StringComparison.Ordinal);
            }
            string type = left.Type != "string" ? left.Type : right.Type;
            int order;
            switch (type)
            {
                case "integer": order = long.Parse(a).CompareTo(long.Parse(b)); break;
                case "version": order = CompareVersions(a, b); break;
                case "time": order = Time(a).CompareTo(Time(b)); break;
                case "time interval": order = Interval(a).CompareTo(Interval(b)); break;
                case "boolean": order = string.Compare(a, b, StringComparison.OrdinalIgnoreCase); break;
                default: order = string.CompareOrdinal(a, b); break;
            }
            switch (operation)
            {
                case "=": return order == 0;
                case "!=": return order != 0;
                case ">": return order > 0;
                case ">=": return order >= 0;
                case "<": return order < 0;
                default: return order <= 0;
            }
        }

        private static int CompareVersions(string a, string b)
        {
            long[] x = a.Split('.').Select(long.Parse).ToArray(), y = b.Split('.').Select(long.Parse).ToArray();
            for (int i = 0; i < Math.Max(x.Length, y.Length); i++)
            {
                int order = (i < x.Length ? x[i] : 0).CompareTo(i < y.Length ? y[i] : 0);
                if (order != 0) return order;
            }
            return 0;
        }

        /// <summary>
        /// A time as relevance writes it, e.g. "Sat, 12 Dec 2026 08:15:00 +0000".
        /// </summary>
        private static DateTimeOffset Time(string text)
        {
            DateTimeOffset time;
            if (!DateTimeOffset.TryParseExact(Regex.Replace(text, @"([+-]\d\d)(\d\d)$", "$1:$2"), "ddd, dd MMM yyyy HH:mm:ss zzz", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
                throw new QnaException("\"" + text + "\" is not a time.");
            return time;
        }

        private static TimeSpan Interval(string text)
        {
            Match m = Regex.Match(text, @"^(?:(\d+) days?, )?(\d+):(\d\d):(\d\d)$");
            if (!m.Success) throw new QnaException("\"" + text + "\" is not a time interval.");
            return new TimeSpan(m.Groups[1].Success ? int.Parse(m.Groups[1].Value) : 0, int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value), int.Parse(m.Groups[4].Value));
        }

        private static bool Truth(string expression, Value it)
        {
            Value value = Single(Eval(expression, it));
            if (value.Type != "boolean") throw new QnaException("A boolean expression is required.");
            return value.Text == "True";
        }

        private static List<Value> Bool(bool value)
        {
            return new List<Value> { new Value("boolean", value ? "True" : "False") };
        }

        private static Value Single(List<Value> values)
        {
            if (values.Count != 1) throw new QnaException("Singular expression refers to " + (values.Count == 0 ? "nonexistent" : "non-unique") + " object.");
            return values[0];
        }

        #endregion
    }
}
