// Stand-in for the ElteVia root server, a server that commands other machines and is not rebuilt
// here. It serves the REST calls DormeNix makes on http://127.0.0.1:PORT (port from the first
// argument, default 52311) and answers the relevance forms the program sends from data.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using static RelevanceText.Scan;

namespace ElteViaServer
{
    public class Server
    {
        private readonly JObject data;
        private readonly List<ClientQuery> queries = new List<ClientQuery>();

        private class ClientQuery
        {
            public string Text;
            public List<JToken> Targets;
            public DateTime Sent;
        }

        private Server(JObject data)
        {
            this.data = data;
        }

        public static void Main(string[] args)
        {
            string port = args.Length > 0 ? args[0] : "52311";
            Start("http://127.0.0.1:" + port + "/", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"));
            Console.WriteLine("ElteVia root server stand-in listening on http://127.0.0.1:" + port);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Listens on prefix in the background, answering from the data file.
        /// </summary>
        public static HttpListener Start(string prefix, string dataFile)
        {
            Server server = new Server(JObject.Parse(File.ReadAllText(dataFile)));
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    server.Handle(context);
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        private void Handle(HttpListenerContext context)
        {
            int status = 200;
            string body;
            try
            {
                if (context.Request.Url.AbsolutePath == "/search")
                {
                    context.Response.ContentType = "text/html; charset=utf-8";
                    body = Search(context.Request.QueryString["SearchString"] ?? "");
                }
                else if (!Authorized(context.Request.Headers["Authorization"]))
                {
                    status = 401;
                    body = "Login failed";
                }
                else
                    body = Answer(context.Request);
            }
            catch (ArgumentException ex)
            {
                status = 400;
                body = ex.Message;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = status;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private bool Authorized(string header)
        {
            if (header == null || !header.StartsWith("Basic ")) return false;
            string pair = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6)));
            int colon = pair.IndexOf(':');
            return colon > 0 && data["users"].Any(u => (string)u["name"] == pair.Substring(0, colon) && (string)u["password"] == pair.Substring(colon + 1));
        }

        private string Answer(HttpListenerRequest request)
        {
            if (request.Url.AbsolutePath == "/api/query")
                return JsonConvert.SerializeObject(new { result = Evaluate(request.QueryString["relevance"] ?? "") });
            if (request.Url.AbsolutePath == "/api/clientquery" && request.HttpMethod == "POST")
                return SendClientQuery(new StreamReader(request.InputStream).ReadToEnd());
            Match m = Regex.Match(request.Url.AbsolutePath, @"^/api/clientqueryresults/(\d+)$");
            if (m.Success)
                return ClientQueryResults(int.Parse(m.Groups[1].Value), int.Parse(request.QueryString["start"] ?? "0"), int.Parse(request.QueryString["count"] ?? "999999"));
            throw new ArgumentException("Unknown request " + request.Url.AbsolutePath);
        }

        #region Relevance

        /// <summary>
        /// Evaluates the relevance forms the program sends: the datastore version, the two computer
        /// searches, and "[unique values of] PROJECTION of SOURCE [whose (FILTER)]" over the
        /// properties, computer groups and fixlets (with tasks and analyses) of the data file.
        /// </summary>
        public List<string> Evaluate(string relevance)
        {
            if (relevance == "version of datastore inspector as string")
                return new List<string> { (string)data["version"] };
            if (relevance.Contains(" of bes computers whose ("))
                return SearchComputersByReportTime(relevance);
            if (relevance.Contains(" of results of bes property whose ("))
                return SearchComputersByProperty(relevance);

            Match m = Regex.Match(relevance, @"^(unique values of ?)?(.+?) of (bes properties|bes property|bes computer groups|bes fixlets)( whose \((.*)\))?$");
            if (!m.Success)
                throw new ArgumentException("The relevance is not understood: " + relevance);
            IEnumerable<Dictionary<string, object>> items = Items(m.Groups[3].Value);
            if (m.Groups[4].Success)
                items = items.Where(item => Test(m.Groups[5].Value, item));
            List<string> results = items.Select(item => Value(m.Groups[2].Value, item)).ToList();
            if (m.Groups[1].Success)
                results = results.Distinct().OrderBy(r => r, StringComparer.Ordinal).ToList();
            if (m.Groups[3].Value == "bes property" && results.Count != 1)
                throw new ArgumentException("Singular expression refers to " + (results.Count == 0 ? "nonexistent" : "non-unique") + " object.");
            return results;
        }

        private IEnumerable<Dictionary<string, object>> Items(string source)
        {
            if (source == "bes computer groups")
                return data["groups"].Select(g => new Dictionary<string, object>
                {
                    ["name"] = (string)g["name"],
                    ["id"] = (int)g["id"],
                    ["number of members"] = g["members"].Count(),
                    ["manual flag"] = (bool)g["manual"],
                    ["name of site"] = (string)g["site"],
                });
            if (source == "bes fixlets")
                return data["sites"].SelectMany(s => new[] { "fixlet", "task", "analysis" }.SelectMany(kind => (s[kind == "analysis" ? "analyses" : kind + "s"] ?? new JArray()).Select(f => new Dictionary<string, object>
                {
                    ["name"] = (string)f["name"],
                    ["id"] = (int)f["id"],
                    ["relevance"] = (string)f["relevance"],
                    ["fixlet flag"] = kind == "fixlet",
                    ["task flag"] = kind == "task",
                    ["analysis flag"] = kind == "analysis",
                    ["display name of site"] = (string)s["name"],
                })));
            return data["properties"].Select(p =>
            {
                int[] id = p["id"].Select(i => (int)i).ToArray();
                return new Dictionary<string, object>
                {
                    ["name"] = (string)p["name"],
                    ["id"] = string.Join(", ", id),
                    ["item 0 of id"] = id[0],
                    ["item 1 of id"] = id[1],
                    ["item 2 of id"] = id[2],
                    ["definition"] = (string)p["definition"],
                    ["default flag"] = (bool?)p["default"] ?? false,
                    ["reserved flag"] = (bool?)p["reserved"] ?? false,
                    ["custom flag"] = (bool?)p["custom"] ?? false,
                    ["analysis flag"] = p["analysis"] != null,
                    ["name of source analysis"] = (string)p["analysis"],
                    ["best activations of source analysis"] = (bool?)p["activated"] ?? false,
                    ["display name of site of source analysis"] = (string)p["site"],
                };
            });
        }

        /// <summary>
        /// A projection: a concatenation of "&amp;"-joined strings, attributes "x of it [as string]",
        /// parenthesised parts and "if (c) then (a) else (b)", or a bare (plural) attribute.
        /// </summary>
        private string Value(string expression, Dictionary<string, object> item)
        {
            expression = expression.Trim();
            List<string> parts = Split(expression, " & ");
            if (parts.Count > 1) return string.Concat(parts.Select(p => Value(p, item)));
            if (expression.StartsWith("\"") && expression.EndsWith("\"")) return expression.Substring(1, expression.Length - 2);
            if (Enclosed(expression)) return Value(expression.Substring(1, expression.Length - 2), item);
            Match m = Regex.Match(expression, @"^if \((.*)\) then \((.*)\) else \((.*)\)$");
            if (m.Success) return Value(Test(m.Groups[1].Value, item) ? m.Groups[2].Value : m.Groups[3].Value, item);
            string attribute = Regex.Replace(expression, @"( of it)?( as string)?$", "");
            attribute = string.Join(" ", attribute.Split(' ').Select(w => w == "names" || w == "sites" ? w.TrimEnd('s') : w));
            object value;
            if (!item.TryGetValue(attribute, out value))
                throw new ArgumentException("The operator \"" + attribute + "\" is not defined.");
            return value is bool ? ((bool)value ? "True" : "False") : Convert.ToString(value);
        }

        /// <summary>
        /// A filter: "or" of "and" of parenthesised filters, "exists x of it", "x of it" and
        /// "x of it = value", where value is true, false, a number, a string or "item N of (tuple)".
        /// </summary>
        private bool Test(string filter, Dictionary<string, object> item)
        {
            filter = filter.Trim();
            List<string> any = Split(filter, " or ");
            if (any.Count > 1) return any.Any(f => Test(f, item));
            List<string> all = Split(filter, " and ");
            if (all.Count > 1) return all.All(f => Test(f, item));
            if (Enclosed(filter)) return Test(filter.Substring(1, filter.Length - 2), item);
            if (filter.StartsWith("exists ")) return Value(filter.Substring(7), item) == "True";
            int equals = TopLevel(filter, " = ");
            if (equals < 0) return Value(filter, item) == "True";
            return Value(filter.Substring(0, equals), item) == Literal(filter.Substring(equals + 3).Trim());
        }

        private static string Literal(string value)
        {
            Match m = Regex.Match(value, @"^item (\d+) of ?\((.*)\)$");
            if (m.Success) return Regex.Matches(m.Groups[2].Value, @"\d+")[int.Parse(m.Groups[1].Value)].Value;
            if (value == "true" || value == "false") return value == "true" ? "True" : "False";
            return value.Trim('"');
        }

        #endregion

        #region Client queries

        /// <summary>
        /// Takes the BESAPI ClientQuery XML: QueryText and a Target of ComputerID elements or of
        /// ComputerGroup Name and SiteName; answers with the new query's ID.
        /// </summary>
        private string SendClientQuery(string xml)
        {
            System.Xml.XmlDocument document = new System.Xml.XmlDocument();
            document.LoadXml(xml);
            List<string> ids = document.SelectNodes("/BESAPI/ClientQuery/Target/ComputerID").Cast<System.Xml.XmlNode>().Select(n => n.InnerText.Trim()).ToList();
            foreach (System.Xml.XmlNode group in document.SelectNodes("/BESAPI/ClientQuery/Target/ComputerGroup"))
            {
                JToken found = data["groups"].FirstOrDefault(g => (string)g["name"] == group.SelectSingleNode("Name").InnerText && (string)g["site"] == group.SelectSingleNode("SiteName").InnerText);
                if (found == null) throw new ArgumentException("Computer group not found: " + group.SelectSingleNode("Name").InnerText);
                ids.AddRange(found["members"].Select(id => (string)id));
            }
            ClientQuery query = new ClientQuery
            {
                Text = document.SelectSingleNode("/BESAPI/ClientQuery/QueryText").InnerText,
                Targets = data["computers"].Where(c => ids.Contains((string)c["id"])).ToList(),
                Sent = DateTime.Now,
            };
            int queryId;
            lock (queries)
            {
                queries.Add(query);
                queryId = queries.Count;
            }
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n<BESAPI><ClientQuery><ID>" + queryId + "</ID></ClientQuery></BESAPI>";
        }

        /// <summary>
        /// The rows from start on of what the targets have answered so far. A target answers once
        /// its responseSeconds have passed: one row per value it holds for the property defined by
        /// the query text, or a failure row when no property has that definition. A target that
        /// does not answer client queries never reports.
        /// </summary>
        private string ClientQueryResults(int queryId, int start, int count)
        {
            ClientQuery query;
            lock (queries)
            {
                if (queryId < 1 || queryId > queries.Count) throw new ArgumentException("Client query " + queryId + " not found");
                query = queries[queryId - 1];
            }
            JToken property = data["properties"].FirstOrDefault(p => (string)p["definition"] == query.Text);
            List<JToken> reported = query.Targets
                .Where(c => (bool)c["answers"] && (DateTime.Now - query.Sent).TotalSeconds >= (double)c["responseSeconds"])
                .OrderBy(c => (double)c["responseSeconds"]).ThenBy(c => (int)c["id"]).ToList();
            var rows = reported.SelectMany(c =>
            {
                string[] answers = property == null ? new[] { "The expression could not be evaluated" }
                    : c["values"]?[(string)property["name"]]?.Select(v => (string)v).ToArray() ?? new string[0];
                return answers.Select(answer => new
                {
                    computerID = (int)c["id"],
                    computerName = (string)c["name"],
                    subQueryID = 1,
                    isFailure = property == null ? 1 : 0,
                    result = answer,
                    ResponseTime = (int)((double)c["responseSeconds"] * 1000),
                });
            }).ToList();
            return JsonConvert.SerializeObject(new { totalResults = rows.Count, reportingAgents = reported.Count, results = rows.Skip(start).Take(count) });
        }

        #endregion

        #region Search site

        /// <summary>
        /// The search site's page for a text: a relevance block for each entry whose title or
        /// relevance holds it, ignoring case, with the matches in bold.
        /// </summary>
        private string Search(string text)
        {
            string phrase = text.Trim().Trim('"');
            StringBuilder html = new StringBuilder("<html><head><title>Search</title></head><body><h1>Relevance</h1>");
            int found = 0;
            foreach (JToken entry in data["search"])
            {
                string title = (string)entry["title"], relevance = (string)entry["relevance"], path = WebUtility.HtmlEncode((string)entry["path"]);
                if (phrase == "" || (title.IndexOf(phrase, StringComparison.OrdinalIgnoreCase) < 0 && relevance.IndexOf(phrase, StringComparison.OrdinalIgnoreCase) < 0)) continue;
                string bold = string.Concat(Regex.Split(relevance, "(" + Regex.Escape(phrase) + ")", RegexOptions.IgnoreCase)
                    .Select((part, i) => i % 2 == 1 ? "<b>" + WebUtility.HtmlEncode(part) + "</b>" : WebUtility.HtmlEncode(part)));
                html.Append("<div id=\"relevance\"><a style=\"color: Black;\" href=\"" + path + "\">" + WebUtility.HtmlEncode(title) + "</a>"
                    + "<div class=\"collapsedCode\"><div class=\"relevanceDefault\">" + bold + "</div></div>"
                    + "<input type=\"hidden\" id=\"URL\" value=\"" + path + "\" /></div>");
                found++;
            }
            if (found == 0) html.Append("<p>No relevance found.</p>");
            return html.Append("</body></html>").ToString();
        }

        #endregion

        #region Computers

        private List<string> SearchComputersByReportTime(string relevance)
        {
            Match m = Regex.Match(relevance, @" of last report time of it as string (.+?) ""(.*)"" \)$");
            if (!m.Success) throw new ArgumentException("The relevance is not understood: " + relevance);
            return ComputerRows(Online(relevance).Where(c => Compare(ReportTime(c), m.Groups[1].Value, m.Groups[2].Value)));
        }

        private List<string> SearchComputersByProperty(string relevance)
        {
            Match m = Regex.Match(relevance, @"values whose \(it as lowercase (.+?) ""(.*?)""\) of it\) of results of bes property whose \(item 0 of id of it = item 0 of ?\((.*?)\) and");
            if (!m.Success) throw new ArgumentException("The relevance is not understood: " + relevance);
            string[] id = Regex.Matches(m.Groups[3].Value, @"\d+").Cast<Match>().Select(x => x.Value).ToArray();
            JToken property = data["properties"].FirstOrDefault(p => string.Join(",", p["id"]).Replace(" ", "") == string.Join(",", id));
            if (property == null) throw new ArgumentException("Singular expression refers to nonexistent object.");
            return ComputerRows(Online(relevance).Where(c => c["values"]?[(string)property["name"]] != null
                && c["values"][(string)property["name"]].Any(v => Compare(((string)v).ToLower(), m.Groups[1].Value, m.Groups[2].Value))));
        }

        private IEnumerable<JToken> Online(string relevance)
        {
            Match m = Regex.Match(relevance, @"now - last report time of it <= (\d+) \* minute");
            return data["computers"].Where(c => !m.Success || (int)c["lastReportMinutes"] <= int.Parse(m.Groups[1].Value));
        }

        private static string ReportTime(JToken computer)
        {
            return DateTime.Now.AddMinutes(-(int)computer["lastReportMinutes"]).ToString("yyyy-MM-dd HH:mm:ss");
        }

        private static bool Compare(string value, string operation, string text)
        {
            switch (operation)
            {
                case "contains": return value.Contains(text);
                case "does not contain": return !value.Contains(text);
                case "starts with": return value.StartsWith(text, StringComparison.Ordinal);
                case "ends with": return value.EndsWith(text, StringComparison.Ordinal);
                case "=": return value == text;
                case "!=": return value != text;
            }
            throw new ArgumentException("The operator \"" + operation + "\" is not defined.");
        }

        /// <summary>
        /// Rows as the program asks for them: lowercase name`name`id`OS`last report`IPs joined by "&lt;br&gt;".
        /// </summary>
        private static List<string> ComputerRows(IEnumerable<JToken> computers)
        {
            return computers.Select(c => string.Join("`", ((string)c["name"]).ToLower(), (string)c["name"], (string)c["id"], (string)c["os"], ReportTime(c),
                c["ips"].Any() ? string.Join("<br>", c["ips"].Select(ip => (string)ip)) : "None"))
                .Distinct().OrderBy(r => r, StringComparer.Ordinal).ToList();
        }

        #endregion
    }
}
