/*
 * Builds and sends a client query to the server's /api/clientquery REST endpoint, then hands
 * result polling to a background thread. SendQuery first calls AbortWork to stop any earlier
 * polling thread and reset the toolbar. It then clears the grid, chart and counters, reads the
 * poll settings, and builds an XML ClientQuery body aimed at the checked computers. It posts that
 * body with the entered credentials and logs the query through InsertHistory. Finally it starts a
 * QueryThread that calls back into GetResults, while the FindRow overloads locate grid rows by
 * computer ID when results are added or updated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Drawing;
using System.Linq;
using System.Net; // needed for ServicePointManager
using System.Net.Sockets;
using System.Net.Security;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using QWhale.Syntax;
using System.Data;
using Newtonsoft.Json;
using System.Data.Entity.Design.PluralizationServices;
using System.Xml.XPath;

namespace DormeNix
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Background thread that runs QueryThread.RunProcess for the current query. SendQuery
        /// replaces it on each run, and AbortWork aborts it whenever it is set.
        /// </summary>
        Thread work;

        /// <summary>
        /// Holds the ID parsed from the server response by GetQueryID. It is passed to QueryThread
        /// and also converted with Convert.ToInt32 for the history row, so a non-numeric ID throws
        /// and lands in SendQuery's catch.
        /// </summary>
        public string queryId { get; set; }
        /// <summary>
        /// SendQuery sets this and totalResults to 0 and clears their toolbar boxes before each
        /// query is sent.
        /// </summary>
        public int reportingAgents { get; set; }
        public int totalResults { get; set; }
        /// <summary>
        /// Shown in the target agents box right after the request, formatted with dot thousands
        /// separators.
        /// </summary>
        public int totalTargets { get; set; }

        /// <summary>
        /// Replaced with a new empty list at the start of every SendQuery, so items from a previous
        /// query never carry over.
        /// </summary>
        public List<string> resultItems;
        /// <summary>
        /// These three poll values are parsed from the configuration text boxes on each SendQuery
        /// and passed unchanged to the QueryThread constructor.
        /// </summary>
        public int gPollInterval;
        public int gPollIncrement;
        public int gPollIteration;

        /// <summary>
        /// Its schema is rebuilt on every query with six text columns: ComputerID, ComputerName,
        /// Result, ResponseTime, IsFailure and SubQueryID.
        /// </summary>
        private DataTable ResultsDataTable = new DataTable();
        /// <summary>
        /// Rebuilt per query with a text UniqueResults column and an Int32 Count column. The typed
        /// column lets counts be handled as integers rather than strings.
        /// </summary>
        private DataTable ChartDataTable = new DataTable();
        HiResTimer hrt = new HiResTimer();

        /// <summary>
        /// InsertHistory opens and closes this connection around each insert, so it must be
        /// assigned and closed before that call.
        /// </summary>
        public SQLiteConnection m_dbConnection;

        private string SearchOnlineHint = "e.g. \"main processor\" or cpu";

        public int CredToSave = 10;

        public int MaxResultsToConcat = 10;

        public int maxChartLabel = 100;

        public string GreenColor = "#4F8A10"; // green
        public string RedColor = "#D8000C"; // red
        public string YellowColor = "#FEEFB3";
        public string BlueColor = "#00529B";

        public TreeNode AllowedCheckNode, AllowedCheckNodeParent;
        public string NodeMap;
        /// <summary>
        /// Used only as the initial capacity of NewNodeMap below. The builder can still grow past
        /// it.
        /// </summary>
        private const int MAPSIZE = 128;
        /// <summary>
        /// English pluralizer. The constructor adds fixed singular/plural pairs to it before any
        /// use.
        /// </summary>
        public PluralizationService PluralizeService = PluralizationService.CreateService(System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));

        public bool firstRun { get; set; }
        public bool StopTreeViewRecursive = false;

        public bool UncheckingWMI = false;

        public StringBuilder NewNodeMap = new StringBuilder(MAPSIZE);

        // from properties we will not register
        private ArrayList ExcludedProps = new ArrayList()
        {
            "virtualizer of",
            "product type of",
            "base priority of",
            "media type of",
            "connection status",
            "port mappings of",
            "file content of",
            "xml document of",
            "sqlite database of",
            "activity history of",
            "active directory user of",
            "logged on user of",
            "winrt packages of",
            "adapter of",
            "user key of",
            "driver key of",
            "content of",
            "variables of <file>"
        };

        /// <summary>
        /// These four fonts are created in the constructor after InitializeComponent.
        /// </summary>
        private Font customFontCommon;
        private Font customFontGroupBox;
        private Font customFontTabPage;
        private Font customFontSyntaxEdit;

        private IContainer components = null;

        private QWhale.Syntax.Parser parserBES;
        private MenuStrip menuStripForm;
        private ToolStripMenuItem toolStripMenuItemFile;
        private ToolStripMenuItem executeToolStripMenuItem;
        private ToolStripMenuItem stopToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private StatusStrip statusStripForm;
        private ToolStripStatusLabel toolStripStatusLabelMessage;
        private ToolStripStatusLabel toolStripStatusLabelVersionInfo;
        private ToolStripStatusLabel toolStripStatusLabelHolder;
        private ToolStripProgressBar toolStripProgressBarRunning;
        private QWhale.Syntax.XmlParser xmlParser1;
        private QWhale.Syntax.Parser parserJSON;
        private QWhale.Syntax.Parser parserURL;
        private ImageList imageListTabs;
        private QWhale.Syntax.Parser parserQNAResults;
        private ImageList TreeViewIL;
        private TabPage tabPageConfigurations;
        private GroupBox groupBoxChartSetting;
        private Button buttonChartDefault;
        private Label label6;
        private TextBox textBoxChartTop10;
        private GroupBox groupBoxDataPollSettings;
        private Button buttonPollDefault;
        private TextBox textBoxPollInterval;
        private Label labelPollInfo;
        private TextBox textBoxPollIteration;
        private TextBox textBoxPollIncrement;
        private Label label8;
        private Label label7;
        private Label label5;
        private GroupBox groupBoxComputerSearchSetting;
        private CheckBox checkBoxOnline;
        private Button buttonSearchDefault;
        private Label labelOnline;
        private Label labelObsoleteInfo;
        private TextBox textBoxOnline;
        private Label labelOnlineInfo;
        private TextBox textBoxObsolete;
        private Label labelObsolete;
        private GroupBox groupBoxCredentials;
        private CheckBox checkBoxRememberCred;
        private Button buttonDeleteCred;
        private ComboBox comboBoxServer;
        private Button buttonLogin;
        private Label label4;
        private TextBox textBoxPassword;
        private TextBox textBoxUsername;
        private Label label1;
        private Label label2;
        private Label label3;
        private TabPage tabPageHistory;
        private SplitContainer splitContainerHistoryMain;
        private GroupBox groupBoxHistoryMain;
        private DataGridView dataGridViewHistory;
        private GroupBox groupBoxHistoryDetail;
        private SplitContainer splitContainerHistoryBottom;
        private QWhale.Editor.SyntaxEdit syntaxEditHistoryRelevance;
        private DataGridView dataGridViewHistoryDetail;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonCreateHistoryTable;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButtonRefreshHistory;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStrip miniToolStrip;
        private TabPage tabPageLastQuery;
        private SplitContainer splitContainerQueryLeftRight;
        private SplitContainer splitContainerRequestTopBottom;
        private GroupBox groupBoxQueryURL;
        private QWhale.Editor.SyntaxEdit syntaxEditQueryURL;
        private GroupBox groupBoxQueryXML;
        private QWhale.Editor.SyntaxEdit syntaxEditXMLQuery;
        private SplitContainer splitContainerResponseTopBottom;
        private GroupBox groupBoxResultsURL;
        private QWhale.Editor.SyntaxEdit syntaxEditResultsURL;
        private GroupBox groupBoxResultsJSON;
        private QWhale.Editor.SyntaxEdit syntaxEditResultsJSON;
        private TabPage tabPageReference;
        private GroupBox groupBoxInspectorReference;
        private SplitContainer splitContainerInspectorReference;
        private DataGridView dataGridViewCreation;
        private DataGridViewTextBoxColumn CreationMethods;
        private ComboBox comboBoxReference;
        private DataGridView dataGridViewProperty;
        private DataGridViewTextBoxColumn InspectorProperties;
        private TabPage tabPageBuilder;
        private ToolStrip toolStripQueryBuilder;
        private ToolStripButton buttonBuild;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripButton buttonExecuteLocal;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripButton toolStripButtonCopyRelFromBuild;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripButton toolStripButtonWrap;
        private SplitContainer splitContainerLeftBuild;
        private SplitContainer splitContainerInspectorAndFilter;
        private GroupBox groupBoxSelectInspector;
        private TableLayoutPanel tableLayoutPanel4;
        private Label label10;
        private MyTreeView treeViewProperty;
        private Button buttonSelectAllProps;
        private Label label11;
        private Label labelCreationValue;
        private Button buttonUnselectAllProps;
        private ComboBox comboBoxInspector;
        private ComboBox comboBoxCreation;
        private TextBox textBoxCreationValue;
        private GroupBox groupBoxAddFilter;
        private TableLayoutPanel tableLayoutPanel5;
        private ComboBox comboBoxFilterProperty;
        private Label labelDatatype;
        private ComboBox comboBoxFilterOperator;
        private DateTimePicker dateTimePickerTime;
        private Panel panelMultipleControl;
        private ComboBox comboBoxTrueFalse;
        private DateTimePicker dateTimePickerDate;
        private ComboBox comboBoxTimeInterval;
        private TextBox textBoxFilterValue;
        private TextBox textBoxTimeInterval;
        private DataGridView dataGridViewFilter;
        private DataGridViewTextBoxColumn Property;
        private DataGridViewTextBoxColumn Operator;
        private DataGridViewTextBoxColumn FilterValue;
        private DataGridViewTextBoxColumn DataType;
        private Button buttonAddFilter;
        private Button buttonClearAll;
        private Button buttonClearSelected;
        private Label labelFilter;
        private ComboBox comboBoxAndOr;
        private SplitContainer splitContainerRightRel;
        private GroupBox groupBoxRelevance;
        private QWhale.Editor.SyntaxEdit syntaxEditBuilder;
        private GroupBox groupBoxLocalQNAResult;
        private TableLayoutPanel tableLayoutPanel6;
        private QWhale.Editor.SyntaxEdit syntaxEditAnswer;
        private Label label1RowsReturned;
        private TextBox textBoxEvaluationTime;
        private Label label1QNAEvaluationTime;
        private TextBox textBoxRowsReturned;
        private TabPage tabPageRelevance;
        private GroupBox groupBoxFindRelevance;
        private TableLayoutPanel tableLayoutPanel2;
        private Label label9;
        private QWhale.Editor.SyntaxEdit syntaxEditRelevanceSource;
        private ComboBox comboBoxFixlet;
        private ComboBox comboBoxRelevanceSource;
        private Label labelSite;
        private ComboBox comboBoxSite;
        private Label label12;
        private Label labelItem;
        private ToolStrip toolStripFindRelevance;
        private ToolStripButton toolStripButtonCopyRelevance;
        private ToolStripSeparator toolStripSeparator1;
        private TabPage tabPageQuery;
        private ToolStrip toolStripQuery;
        private ToolStripButton toolStripButtonExecute;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton toolStripButtonGetResults;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripButtonStop;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton toolStripButtonSingle;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton toolStripButtonMultiple;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton toolStripButtonCount;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripButton toolStripButtonIndent;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripTextBox toolStripTextBoxTotalResults;
        private ToolStripLabel toolStripLabelTotalResults;
        private ToolStripTextBox toolStripTextBoxReportingAgents;
        private ToolStripLabel toolStripLabelReportAgents;
        private ToolStripTextBox toolStripTextBoxTargetAgents;
        private ToolStripLabel toolStripLabelTargetAgents;
        private SplitContainer splitContainerBigLeftRight;
        private GroupBox groupBoxSearchComputers;
        private Panel panelLeft;
        private TableLayoutPanel tableLayoutPanel3;
        private DataGridView dataGridViewComputer;
        private DataGridViewCheckBoxColumn SelectChk;
        private DataGridViewTextBoxColumn ComputerName2;
        private DataGridViewTextBoxColumn ComputerID2;
        private DataGridViewTextBoxColumn OS;
        private DataGridViewTextBoxColumn IP;
        private DataGridViewTextBoxColumn LastReportTime;
        private CheckedListBox checkedListBoxProperty;
        private ComboBox comboBoxProperty;
        private ComboBox comboBoxOperation;
        private TextBox textBoxFilter;
        private Button buttonUnselectAll;
        private TextBox textBoxSelectedAgent;
        private Button buttonSelectAll;
        private Button buttonSearch;
        private SplitContainer splitContainerSmallTopDown;
        private GroupBox groupBoxQueryStatement;
        private QWhale.Editor.SyntaxEdit syntaxEditQuery;
        private SplitContainer splitContainerResultsPanel;
        private GroupBox groupBoxChart;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartTop10;
        private GroupBox groupBoxResults;
        private DataGridView dataGridViewResults;
        private TabControl tabControlMain;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel8;
        private TableLayoutPanel tableLayoutPanel9;
        private TableLayoutPanel tableLayoutPanel7;
        private TabPage tabPageSearchElteViaMe;
        private Button buttonSearchRelevance;
        private TextBox textBoxSearchRelevance;
        private GroupBox groupBoxSearchRelevance;
        private QWhale.Editor.SyntaxEdit syntaxEditSearchRelevanceAnswer;
        private QWhale.Editor.SyntaxEdit syntaxEditSearchRelevance;
        private DataGridView dataGridViewSearchRelevance;
        private Label labelRelevanceFound;
        private TextBox textBoxRelevanceFound;
        private SplitContainer splitContainerSearchRelevanceMain;
        private TableLayoutPanel tableLayoutPanelSearchRelevance;
        private SplitContainer splitContainerSearchRelevanceBottom;
        private GroupBox groupBoxSearchRelevanceQuestion;
        private ToolStrip toolStrip2;
        private ToolStripButton toolStripButtonSearchRelevanceExecuteLocal;
        private ToolStripButton toolStripButtonSearchRelevanceCopy;
        private GroupBox groupBoxSearchRelevanceAnswer;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripTextBox toolStripTextBoxSearchRelevanceEvalTime;
        private ToolStripLabel toolStripLabel2;
        private ToolStripTextBox toolStripTextBoxSearchRelevanceRowsReturned;
        private ToolStripLabel toolStripLabel1;
        private DataGridViewLinkColumn Description;
        private DataGridViewTextBoxColumn Relevance;
        private DataGridViewTextBoxColumn Link;
        private ToolStripDropDownButton toolStripDropDownButton1;
        private ToolStripMenuItem exportToExcelToolStripMenuItem;
        private ToolStripMenuItem exportToCSVToolStripMenuItem;
        private OpenFileDialog openFileDialogCSV;

        /// <summary>
        /// Sets up designer controls, process-wide TLS options, pluralization overrides, tree view
        /// layout and fonts.
        /// </summary>
        public MainForm()
        {
            // Must run first: the lines below read and change treeViewProperty and TreeViewIL,
            // which the designer code creates.
            InitializeComponent();

            // ServicePointManager settings apply to the whole process, so every later web request,
            // including the REST client's, may negotiate any of these four protocols.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // The service is cast to its custom-mapping interface so explicit pairs can be
            // registered. The cast uses as, so the AddWord calls rely on the English service
            // exposing that interface.
            ICustomPluralizationMapping mapping = PluralizeService as ICustomPluralizationMapping;
            // Each pair maps a word to itself plus "s". For example, pluralizing "status" yields
            // "statuss" instead of the result of the default English rules.
            mapping.AddWord("temporary", "temporarys");
            mapping.AddWord("readonly", "readonlys");
            mapping.AddWord("location information", "location informations");
            mapping.AddWord("status", "statuss");
            mapping.AddWord("file_supports_encryption", "file_supports_encryptions");
            mapping.AddWord("fs_case_is_preserved", "fs_case_is_preserveds");
            mapping.AddWord("fs_case_sensitive", "fs_case_sensitives");
            mapping.AddWord("fs_file_compression", "fs_file_compressions");
            mapping.AddWord("fs_unicode_stored_on_disk", "fs_unicode_stored_on_disks");
            mapping.AddWord("fs_vol_is_compressed", "fs_vol_is_compresseds");
            mapping.AddWord("enabled", "enableds");

            // Gives the property tree its icons and keeps the selected node highlighted when focus
            // moves. It also adds 3 pixels to both row height and indent.
            treeViewProperty.ImageList = TreeViewIL;
            treeViewProperty.HideSelection = false;
            treeViewProperty.ItemHeight = treeViewProperty.ItemHeight + 3;
            treeViewProperty.Indent = treeViewProperty.Indent + 3;

            customFontCommon = new Font("Segoe UI", 9f, FontStyle.Regular);
            customFontGroupBox = new Font("Segoe UI", 9f, FontStyle.Bold);
            customFontTabPage = new Font("Segoe UI", 12f, FontStyle.Regular);
            customFontSyntaxEdit = new Font("Consolas", 10f, FontStyle.Regular);
        }

        // Using this method to overcome the lock up issue when doing relevance test in a separate thread
        private void AbortWork()
        {
            // Only a running thread is aborted, but the UI reset below runs every time. Calling
            // this with no thread therefore just restores idle toolbar and progress-bar state.
            if (work != null) work.Abort();
            // Execute and Get Results become available again, and the status reads "Stopped".
            // SendQuery overwrites that message right away with its own status or warning.
            toolStripButtonExecute.Enabled = true;
            StatusMessage("Stopped", "success");
            toolStripStatusLabelMessage.Image = null;
            // A Continuous style with marquee speed 0 stops the progress animation that signals a
            // running query.
            toolStripProgressBarRunning.Style = ProgressBarStyle.Continuous;
            toolStripProgressBarRunning.MarqueeAnimationSpeed = 0;
            toolStripButtonGetResults.Enabled = true;
        }

        /// <summary>
        /// Full send sequence: reset, validate, build XML, POST, record history, then start
        /// polling. Every exception is caught and shown in the status bar, so a failed send leaves
        /// the UI in the state AbortWork set.
        /// </summary>
        private void SendQuery()
        {
            try
            {
                // Runs before validation, so even a rejected query stops the previous polling
                // thread and clears the previous results.
                AbortWork();
                // The DataSource is detached first because a data-bound DataGridView does not
                // allow Rows.Clear. Only an unbound grid can be emptied this way.
                dataGridViewResults.DataSource = null;
                dataGridViewResults.Rows.Clear();
                dataGridViewResults.Update();
                toolStripTextBoxReportingAgents.Clear();
                toolStripTextBoxTotalResults.Clear();
                reportingAgents = 0;
                totalResults = 0;
                resultItems = new List<string>();
                // The chart gets a placeholder title until new data arrives.
                chartTop10.Series.Clear();
                chartTop10.Titles.Clear();
                chartTop10.Titles.Add("Chart will be displayed when there is data");
                // Validation comes after the reset, so a warning leaves an empty grid and chart.
                // The agent check compares the text exactly to "0"; any other text, including
                // empty, passes.
                if (syntaxEditQuery.Text == "")
                {
                    StatusMessage("There is no Relevance statement entered", "warning");
                    return;
                }
                else if (textBoxSelectedAgent.Text == "0")
                {
                    StatusMessage("Please target at least one computer", "warning");
                    return;
                }

                // Clear removes the rows, and Columns.Clear drops the old schema, so both tables
                // start fresh for this query.
                ChartDataTable.Clear();
                ChartDataTable.Columns.Clear();
                ChartDataTable.Columns.Add("UniqueResults");
                ChartDataTable.Columns.Add("Count", Type.GetType("System.Int32"));

                ResultsDataTable.Clear();
                ResultsDataTable.Columns.Clear();
                ResultsDataTable.Columns.Add("ComputerID");
                ResultsDataTable.Columns.Add("ComputerName");
                ResultsDataTable.Columns.Add("Result");
                ResultsDataTable.Columns.Add("ResponseTime");
                ResultsDataTable.Columns.Add("IsFailure");
                ResultsDataTable.Columns.Add("SubQueryID");

                // An empty poll box is given its default (interval 3, increment 1, iteration 10),
                // and that default is written back into the box so the user sees the value in
                // effect.
                if (textBoxPollInterval.Text == "" | textBoxPollInterval.Text == null) textBoxPollInterval.Text = "3";
                if (textBoxPollIncrement.Text == "" | textBoxPollIncrement.Text == null) textBoxPollIncrement.Text = "1";
                if (textBoxPollIteration.Text == "" | textBoxPollIteration.Text == null) textBoxPollIteration.Text = "10";

                // Convert.ToInt32 throws FormatException on non-numeric text. The outer catch then
                // reports it and the query is never posted.
                gPollInterval = Convert.ToInt32(textBoxPollInterval.Text);
                gPollIncrement = Convert.ToInt32(textBoxPollIncrement.Text);
                gPollIteration = Convert.ToInt32(textBoxPollIteration.Text);

                // Set before the polling thread starts, so the first GetResults callback sees it
                // as true.
                firstRun = true;

                string targetItems = "";

                // Every grid row is scanned; only rows whose first cell converts to true are
                // targeted. Convert.ToBoolean on a null cell value gives false, so never-touched
                // rows are skipped.
                for (int z = 0; z < dataGridViewComputer.Rows.Count; z++)
                {
                    DataGridViewCheckBoxCell chkbox = dataGridViewComputer.Rows[z].Cells[0] as DataGridViewCheckBoxCell;

                    if (Convert.ToBoolean(chkbox.Value))
                    {
                        // When item index 3 of the property list is selected, targets are computer
                        // groups built from cells 3 and 5. Otherwise each row adds a ComputerID
                        // element from cell 2. For example, two checked rows with IDs 101 and 102
                        // produce two ComputerID lines.
                        if (checkedListBoxProperty.SelectedIndex == 3)
                            targetItems = targetItems + "\t\t\t<ComputerGroup>\r\n\t\t\t\t<Name>" + dataGridViewComputer.Rows[z].Cells[3].Value + "</Name><SiteName>" + dataGridViewComputer.Rows[z].Cells[5].Value + "</SiteName>\r\n\t\t\t</ComputerGroup>\r\n";
                        else
                            targetItems = targetItems + "\t\t\t<ComputerID>" + dataGridViewComputer.Rows[z].Cells[2].Value + "</ComputerID>\r\n";
                    }
                }

                // The target lines are wrapped in a Target element. If no row is checked, the
                // element is sent empty.
                string target = "\t\t<Target>\r\n" + targetItems + "\t\t</Target>\r\n";

                // TrimEnd removes any trailing slashes before the path is appended, so the server
                // text works with or without one and never yields a double slash.
                string url = comboBoxServer.Text.TrimEnd('/') + "/api/clientquery";
                // Request template: ApplicabilityRelevance is fixed to true, and $query$ is a
                // placeholder replaced two lines below.
                string xml = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>\r\n<BESAPI xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:noNamespaceSchemaLocation=\"BESAPI.xsd\">\r\n\t<ClientQuery>\r\n\t\t<ApplicabilityRelevance>true</ApplicabilityRelevance>\r\n\t\t<QueryText>$query$</QueryText>\r\n" + target + "\t</ClientQuery>\r\n</BESAPI>\r\n";

                RestClientInterface myRest = new RestClientInterface(url);
                myRest.Method = HttpVerb.POST;
                // SecurityElement.Escape turns <, >, &, " and ' into XML entities. For example,
                // the relevance x < 3 is embedded as x &lt; 3 and the XML stays well-formed.
                xml = xml.Replace("$query$", System.Security.SecurityElement.Escape(syntaxEditQuery.Text));
                myRest.PostData = xml; 

                // Username and password are passed to MakeRequest joined by a colon. The raw
                // response text is kept for GetQueryID.
                string response = myRest.MakeRequest(textBoxUsername.Text + ":" + textBoxPassword.Text);

                // The id-ID culture uses a dot as its group separator, so "#,##0" shows 12345 as
                // "12.345".
                toolStripTextBoxTargetAgents.Text = string.Format(System.Globalization.CultureInfo.GetCultureInfo("id-ID"), "{0:#,##0}", totalTargets);

                // The parsed ID is shown with the "running" status style while polling proceeds.
                queryId = GetQueryID(response);
                StatusMessage("Query ID: " + queryId, "running");

                // History is written with zero agents and zero results, since nothing has been
                // collected yet. The "u" format gives a sortable yyyy-MM-dd HH:mm:ssZ string.
                InsertHistory(comboBoxServer.Text, textBoxUsername.Text, Convert.ToInt32(queryId), syntaxEditQuery.Text, DateTime.Now.ToString("u"), 0, 0);

                // QueryThread gets this form, the GetResults delegate, the query ID and the three
                // poll values. IsBackground means the thread does not keep the process alive after
                // the form closes.
                GetResultsDelegate getResults = new GetResultsDelegate(GetResults);
                QueryThread queryThread = new QueryThread(this, getResults, this.queryId, gPollInterval, gPollIncrement, gPollIteration);
                work = new Thread(new ThreadStart(queryThread.RunProcess));
                work.IsBackground = true;
                work.Start();

                // The buttons change only after the thread starts. An exception earlier in the
                // method leaves Execute and Get Results enabled and Stop unchanged.
                toolStripButtonExecute.Enabled = false;
                toolStripButtonGetResults.Enabled = false;
                toolStripButtonStop.Enabled = true;

                // The final XML and URL are shown in their editors only after a successful send,
                // so a failed attempt leaves the previous request visible.
                syntaxEditXMLQuery.Text = xml;
                syntaxEditQueryURL.Text = url;
            }
            catch(Exception e)
            {
                // The error is reported through the status bar and not rethrown, so the caller
                // continues normally.
                StatusMessage("Error in method SendQuery(): " + e.Message, "error");
            }
        }

        /// <summary>
        /// Inserts one row into queryhistory through named parameters, so relevance text containing
        /// quotes is stored as-is without changing the SQL.
        /// </summary>
        private void InsertHistory(String server, String user, int query_id, String relevance, String timestamp, int reported_agents, int total_results)
        {
            try
            {
                // The shared connection is opened for this single insert and closed again on both
                // the success and failure paths.
                m_dbConnection.Open();
                string sql = "insert into queryhistory (server, user, query_id, relevance, timestamp, reported_agents, total_results) values (@server, @user, @query_id, @relevance, @timestamp, @reported_agents, @total_results)";
                SQLiteCommand command = new SQLiteCommand(sql, m_dbConnection);
                command.Parameters.AddWithValue("@server", server);
                command.Parameters.AddWithValue("@user", user);
                command.Parameters.AddWithValue("@query_id", query_id);
                command.Parameters.AddWithValue("@relevance", relevance);
                command.Parameters.AddWithValue("@timestamp", timestamp);
                command.Parameters.AddWithValue("@reported_agents", reported_agents);
                command.Parameters.AddWithValue("@total_results", total_results);
                command.ExecuteNonQuery();
                m_dbConnection.Close();
            }
            catch (Exception e)
            {
                // Closing here keeps a failed insert from leaving the connection open. Because the
                // error is only shown, SendQuery still starts polling when history logging fails.
                m_dbConnection.Close();
                StatusMessage("Error in method InsertHistory(): " + e.Message, "error");
            }
        }

        // Method to return row index in a Grid where the column 0/ID is equal to the id parameter
        // used when adding new result
        private int FindRow(int id)
        {
            // Linear scan that returns the first matching row index, or -1 when no row matches.
            // Convert.ToInt32 turns a null cell into 0, so an empty first cell matches id 0.
            int rowIndex = -1;

            foreach (DataGridViewRow row in dataGridViewResults.Rows)
            {
                if (Convert.ToInt32(row.Cells[0].Value) == id)
                {
                    rowIndex = row.Index;
                    break;
                }
            }
            return rowIndex;
        }

        //used when updating existing result
        private int FindRow(int id, string value)
        {
            // A row matches only when both the ID in cell 0 and the result text in cell 2 are
            // equal, using case-sensitive comparison. For example, with rows (7,"A") and (7,"B"),
            // FindRow(7,"B") returns the second row's index.
            int rowIndex = -1;

            foreach (DataGridViewRow row in dataGridViewResults.Rows)
            {
                if (Convert.ToInt32(row.Cells[0].Value) == id && row.Cells[2].Value.ToString() == value)
                {
                    rowIndex = row.Index;
                    break;
                }
            }
            return rowIndex;
        }
    }
}
