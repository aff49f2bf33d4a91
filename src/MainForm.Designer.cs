namespace DormeNix
{
    partial class MainForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.parserBES = new QWhale.Syntax.Parser();
            this.menuStripForm = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItemFile = new System.Windows.Forms.ToolStripMenuItem();
            this.executeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStripForm = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelVersionInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelHolder = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBarRunning = new System.Windows.Forms.ToolStripProgressBar();
            this.xmlParser1 = new QWhale.Syntax.XmlParser();
            this.parserJSON = new QWhale.Syntax.Parser();
            this.parserURL = new QWhale.Syntax.Parser();
            this.imageListTabs = new System.Windows.Forms.ImageList(this.components);
            this.parserQNAResults = new QWhale.Syntax.Parser();
            this.TreeViewIL = new System.Windows.Forms.ImageList(this.components);
            this.tabPageConfigurations = new System.Windows.Forms.TabPage();
            this.groupBoxChartSetting = new System.Windows.Forms.GroupBox();
            this.buttonChartDefault = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxChartTop10 = new System.Windows.Forms.TextBox();
            this.groupBoxDataPollSettings = new System.Windows.Forms.GroupBox();
            this.buttonPollDefault = new System.Windows.Forms.Button();
            this.textBoxPollInterval = new System.Windows.Forms.TextBox();
            this.labelPollInfo = new System.Windows.Forms.Label();
            this.textBoxPollIteration = new System.Windows.Forms.TextBox();
            this.textBoxPollIncrement = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBoxComputerSearchSetting = new System.Windows.Forms.GroupBox();
            this.checkBoxOnline = new System.Windows.Forms.CheckBox();
            this.buttonSearchDefault = new System.Windows.Forms.Button();
            this.labelOnline = new System.Windows.Forms.Label();
            this.labelObsoleteInfo = new System.Windows.Forms.Label();
            this.textBoxOnline = new System.Windows.Forms.TextBox();
            this.labelOnlineInfo = new System.Windows.Forms.Label();
            this.textBoxObsolete = new System.Windows.Forms.TextBox();
            this.labelObsolete = new System.Windows.Forms.Label();
            this.groupBoxCredentials = new System.Windows.Forms.GroupBox();
            this.checkBoxRememberCred = new System.Windows.Forms.CheckBox();
            this.buttonDeleteCred = new System.Windows.Forms.Button();
            this.comboBoxServer = new System.Windows.Forms.ComboBox();
            this.buttonLogin = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.textBoxUsername = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tabPageHistory = new System.Windows.Forms.TabPage();
            this.splitContainerHistoryMain = new System.Windows.Forms.SplitContainer();
            this.groupBoxHistoryMain = new System.Windows.Forms.GroupBox();
            this.dataGridViewHistory = new System.Windows.Forms.DataGridView();
            this.groupBoxHistoryDetail = new System.Windows.Forms.GroupBox();
            this.splitContainerHistoryBottom = new System.Windows.Forms.SplitContainer();
            this.syntaxEditHistoryRelevance = new QWhale.Editor.SyntaxEdit();
            this.dataGridViewHistoryDetail = new System.Windows.Forms.DataGridView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonCreateHistoryTable = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonRefreshHistory = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.miniToolStrip = new System.Windows.Forms.ToolStrip();
            this.tabPageLastQuery = new System.Windows.Forms.TabPage();
            this.splitContainerQueryLeftRight = new System.Windows.Forms.SplitContainer();
            this.splitContainerRequestTopBottom = new System.Windows.Forms.SplitContainer();
            this.groupBoxQueryURL = new System.Windows.Forms.GroupBox();
            this.syntaxEditQueryURL = new QWhale.Editor.SyntaxEdit();
            this.groupBoxQueryXML = new System.Windows.Forms.GroupBox();
            this.syntaxEditXMLQuery = new QWhale.Editor.SyntaxEdit();
            this.splitContainerResponseTopBottom = new System.Windows.Forms.SplitContainer();
            this.groupBoxResultsURL = new System.Windows.Forms.GroupBox();
            this.syntaxEditResultsURL = new QWhale.Editor.SyntaxEdit();
            this.groupBoxResultsJSON = new System.Windows.Forms.GroupBox();
            this.syntaxEditResultsJSON = new QWhale.Editor.SyntaxEdit();
            this.tabPageReference = new System.Windows.Forms.TabPage();
            this.groupBoxInspectorReference = new System.Windows.Forms.GroupBox();
            this.splitContainerInspectorReference = new System.Windows.Forms.SplitContainer();
            this.dataGridViewCreation = new System.Windows.Forms.DataGridView();
            this.CreationMethods = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.comboBoxReference = new System.Windows.Forms.ComboBox();
            this.dataGridViewProperty = new System.Windows.Forms.DataGridView();
            this.InspectorProperties = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPageBuilder = new System.Windows.Forms.TabPage();
            this.toolStripQueryBuilder = new System.Windows.Forms.ToolStrip();
            this.buttonBuild = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonExecuteLocal = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonCopyRelFromBuild = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonWrap = new System.Windows.Forms.ToolStripButton();
            this.splitContainerLeftBuild = new System.Windows.Forms.SplitContainer();
            this.splitContainerInspectorAndFilter = new System.Windows.Forms.SplitContainer();
            this.groupBoxSelectInspector = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.label10 = new System.Windows.Forms.Label();
            this.treeViewProperty = new DormeNix.MyTreeView();
            this.buttonSelectAllProps = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.labelCreationValue = new System.Windows.Forms.Label();
            this.buttonUnselectAllProps = new System.Windows.Forms.Button();
            this.comboBoxInspector = new System.Windows.Forms.ComboBox();
            this.comboBoxCreation = new System.Windows.Forms.ComboBox();
            this.textBoxCreationValue = new System.Windows.Forms.TextBox();
            this.groupBoxAddFilter = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxFilterProperty = new System.Windows.Forms.ComboBox();
            this.labelDatatype = new System.Windows.Forms.Label();
            this.comboBoxFilterOperator = new System.Windows.Forms.ComboBox();
            this.dateTimePickerTime = new System.Windows.Forms.DateTimePicker();
            this.panelMultipleControl = new System.Windows.Forms.Panel();
            this.comboBoxTrueFalse = new System.Windows.Forms.ComboBox();
            this.dateTimePickerDate = new System.Windows.Forms.DateTimePicker();
            this.comboBoxTimeInterval = new System.Windows.Forms.ComboBox();
            this.textBoxFilterValue = new System.Windows.Forms.TextBox();
            this.textBoxTimeInterval = new System.Windows.Forms.TextBox();
            this.dataGridViewFilter = new System.Windows.Forms.DataGridView();
            this.Property = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Operator = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FilterValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonAddFilter = new System.Windows.Forms.Button();
            this.buttonClearAll = new System.Windows.Forms.Button();
            this.buttonClearSelected = new System.Windows.Forms.Button();
            this.labelFilter = new System.Windows.Forms.Label();
            this.comboBoxAndOr = new System.Windows.Forms.ComboBox();
            this.splitContainerRightRel = new System.Windows.Forms.SplitContainer();
            this.groupBoxRelevance = new System.Windows.Forms.GroupBox();
            this.syntaxEditBuilder = new QWhale.Editor.SyntaxEdit();
            this.groupBoxLocalQNAResult = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.syntaxEditAnswer = new QWhale.Editor.SyntaxEdit();
            this.label1RowsReturned = new System.Windows.Forms.Label();
            this.textBoxEvaluationTime = new System.Windows.Forms.TextBox();
            this.label1QNAEvaluationTime = new System.Windows.Forms.Label();
            this.textBoxRowsReturned = new System.Windows.Forms.TextBox();
            this.tabPageRelevance = new System.Windows.Forms.TabPage();
            this.groupBoxFindRelevance = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label9 = new System.Windows.Forms.Label();
            this.syntaxEditRelevanceSource = new QWhale.Editor.SyntaxEdit();
            this.comboBoxFixlet = new System.Windows.Forms.ComboBox();
            this.comboBoxRelevanceSource = new System.Windows.Forms.ComboBox();
            this.labelSite = new System.Windows.Forms.Label();
            this.comboBoxSite = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.labelItem = new System.Windows.Forms.Label();
            this.toolStripFindRelevance = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonCopyRelevance = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tabPageQuery = new System.Windows.Forms.TabPage();
            this.toolStripQuery = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonExecute = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonGetResults = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonSingle = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonMultiple = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonCount = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonIndent = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripTextBoxTotalResults = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabelTotalResults = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBoxReportingAgents = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabelReportAgents = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBoxTargetAgents = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabelTargetAgents = new System.Windows.Forms.ToolStripLabel();
            this.splitContainerBigLeftRight = new System.Windows.Forms.SplitContainer();
            this.groupBoxSearchComputers = new System.Windows.Forms.GroupBox();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.dataGridViewComputer = new System.Windows.Forms.DataGridView();
            this.SelectChk = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ComputerName2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ComputerID2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LastReportTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.checkedListBoxProperty = new System.Windows.Forms.CheckedListBox();
            this.comboBoxProperty = new System.Windows.Forms.ComboBox();
            this.comboBoxOperation = new System.Windows.Forms.ComboBox();
            this.textBoxFilter = new System.Windows.Forms.TextBox();
            this.buttonUnselectAll = new System.Windows.Forms.Button();
            this.textBoxSelectedAgent = new System.Windows.Forms.TextBox();
            this.buttonSelectAll = new System.Windows.Forms.Button();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.splitContainerSmallTopDown = new System.Windows.Forms.SplitContainer();
            this.groupBoxQueryStatement = new System.Windows.Forms.GroupBox();
            this.syntaxEditQuery = new QWhale.Editor.SyntaxEdit();
            this.splitContainerResultsPanel = new System.Windows.Forms.SplitContainer();
            this.groupBoxChart = new System.Windows.Forms.GroupBox();
            this.chartTop10 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.groupBoxResults = new System.Windows.Forms.GroupBox();
            this.dataGridViewResults = new System.Windows.Forms.DataGridView();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.tabPageSearchElteViaMe = new System.Windows.Forms.TabPage();
            this.buttonSearchRelevance = new System.Windows.Forms.Button();
            this.textBoxSearchRelevance = new System.Windows.Forms.TextBox();
            this.groupBoxSearchRelevance = new System.Windows.Forms.GroupBox();
            this.syntaxEditSearchRelevanceAnswer = new QWhale.Editor.SyntaxEdit();
            this.syntaxEditSearchRelevance = new QWhale.Editor.SyntaxEdit();
            this.dataGridViewSearchRelevance = new System.Windows.Forms.DataGridView();
            this.labelRelevanceFound = new System.Windows.Forms.Label();
            this.textBoxRelevanceFound = new System.Windows.Forms.TextBox();
            this.splitContainerSearchRelevanceMain = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanelSearchRelevance = new System.Windows.Forms.TableLayoutPanel();
            this.splitContainerSearchRelevanceBottom = new System.Windows.Forms.SplitContainer();
            this.groupBoxSearchRelevanceQuestion = new System.Windows.Forms.GroupBox();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonSearchRelevanceExecuteLocal = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonSearchRelevanceCopy = new System.Windows.Forms.ToolStripButton();
            this.groupBoxSearchRelevanceAnswer = new System.Windows.Forms.GroupBox();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripTextBoxSearchRelevanceEvalTime = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripTextBoxSearchRelevanceRowsReturned = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.Description = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Relevance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Link = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.exportToExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialogCSV = new System.Windows.Forms.OpenFileDialog();
            this.menuStripForm.SuspendLayout();
            this.statusStripForm.SuspendLayout();
            this.tabPageConfigurations.SuspendLayout();
            this.groupBoxChartSetting.SuspendLayout();
            this.groupBoxDataPollSettings.SuspendLayout();
            this.groupBoxComputerSearchSetting.SuspendLayout();
            this.groupBoxCredentials.SuspendLayout();
            this.tabPageHistory.SuspendLayout();
            this.splitContainerHistoryMain.Panel1.SuspendLayout();
            this.splitContainerHistoryMain.Panel2.SuspendLayout();
            this.splitContainerHistoryMain.SuspendLayout();
            this.groupBoxHistoryMain.SuspendLayout();
            this.groupBoxHistoryDetail.SuspendLayout();
            this.splitContainerHistoryBottom.Panel1.SuspendLayout();
            this.splitContainerHistoryBottom.Panel2.SuspendLayout();
            this.splitContainerHistoryBottom.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.tabPageLastQuery.SuspendLayout();
            this.splitContainerQueryLeftRight.Panel1.SuspendLayout();
            this.splitContainerQueryLeftRight.Panel2.SuspendLayout();
            this.splitContainerQueryLeftRight.SuspendLayout();
            this.splitContainerRequestTopBottom.Panel1.SuspendLayout();
            this.splitContainerRequestTopBottom.Panel2.SuspendLayout();
            this.splitContainerRequestTopBottom.SuspendLayout();
            this.groupBoxQueryURL.SuspendLayout();
            this.groupBoxQueryXML.SuspendLayout();
            this.splitContainerResponseTopBottom.Panel1.SuspendLayout();
            this.splitContainerResponseTopBottom.Panel2.SuspendLayout();
            this.splitContainerResponseTopBottom.SuspendLayout();
            this.groupBoxResultsURL.SuspendLayout();
            this.groupBoxResultsJSON.SuspendLayout();
            this.tabPageReference.SuspendLayout();
            this.groupBoxInspectorReference.SuspendLayout();
            this.splitContainerInspectorReference.Panel1.SuspendLayout();
            this.splitContainerInspectorReference.Panel2.SuspendLayout();
            this.splitContainerInspectorReference.SuspendLayout();
            this.tabPageBuilder.SuspendLayout();
            this.toolStripQueryBuilder.SuspendLayout();
            this.splitContainerLeftBuild.Panel1.SuspendLayout();
            this.splitContainerLeftBuild.Panel2.SuspendLayout();
            this.splitContainerLeftBuild.SuspendLayout();
            this.splitContainerInspectorAndFilter.Panel1.SuspendLayout();
            this.splitContainerInspectorAndFilter.Panel2.SuspendLayout();
            this.splitContainerInspectorAndFilter.SuspendLayout();
            this.groupBoxSelectInspector.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.groupBoxAddFilter.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.panelMultipleControl.SuspendLayout();
            this.splitContainerRightRel.Panel1.SuspendLayout();
            this.splitContainerRightRel.Panel2.SuspendLayout();
            this.splitContainerRightRel.SuspendLayout();
            this.groupBoxRelevance.SuspendLayout();
            this.groupBoxLocalQNAResult.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tabPageRelevance.SuspendLayout();
            this.groupBoxFindRelevance.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.toolStripFindRelevance.SuspendLayout();
            this.tabPageQuery.SuspendLayout();
            this.toolStripQuery.SuspendLayout();
            this.splitContainerBigLeftRight.Panel1.SuspendLayout();
            this.splitContainerBigLeftRight.Panel2.SuspendLayout();
            this.splitContainerBigLeftRight.SuspendLayout();
            this.groupBoxSearchComputers.SuspendLayout();
            this.panelLeft.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.splitContainerSmallTopDown.Panel1.SuspendLayout();
            this.splitContainerSmallTopDown.Panel2.SuspendLayout();
            this.splitContainerSmallTopDown.SuspendLayout();
            this.groupBoxQueryStatement.SuspendLayout();
            this.splitContainerResultsPanel.Panel1.SuspendLayout();
            this.splitContainerResultsPanel.Panel2.SuspendLayout();
            this.splitContainerResultsPanel.SuspendLayout();
            this.groupBoxChart.SuspendLayout();
            this.groupBoxResults.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.tabPageSearchElteViaMe.SuspendLayout();
            this.groupBoxSearchRelevance.SuspendLayout();
            this.splitContainerSearchRelevanceMain.Panel1.SuspendLayout();
            this.splitContainerSearchRelevanceMain.Panel2.SuspendLayout();
            this.splitContainerSearchRelevanceMain.SuspendLayout();
            this.tableLayoutPanelSearchRelevance.SuspendLayout();
            this.splitContainerSearchRelevanceBottom.Panel1.SuspendLayout();
            this.splitContainerSearchRelevanceBottom.Panel2.SuspendLayout();
            this.splitContainerSearchRelevanceBottom.SuspendLayout();
            this.groupBoxSearchRelevanceQuestion.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.groupBoxSearchRelevanceAnswer.SuspendLayout();
            this.SuspendLayout();
            // 
            // parserBES
            // 
            // 
            // menuStripForm
            // 
            this.menuStripForm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemFile});
            this.menuStripForm.Name = "menuStripForm";
            // 
            // toolStripMenuItemFile
            // 
            this.toolStripMenuItemFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.executeToolStripMenuItem,
            this.stopToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.toolStripMenuItemFile.Text = "&File";
            this.toolStripMenuItemFile.Name = "toolStripMenuItemFile";
            // 
            // executeToolStripMenuItem
            // 
            this.executeToolStripMenuItem.Text = "&Execute";
            this.executeToolStripMenuItem.Name = "executeToolStripMenuItem";
            this.executeToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonExecute_Click);
            // 
            // stopToolStripMenuItem
            // 
            this.stopToolStripMenuItem.Text = "&Stop";
            this.stopToolStripMenuItem.Name = "stopToolStripMenuItem";
            this.stopToolStripMenuItem.Click += new System.EventHandler(this.toolStripButtonStop_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Click += (sender, e) => this.Close();
            // 
            // statusStripForm
            // 
            this.statusStripForm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelMessage,
            this.toolStripStatusLabelHolder,
            this.toolStripStatusLabelVersionInfo,
            this.toolStripProgressBarRunning});
            this.statusStripForm.Name = "statusStripForm";
            // 
            // toolStripStatusLabelMessage
            // 
            this.toolStripStatusLabelMessage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripStatusLabelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolStripStatusLabelMessage.Name = "toolStripStatusLabelMessage";
            // 
            // toolStripStatusLabelVersionInfo
            // 
            this.toolStripStatusLabelVersionInfo.Text = "Not connected";
            this.toolStripStatusLabelVersionInfo.Name = "toolStripStatusLabelVersionInfo";
            // 
            // toolStripStatusLabelHolder
            // 
            this.toolStripStatusLabelHolder.Spring = true;
            this.toolStripStatusLabelHolder.Name = "toolStripStatusLabelHolder";
            // 
            // toolStripProgressBarRunning
            // 
            this.toolStripProgressBarRunning.Name = "toolStripProgressBarRunning";
            // 
            // xmlParser1
            // 
            // 
            // parserJSON
            // 
            // 
            // parserURL
            // 
            // 
            // imageListTabs
            // 
            this.imageListTabs.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListTabs.ImageSize = new System.Drawing.Size(16, 16);
            for (int i = 0; i < 8; i++) this.imageListTabs.Images.Add(new System.Drawing.Bitmap(16, 16));
            // 
            // parserQNAResults
            // 
            // 
            // TreeViewIL
            // 
            this.TreeViewIL.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.TreeViewIL.ImageSize = new System.Drawing.Size(16, 16);
            for (int i = 0; i <= 16; i++) this.TreeViewIL.Images.Add(new System.Drawing.Bitmap(16, 16));
            // 
            // tabPageConfigurations
            // 
            this.tabPageConfigurations.ImageIndex = 7;
            this.tabPageConfigurations.Text = "Configuration";
            this.tabPageConfigurations.Controls.Add(this.tableLayoutPanel1);
            this.tabPageConfigurations.Name = "tabPageConfigurations";
            // 
            // groupBoxChartSetting
            // 
            this.groupBoxChartSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxChartSetting.Controls.Add(this.buttonChartDefault);
            this.groupBoxChartSetting.Controls.Add(this.textBoxChartTop10);
            this.groupBoxChartSetting.Controls.Add(this.label6);
            this.groupBoxChartSetting.Text = "Chart";
            this.groupBoxChartSetting.Name = "groupBoxChartSetting";
            // 
            // buttonChartDefault
            // 
            this.buttonChartDefault.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonChartDefault.Text = "Default";
            this.buttonChartDefault.Name = "buttonChartDefault";
            this.buttonChartDefault.Click += new System.EventHandler(this.buttonChartDefault_Click);
            // 
            // label6
            // 
            this.label6.Dock = System.Windows.Forms.DockStyle.Top;
            this.label6.Text = "Number of top results in the chart (1 - 100)";
            this.label6.Name = "label6";
            // 
            // textBoxChartTop10
            // 
            this.textBoxChartTop10.Dock = System.Windows.Forms.DockStyle.Top;
            this.textBoxChartTop10.Name = "textBoxChartTop10";
            this.textBoxChartTop10.TextChanged += new System.EventHandler(this.textBoxTopNoChart_TextChanged);
            // 
            // groupBoxDataPollSettings
            // 
            this.groupBoxDataPollSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxDataPollSettings.Controls.Add(this.tableLayoutPanel9);
            this.groupBoxDataPollSettings.Text = "Data Poll";
            this.groupBoxDataPollSettings.Name = "groupBoxDataPollSettings";
            // 
            // buttonPollDefault
            // 
            this.buttonPollDefault.Text = "Default";
            this.buttonPollDefault.Name = "buttonPollDefault";
            this.buttonPollDefault.Click += new System.EventHandler(this.buttonPollDefault_Click);
            // 
            // textBoxPollInterval
            // 
            this.textBoxPollInterval.Name = "textBoxPollInterval";
            this.textBoxPollInterval.TextChanged += new System.EventHandler(this.textBoxPollInterval_TextChanged);
            // 
            // labelPollInfo
            // 
            this.labelPollInfo.AutoSize = true;
            this.labelPollInfo.Name = "labelPollInfo";
            // 
            // textBoxPollIteration
            // 
            this.textBoxPollIteration.Name = "textBoxPollIteration";
            this.textBoxPollIteration.TextChanged += new System.EventHandler(this.textBoxPollIteration_TextChanged);
            // 
            // textBoxPollIncrement
            // 
            this.textBoxPollIncrement.Name = "textBoxPollIncrement";
            this.textBoxPollIncrement.TextChanged += new System.EventHandler(this.textBoxPollIncrement_TextChanged);
            // 
            // label8
            // 
            this.label8.Text = "Iterations";
            this.label8.AutoSize = true;
            this.label8.Name = "label8";
            // 
            // label7
            // 
            this.label7.Text = "Increment (seconds)";
            this.label7.AutoSize = true;
            this.label7.Name = "label7";
            // 
            // label5
            // 
            this.label5.Text = "Interval (seconds)";
            this.label5.AutoSize = true;
            this.label5.Name = "label5";
            // 
            // groupBoxComputerSearchSetting
            // 
            this.groupBoxComputerSearchSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxComputerSearchSetting.Controls.Add(this.tableLayoutPanel8);
            this.groupBoxComputerSearchSetting.Text = "Computer Search";
            this.groupBoxComputerSearchSetting.Name = "groupBoxComputerSearchSetting";
            // 
            // checkBoxOnline
            // 
            this.checkBoxOnline.Text = "Search only computers that are online";
            this.checkBoxOnline.AutoSize = true;
            this.checkBoxOnline.Name = "checkBoxOnline";
            this.checkBoxOnline.CheckedChanged += new System.EventHandler(this.checkBoxOnline_CheckedChanged);
            // 
            // buttonSearchDefault
            // 
            this.buttonSearchDefault.Text = "Default";
            this.buttonSearchDefault.Name = "buttonSearchDefault";
            this.buttonSearchDefault.Click += new System.EventHandler(this.buttonSearchDefault_Click);
            // 
            // labelOnline
            // 
            this.labelOnline.Text = "Online (minutes)";
            this.labelOnline.AutoSize = true;
            this.labelOnline.Name = "labelOnline";
            // 
            // labelObsoleteInfo
            // 
            this.labelObsoleteInfo.AutoSize = true;
            this.labelObsoleteInfo.Name = "labelObsoleteInfo";
            // 
            // textBoxOnline
            // 
            this.textBoxOnline.Name = "textBoxOnline";
            this.textBoxOnline.TextChanged += new System.EventHandler(this.textBoxOnline_TextChanged);
            // 
            // labelOnlineInfo
            // 
            this.labelOnlineInfo.AutoSize = true;
            this.labelOnlineInfo.Name = "labelOnlineInfo";
            // 
            // textBoxObsolete
            // 
            this.textBoxObsolete.Name = "textBoxObsolete";
            this.textBoxObsolete.TextChanged += new System.EventHandler(this.textBoxObsolete_TextChanged);
            // 
            // labelObsolete
            // 
            this.labelObsolete.Text = "Obsolete (minutes)";
            this.labelObsolete.AutoSize = true;
            this.labelObsolete.Name = "labelObsolete";
            // 
            // groupBoxCredentials
            // 
            this.groupBoxCredentials.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCredentials.Controls.Add(this.tableLayoutPanel7);
            this.groupBoxCredentials.Text = "Login Credentials";
            this.groupBoxCredentials.Name = "groupBoxCredentials";
            // 
            // checkBoxRememberCred
            // 
            this.checkBoxRememberCred.Text = "Remember credentials";
            this.checkBoxRememberCred.AutoSize = true;
            this.checkBoxRememberCred.Name = "checkBoxRememberCred";
            this.checkBoxRememberCred.CheckedChanged += new System.EventHandler(this.checkBoxRememberCred_CheckedChanged);
            // 
            // buttonDeleteCred
            // 
            this.buttonDeleteCred.Text = "Delete";
            this.buttonDeleteCred.Name = "buttonDeleteCred";
            this.buttonDeleteCred.Click += new System.EventHandler(this.buttonDeleteCred_Click);
            // 
            // comboBoxServer
            // 
            this.comboBoxServer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxServer.Name = "comboBoxServer";
            this.comboBoxServer.SelectedIndexChanged += new System.EventHandler(this.comboBoxServer_SelectedIndexChanged);
            this.comboBoxServer.TextChanged += new System.EventHandler(this.comboBoxServer_TextChanged);
            // 
            // buttonLogin
            // 
            this.buttonLogin.Text = "Login";
            this.buttonLogin.Name = "buttonLogin";
            this.buttonLogin.Click += new System.EventHandler(this.buttonLogin_Click);
            // 
            // label4
            // 
            this.label4.Text = "e.g. https://server:52311";
            this.label4.AutoSize = true;
            this.label4.Name = "label4";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPassword.UseSystemPasswordChar = true;
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Enter += new System.EventHandler(this.textBoxPassword_Enter);
            // 
            // textBoxUsername
            // 
            this.textBoxUsername.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxUsername.Name = "textBoxUsername";
            this.textBoxUsername.Enter += new System.EventHandler(this.textBoxUsername_Enter);
            // 
            // label1
            // 
            this.label1.Text = "Server";
            this.label1.AutoSize = true;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.Text = "Username";
            this.label2.AutoSize = true;
            this.label2.Name = "label2";
            // 
            // label3
            // 
            this.label3.Text = "Password";
            this.label3.AutoSize = true;
            this.label3.Name = "label3";
            // 
            // tabPageHistory
            // 
            this.tabPageHistory.ImageIndex = 2;
            this.tabPageHistory.Text = "History";
            this.tabPageHistory.Controls.Add(this.splitContainerHistoryMain);
            this.tabPageHistory.Controls.Add(this.toolStrip1);
            this.tabPageHistory.Name = "tabPageHistory";
            // 
            // splitContainerHistoryMain
            // 
            this.splitContainerHistoryMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerHistoryMain.Size = new System.Drawing.Size(1000, 1000);
            this.splitContainerHistoryMain.SplitterDistance = 500;
            this.splitContainerHistoryMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerHistoryMain.Panel1.Controls.Add(this.groupBoxHistoryMain);
            this.splitContainerHistoryMain.Panel2.Controls.Add(this.groupBoxHistoryDetail);
            this.splitContainerHistoryMain.Name = "splitContainerHistoryMain";
            // 
            // groupBoxHistoryMain
            // 
            this.groupBoxHistoryMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxHistoryMain.Controls.Add(this.dataGridViewHistory);
            this.groupBoxHistoryMain.Text = "Queries";
            this.groupBoxHistoryMain.Name = "groupBoxHistoryMain";
            // 
            // dataGridViewHistory
            // 
            this.dataGridViewHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewHistory.AllowUserToAddRows = false;
            this.dataGridViewHistory.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewHistory.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewHistory.ReadOnly = true;
            this.dataGridViewHistory.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewHistory.Name = "dataGridViewHistory";
            this.dataGridViewHistory.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewHistory_CellClick);
            // 
            // groupBoxHistoryDetail
            // 
            this.groupBoxHistoryDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxHistoryDetail.Controls.Add(this.splitContainerHistoryBottom);
            this.groupBoxHistoryDetail.Text = "Details";
            this.groupBoxHistoryDetail.Name = "groupBoxHistoryDetail";
            // 
            // splitContainerHistoryBottom
            // 
            this.splitContainerHistoryBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerHistoryBottom.Size = new System.Drawing.Size(1000, 1000);
            this.splitContainerHistoryBottom.SplitterDistance = 350;
            this.splitContainerHistoryBottom.Panel1.Controls.Add(this.syntaxEditHistoryRelevance);
            this.splitContainerHistoryBottom.Panel2.Controls.Add(this.dataGridViewHistoryDetail);
            this.splitContainerHistoryBottom.Name = "splitContainerHistoryBottom";
            // 
            // syntaxEditHistoryRelevance
            // 
            this.syntaxEditHistoryRelevance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syntaxEditHistoryRelevance.Name = "syntaxEditHistoryRelevance";
            // 
            // dataGridViewHistoryDetail
            // 
            this.dataGridViewHistoryDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewHistoryDetail.AllowUserToAddRows = false;
            this.dataGridViewHistoryDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewHistoryDetail.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewHistoryDetail.ReadOnly = true;
            this.dataGridViewHistoryDetail.Name = "dataGridViewHistoryDetail";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonCreateHistoryTable,
            this.toolStripSeparator2,
            this.toolStripButtonRefreshHistory,
            this.toolStripSeparator10});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripButtonCreateHistoryTable
            // 
            this.toolStripButtonCreateHistoryTable.Text = "Reset History";
            this.toolStripButtonCreateHistoryTable.Name = "toolStripButtonCreateHistoryTable";
            this.toolStripButtonCreateHistoryTable.Click += new System.EventHandler(this.buttonCreateHistoryTable_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // toolStripButtonRefreshHistory
            // 
            this.toolStripButtonRefreshHistory.Text = "Refresh";
            this.toolStripButtonRefreshHistory.Name = "toolStripButtonRefreshHistory";
            this.toolStripButtonRefreshHistory.Click += new System.EventHandler(this.buttonRefreshHistory_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            // 
            // miniToolStrip
            // 
            this.miniToolStrip.Name = "miniToolStrip";
            // 
            // tabPageLastQuery
            // 
            this.tabPageLastQuery.ImageIndex = 1;
            this.tabPageLastQuery.Text = "Last Query";
            this.tabPageLastQuery.Controls.Add(this.splitContainerQueryLeftRight);
            this.tabPageLastQuery.Name = "tabPageLastQuery";
            // 
            // splitContainerQueryLeftRight
            // 
            this.splitContainerQueryLeftRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerQueryLeftRight.Size = new System.Drawing.Size(1000, 1000);
            this.splitContainerQueryLeftRight.SplitterDistance = 500;
            this.splitContainerQueryLeftRight.Panel1.Controls.Add(this.splitContainerRequestTopBottom);
            this.splitContainerQueryLeftRight.Panel2.Controls.Add(this.splitContainerResponseTopBottom);
            this.splitContainerQueryLeftRight.Name = "splitContainerQueryLeftRight";
            // 
            // splitContainerRequestTopBottom
            // 
            this.splitContainerRequestTopBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerRequestTopBottom.Size = new System.Drawing.Size(1000, 1000);
            this.splitContainerRequestTopBottom.SplitterDistance = 300;
            this.splitContainerRequestTopBottom.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerRequestTopBottom.Panel1.Controls.Add(this.groupBoxQueryURL);
            this.splitContainerRequestTopBottom.Panel2.Controls.Add(this.groupBoxQueryXML);
            this.splitContainerRequestTopBottom.Name = "splitContainerRequestTopBottom";
            // 
            // groupBoxQueryURL
            // 
            this.groupBoxQueryURL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxQueryURL.Controls.Add(this.syntaxEditQueryURL);
            this.groupBoxQueryURL.Text = "Query URL";
            this.groupBoxQueryURL.Name = "groupBoxQueryURL";
            // 
            // syntaxEditQueryURL
            // 
            this.syntaxEditQueryURL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syntaxEditQueryURL.Name = "syntaxEditQueryURL";
            // 
            // groupBoxQueryXML
            // 
            this.groupBoxQueryXML.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxQueryXML.Controls.Add(this.syntaxEditXMLQuery);
            this.groupBoxQueryXML.Text = "Query XML";
            this.groupBoxQueryXML.Name = "groupBoxQueryXML";
            // 
            // syntaxEditXMLQuery
            // 
            this.syntaxEditXMLQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syntaxEditXMLQuery.Name = "syntaxEditXMLQuery";
            // 
            // splitContainerResponseTopBottom
            // 
            this.splitContainerResponseTopBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerResponseTopBottom.Size = new System.Drawing.Size(1000, 1000);
            this.splitContainerResponseTopBottom.SplitterDistance = 300;
            this.splitContainerResponseTopBottom.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerResponseTopBottom.Panel1.Controls.Add(this.groupBoxResultsURL);
            this.splitContainerResponseTopBottom.Panel2.Controls.Add(this.groupBoxResultsJSON);
            this.splitContainerResponseTopBottom.Name = "splitContainerResponseTopBottom";
            // 
            // groupBoxResultsURL
            // 
            this.groupBoxResultsURL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxResultsURL.Controls.Add(this.syntaxEditResultsURL);
            this.groupBoxResultsURL.Text = "Results URL";
            this.groupBoxResultsURL.Name = "groupBoxResultsURL";
            // 
            // syntaxEditResultsURL
            // 
            this.syntaxEditResultsURL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syntaxEditResultsURL.Name = "syntaxEditResultsURL";
            // 
            // groupBoxResultsJSON
            // 
            this.groupBoxResultsJSON.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxResultsJSON.Controls.Add(this.syntaxEditResultsJSON);
            this.groupBoxResultsJSON.Text = "Results JSON";
            this.groupBoxResultsJSON.Name = "groupBoxResultsJSON";
            // 
            // syntaxEditResultsJSON
            // 
            this.syntaxEditResultsJSON.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syntaxEditResultsJSON.Name = "syntaxEditResultsJSON";
            // 
            // tabPageReference
            // 
            this.tabPageReference.ImageIndex = 5;
            this.tabPageReference.Text = "Inspector Reference";
            this.tabPageReference.Controls.Add(this.groupBoxInspectorReference);
            this.tabPageReference.Name = "tabPageReference";
            // 
            // groupBoxInspectorReference
            // 
            this.groupBoxInspectorReference.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxInspectorReference.Controls.Add(this.splitContainerInspectorReference);
            this.groupBoxInspectorReference.Controls.Add(this.comboBoxReference);
            this.groupBoxInspectorReference.Text = "Inspector Reference";
            this.groupBoxInspectorReference.Name = "groupBoxInspectorReference";
            // 
            // splitContainerInspectorReference
            // 
            this.splitContainerInspectorReference.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerInspectorReference.Size = new System.Drawing.Size(1000, 1000);
            this.splitContainerInspectorReference.SplitterDistance = 500;
            this.splitContainerInspectorReference.Panel1.Controls.Add(this.dataGridViewCreation);
            this.splitContainerInspectorReference.Panel2.Controls.Add(this.dataGridViewProperty);
            this.splitContainerInspectorReference.Name = "splitContainerInspectorReference";
            // 
            // dataGridViewCreation
            // 
            this.dataGridViewCreation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewCreation.AllowUserToAddRows = false;
            this.dataGridViewCreation.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewCreation.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewCreation.ReadOnly = true;
            this.dataGridViewCreation.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CreationMethods});
            this.dataGridViewCreation.Name = "dataGridViewCreation";
            // 
            // CreationMethods
            // 
            this.CreationMethods.HeaderText = "Creation Methods";
            this.CreationMethods.Name = "CreationMethods";
            // 
            // comboBoxReference
            // 
            this.comboBoxReference.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxReference.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxReference.Name = "comboBoxReference";
            this.comboBoxReference.SelectedIndexChanged += new System.EventHandler(this.comboBoxReference_SelectedIndexChanged);
            // 
            // dataGridViewProperty
            // 
            this.dataGridViewProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewProperty.AllowUserToAddRows = false;
            this.dataGridViewProperty.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewProperty.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewProperty.ReadOnly = true;
            this.dataGridViewProperty.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.InspectorProperties});
            this.dataGridViewProperty.Name = "dataGridViewProperty";
            // 
            // InspectorProperties
            // 
            this.InspectorProperties.HeaderText = "Properties";
            this.InspectorProperties.Name = "InspectorProperties";
            // 
            // tabPageBuilder
            // 
            this.tabPageBuilder.ImageIndex = 4;
            this.tabPageBuilder.Text = "Query Builder";
            this.tabPageBuilder.Controls.Add(this.splitContainerLeftBuild);
            this.tabPageBuilder.Controls.Add(this.toolStripQueryBuilder);
            this.tabPageBuilder.Name = "tabPageBuilder";
            // 
            // toolStripQueryBuilder
            // 
            this.toolStripQueryBuilder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buttonBuild,
            this.toolStripSeparator11,
            this.buttonExecuteLocal,
            this.toolStripSeparator12,
            this.toolStripButtonCopyRelFromBuild,
            this.toolStripSeparator13,
            this.toolStripButtonWrap});
            this.toolStripQueryBuilder.Name = "toolStripQueryBuilder";
            // 
            // buttonBuild
            // 
            this.buttonBuild.Text = "Build";
            this.buttonBuild.Name = "buttonBuild";
            this.buttonBuild.Click += new System.EventHandler(this.buttonBuild_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            // 
            // buttonExecuteLocal
            // 
            this.buttonExecuteLocal.Text = "Execute Locally";
            this.buttonExecuteLocal.Name = "buttonExecuteLocal";
            this.buttonExecuteLocal.Click += new System.EventHandler(this.buttonExecuteLocal_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            // 
            // toolStripButtonCopyRelFromBuild
            // 
            this.toolStripButtonCopyRelFromBuild.Text = "Copy to Query";
            this.toolStripButtonCopyRelFromBuild.Name = "toolStripButtonCopyRelFromBuild";
            this.toolStripButtonCopyRelFromBuild.Click += new System.EventHandler(this.toolStripButtonCopyRelFromBuild_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            // 
            // toolStripButtonWrap
            // 
            this.toolStripButtonWrap.Text = "Wrap Results";
            this.toolStripButtonWrap.CheckOnClick = true;
            this.toolStripButtonWrap.Name = "toolStripButtonWrap";
            this.toolStripButtonWrap.Click += new System.EventHandler(this.toolStripButtonWrap_Click);
            // 
            // splitContainerLeftBuild
            // 
            this.splitContainerLeftBuild.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLeftBuild.Size = new System.Drawing.Size(1000, 1000);
            this.splitContainerLeftBuild.SplitterDistance = 450;
            this.splitContainerLeftBuild.Panel1.Controls.Add(this.splitContainerInspectorAndFilter);
            this.splitContainerLeftBuild.Panel2.Controls.Add(this.splitContainerRightRel);
            this.splitContainerLeftBuild.Name = "splitContainerLeftBuild";
            // 
            // splitContainerInspectorAndFilter
            // 
            this.splitContainerInspectorAndFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerInspectorAndFilter.Size = new System.Drawing.Size(1000, 1000);
            this.splitContainerInspectorAndFilter.SplitterDistance = 600;
            this.splitContainerInspectorAndFilter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerInspectorAndFilter.Panel1.Controls.Add(this.groupBoxSelectInspector);
            this.splitContainerInspectorAndFilter.Panel2.Controls.Add(this.groupBoxAddFilter);
            this.splitContainerInspectorAndFilter.Name = "splitContainerInspectorAndFilter";
            // 
            // groupBoxSelectInspector
            // 
            this.groupBoxSelectInspector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSelectInspector.Controls.Add(this.tableLayoutPanel4);
            this.groupBoxSelectInspector.Text = "Select Inspector";
            this.groupBoxSelectInspector.Name = "groupBoxSelectInspector";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.label10, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.comboBoxInspector, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.label11, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.comboBoxCreation, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.labelCreationValue, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.textBoxCreationValue, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.treeViewProperty, 0, 3);
            this.tableLayoutPanel4.SetColumnSpan(this.treeViewProperty, 2);
            this.tableLayoutPanel4.Controls.Add(this.buttonSelectAllProps, 0, 4);
            this.tableLayoutPanel4.Controls.Add(this.buttonUnselectAllProps, 1, 4);
            this.tableLayoutPanel4.RowCount = 5;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // label10
            // 
            this.label10.Text = "Inspector";
            this.label10.AutoSize = true;
            this.label10.Name = "label10";
            // 
            // treeViewProperty
            // 
            this.treeViewProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewProperty.AllowDrop = true;
            this.treeViewProperty.CheckBoxes = true;
            this.treeViewProperty.Name = "treeViewProperty";
            this.treeViewProperty.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewProperty_AfterCheck);
            this.treeViewProperty.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewProperty_BeforeCheck);
            this.treeViewProperty.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeViewProperty_DragDrop);
            this.treeViewProperty.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeViewProperty_DragEnter);
            this.treeViewProperty.DragOver += new System.Windows.Forms.DragEventHandler(this.treeViewProperty_DragOver);
            this.treeViewProperty.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeViewProperty_ItemDrag);
            this.treeViewProperty.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeViewProperty_MouseDown);
            // 
            // buttonSelectAllProps
            // 
            this.buttonSelectAllProps.Text = "Select All";
            this.buttonSelectAllProps.Name = "buttonSelectAllProps";
            this.buttonSelectAllProps.Click += new System.EventHandler(this.buttonSelectAllProps_Click);
            // 
            // label11
            // 
            this.label11.Text = "Creation Method";
            this.label11.AutoSize = true;
            this.label11.Name = "label11";
            // 
            // labelCreationValue
            // 
            this.labelCreationValue.Text = "Enter Value:";
            this.labelCreationValue.AutoSize = true;
            this.labelCreationValue.Enabled = false;
            this.labelCreationValue.Name = "labelCreationValue";
            // 
            // buttonUnselectAllProps
            // 
            this.buttonUnselectAllProps.Text = "Unselect All";
            this.buttonUnselectAllProps.Name = "buttonUnselectAllProps";
            this.buttonUnselectAllProps.Click += new System.EventHandler(this.buttonUnselectAllProps_Click);
            // 
            // comboBoxInspector
            // 
            this.comboBoxInspector.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxInspector.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInspector.Name = "comboBoxInspector";
            this.comboBoxInspector.SelectedIndexChanged += new System.EventHandler(this.comboBoxInspector_SelectedIndexChanged);
            // 
            // comboBoxCreation
            // 
            this.comboBoxCreation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxCreation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCreation.DisplayMember = "Text";
            this.comboBoxCreation.Name = "comboBoxCreation";
            this.comboBoxCreation.SelectedIndexChanged += new System.EventHandler(this.comboBoxCreation_SelectedIndexChanged);
            // 
            // textBoxCreationValue
            // 
            this.textBoxCreationValue.Enabled = false;
            this.textBoxCreationValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCreationValue.Name = "textBoxCreationValue";
            this.textBoxCreationValue.Leave += new System.EventHandler(this.textBoxCreationValue_Leave);
            // 
            // groupBoxAddFilter
            // 
            this.groupBoxAddFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxAddFilter.Controls.Add(this.tableLayoutPanel5);
            this.groupBoxAddFilter.Text = "Add Filter";
            this.groupBoxAddFilter.Name = "groupBoxAddFilter";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel5.ColumnCount = 4;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.Controls.Add(this.comboBoxFilterProperty, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.comboBoxFilterOperator, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.panelMultipleControl, 2, 0);
            this.tableLayoutPanel5.Controls.Add(this.buttonAddFilter, 3, 0);
            this.tableLayoutPanel5.Controls.Add(this.labelDatatype, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.labelFilter, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.comboBoxAndOr, 2, 1);
            this.tableLayoutPanel5.Controls.Add(this.dataGridViewFilter, 0, 2);
            this.tableLayoutPanel5.SetColumnSpan(this.dataGridViewFilter, 4);
            this.tableLayoutPanel5.Controls.Add(this.buttonClearAll, 0, 3);
            this.tableLayoutPanel5.Controls.Add(this.buttonClearSelected, 1, 3);
            this.tableLayoutPanel5.RowCount = 4;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // comboBoxFilterProperty
            // 
            this.comboBoxFilterProperty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxFilterProperty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFilterProperty.AllowDrop = true;
            this.comboBoxFilterProperty.DisplayMember = "Text";
            this.comboBoxFilterProperty.Name = "comboBoxFilterProperty";
            this.comboBoxFilterProperty.DragDrop += new System.Windows.Forms.DragEventHandler(this.textBoxFilterProperty_DragDrop);
            this.comboBoxFilterProperty.DragEnter += new System.Windows.Forms.DragEventHandler(this.textBoxFilterProperty_DragEnter);
            this.comboBoxFilterProperty.DropDown += new System.EventHandler(this.comboBoxFilterProperty_DropDown);
            this.comboBoxFilterProperty.SelectedIndexChanged += new System.EventHandler(this.comboBoxFilterProperty_SelectedIndexChanged);
            // 
            // labelDatatype
            // 
            this.labelDatatype.AutoSize = true;
            this.labelDatatype.Name = "labelDatatype";
            // 
            // comboBoxFilterOperator
            // 
            this.comboBoxFilterOperator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxFilterOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFilterOperator.Name = "comboBoxFilterOperator";
            // 
            // dateTimePickerTime
            // 
            this.dateTimePickerTime.Dock = System.Windows.Forms.DockStyle.Left;
            this.dateTimePickerTime.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerTime.ShowUpDown = true;
            this.dateTimePickerTime.Visible = false;
            this.dateTimePickerTime.Width = 100;
            this.dateTimePickerTime.Name = "dateTimePickerTime";
            // 
            // panelMultipleControl
            // 
            this.panelMultipleControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMultipleControl.Height = 24;
            this.panelMultipleControl.Controls.Add(this.textBoxFilterValue);
            this.panelMultipleControl.Controls.Add(this.comboBoxTrueFalse);
            this.panelMultipleControl.Controls.Add(this.dateTimePickerDate);
            this.panelMultipleControl.Controls.Add(this.dateTimePickerTime);
            this.panelMultipleControl.Controls.Add(this.textBoxTimeInterval);
            this.panelMultipleControl.Controls.Add(this.comboBoxTimeInterval);
            this.panelMultipleControl.Name = "panelMultipleControl";
            // 
            // comboBoxTrueFalse
            // 
            this.comboBoxTrueFalse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxTrueFalse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTrueFalse.Items.AddRange(new object[] {
            "True",
            "False"});
            this.comboBoxTrueFalse.Visible = false;
            this.comboBoxTrueFalse.Name = "comboBoxTrueFalse";
            // 
            // dateTimePickerDate
            // 
            this.dateTimePickerDate.Dock = System.Windows.Forms.DockStyle.Left;
            this.dateTimePickerDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerDate.Visible = false;
            this.dateTimePickerDate.Width = 110;
            this.dateTimePickerDate.Name = "dateTimePickerDate";
            // 
            // comboBoxTimeInterval
            // 
            this.comboBoxTimeInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTimeInterval.Dock = System.Windows.Forms.DockStyle.Left;
            this.comboBoxTimeInterval.Visible = false;
            this.comboBoxTimeInterval.Width = 100;
            this.comboBoxTimeInterval.Items.AddRange(new object[] {
            "seconds",
            "minutes",
            "hours",
            "days",
            "weeks"});
            this.comboBoxTimeInterval.Name = "comboBoxTimeInterval";
            // 
            // textBoxFilterValue
            // 
            this.textBoxFilterValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxFilterValue.Name = "textBoxFilterValue";
            // 
            // textBoxTimeInterval
            // 
            this.textBoxTimeInterval.Dock = System.Windows.Forms.DockStyle.Left;
            this.textBoxTimeInterval.Visible = false;
            this.textBoxTimeInterval.Width = 60;
            this.textBoxTimeInterval.Name = "textBoxTimeInterval";
            // 
            // dataGridViewFilter
            // 
            this.dataGridViewFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewFilter.AllowUserToAddRows = false;
            this.dataGridViewFilter.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewFilter.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewFilter.AllowDrop = true;
            this.dataGridViewFilter.ReadOnly = true;
            this.dataGridViewFilter.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewFilter.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Property,
            this.Operator,
            this.FilterValue,
            this.DataType});
            this.dataGridViewFilter.Name = "dataGridViewFilter";
            this.dataGridViewFilter.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridViewFilter_DragDrop);
            this.dataGridViewFilter.DragEnter += new System.Windows.Forms.DragEventHandler(this.dataGridViewFilter_DragEnter);
            // 
            // Property
            // 
            this.Property.HeaderText = "Property";
            this.Property.Name = "Property";
            // 
            // Operator
            // 
            this.Operator.HeaderText = "Operator";
            this.Operator.Name = "Operator";
            // 
            // FilterValue
            // 
            this.FilterValue.HeaderText = "Value";
            this.FilterValue.Name = "FilterValue";
            // 
            // DataType
            // 
            this.DataType.HeaderText = "Data Type";
            this.DataType.Name = "DataType";
            // 
            // buttonAddFilter
            // 
            this.buttonAddFilter.Text = "Add";
            this.buttonAddFilter.Name = "buttonAddFilter";
            this.buttonAddFilter.Click += new System.EventHandler(this.buttonAddFilter_Click);
            // 
            // buttonClearAll
            // 
            this.buttonClearAll.Text = "Clear All";
            this.buttonClearAll.Name = "buttonClearAll";
            this.buttonClearAll.Click += new System.EventHandler(this.buttonClearAll_Click);
            // 
            // buttonClearSelected
            // 
            this.buttonClearSelected.Text = "Clear Selected";
            this.buttonClearSelected.Name = "buttonClearSelected";
            this.buttonClearSelected.Click += new System.EventHandler(this.buttonClearSelected_Click);
            // 
            // labelFilter
            // 
            this.labelFilter.Text = "Join filters with";
            this.labelFilter.AutoSize = true;
            this.labelFilter.Name = "labelFilter";
            // 
            // comboBoxAndOr
            // 
            this.comboBoxAndOr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxAndOr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAndOr.Items.AddRange(new object[] {
            "And",
            "Or"});
            this.comboBoxAndOr.Name = "comboBoxAndOr";
            // 
            // splitContainerRightRel
            // 
            this.splitContainerRightRel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerRightRel.Size = new System.Drawing.Size(1000, 1000);
            this.splitContainerRightRel.SplitterDistance = 500;
            this.splitContainerRightRel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerRightRel.Panel1.Controls.Add(this.groupBoxRelevance);
            this.splitContainerRightRel.Panel2.Controls.Add(this.groupBoxLocalQNAResult);
            this.splitContainerRightRel.Name = "splitContainerRightRel";
            // 
            // groupBoxRelevance
            // 
            this.groupBoxRelevance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxRelevance.Controls.Add(this.syntaxEditBuilder);
            this.groupBoxRelevance.Text = "Relevance";
            this.groupBoxRelevance.Name = "groupBoxRelevance";
            // 
            // syntaxEditBuilder
            // 
            this.syntaxEditBuilder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syntaxEditBuilder.Name = "syntaxEditBuilder";
            // 
            // groupBoxLocalQNAResult
            // 
            this.groupBoxLocalQNAResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxLocalQNAResult.Controls.Add(this.tableLayoutPanel6);
            this.groupBoxLocalQNAResult.Text = "Local Evaluation Result";
            this.groupBoxLocalQNAResult.Name = "groupBoxLocalQNAResult";
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel6.ColumnCount = 4;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel6.Controls.Add(this.syntaxEditAnswer, 0, 0);
            this.tableLayoutPanel6.SetColumnSpan(this.syntaxEditAnswer, 4);
            this.tableLayoutPanel6.Controls.Add(this.label1RowsReturned, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.textBoxRowsReturned, 1, 1);
            this.tableLayoutPanel6.Controls.Add(this.label1QNAEvaluationTime, 2, 1);
            this.tableLayoutPanel6.Controls.Add(this.textBoxEvaluationTime, 3, 1);
            this.tableLayoutPanel6.RowCount = 2;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // syntaxEditAnswer
            // 
            this.syntaxEditAnswer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syntaxEditAnswer.ReadOnly = true;
            this.syntaxEditAnswer.Name = "syntaxEditAnswer";
            // 
            // label1RowsReturned
            // 
            this.label1RowsReturned.Text = "Rows Returned";
            this.label1RowsReturned.AutoSize = true;
            this.label1RowsReturned.Name = "label1RowsReturned";
            // 
            // textBoxEvaluationTime
            // 
            this.textBoxEvaluationTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxEvaluationTime.ReadOnly = true;
            this.textBoxEvaluationTime.Name = "textBoxEvaluationTime";
            // 
            // label1QNAEvaluationTime
            // 
            this.label1QNAEvaluationTime.Text = "Evaluation Time";
            this.label1QNAEvaluationTime.AutoSize = true;
            this.label1QNAEvaluationTime.Name = "label1QNAEvaluationTime";
            // 
            // textBoxRowsReturned
            // 
            this.textBoxRowsReturned.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxRowsReturned.ReadOnly = true;
            this.textBoxRowsReturned.Name = "textBoxRowsReturned";
            // 
            // tabPageRelevance
            // 
            this.tabPageRelevance.ImageIndex = 3;
            this.tabPageRelevance.Text = "Find Relevance";
            this.tabPageRelevance.Controls.Add(this.groupBoxFindRelevance);
            this.tabPageRelevance.Controls.Add(this.toolStripFindRelevance);
            this.tabPageRelevance.Name = "tabPageRelevance";
            // 
            // groupBoxFindRelevance
            // 
            this.groupBoxFindRelevance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxFindRelevance.Controls.Add(this.tableLayoutPanel2);
            this.groupBoxFindRelevance.Text = "Find Relevance";
            this.groupBoxFindRelevance.Name = "groupBoxFindRelevance";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.label9, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.comboBoxRelevanceSource, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelSite, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.comboBoxSite, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.labelItem, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.comboBoxFixlet, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.label12, 0, 3);
            this.tableLayoutPanel2.SetColumnSpan(this.label12, 2);
            this.tableLayoutPanel2.Controls.Add(this.syntaxEditRelevanceSource, 0, 4);
            this.tableLayoutPanel2.SetColumnSpan(this.syntaxEditRelevanceSource, 2);
            this.tableLayoutPanel2.RowCount = 5;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // label9
            // 
            this.label9.Text = "Source";
            this.label9.AutoSize = true;
            this.label9.Name = "label9";
            // 
            // syntaxEditRelevanceSource
            // 
            this.syntaxEditRelevanceSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syntaxEditRelevanceSource.Name = "syntaxEditRelevanceSource";
            // 
            // comboBoxFixlet
            // 
            this.comboBoxFixlet.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxFixlet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFixlet.DisplayMember = "Text";
            this.comboBoxFixlet.Name = "comboBoxFixlet";
            this.comboBoxFixlet.DropDown += new System.EventHandler(this.comboBoxFixlet_DropDown);
            this.comboBoxFixlet.SelectedIndexChanged += new System.EventHandler(this.comboBoxFixlet_SelectedIndexChanged);
            // 
            // comboBoxRelevanceSource
            // 
            this.comboBoxRelevanceSource.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxRelevanceSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRelevanceSource.Items.AddRange(new object[] {
            "Properties - Global",
            "Properties - Custom",
            "Analyses",
            "Fixlets",
            "Tasks"});
            this.comboBoxRelevanceSource.Name = "comboBoxRelevanceSource";
            this.comboBoxRelevanceSource.SelectedIndexChanged += new System.EventHandler(this.comboBoxRelevanceSource_SelectedIndexChanged);
            // 
            // labelSite
            // 
            this.labelSite.Text = "Site";
            this.labelSite.AutoSize = true;
            this.labelSite.Name = "labelSite";
            // 
            // comboBoxSite
            // 
            this.comboBoxSite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSite.Name = "comboBoxSite";
            this.comboBoxSite.SelectedIndexChanged += new System.EventHandler(this.comboBoxSite_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.Text = "Relevance";
            this.label12.AutoSize = true;
            this.label12.Name = "label12";
            // 
            // labelItem
            // 
            this.labelItem.Text = "Item";
            this.labelItem.AutoSize = true;
            this.labelItem.Name = "labelItem";
            // 
            // toolStripFindRelevance
            // 
            this.toolStripFindRelevance.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonCopyRelevance,
            this.toolStripSeparator1});
            this.toolStripFindRelevance.Name = "toolStripFindRelevance";
            // 
            // toolStripButtonCopyRelevance
            // 
            this.toolStripButtonCopyRelevance.Text = "Copy to Query";
            this.toolStripButtonCopyRelevance.Name = "toolStripButtonCopyRelevance";
            this.toolStripButtonCopyRelevance.Click += new System.EventHandler(this.toolStripButtonCopyRelevance_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // tabPageQuery
            // 
            this.tabPageQuery.ImageIndex = 0;
            this.tabPageQuery.Text = "Query";
            this.tabPageQuery.Controls.Add(this.splitContainerBigLeftRight);
            this.tabPageQuery.Controls.Add(this.toolStripQuery);
            this.tabPageQuery.Name = "tabPageQuery";
            // 
            // toolStripQuery
            // 
            this.toolStripQuery.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonExecute,
            this.toolStripSeparator3,
            this.toolStripButtonGetResults,
            this.toolStripSeparator4,
            this.toolStripButtonStop,
            this.toolStripSeparator5,
            this.toolStripButtonSingle,
            this.toolStripSeparator6,
            this.toolStripButtonMultiple,
            this.toolStripSeparator7,
            this.toolStripButtonCount,
            this.toolStripSeparator8,
            this.toolStripButtonIndent,
            this.toolStripSeparator9,
            this.toolStripDropDownButton1,
            this.toolStripTextBoxTotalResults,
            this.toolStripLabelTotalResults,
            this.toolStripTextBoxReportingAgents,
            this.toolStripLabelReportAgents,
            this.toolStripTextBoxTargetAgents,
            this.toolStripLabelTargetAgents});
            this.toolStripQuery.Name = "toolStripQuery";
            // 
            // toolStripButtonExecute
            // 
            this.toolStripButtonExecute.Text = "Execute";
            this.toolStripButtonExecute.Name = "toolStripButtonExecute";
            this.toolStripButtonExecute.Click += new System.EventHandler(this.toolStripButtonExecute_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // toolStripButtonGetResults
            // 
            this.toolStripButtonGetResults.Text = "Get More Results";
            this.toolStripButtonGetResults.Name = "toolStripButtonGetResults";
            this.toolStripButtonGetResults.Click += new System.EventHandler(this.toolStripButtonGetResults_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // toolStripButtonStop
            // 
            this.toolStripButtonStop.Text = "Stop";
            this.toolStripButtonStop.Name = "toolStripButtonStop";
            this.toolStripButtonStop.Click += new System.EventHandler(this.toolStripButtonStop_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // toolStripButtonSingle
            // 
            this.toolStripButtonSingle.Text = "Single";
            this.toolStripButtonSingle.Name = "toolStripButtonSingle";
            this.toolStripButtonSingle.Click += new System.EventHandler(this.toolStripButtonSingle_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // toolStripButtonMultiple
            // 
            this.toolStripButtonMultiple.Text = "Multiple";
            this.toolStripButtonMultiple.Name = "toolStripButtonMultiple";
            this.toolStripButtonMultiple.Click += new System.EventHandler(this.toolStripButtonMultiple_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // toolStripButtonCount
            // 
            this.toolStripButtonCount.Text = "Count";
            this.toolStripButtonCount.CheckOnClick = true;
            this.toolStripButtonCount.Name = "toolStripButtonCount";
            this.toolStripButtonCount.Click += new System.EventHandler(this.toolStripButtonCount_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // toolStripButtonIndent
            // 
            this.toolStripButtonIndent.Text = "Indent";
            this.toolStripButtonIndent.CheckOnClick = true;
            this.toolStripButtonIndent.Name = "toolStripButtonIndent";
            this.toolStripButtonIndent.Click += new System.EventHandler(this.toolStripButtonIndent_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // toolStripTextBoxTotalResults
            // 
            this.toolStripTextBoxTotalResults.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripTextBoxTotalResults.ReadOnly = true;
            this.toolStripTextBoxTotalResults.Size = new System.Drawing.Size(70, 25);
            // Mono sizes a tool strip text box by the text it has when laid out
            this.toolStripTextBoxTotalResults.TextBox.MinimumSize = new System.Drawing.Size(60, 0);
            this.toolStripTextBoxTotalResults.Name = "toolStripTextBoxTotalResults";
            // 
            // toolStripLabelTotalResults
            // 
            this.toolStripLabelTotalResults.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabelTotalResults.Text = "Total Results";
            this.toolStripLabelTotalResults.Name = "toolStripLabelTotalResults";
            // 
            // toolStripTextBoxReportingAgents
            // 
            this.toolStripTextBoxReportingAgents.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripTextBoxReportingAgents.ReadOnly = true;
            this.toolStripTextBoxReportingAgents.Size = new System.Drawing.Size(70, 25);
            // Mono sizes a tool strip text box by the text it has when laid out
            this.toolStripTextBoxReportingAgents.TextBox.MinimumSize = new System.Drawing.Size(60, 0);
            this.toolStripTextBoxReportingAgents.Name = "toolStripTextBoxReportingAgents";
            // 
            // toolStripLabelReportAgents
            // 
            this.toolStripLabelReportAgents.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabelReportAgents.Text = "Reporting";
            this.toolStripLabelReportAgents.Name = "toolStripLabelReportAgents";
            // 
            // toolStripTextBoxTargetAgents
            // 
            this.toolStripTextBoxTargetAgents.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripTextBoxTargetAgents.ReadOnly = true;
            this.toolStripTextBoxTargetAgents.Size = new System.Drawing.Size(70, 25);
            // Mono sizes a tool strip text box by the text it has when laid out
            this.toolStripTextBoxTargetAgents.TextBox.MinimumSize = new System.Drawing.Size(60, 0);
            this.toolStripTextBoxTargetAgents.Name = "toolStripTextBoxTargetAgents";
            // 
            // toolStripLabelTargetAgents
            // 
            this.toolStripLabelTargetAgents.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripLabelTargetAgents.Text = "Targets";
            this.toolStripLabelTargetAgents.Name = "toolStripLabelTargetAgents";
            // 
            // splitContainerBigLeftRight
            // 
            this.splitContainerBigLeftRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerBigLeftRight.Size = new System.Drawing.Size(1000, 1000);
            this.splitContainerBigLeftRight.SplitterDistance = 350;
            this.splitContainerBigLeftRight.Panel1.Controls.Add(this.groupBoxSearchComputers);
            this.splitContainerBigLeftRight.Panel2.Controls.Add(this.splitContainerSmallTopDown);
            this.splitContainerBigLeftRight.Name = "splitContainerBigLeftRight";
            // 
            // groupBoxSearchComputers
            // 
            this.groupBoxSearchComputers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSearchComputers.Controls.Add(this.panelLeft);
            this.groupBoxSearchComputers.Text = "Search Computers";
            this.groupBoxSearchComputers.Name = "groupBoxSearchComputers";
            this.groupBoxSearchComputers.Paint += new System.Windows.Forms.PaintEventHandler(this.groupBoxSearchComputers_Paint);
            // 
            // panelLeft
            // 
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLeft.Controls.Add(this.tableLayoutPanel3);
            this.panelLeft.Name = "panelLeft";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.Controls.Add(this.checkedListBoxProperty, 0, 0);
            this.tableLayoutPanel3.SetColumnSpan(this.checkedListBoxProperty, 3);
            this.tableLayoutPanel3.Controls.Add(this.comboBoxProperty, 0, 1);
            this.tableLayoutPanel3.SetColumnSpan(this.comboBoxProperty, 3);
            this.tableLayoutPanel3.Controls.Add(this.comboBoxOperation, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.textBoxFilter, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.buttonSearch, 2, 2);
            this.tableLayoutPanel3.Controls.Add(this.dataGridViewComputer, 0, 3);
            this.tableLayoutPanel3.SetColumnSpan(this.dataGridViewComputer, 3);
            this.tableLayoutPanel3.Controls.Add(this.buttonSelectAll, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.buttonUnselectAll, 1, 4);
            this.tableLayoutPanel3.Controls.Add(this.textBoxSelectedAgent, 2, 4);
            this.tableLayoutPanel3.RowCount = 5;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // dataGridViewComputer
            // 
            this.dataGridViewComputer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewComputer.AllowUserToAddRows = false;
            this.dataGridViewComputer.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewComputer.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewComputer.ReadOnly = true;
            this.dataGridViewComputer.RowHeadersVisible = false;
            this.dataGridViewComputer.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewComputer.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.SelectChk,
            this.ComputerName2,
            this.ComputerID2,
            this.OS,
            this.IP,
            this.LastReportTime});
            this.dataGridViewComputer.Name = "dataGridViewComputer";
            this.dataGridViewComputer.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewComputer_CellContentClick);
            this.dataGridViewComputer.Sorted += new System.EventHandler(this.dataGridViewComputer_Sorted);
            // 
            // SelectChk
            // 
            this.SelectChk.HeaderText = "";
            this.SelectChk.FillWeight = 10F;
            this.SelectChk.Name = "SelectChk";
            // 
            // ComputerName2
            // 
            this.ComputerName2.HeaderText = "Computer Name";
            this.ComputerName2.Name = "ComputerName2";
            // 
            // ComputerID2
            // 
            this.ComputerID2.HeaderText = "Computer ID";
            this.ComputerID2.Visible = false;
            this.ComputerID2.Name = "ComputerID2";
            // 
            // OS
            // 
            this.OS.HeaderText = "OS";
            this.OS.Name = "OS";
            // 
            // IP
            // 
            this.IP.HeaderText = "IP Address";
            this.IP.Name = "IP";
            // 
            // LastReportTime
            // 
            this.LastReportTime.HeaderText = "Last Report Time";
            this.LastReportTime.Name = "LastReportTime";
            // 
            // checkedListBoxProperty
            // 
            this.checkedListBoxProperty.Items.AddRange(new object[] {
            "Global Properties",
            "Custom Properties",
            "Analysis Properties",
            "Computer Groups"});
            this.checkedListBoxProperty.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBoxProperty.CheckOnClick = true;
            this.checkedListBoxProperty.Height = 72;
            this.checkedListBoxProperty.Name = "checkedListBoxProperty";
            this.checkedListBoxProperty.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxProperty_ItemCheck);
            // 
            // comboBoxProperty
            // 
            this.comboBoxProperty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxProperty.DisplayMember = "Text";
            this.comboBoxProperty.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProperty.Name = "comboBoxProperty";
            this.comboBoxProperty.DropDown += new System.EventHandler(this.comboBoxProperty_DropDown);
            this.comboBoxProperty.SelectedValueChanged += new System.EventHandler(this.comboBoxProperty_SelectedValueChanged);
            // 
            // comboBoxOperation
            // 
            this.comboBoxOperation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxOperation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOperation.Items.AddRange(new object[] {
            "contains",
            "does not contain",
            "starts with",
            "ends with",
            "=",
            "!="});
            this.comboBoxOperation.Name = "comboBoxOperation";
            // 
            // textBoxFilter
            // 
            this.textBoxFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFilter.Name = "textBoxFilter";
            this.textBoxFilter.Click += new System.EventHandler(this.textBoxFilter_Click);
            this.textBoxFilter.Enter += new System.EventHandler(this.textBoxFilter_Enter);
            this.textBoxFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxFilter_KeyDown);
            // 
            // buttonUnselectAll
            // 
            this.buttonUnselectAll.Text = "Unselect All";
            this.buttonUnselectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonUnselectAll.Name = "buttonUnselectAll";
            this.buttonUnselectAll.Click += new System.EventHandler(this.buttonUnselectAll_Click);
            // 
            // textBoxSelectedAgent
            // 
            this.textBoxSelectedAgent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSelectedAgent.ReadOnly = true;
            this.textBoxSelectedAgent.Name = "textBoxSelectedAgent";
            // 
            // buttonSelectAll
            // 
            this.buttonSelectAll.Text = "Select All";
            this.buttonSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.Click += new System.EventHandler(this.buttonSelectAll_Click);
            // 
            // buttonSearch
            // 
            this.buttonSearch.Text = "Search";
            this.buttonSearch.Enabled = false;
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // splitContainerSmallTopDown
            // 
            this.splitContainerSmallTopDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerSmallTopDown.Size = new System.Drawing.Size(1000, 1000);
            this.splitContainerSmallTopDown.SplitterDistance = 350;
            this.splitContainerSmallTopDown.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerSmallTopDown.Panel1.Controls.Add(this.groupBoxQueryStatement);
            this.splitContainerSmallTopDown.Panel2.Controls.Add(this.splitContainerResultsPanel);
            this.splitContainerSmallTopDown.Name = "splitContainerSmallTopDown";
            // 
            // groupBoxQueryStatement
            // 
            this.groupBoxQueryStatement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxQueryStatement.Controls.Add(this.syntaxEditQuery);
            this.groupBoxQueryStatement.Text = "Relevance Statement";
            this.groupBoxQueryStatement.Name = "groupBoxQueryStatement";
            // 
            // syntaxEditQuery
            // 
            this.syntaxEditQuery.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syntaxEditQuery.Name = "syntaxEditQuery";
            // 
            // splitContainerResultsPanel
            // 
            this.splitContainerResultsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerResultsPanel.Size = new System.Drawing.Size(1000, 1000);
            this.splitContainerResultsPanel.SplitterDistance = 400;
            this.splitContainerResultsPanel.Panel1.Controls.Add(this.groupBoxChart);
            this.splitContainerResultsPanel.Panel2.Controls.Add(this.groupBoxResults);
            this.splitContainerResultsPanel.Name = "splitContainerResultsPanel";
            // 
            // groupBoxChart
            // 
            this.groupBoxChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxChart.Controls.Add(this.chartTop10);
            this.groupBoxChart.Text = "Top Results";
            this.groupBoxChart.Name = "groupBoxChart";
            // 
            // chartTop10
            // 
            this.chartTop10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartTop10.Name = "chartTop10";
            // 
            // groupBoxResults
            // 
            this.groupBoxResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxResults.Controls.Add(this.dataGridViewResults);
            this.groupBoxResults.Text = "Results";
            this.groupBoxResults.Name = "groupBoxResults";
            // 
            // dataGridViewResults
            // 
            this.dataGridViewResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewResults.AllowUserToAddRows = false;
            this.dataGridViewResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewResults.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewResults.ReadOnly = true;
            this.dataGridViewResults.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewResults.Name = "dataGridViewResults";
            // 
            // tabControlMain
            // 
            this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMain.Controls.Add(this.tabPageQuery);
            this.tabControlMain.Controls.Add(this.tabPageLastQuery);
            this.tabControlMain.Controls.Add(this.tabPageHistory);
            this.tabControlMain.Controls.Add(this.tabPageRelevance);
            this.tabControlMain.Controls.Add(this.tabPageBuilder);
            this.tabControlMain.Controls.Add(this.tabPageReference);
            this.tabControlMain.Controls.Add(this.tabPageSearchElteViaMe);
            this.tabControlMain.Controls.Add(this.tabPageConfigurations);
            this.tabControlMain.ImageList = this.imageListTabs;
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndexChanged += new System.EventHandler(this.tabControlMain_SelectedIndexChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.groupBoxCredentials, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxComputerSearchSetting, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxDataPollSettings, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxChartSetting, 1, 1);
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel8.ColumnCount = 3;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Controls.Add(this.labelOnline, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.textBoxOnline, 1, 0);
            this.tableLayoutPanel8.Controls.Add(this.labelOnlineInfo, 2, 0);
            this.tableLayoutPanel8.Controls.Add(this.labelObsolete, 0, 1);
            this.tableLayoutPanel8.Controls.Add(this.textBoxObsolete, 1, 1);
            this.tableLayoutPanel8.Controls.Add(this.labelObsoleteInfo, 2, 1);
            this.tableLayoutPanel8.Controls.Add(this.checkBoxOnline, 0, 2);
            this.tableLayoutPanel8.SetColumnSpan(this.checkBoxOnline, 3);
            this.tableLayoutPanel8.Controls.Add(this.buttonSearchDefault, 0, 3);
            this.tableLayoutPanel8.RowCount = 4;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            // 
            // tableLayoutPanel9
            // 
            this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel9.ColumnCount = 3;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.Controls.Add(this.label5, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.textBoxPollInterval, 1, 0);
            this.tableLayoutPanel9.Controls.Add(this.labelPollInfo, 2, 0);
            this.tableLayoutPanel9.SetRowSpan(this.labelPollInfo, 3);
            this.tableLayoutPanel9.Controls.Add(this.label7, 0, 1);
            this.tableLayoutPanel9.Controls.Add(this.textBoxPollIncrement, 1, 1);
            this.tableLayoutPanel9.Controls.Add(this.label8, 0, 2);
            this.tableLayoutPanel9.Controls.Add(this.textBoxPollIteration, 1, 2);
            this.tableLayoutPanel9.Controls.Add(this.buttonPollDefault, 0, 3);
            this.tableLayoutPanel9.RowCount = 4;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.ColumnCount = 3;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel7.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.comboBoxServer, 1, 0);
            this.tableLayoutPanel7.SetColumnSpan(this.comboBoxServer, 2);
            this.tableLayoutPanel7.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.textBoxUsername, 1, 1);
            this.tableLayoutPanel7.SetColumnSpan(this.textBoxUsername, 2);
            this.tableLayoutPanel7.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel7.Controls.Add(this.textBoxPassword, 1, 2);
            this.tableLayoutPanel7.SetColumnSpan(this.textBoxPassword, 2);
            this.tableLayoutPanel7.Controls.Add(this.checkBoxRememberCred, 1, 3);
            this.tableLayoutPanel7.Controls.Add(this.buttonLogin, 2, 3);
            this.tableLayoutPanel7.Controls.Add(this.label4, 1, 4);
            this.tableLayoutPanel7.Controls.Add(this.buttonDeleteCred, 2, 4);
            this.tableLayoutPanel7.RowCount = 5;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // tabPageSearchElteViaMe
            // 
            this.tabPageSearchElteViaMe.ImageIndex = 6;
            this.tabPageSearchElteViaMe.Text = "Search Online";
            this.tabPageSearchElteViaMe.Controls.Add(this.groupBoxSearchRelevance);
            this.tabPageSearchElteViaMe.Name = "tabPageSearchElteViaMe";
            // 
            // buttonSearchRelevance
            // 
            this.buttonSearchRelevance.Text = "Search";
            this.buttonSearchRelevance.Name = "buttonSearchRelevance";
            this.buttonSearchRelevance.Click += new System.EventHandler(this.buttonSearchRelevance_Click);
            // 
            // textBoxSearchRelevance
            // 
            this.textBoxSearchRelevance.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSearchRelevance.Name = "textBoxSearchRelevance";
            this.textBoxSearchRelevance.DoubleClick += new System.EventHandler(this.textBoxSearchRelevance_DoubleClick);
            this.textBoxSearchRelevance.Enter += new System.EventHandler(this.textBoxSearchRelevance_Enter);
            this.textBoxSearchRelevance.Leave += new System.EventHandler(this.textBoxSearchRelevance_Leave);
            // 
            // groupBoxSearchRelevance
            // 
            this.groupBoxSearchRelevance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSearchRelevance.Controls.Add(this.tableLayoutPanelSearchRelevance);
            this.groupBoxSearchRelevance.Text = "Search Relevance Online";
            this.groupBoxSearchRelevance.Name = "groupBoxSearchRelevance";
            // 
            // syntaxEditSearchRelevanceAnswer
            // 
            this.syntaxEditSearchRelevanceAnswer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syntaxEditSearchRelevanceAnswer.ReadOnly = true;
            this.syntaxEditSearchRelevanceAnswer.Name = "syntaxEditSearchRelevanceAnswer";
            // 
            // syntaxEditSearchRelevance
            // 
            this.syntaxEditSearchRelevance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syntaxEditSearchRelevance.Name = "syntaxEditSearchRelevance";
            // 
            // dataGridViewSearchRelevance
            // 
            this.dataGridViewSearchRelevance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewSearchRelevance.AllowUserToAddRows = false;
            this.dataGridViewSearchRelevance.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSearchRelevance.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewSearchRelevance.ReadOnly = true;
            this.dataGridViewSearchRelevance.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridViewSearchRelevance.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Description,
            this.Relevance,
            this.Link});
            this.dataGridViewSearchRelevance.Name = "dataGridViewSearchRelevance";
            this.dataGridViewSearchRelevance.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSearchRelevance_CellClick);
            this.dataGridViewSearchRelevance.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSearchRelevance_CellContentClick);
            // 
            // labelRelevanceFound
            // 
            this.labelRelevanceFound.Text = "Found";
            this.labelRelevanceFound.AutoSize = true;
            this.labelRelevanceFound.Name = "labelRelevanceFound";
            // 
            // textBoxRelevanceFound
            // 
            this.textBoxRelevanceFound.ReadOnly = true;
            this.textBoxRelevanceFound.Width = 60;
            this.textBoxRelevanceFound.Name = "textBoxRelevanceFound";
            // 
            // splitContainerSearchRelevanceMain
            // 
            this.splitContainerSearchRelevanceMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerSearchRelevanceMain.Size = new System.Drawing.Size(1000, 1000);
            this.splitContainerSearchRelevanceMain.SplitterDistance = 500;
            this.splitContainerSearchRelevanceMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerSearchRelevanceMain.Panel1.Controls.Add(this.dataGridViewSearchRelevance);
            this.splitContainerSearchRelevanceMain.Panel2.Controls.Add(this.splitContainerSearchRelevanceBottom);
            this.splitContainerSearchRelevanceMain.Name = "splitContainerSearchRelevanceMain";
            // 
            // tableLayoutPanelSearchRelevance
            // 
            this.tableLayoutPanelSearchRelevance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSearchRelevance.ColumnCount = 4;
            this.tableLayoutPanelSearchRelevance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSearchRelevance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelSearchRelevance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelSearchRelevance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelSearchRelevance.Controls.Add(this.textBoxSearchRelevance, 0, 0);
            this.tableLayoutPanelSearchRelevance.Controls.Add(this.buttonSearchRelevance, 1, 0);
            this.tableLayoutPanelSearchRelevance.Controls.Add(this.labelRelevanceFound, 2, 0);
            this.tableLayoutPanelSearchRelevance.Controls.Add(this.textBoxRelevanceFound, 3, 0);
            this.tableLayoutPanelSearchRelevance.Controls.Add(this.splitContainerSearchRelevanceMain, 0, 1);
            this.tableLayoutPanelSearchRelevance.SetColumnSpan(this.splitContainerSearchRelevanceMain, 4);
            this.tableLayoutPanelSearchRelevance.RowCount = 2;
            this.tableLayoutPanelSearchRelevance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelSearchRelevance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSearchRelevance.Name = "tableLayoutPanelSearchRelevance";
            // 
            // splitContainerSearchRelevanceBottom
            // 
            this.splitContainerSearchRelevanceBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerSearchRelevanceBottom.Size = new System.Drawing.Size(1000, 1000);
            this.splitContainerSearchRelevanceBottom.SplitterDistance = 500;
            this.splitContainerSearchRelevanceBottom.Panel1.Controls.Add(this.groupBoxSearchRelevanceQuestion);
            this.splitContainerSearchRelevanceBottom.Panel2.Controls.Add(this.groupBoxSearchRelevanceAnswer);
            this.splitContainerSearchRelevanceBottom.Name = "splitContainerSearchRelevanceBottom";
            // 
            // groupBoxSearchRelevanceQuestion
            // 
            this.groupBoxSearchRelevanceQuestion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSearchRelevanceQuestion.Controls.Add(this.syntaxEditSearchRelevance);
            this.groupBoxSearchRelevanceQuestion.Controls.Add(this.toolStrip2);
            this.groupBoxSearchRelevanceQuestion.Text = "Relevance";
            this.groupBoxSearchRelevanceQuestion.Name = "groupBoxSearchRelevanceQuestion";
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonSearchRelevanceExecuteLocal,
            this.toolStripSeparator14,
            this.toolStripButtonSearchRelevanceCopy,
            this.toolStripSeparator15,
            this.toolStripLabel1,
            this.toolStripTextBoxSearchRelevanceRowsReturned,
            this.toolStripSeparator16,
            this.toolStripLabel2,
            this.toolStripTextBoxSearchRelevanceEvalTime});
            this.toolStrip2.Name = "toolStrip2";
            // 
            // toolStripButtonSearchRelevanceExecuteLocal
            // 
            this.toolStripButtonSearchRelevanceExecuteLocal.Text = "Execute Locally";
            this.toolStripButtonSearchRelevanceExecuteLocal.Name = "toolStripButtonSearchRelevanceExecuteLocal";
            this.toolStripButtonSearchRelevanceExecuteLocal.Click += new System.EventHandler(this.toolStripButtonSearchRelevanceExecuteLocal_Click);
            // 
            // toolStripButtonSearchRelevanceCopy
            // 
            this.toolStripButtonSearchRelevanceCopy.Text = "Copy to Query";
            this.toolStripButtonSearchRelevanceCopy.Name = "toolStripButtonSearchRelevanceCopy";
            this.toolStripButtonSearchRelevanceCopy.Click += new System.EventHandler(this.toolStripButtonSearchRelevanceCopy_Click);
            // 
            // groupBoxSearchRelevanceAnswer
            // 
            this.groupBoxSearchRelevanceAnswer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSearchRelevanceAnswer.Controls.Add(this.syntaxEditSearchRelevanceAnswer);
            this.groupBoxSearchRelevanceAnswer.Text = "Answer";
            this.groupBoxSearchRelevanceAnswer.Name = "groupBoxSearchRelevanceAnswer";
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            // 
            // toolStripTextBoxSearchRelevanceEvalTime
            // 
            // Mono sizes a tool strip text box by the text it has when laid out
            this.toolStripTextBoxSearchRelevanceEvalTime.TextBox.MinimumSize = new System.Drawing.Size(60, 0);
            this.toolStripTextBoxSearchRelevanceEvalTime.ReadOnly = true;
            this.toolStripTextBoxSearchRelevanceEvalTime.Size = new System.Drawing.Size(80, 25);
            this.toolStripTextBoxSearchRelevanceEvalTime.Name = "toolStripTextBoxSearchRelevanceEvalTime";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Text = "Time";
            this.toolStripLabel2.Name = "toolStripLabel2";
            // 
            // toolStripTextBoxSearchRelevanceRowsReturned
            // 
            // Mono sizes a tool strip text box by the text it has when laid out
            this.toolStripTextBoxSearchRelevanceRowsReturned.TextBox.MinimumSize = new System.Drawing.Size(60, 0);
            this.toolStripTextBoxSearchRelevanceRowsReturned.ReadOnly = true;
            this.toolStripTextBoxSearchRelevanceRowsReturned.Size = new System.Drawing.Size(60, 25);
            this.toolStripTextBoxSearchRelevanceRowsReturned.Name = "toolStripTextBoxSearchRelevanceRowsReturned";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Text = "Rows";
            this.toolStripLabel1.Name = "toolStripLabel1";
            // 
            // Description
            // 
            this.Description.HeaderText = "Description";
            this.Description.FillWeight = 30F;
            this.Description.Name = "Description";
            // 
            // Relevance
            // 
            this.Relevance.HeaderText = "Relevance";
            this.Relevance.FillWeight = 50F;
            this.Relevance.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Relevance.Name = "Relevance";
            // 
            // Link
            // 
            this.Link.HeaderText = "Link";
            this.Link.FillWeight = 20F;
            this.Link.Name = "Link";
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.Text = "Export";
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportToExcelToolStripMenuItem,
            this.exportToCSVToolStripMenuItem});
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            // 
            // exportToExcelToolStripMenuItem
            // 
            this.exportToExcelToolStripMenuItem.Text = "Export to Excel";
            this.exportToExcelToolStripMenuItem.Name = "exportToExcelToolStripMenuItem";
            this.exportToExcelToolStripMenuItem.Click += (sender, e) => CopyAlltoClipboard();
            // 
            // exportToCSVToolStripMenuItem
            // 
            this.exportToCSVToolStripMenuItem.Text = "Export to CSV";
            this.exportToCSVToolStripMenuItem.Name = "exportToCSVToolStripMenuItem";
            this.exportToCSVToolStripMenuItem.Click += new System.EventHandler(this.exportToCSVToolStripMenuItem_Click);
            // 
            // openFileDialogCSV
            // 
            this.openFileDialogCSV.CheckFileExists = false;
            this.openFileDialogCSV.DefaultExt = "csv";
            this.openFileDialogCSV.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
            this.openFileDialogCSV.Title = "Export to CSV";
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 800);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStripForm;
            this.Controls.Add(this.tabControlMain);
            this.Controls.Add(this.statusStripForm);
            this.Controls.Add(this.menuStripForm);
            this.Text = "ElteVia Query Tester";
            this.Name = "MainForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_Close);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.menuStripForm.ResumeLayout(false);
            this.menuStripForm.PerformLayout();
            this.statusStripForm.ResumeLayout(false);
            this.statusStripForm.PerformLayout();
            this.tabPageConfigurations.ResumeLayout(false);
            this.tabPageConfigurations.PerformLayout();
            this.groupBoxChartSetting.ResumeLayout(false);
            this.groupBoxChartSetting.PerformLayout();
            this.groupBoxDataPollSettings.ResumeLayout(false);
            this.groupBoxDataPollSettings.PerformLayout();
            this.groupBoxComputerSearchSetting.ResumeLayout(false);
            this.groupBoxComputerSearchSetting.PerformLayout();
            this.groupBoxCredentials.ResumeLayout(false);
            this.groupBoxCredentials.PerformLayout();
            this.tabPageHistory.ResumeLayout(false);
            this.tabPageHistory.PerformLayout();
            this.splitContainerHistoryMain.Panel1.ResumeLayout(false);
            this.splitContainerHistoryMain.Panel1.PerformLayout();
            this.splitContainerHistoryMain.Panel2.ResumeLayout(false);
            this.splitContainerHistoryMain.Panel2.PerformLayout();
            this.splitContainerHistoryMain.ResumeLayout(false);
            this.groupBoxHistoryMain.ResumeLayout(false);
            this.groupBoxHistoryMain.PerformLayout();
            this.groupBoxHistoryDetail.ResumeLayout(false);
            this.groupBoxHistoryDetail.PerformLayout();
            this.splitContainerHistoryBottom.Panel1.ResumeLayout(false);
            this.splitContainerHistoryBottom.Panel1.PerformLayout();
            this.splitContainerHistoryBottom.Panel2.ResumeLayout(false);
            this.splitContainerHistoryBottom.Panel2.PerformLayout();
            this.splitContainerHistoryBottom.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabPageLastQuery.ResumeLayout(false);
            this.tabPageLastQuery.PerformLayout();
            this.splitContainerQueryLeftRight.Panel1.ResumeLayout(false);
            this.splitContainerQueryLeftRight.Panel1.PerformLayout();
            this.splitContainerQueryLeftRight.Panel2.ResumeLayout(false);
            this.splitContainerQueryLeftRight.Panel2.PerformLayout();
            this.splitContainerQueryLeftRight.ResumeLayout(false);
            this.splitContainerRequestTopBottom.Panel1.ResumeLayout(false);
            this.splitContainerRequestTopBottom.Panel1.PerformLayout();
            this.splitContainerRequestTopBottom.Panel2.ResumeLayout(false);
            this.splitContainerRequestTopBottom.Panel2.PerformLayout();
            this.splitContainerRequestTopBottom.ResumeLayout(false);
            this.groupBoxQueryURL.ResumeLayout(false);
            this.groupBoxQueryURL.PerformLayout();
            this.groupBoxQueryXML.ResumeLayout(false);
            this.groupBoxQueryXML.PerformLayout();
            this.splitContainerResponseTopBottom.Panel1.ResumeLayout(false);
            this.splitContainerResponseTopBottom.Panel1.PerformLayout();
            this.splitContainerResponseTopBottom.Panel2.ResumeLayout(false);
            this.splitContainerResponseTopBottom.Panel2.PerformLayout();
            this.splitContainerResponseTopBottom.ResumeLayout(false);
            this.groupBoxResultsURL.ResumeLayout(false);
            this.groupBoxResultsURL.PerformLayout();
            this.groupBoxResultsJSON.ResumeLayout(false);
            this.groupBoxResultsJSON.PerformLayout();
            this.tabPageReference.ResumeLayout(false);
            this.tabPageReference.PerformLayout();
            this.groupBoxInspectorReference.ResumeLayout(false);
            this.groupBoxInspectorReference.PerformLayout();
            this.splitContainerInspectorReference.Panel1.ResumeLayout(false);
            this.splitContainerInspectorReference.Panel1.PerformLayout();
            this.splitContainerInspectorReference.Panel2.ResumeLayout(false);
            this.splitContainerInspectorReference.Panel2.PerformLayout();
            this.splitContainerInspectorReference.ResumeLayout(false);
            this.tabPageBuilder.ResumeLayout(false);
            this.tabPageBuilder.PerformLayout();
            this.toolStripQueryBuilder.ResumeLayout(false);
            this.toolStripQueryBuilder.PerformLayout();
            this.splitContainerLeftBuild.Panel1.ResumeLayout(false);
            this.splitContainerLeftBuild.Panel1.PerformLayout();
            this.splitContainerLeftBuild.Panel2.ResumeLayout(false);
            this.splitContainerLeftBuild.Panel2.PerformLayout();
            this.splitContainerLeftBuild.ResumeLayout(false);
            this.splitContainerInspectorAndFilter.Panel1.ResumeLayout(false);
            this.splitContainerInspectorAndFilter.Panel1.PerformLayout();
            this.splitContainerInspectorAndFilter.Panel2.ResumeLayout(false);
            this.splitContainerInspectorAndFilter.Panel2.PerformLayout();
            this.splitContainerInspectorAndFilter.ResumeLayout(false);
            this.groupBoxSelectInspector.ResumeLayout(false);
            this.groupBoxSelectInspector.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.groupBoxAddFilter.ResumeLayout(false);
            this.groupBoxAddFilter.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.panelMultipleControl.ResumeLayout(false);
            this.splitContainerRightRel.Panel1.ResumeLayout(false);
            this.splitContainerRightRel.Panel1.PerformLayout();
            this.splitContainerRightRel.Panel2.ResumeLayout(false);
            this.splitContainerRightRel.Panel2.PerformLayout();
            this.splitContainerRightRel.ResumeLayout(false);
            this.groupBoxRelevance.ResumeLayout(false);
            this.groupBoxRelevance.PerformLayout();
            this.groupBoxLocalQNAResult.ResumeLayout(false);
            this.groupBoxLocalQNAResult.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.tabPageRelevance.ResumeLayout(false);
            this.tabPageRelevance.PerformLayout();
            this.groupBoxFindRelevance.ResumeLayout(false);
            this.groupBoxFindRelevance.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.toolStripFindRelevance.ResumeLayout(false);
            this.toolStripFindRelevance.PerformLayout();
            this.tabPageQuery.ResumeLayout(false);
            this.tabPageQuery.PerformLayout();
            this.toolStripQuery.ResumeLayout(false);
            this.toolStripQuery.PerformLayout();
            this.splitContainerBigLeftRight.Panel1.ResumeLayout(false);
            this.splitContainerBigLeftRight.Panel1.PerformLayout();
            this.splitContainerBigLeftRight.Panel2.ResumeLayout(false);
            this.splitContainerBigLeftRight.Panel2.PerformLayout();
            this.splitContainerBigLeftRight.ResumeLayout(false);
            this.groupBoxSearchComputers.ResumeLayout(false);
            this.groupBoxSearchComputers.PerformLayout();
            this.panelLeft.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.splitContainerSmallTopDown.Panel1.ResumeLayout(false);
            this.splitContainerSmallTopDown.Panel1.PerformLayout();
            this.splitContainerSmallTopDown.Panel2.ResumeLayout(false);
            this.splitContainerSmallTopDown.Panel2.PerformLayout();
            this.splitContainerSmallTopDown.ResumeLayout(false);
            this.groupBoxQueryStatement.ResumeLayout(false);
            this.groupBoxQueryStatement.PerformLayout();
            this.splitContainerResultsPanel.Panel1.ResumeLayout(false);
            this.splitContainerResultsPanel.Panel1.PerformLayout();
            this.splitContainerResultsPanel.Panel2.ResumeLayout(false);
            this.splitContainerResultsPanel.Panel2.PerformLayout();
            this.splitContainerResultsPanel.ResumeLayout(false);
            this.groupBoxChart.ResumeLayout(false);
            this.groupBoxChart.PerformLayout();
            this.groupBoxResults.ResumeLayout(false);
            this.groupBoxResults.PerformLayout();
            this.tabControlMain.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.tabPageSearchElteViaMe.ResumeLayout(false);
            this.tabPageSearchElteViaMe.PerformLayout();
            this.groupBoxSearchRelevance.ResumeLayout(false);
            this.groupBoxSearchRelevance.PerformLayout();
            this.splitContainerSearchRelevanceMain.Panel1.ResumeLayout(false);
            this.splitContainerSearchRelevanceMain.Panel1.PerformLayout();
            this.splitContainerSearchRelevanceMain.Panel2.ResumeLayout(false);
            this.splitContainerSearchRelevanceMain.Panel2.PerformLayout();
            this.splitContainerSearchRelevanceMain.ResumeLayout(false);
            this.tableLayoutPanelSearchRelevance.ResumeLayout(false);
            this.tableLayoutPanelSearchRelevance.PerformLayout();
            this.splitContainerSearchRelevanceBottom.Panel1.ResumeLayout(false);
            this.splitContainerSearchRelevanceBottom.Panel1.PerformLayout();
            this.splitContainerSearchRelevanceBottom.Panel2.ResumeLayout(false);
            this.splitContainerSearchRelevanceBottom.Panel2.PerformLayout();
            this.splitContainerSearchRelevanceBottom.ResumeLayout(false);
            this.groupBoxSearchRelevanceQuestion.ResumeLayout(false);
            this.groupBoxSearchRelevanceQuestion.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.groupBoxSearchRelevanceAnswer.ResumeLayout(false);
            this.groupBoxSearchRelevanceAnswer.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
