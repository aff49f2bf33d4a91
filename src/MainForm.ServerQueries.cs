/*
 * Builds query-language strings, sends them to the server's REST query endpoint through
 * RestClientInterface, and turns the JSON replies into combo-box items, grid rows and status-bar
 * messages on this form. RunRelevance is the shared request path, and it reads the server,
 * username and password from the form's controls on every call, so those controls must be filled
 * before GetProperties, GetComputers, GetPropertyRelevance or Login run. GetResults is passed to a
 * QueryThread as a GetResultsDelegate and treats the queryid "ended" as a signal to stop waiting;
 * it reads the shared totalResults and firstRun fields and calls AbortWork once the target and
 * reporting agent counts match. StatusMessage styles the status strip and is what every catch
 * block here reports through. The remaining handlers toggle toolbar state, persist choices with
 * SetSettings and copy the results grid to the clipboard.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using System.Xml;
using System.Data.SQLite;
using System.Xml.XPath;
using System.Net;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms.DataVisualization;


namespace DormeNix
{
    /// <summary>
    /// The Main Form of ElteVia Query Tester. 
    /// 
    /// Load does following:
    ///     * Save and ReLoad the last used login credential from App.Settings
    ///     * Display Query Tester Version Number
    /// 
    /// btnLogin_OnClick does:
    ///     *  Store and Save the login credential 
    ///     * Establish a connection to the server and retrieves rest API version  
    ///     * Execute the GetProperties Method
    /// 
    /// GetProperties() does:
    ///     * Execute a query and get a list of properties to populate the drop-down combo box. This drop-down list is disabled if "Computer Group"
    ///       is selected in the radio button list above. 
    ///       
    /// GetComputers() Does:
    ///     * Find computers with the searched data
    ///     * If "Online in the last field is checked" - add a condition to query to only find computers online in the last x minutes"
    ///     * Display the count of computers
    /// </summary>

    public partial class MainForm : Form
    {
        /// <summary>
        /// Take the result from JSON query and return a string array of results that can be added to the drop-down list 
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private string[] JsonToArray(string data)
        {
            // The reply is parsed dynamically and must carry a top-level "result" array; each
            // element becomes one string in server order, with ToString giving non-string elements
            // as their JSON text.
            dynamic resultObjects = JsonConvert.DeserializeObject(data);
            List<string> listResults = new List<string>();
            foreach (var result in resultObjects.result)
            {
                listResults.Add(result.ToString());
            }
            return listResults.ToArray();
        }
    
        /// <summary>
        /// Takes in the REST requesst string. REST interface return back results - only text, html or json are accepted return formats.
        /// Returns result and error message (if any) 
        /// </summary>
        /// <param name="relevance"></param>
        /// <returns></returns>
        private string[] RunRelevance(string relevance)
        {
            // Server combo items are stored as "server, name" by Login, so everything from the
            // last ", " on is cut off to leave the address; for example "srv, Lab" becomes "srv",
            // while text without ", " is used unchanged.
            string server = comboBoxServer.Text;
            server = server.Contains(", ") ? server.Substring(0, server.LastIndexOf(", ")) : server;

            // The relevance text is URL-encoded so its quotes, ampersands and spaces survive in
            // the query string; output=json asks for the shape that JsonToArray reads.
            string url = server + "/api/query?output=json&relevance=" + WebUtility.UrlEncode(relevance);
            RestClientInterface client = new RestClientInterface(url);
            client.Method = HttpVerb.GET;
            client.PostData = "";
            // Username and password are joined with a colon into the single credential string that
            // MakeRequest takes.
            string results = client.MakeRequest(textBoxUsername.Text + ":" + textBoxPassword.Text);
            // Only the parsed values are returned; any exception from the request or from parsing
            // propagates to the caller's try/catch.
            return JsonToArray(results);
        }

        /// <summary>
        /// Take the XML result of a Query and retrieve the Query Unique ID
        /// </summary>
        /// <param name="results"></param>
        /// <returns></returns>
            
        private string GetQueryID(string results)
        {
            // The reply to a client-query post is loaded as XML, and the text of the first ID
            // element under the root's ClientQuery node is returned; if that element is absent,
            // the indexing or FirstChild access throws.
            XmlDocument resultsXmlDoc = new XmlDocument();
            resultsXmlDoc.LoadXml(results);
            XmlNodeList nodes = resultsXmlDoc.DocumentElement.SelectNodes("/BESAPI/ClientQuery/ID");
            return nodes[0].FirstChild.Value;
        }


        /// <summary>
        /// This is the delegate call that queries the server for the response of the Query ID
        /// </summary>
        /// <param name="queryid"></param>
        
        private void GetResults(string queryid)
        {
            try
            {
                // The "ended" sentinel stops the marquee and re-enables Get Results, so the user
                // can resume polling the same stored queryId.
                if (queryid == "ended")
                {
                    toolStripStatusLabelMessage.Image = null;
                    toolStripProgressBarRunning.Style = ProgressBarStyle.Continuous;
                    toolStripProgressBarRunning.MarqueeAnimationSpeed = 0;
                    toolStripButtonGetResults.Enabled = true;
                    StatusMessage("Done waiting for results. Click \"Get More Results\" to wait further", "info");
                    return;
                }
                // Trailing slashes are trimmed so that joining the server with "/api/..." gives a
                // single slash.
                string server = comboBoxServer.Text.TrimEnd(new char[] { '/' }); 
                // The start offset is the shared totalResults field, so the page requested follows
                // whatever that field holds when this poll runs; count=999999 asks for the
                // remainder in one reply and stats=1 asks for statistics.
                string url = server + "/api/clientqueryresults/" + queryid + "?output=json&stats=1&start=" + totalResults + "&count=999999";
                RestClientInterface client = new RestClientInterface(url);
                client.Method = HttpVerb.GET;
                client.PostData = "";
                string results = client.MakeRequest(textBoxUsername.Text + ":" + textBoxPassword.Text); 
                // JsonToTable consumes the reply before anything else, and Execute is re-enabled
                // only after it returns without throwing.
                JsonToTable(results);
                toolStripButtonExecute.Enabled = true;
                // On the first poll that has any results, with firstRun still set and totalResults
                // above zero, the request URL and the pretty-printed JSON are shown once; clearing
                // firstRun keeps later polls from overwriting them.
                if (firstRun && totalResults > 0)
                {
                    syntaxEditResultsURL.Text = url;
                    syntaxEditResultsJSON.Text = JObject.Parse(results).ToString();
                    firstRun = false;
                }
                // Equal target and reporting counts mean every targeted agent has answered, so the
                // progress UI is reset and AbortWork stops the polling. The test compares text, so
                // "5" matches "5" but not "05".
                if (toolStripTextBoxTargetAgents.Text != null && toolStripTextBoxReportingAgents.Text != null && toolStripTextBoxTargetAgents.Text == toolStripTextBoxReportingAgents.Text)
                {
                    toolStripStatusLabelMessage.Image = null;
                    toolStripProgressBarRunning.Style = ProgressBarStyle.Continuous;
                    toolStripProgressBarRunning.MarqueeAnimationSpeed = 0;
                    toolStripButtonGetResults.Enabled = true;
                    //Stop the requery
                    AbortWork();
                    StatusMessage("All targed agents have responded", "info");
                }
            }
            catch (Exception ex)
            {
                // Failures are only reported on the status bar; nothing is returned to the polling
                // thread.
                StatusMessage("Error in Method GetResults(): " + ex.Message, "error");
            }
        }

        /// <summary>
        /// This is the property initialization method on load 
        /// </summary>
        
        private void GetProperties()
        {
            try
            {
                // The three property queries each return "name^id|label" strings: the part before
                // '|' is name^id, and the part after is the display name with a suffix of
                // (Global), (Custom) or the source analysis name.
                string defaultGlobalSensors = "unique values of (name of it & \"^\" & id of it as string & \"|\" & (name of it & \" (Global)\")) of bes properties whose (analysis flag of it = false and (default flag of it = true or reserved flag of it = true))";
                string customGlobalSensors = "unique values of (name of it & \"^\" & id of it as string & \"|\" & (name of it & \" (Custom)\")) of bes properties whose (analysis flag of it = false and (custom flag of it = true))";
                string analysisProperties = "unique values of (name of it & \"^\" & id of it as string & \"|\" & (name of it & \" (\" & name of source analysis of it & \")\" )) of bes properties whose (analysis flag of it = true and exists best activations of source analysis of it)";
                // Each computer group comes back as five backtick-separated fields: name, id, name
                // with its member count in brackets, Manual or Automatic, and site name.
                string computerGroup = "unique values of (name of it & \"`\" & id of it as string & \"`\" & name of it & \" (\" & number of members of it as string & \")`\" & (if (manual flag of it) then (\"Manual\") else (\"Automatic\")) & \"`\" & name of site of it) of bes computer groups";

                // The selected category picks the query; with no selection (-1) or any index above
                // 3 the default global sensors query is used.
                int index = checkedListBoxProperty.SelectedIndex;
                string Query = "";
                switch (index)
                {
                    case 0: Query = defaultGlobalSensors; break;
                    case 1: Query = customGlobalSensors; break;
                    case 2: Query = analysisProperties; break;
                    case 3: Query = computerGroup; break;
                    default: Query = defaultGlobalSensors; break;
                }

                // The query runs before the combo box or grid is touched, so if it throws, the
                // catch leaves both as they were.
                string[] propertyResults = RunRelevance(Query);
                comboBoxProperty.Items.Clear();
                // Search is disabled here, and nothing in this method enables it again.
                buttonSearch.Enabled = false;

                // Index 3 switches the grid to the group layout: columns 1 and 4 are relabelled
                // and shown, columns 2, 3 and 5 are hidden, and the property, operation and filter
                // controls are disabled because groups need no property search.
                if (index == 3)
                {
                    //Properties for Computer Group Only
                    dataGridViewComputer.Rows.Clear();
                    dataGridViewComputer.Update();
                    dataGridViewComputer.Columns[1].HeaderText = "Group Name";
                    dataGridViewComputer.Columns[4].HeaderText = "Type";
                    dataGridViewComputer.Columns[1].Visible = true;
                    dataGridViewComputer.Columns[2].Visible = false;
                    dataGridViewComputer.Columns[3].Visible = false;
                    dataGridViewComputer.Columns[4].Visible = true;
                    dataGridViewComputer.Columns[5].Visible = false;
                    comboBoxProperty.Enabled = false;
                    comboBoxOperation.Enabled = false;
                    textBoxFilter.Enabled = false;

                    for (int i = 0; i < propertyResults.Length; i++)
                    {
                        string[] groupItem = propertyResults[i].Split(new char[] { '`' });
                        // Cells are filled in this order: 0, labelled name, id, plain name, type,
                        // site. For example "Lab`42`Lab (7)`Manual`Site" gives 0, "Lab (7)", "42",
                        // "Lab", "Manual", "Site". A result with fewer than five fields throws
                        // IndexOutOfRangeException, which is caught below.
                        dataGridViewComputer.Rows.Add(0, groupItem[2], groupItem[1], groupItem[0], groupItem[3], groupItem[4]);
                    }
                    // The count decides the wording: zero gives a warning, one gives the singular,
                    // and anything larger gives the plural with the number.
                    if (propertyResults.Length == 0)
                        StatusMessage("No computer groups found", "warning");
                    else if (propertyResults.Length == 1)
                        StatusMessage("1 computer group found", "info");
                    else
                        StatusMessage(propertyResults.Length.ToString() + " computer groups found", "info");
                }
                else
                {
                    //Properties for Everything else
                    dataGridViewComputer.Columns[1].HeaderText = "Computer Name";
                    // Every other category restores the computer layout: columns 1, 3, 4 and 5 are
                    // shown, column 2 stays hidden, and the search controls are enabled again.
                    dataGridViewComputer.Columns[4].HeaderText = "IP Address";
                    dataGridViewComputer.Columns[1].Visible = true;
                    dataGridViewComputer.Columns[2].Visible = false;
                    dataGridViewComputer.Columns[3].Visible = true;
                    dataGridViewComputer.Columns[4].Visible = true;
                    dataGridViewComputer.Columns[5].Visible = true;
                    comboBoxProperty.Enabled = true;
                    comboBoxOperation.Enabled = true;
                    textBoxFilter.Enabled = true;

                    for (int i = 0; i < propertyResults.Length; i++)
                    {
                        // Each item is an anonymous object whose Text is everything after the
                        // first '|' and whose Value is everything before it; for example "N^X|N
                        // (Global)" gives Text "N (Global)" and Value "N^X". A string without '|'
                        // makes IndexOf return -1 and Substring throw.
                        comboBoxProperty.Items.Add(new { Text = propertyResults[i].Substring(propertyResults[i].IndexOf("|") + 1), Value = propertyResults[i].Substring(0, propertyResults[i].IndexOf("|")) });
                    }

                    // The last saved property, operation and filter text are restored under keys
                    // chosen per category; the default branch reuses the Global keys, and index 3
                    // never reaches this switch.
                    switch (index)
                    {
                        case 0:
                            comboBoxProperty.Text = GetSettings("QueryTester", "PropertyGlobal");
                            comboBoxOperation.Text = GetSettings("QueryTester", "PropertyGlobalOperation");
                            textBoxFilter.Text = GetSettings("QueryTester", "PropertyGlobalSearch");
                            break;
                        case 1:
                            comboBoxProperty.Text = GetSettings("QueryTester", "PropertyCustom");
                            comboBoxOperation.Text = GetSettings("QueryTester", "PropertyCustomOperation");
                            textBoxFilter.Text = GetSettings("QueryTester", "PropertyCustomSearch");
                            break;
                        case 2:
                            comboBoxProperty.Text = GetSettings("QueryTester", "PropertyAnalysis");
                            comboBoxOperation.Text = GetSettings("QueryTester", "PropertyAnalysisOperation");
                            textBoxFilter.Text = GetSettings("QueryTester", "PropertyAnalysisSearch");
                            break;
                        default:
                            comboBoxProperty.Text = GetSettings("QueryTester", "PropertyGlobal");
                            comboBoxOperation.Text = GetSettings("QueryTester", "PropertyGlobalOperation");
                            textBoxFilter.Text = GetSettings("QueryTester", "PropertyGlobalSearch");
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                StatusMessage("Error in Method GetProperties(): " + ex.Message, "error");
            }
        }
        

        /// <summary>
        /// Find the computers that meet the search criteria 
        /// </summary>
        /// 
        private void GetComputers()
        {
            // Nothing is searched for computer groups or when no property is selected; both cases
            // return quietly with no status message.
            if (checkedListBoxProperty.SelectedIndex == 3) //Computer Group
                return;
            if (comboBoxProperty.SelectedItem == null)
                return;
            try
            {
                
                // SelectedItem.ToString() of the anonymous item reads "{ Text = T, Value = N^X }".
                // Taking the text after the first '^' gives "X }", and dropping the last character
                // leaves "X " with a trailing space, which is the id spliced into the relevance
                // below.
                string propertyValue = comboBoxProperty.SelectedItem.ToString();
                propertyValue = propertyValue.Substring(propertyValue.IndexOf("^") + 1);
                propertyValue = propertyValue.Substring(0, propertyValue.Length - 1);

                // This yields a date shaped yyyy-MM-dd, the same shape that DateTime.ParseExact
                // later expects.
                string americanFormat = "(year of it as string & \"-\" & month of it as two digits & \"-\" & day_of_month of it as two digits)";

                string relevanceOnline = "";
                // An empty minutes box counts as 60. For "Last Report Time (Global)" the clause
                // ends in "and " so it can sit inside globalProperty's whose; for any other
                // property it is a complete "whose (...)" applied to the computers in
                // customProperty. For example, with 30 the first form is "(now - last report time
                // of it <= 30 * minute) and ".
                if (checkBoxOnline.Checked)
                {
                    string val = textBoxOnline.Text == "" ? "60" : textBoxOnline.Text;
                    relevanceOnline = comboBoxProperty.SelectedItem.ToString().Contains("Last Report Time (Global)") ? "(now - last report time of it <= " + val + " * minute) and " : "whose (now - last report time of it <= " + val + " * minute)";
                }

                // Each computer becomes six backtick-separated fields: lowercase name, name, id,
                // operating system, local last report time as "yyyy-MM-dd HH:mm:ss", and IP
                // addresses joined with <br>, with "None" wherever a value does not exist.
                string globalLastReportTime = "(if exists name of it then name of it as lowercase else \"None\") & \"`\" & (if exists name of it then name of it else \"None\") & \"`\" & id of it as string & \"`\" & (if exists operating system of it then operating system of it else \"None\") & \"`\" & (if exists last report time of it then (" + americanFormat + " of date (local time zone) of it & \" \" & (two digit hour of it as string & \":\" & two digit minute of it as string & \":\" & two digit second of it as string) of time (local time zone) of it) of last report time of it else \"None\") & \"`\" & (if exists ip address of it then (concatenation(html \"<br>\") of(ip addresses of it as string)) else html \"None\")";
                string customLastReportTime = "(if exists name of it then name of it as lowercase else \"None\") & \"`\" & (if exists name of it then name of it else \"None\") &\"`\" & id of it as string & \"`\" & (if exists operating system of it then operating system of it else \"None\") &\"`\" & (if exists last report time of it then (" + americanFormat + " of date (local time zone) of it &\" \" & (two digit hour of it as string & \":\" & two digit minute of it as string & \":\" & two digit second of it as string) of time (local time zone) of it) of last report time of it else \"None\") &\"`\" & (if exists ip address of it then(concatenation(html \"<br>\") of(ip addresses of it as string)) else html \"None\")";

                // globalProperty filters computers by comparing their formatted last report time
                // string to the lowercased filter text, using the chosen operator as written.
                string globalProperty = "unique values of(it as string) of ((" + globalLastReportTime + ") of it) of bes computers whose ( " + relevanceOnline + " (" + americanFormat + " of date (local time zone) of it & \" \" & (two digit hour of it as string & \":\" & two digit minute of it as string & \":\" & two digit second of it as string) of time (local time zone) of it) of last report time of it as string " + comboBoxOperation.SelectedItem.ToString() + " \"" + textBoxFilter.Text.ToLower() + "\" )";
                // customProperty finds the property whose three id items match the selected id,
                // keeps result values whose lowercase form passes the operator against the filter,
                // and reports the computer that owns each kept value.
                string customProperty = "unique values of(it as string) of ((" + customLastReportTime + ") of item 0 of it) of (computers " + relevanceOnline + " of it, values whose (it as lowercase " + comboBoxOperation.SelectedItem.ToString() + " \"" + textBoxFilter.Text.ToLower() + "\") of it) of results of bes property whose (item 0 of id of it = item 0 of(" + propertyValue + ") and item 1 of id of it = item 1 of (" + propertyValue + ") and item 2 of id of it = item 2 of (" + propertyValue + "))";

                // The relevance is chosen by the same label test that shaped relevanceOnline, so
                // the clause always fits the query it is inserted into.
                string relevance = comboBoxProperty.SelectedItem.ToString().Contains("Last Report Time (Global)") ? globalProperty : customProperty;

                string[] computerResults = RunRelevance(relevance);

                dataGridViewComputer.Rows.Clear();
                dataGridViewComputer.Update();
                // The grid is rebuilt from scratch, so the shared target count and the
                // selected-agent display are reset to zero with it.
                totalTargets = 0;
                textBoxSelectedAgent.Text = "0";
                int row = 0;
                DateTime lastReportTime = new DateTime();
                DateTime nowTime = DateTime.Now;

                for (int i = 0; i < computerResults.Length; i++)
                {
                    
                    string[] items = computerResults[i].Split(new char[] { '`' });
                    // Cell order is 0, name, id, operating system, IP addresses (field 5) and last
                    // report time (field 4); the lowercase name in field 0 is not shown.
                    row = dataGridViewComputer.Rows.Add(0, items[1], items[2], items[3], items[5], items[4]);
                    // ParseExact accepts only "yyyy-MM-dd HH:mm:ss", so a "None" last report time
                    // throws FormatException, filling stops at that row, and the catch reports it.
                    lastReportTime = DateTime.ParseExact(items[4], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

                    TimeSpan timeDiff = nowTime - lastReportTime;

                    // Both thresholds are read from text boxes as whole minutes. For example, with
                    // online 60 and obsolete 1440, a computer last seen 30 minutes ago is shaded
                    // green, one seen 2000 minutes ago is shaded red, and one seen 300 minutes ago
                    // keeps the default colour.
                    if (timeDiff.TotalMinutes <= Convert.ToInt32(textBoxOnline.Text))
                    {
                        dataGridViewComputer.Rows[row].DefaultCellStyle.BackColor = ColorTranslator.FromHtml("#DFF2BF");
                        dataGridViewComputer.Rows[row].DefaultCellStyle.SelectionBackColor = ColorTranslator.FromHtml("#DFF2BF");
                    }
                    else
                    {
                        if (timeDiff.TotalMinutes > Convert.ToInt32(textBoxObsolete.Text))
                        {
                            dataGridViewComputer.Rows[row].DefaultCellStyle.BackColor = ColorTranslator.FromHtml("#FFBABA");
                            dataGridViewComputer.Rows[row].DefaultCellStyle.SelectionBackColor = ColorTranslator.FromHtml("#FFBABA");
                        }
                    }
                }

                // The count decides the wording: zero gives a warning, one gives the singular, and
                // anything larger gives the plural with the number.
                if (computerResults.Length == 0)
                    StatusMessage("No computers found", "warning");
                else if (computerResults.Length == 1)
                    StatusMessage("1 computer found", "info");
                else
                    StatusMessage(computerResults.Length.ToString() + " computers found", "info");

                //Sort the Column based on previous settings
                string sortCol = GetSettings("QueryTester", "CompuptersSortColumn");
                string sortOrd = GetSettings("QueryTester", "CompuptersSortOrder");
                ListSortDirection sortOrder = sortOrd == "Ascending" ? ListSortDirection.Ascending : ListSortDirection.Descending;
                // The saved sort column is stored as a column index; "None" skips sorting, and an
                // absent setting or an index that is not a number throws into the catch.
                if (sortCol !="None")
                    dataGridViewComputer.Sort(dataGridViewComputer.Columns[Convert.ToInt32(sortCol)], sortOrder);
                    
                // The search is saved only when every step above succeeded, because any exception
                // jumps straight to the catch.
                SaveSearch();
            }
            catch (Exception ex)
            {
                StatusMessage("Error in Method GetComputers(): " + ex.Message, "error");
            }
        }

        /// <summary>
        /// Parse and get the string of the property relevance against in the selected content name and insert it into the query to be run
        /// </summary>
        private void GetPropertyRelevance()
        {
            try
            {
                // The id is cut out of the selected item exactly as in GetComputers and shown on
                // the status bar before the request is sent.
                string propertyValue = comboBoxProperty.SelectedItem.ToString();
                propertyValue = propertyValue.Substring(propertyValue.IndexOf("^") + 1);
                propertyValue = propertyValue.Substring(0,propertyValue.Length - 1);
                StatusMessage(propertyValue, "info");

                string relevance = "definition of bes property whose (item 0 of id of it = item 0 of(" + propertyValue + ") and item 1 of id of it = item 1 of (" + propertyValue + ") and item 2 of id of it = item 2 of (" + propertyValue + "))";
                string[] propertyDefinition = RunRelevance(relevance);
                // The first definition returned is placed in the query editor; an empty result
                // makes the index throw, and the catch reports it.
                syntaxEditQuery.Text = propertyDefinition[0];
            }
            catch (Exception ex)
            {
                StatusMessage("Error in Method GetPropertyRelevance(): " + ex.Message, "error");
            }
        }
        
        /// <summary>
        /// Method to login into the ElteVia server by logging in and retrieving the version of the DataStore Inspector 
        /// if the version is >= 9.5, load the remaining of the server information
        /// </summary>
        /// <returns></returns>
        private bool Login()
        {
            /// <summary>
            /// Establish connection to the server
            /// </summary>
            try
            {
                StatusMessage("Connecting to server, please wait...", "info");
                // The version query is the first request, so a wrong address or bad credentials
                // fail here and land in the catch.
                string[] version = RunRelevance("version of datastore inspector as string");
                // Version compares component by component, so "9.5.10" passes while "9.5.2" fails,
                // because its missing revision counts as lower than 44; a version string that is
                // not numeric throws in the constructor.
                Version minimumVersion = new Version("9.5.2.44");
                Version serverVersion = new Version(version[0]);
                int result = serverVersion.CompareTo(minimumVersion);
                if (result >= 0)
                {
                    StatusMessage("Login successful", "success");
                    toolStripStatusLabelVersionInfo.Text = "IBM ElteVia Version: " + version[0];
                    /// Save the login Settings
                    SaveLogin();

                    // After SaveLogin, the server list is rebuilt from the numbered settings
                    // Server1 up to ServerCredToSave, each paired with its Nama entry as "server,
                    // name", the form that RunRelevance strips back to a bare address.
                    comboBoxServer.Items.Clear();
                    for (int i = 1; i <= CredToSave; ++i)
                    {
                        if (GetSettings("QueryTester", "Server" + i) != null)
                        {
                            comboBoxServer.Items.Add(GetSettings("QueryTester", "Server" + i) + ", " + GetSettings("QueryTester", "Nama" + i));
                        }
                    }
                }
                else
                {
                    throw new Exception("ElteVia Query requires version 9.5.2.44 or greater. Connected version is " + version[0]);
                }
                return true;
            }
            catch (Exception ex)
            { 
                // This parse error means the reply was not JSON, most likely an HTML page, which
                // is why the message suggests checking the port.
                if (ex.Message.Contains("Unexpected character encountered while parsing value"))
                {
                    StatusMessage("Login error: You might have reached the ElteVia WebUI server rather than the ElteVia Root Server that provides the Query services. Check port number (e.g. 52311)?", "error");
                }
                else
                {
                    StatusMessage("Login error: " + ex.Message, "error");
                }
                // On any failure the configuration tab is opened so the user can correct the
                // connection details, and false is returned.
                tabControlMain.SelectTab("tabPageConfigurations");
                return false;
            }
        }

        /// <summary>
        /// Whole days, then hours, then minutes are peeled off in turn, and a comma is added only
        /// when an earlier unit was written. For example, 1 day 2 h 5 min 30 s gives "1 day, 2
        /// hours, 5 minutes". Seconds are dropped, and spans under one minute or negative spans
        /// give "".
        /// </summary>
        public string GetReadableTimeSpan(TimeSpan value)
        {
            string s = "";
            int x = (int)value.TotalDays;
            if (x >= 1)
            {
                s = x + " day" + (x > 1 ? "s" : String.Empty);
                value = value.Add(TimeSpan.FromDays(-1 * x));
            }
            int y = (int)value.TotalHours;
            if (y >= 1)
            {
                if (x >= 1)
                {
                    s = s + ", ";
                }
                s = s + y + " hour" + (y > 1 ? "s" : String.Empty);
                value = value.Add(TimeSpan.FromHours(-1 * y));
            }
            int z = (int)value.TotalMinutes;
            if (z >= 1)
            {
                if (y >= 1 || x >= 1)
                {
                    s = s + ", ";
                }
                s = s + z + " minute" + (z > 1 ? "s" : String.Empty);
            }
            return s;
        }

        /// <summary>
        /// This works like GetReadableTimeSpan but also subtracts the minutes and adds a seconds
        /// part; for example 1 h 0 min 5 s gives "1 hour, 5 seconds", and 45 s gives "45 seconds".
        /// </summary>
        public string GetReadableTimeSpanWithSeconds(TimeSpan value)
        {
            string s = "";
            int x = (int)value.TotalDays;
            if (x >= 1)
            {
                s = x + " day" + (x > 1 ? "s" : String.Empty);
                value = value.Add(TimeSpan.FromDays(-1 * x));
            }
            int y = (int)value.TotalHours;
            if (y >= 1)
            {
                if (x >= 1)
                {
                    s = s + ", ";
                }
                s = s + y + " hour" + (y > 1 ? "s" : String.Empty);
                value = value.Add(TimeSpan.FromHours(-1 * y));
            }
            int z = (int)value.TotalMinutes;
            if (z >= 1)
            {
                if (y >= 1 || x >= 1)
                {
                    s = s + ", ";
                }
                s = s + z + " minute" + (z > 1 ? "s" : String.Empty);
                value = value.Add(TimeSpan.FromMinutes(-1 * z));
            }
            int a = (int)value.TotalSeconds;
            if (a >= 1)
            {
                if (y >= 1 || x >= 1 || z >= 1)
                {
                    s = s + ", ";
                }
                s = s + a + " second" + (a > 1 ? "s" : String.Empty);
            }
            return s;
        }

        /// <summary>
        /// The type is matched without regard to case, and unknown types are styled as info. Only
        /// "running" starts the marquee; "clear" removes the icon and background but keeps the
        /// message text and fore colour.
        /// </summary>
        private void StatusMessage(string msg, string type)
        {
            toolStripStatusLabelMessage.Text = msg;
            if (type.ToLower() == "info")
            {
                toolStripStatusLabelMessage.ForeColor = ColorTranslator.FromHtml(BlueColor);
                toolStripStatusLabelMessage.BackColor = ColorTranslator.FromHtml("#BDE5F8");
                toolStripStatusLabelMessage.Image = Properties.Resources.info_16;
            }
            else
            if (type.ToLower() == "success")
            {
                toolStripStatusLabelMessage.ForeColor = ColorTranslator.FromHtml(GreenColor);
                toolStripStatusLabelMessage.BackColor = ColorTranslator.FromHtml("#DFF2BF");
                toolStripStatusLabelMessage.Image = Properties.Resources.success_16;
            }
            else
            if (type.ToLower() == "warning")
            {
                toolStripStatusLabelMessage.ForeColor = ColorTranslator.FromHtml("#9F6000");
                toolStripStatusLabelMessage.BackColor = ColorTranslator.FromHtml(YellowColor);
                toolStripStatusLabelMessage.Image = Properties.Resources.warning_16;
            }
            else
            if (type.ToLower() == "error")
            {
                toolStripStatusLabelMessage.ForeColor = ColorTranslator.FromHtml(RedColor);
                toolStripStatusLabelMessage.BackColor = ColorTranslator.FromHtml("#FFBABA");
                toolStripStatusLabelMessage.Image = Properties.Resources.error_16;
            }
            else
            if (type.ToLower() == "running")
            {
                toolStripStatusLabelMessage.ForeColor = ColorTranslator.FromHtml(BlueColor);
                toolStripStatusLabelMessage.BackColor = ColorTranslator.FromHtml("#BDE5F8");
                toolStripStatusLabelMessage.Image = Properties.Resources.running;
                toolStripProgressBarRunning.Style = ProgressBarStyle.Marquee;
                toolStripProgressBarRunning.MarqueeAnimationSpeed = 200;
            }
            else
            if (type.ToLower() == "clear")
            {
                toolStripStatusLabelMessage.Image = null;
                toolStripStatusLabelMessage.BackColor = System.Drawing.SystemColors.Control;
            }
            else
            {
                toolStripStatusLabelMessage.ForeColor = ColorTranslator.FromHtml(BlueColor);
                toolStripStatusLabelMessage.BackColor = ColorTranslator.FromHtml("#BDE5F8");
                toolStripStatusLabelMessage.Image = Properties.Resources.info_16;
            }
            // The strip is repainted at once, so the message shows even when the UI thread goes
            // straight on into a blocking request.
            statusStripForm.Update();
        }
        private void toolStripButtonExecute_Click(object sender, EventArgs e)
        {
            // Execute only forwards to SendQuery.
            SendQuery();
        }


        /// <summary>
        /// Polling resumes for the stored queryId on a new background thread using the shared poll
        /// interval, increment and iteration settings; the thread is kept in the work field, and as
        /// a background thread it does not keep the process alive on exit.
        /// </summary>
        private void toolStripButtonGetResults_Click(object sender, EventArgs e)
        {
            try
            {
                StatusMessage("Continuing to get data for query ID: " + queryId, "running");
                GetResultsDelegate del = new GetResultsDelegate(GetResults);
                QueryThread q = new QueryThread(this, del, queryId, gPollInterval,gPollIncrement,gPollIteration);
                work = new Thread(new ThreadStart(q.RunProcess));
                work.IsBackground = true;
                work.Start();

                // Disable the UI button
                toolStripButtonGetResults.Enabled = false;
            }
            catch (Exception ex)
            {
                StatusMessage("Error in Method GetResults(): " + ex.Message, "error");
            }
        }

        private void toolStripButtonStop_Click(object sender, EventArgs e)
        {
            // Stop only forwards to AbortWork.
            AbortWork();

        }

        private void toolStripButtonSingle_Click(object sender, EventArgs e)
        {
            // The two buttons act as a pair: the checked one is shown in bold, and the choice is
            // persisted.
            toolStripButtonSingle.Checked = true;
            toolStripButtonMultiple.Checked = false;
            toolStripButtonSingle.Font = new Font("Segoe UI", 9, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            toolStripButtonMultiple.Font = new Font("Segoe UI", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            SetSettings("QueryTester", "ComputersSingleOrMultiple", "Single");
        }

        private void toolStripButtonMultiple_Click(object sender, EventArgs e)
        {
            // This mirrors the Single handler with the roles of the two buttons swapped.
            toolStripButtonSingle.Checked = false;
            toolStripButtonMultiple.Checked = true;
            toolStripButtonMultiple.Font = new Font("Segoe UI", 9, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            toolStripButtonSingle.Font = new Font("Segoe UI", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            SetSettings("QueryTester", "ComputersSingleOrMultiple", "Multiple");
        }

        private void toolStripButtonCount_Click(object sender, EventArgs e)
        {
            // The Count button's checked state decides which grid layout is applied.
            if (toolStripButtonCount.Checked)
            {
                gridForCountResults();
            }
            else
            {
                gridForNormalResults();
            }
        }

        private void CopyAlltoClipboard()
        {
            // Every cell is selected because GetClipboardContent copies only the selection; a null
            // result is reported as no data, and the selection is cleared afterwards in either
            // case.
            dataGridViewResults.SelectAll();
            DataObject dataObj = dataGridViewResults.GetClipboardContent();
            if (dataObj != null)
            {
                Clipboard.SetDataObject(dataObj);
            }
            else
            {
                StatusMessage("No data to export", "warning");
            }
            dataGridViewResults.ClearSelection(); 
        }
    }
}
