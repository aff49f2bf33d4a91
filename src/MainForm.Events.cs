/*
 * Handles the main form's user events: exporting the results grid to a quoted CSV file, switching
 * the query editor between an indented multi-line layout and a single line, startup, keyboard
 * shortcuts, per-tab toolbar states, computer selection, checks on numeric settings boxes, and
 * per-user registry settings. MainForm_Load creates the history database connection, then either
 * sends the user to the configuration tab or runs Login, GetProperties and GetComputers, the same
 * sequence the login button and server selection use. The computer selection handlers change
 * totalTargets with each check change, and GetSettings and SetSettings share one registry path per
 * subkey.
 */
using System;
using System.Data;
using System.Drawing;
using System.Data.SQLite;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Management;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml.XPath;
using System.Reflection;
using System.Net.NetworkInformation;
using System.Security.Permissions;
using Newtonsoft.Json;
using Microsoft.Win32;
using Ader.Text;
using HtmlAgilityPack;
using QWhale.Editor;
using QWhale.Syntax;
using System.Collections.Concurrent;
using System.Linq;
using System.Security.Principal;

namespace DormeNix
{
    public partial class MainForm : Form
    {
        #region Code EXport To CSV
        /// <summary>
        /// Writes the results grid to the file chosen in openFileDialogCSV. Every field is wrapped
        /// in double quotes and followed by a comma, and rows end with CRLF. Any failure, including
        /// a cell whose Value is null, is caught and reported through StatusMessage rather than
        /// thrown to the caller.
        /// </summary>
        private void exportToCSVToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                openFileDialogCSV.ShowHelp = true;
                // Suggests a timestamped name, e.g. DormeNixResults_20240131_142501, so
                // repeated exports do not offer the same file name.
                openFileDialogCSV.FileName = "DormeNixResults_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
                // Any result but OK returns here, so no file is written and only a warning status
                // is shown.
                DialogResult resultmsg = openFileDialogCSV.ShowDialog();
                if (resultmsg != DialogResult.OK)
                {
                    StatusMessage("Export to CSV cancelled", "warning");
                    return;
                }

                StringBuilder sb = new StringBuilder();

                //Add header
                string header = "";
                // Count - 2 here and in the row loop below leaves out the last two columns, so the
                // header and the data have the same width. For example, a grid of 6 columns
                // exports 4 headers and 4 cells per row.
                for (int i = 0; i < dataGridViewResults.Columns.Count - 2; i++)
                {
                    header += "\"" + dataGridViewResults.Columns[i].HeaderText + "\",";
                }
                // The header line ends with the same trailing comma after its last field as each
                // data row.
                sb.Append(header + "\r\n");

                //Add rows
                for (int i = 0; i < dataGridViewResults.Rows.Count; i++)
                {
                    for (int j = 0; j < dataGridViewResults.Rows[i].Cells.Count - 2; j++)
                    {
                        // Embedded quotes are doubled, so a cell holding 5" disk is written as
                        // "5"" disk".
                        sb.Append("\"" + dataGridViewResults.Rows[i].Cells[j].Value.ToString().Replace("\"", "\"\"") + "\",");
                    }
                    sb.Append("\r\n");
                }

                string filePath = openFileDialogCSV.FileName;
                // WriteAllText replaces any existing file at that path, and by default writes
                // UTF-8 without a byte order mark.
                File.WriteAllText(filePath, sb.ToString());

                StatusMessage("Exported CSV to " + openFileDialogCSV.FileName + " successfully", "info");
            }
            catch (Exception ex)
            {
                StatusMessage("Error in exporting to CSV: " + ex.Message, "error");
            }
        }
        #endregion

        #region Code Indent
        /// <summary>
        /// Rewrites the query text with one token or group per line, indented by nesting depth.
        /// pcount is the current depth. Every indented line starts with lineIndent, plus one
        /// levelIndent tab per level. "and" and "or" lines leave out lineIndent, so they sit one tab
        /// left of their operands.
        /// </summary>
        private void IndentRelevance()
        {
            // Bold button text and column guides in the editor mark the indented mode.
            // FlattenRelevance sets both back.
            toolStripButtonIndent.Font = new Font("Segoe UI", 9, FontStyle.Bold, GraphicsUnit.Point, 0);
            syntaxEditQuery.SyntaxPaint.DrawColumnsIndent = true;

            // The tokenizer skips whitespace and reports only ( and ) as symbols. Tabs and spaces
            // from an earlier indent are therefore discarded, and the layout is rebuilt from the
            // words alone. Line ends come back as EOL tokens, which the loop ignores.
            StringTokenizer tokens = new StringTokenizer(syntaxEditQuery.Text);
            tokens.IgnoreWhiteSpace = true;
            tokens.SymbolChars = new char[] { '(', ')' };

            // The editor is cleared now and refilled once at the end from prevTokenValue, which
            // accumulates the whole output text.
            syntaxEditQuery.Text = "";
            // pcount is the nesting depth. init is true when the next plain token begins a new
            // line and so gets indentation. prevToken records whether the last plain token was of
            // kind Unknown.
            int pcount = 0;
            string startspace = "";
            string lineIndent = "\t";
            string levelIndent = "\t";
            // lineOpen marks a line that has been started but not ended. The next structural token
            // ends it with CRLF first.
            bool lineOpen = false;
            bool init = true;
            bool ifFlag = false;
            bool subIfFlag = false;
            bool skipParenDown = false;
            string prevTokenValue = "";
            bool prevToken = false;

            Token token;
            do
            {
                // Tokens are matched by the string form of Kind. The parentheses and the keywords
                // then, else, and, or, whose and if each get their own layout, and every other
                // token is written inline in the last branch.
                token = tokens.Next();
                if (token.Kind.ToString() == "EOL")
                {
                }
                else if (token.Kind.ToString() == "Symbol" && token.Value == "(")
                {
                    // "(" goes on its own line at the current depth and then raises the depth. For
                    // example, at depth 0 it is written as one tab plus "(", and the next token
                    // gets two tabs.
                    if (lineOpen)
                        prevTokenValue += "\r\n";
                    startspace = "";
                    for (int i = 0; i < pcount; i++)
                    {
                        startspace += levelIndent;
                    }
                    startspace = lineIndent + startspace;
                    prevTokenValue = (prevTokenValue + startspace + token.Value + "\r\n");
                    lineOpen = false;
                    init = true;
                    // A "(" opens its own group, so an extra level drop armed by an earlier else
                    // is cancelled.
                    skipParenDown = false;
                    pcount++;

                }
                else if (token.Kind.ToString() == "Symbol" && token.Value == ")")
                {
                    if (ifFlag && subIfFlag)
                    {
                        pcount = pcount - 1;
                        pcount = pcount - 1;

                        ifFlag = false;
                        subIfFlag = false;
                    }
                    else
                        pcount = pcount - 1;
                    if (ifFlag && !subIfFlag)
                        subIfFlag = true;
                    // After an else, the next ")" also ends the if it belongs to. In "( if a then
                    // b else c )" the depth is 2 before the ")" and these steps take it to 0, so
                    // the ")" lines up with its "(".
                    if (skipParenDown)
                    {
                        pcount = pcount - 1;
                        skipParenDown = false;
                        ifFlag = false;
                        subIfFlag = false;
                    }
                    // Depth is lowered before the line is written, so each ")" gets the same
                    // indentation as its matching "(".
                    if (lineOpen)
                        prevTokenValue += "\r\n";
                    startspace = "";
                    for (int i = 0; i < pcount; i++)
                    {
                        startspace += levelIndent;
                    }
                    startspace = lineIndent + startspace;
                    prevTokenValue = (prevTokenValue + startspace + token.Value + "\r\n");
                    lineOpen = false;
                    init = true;
                }
                else if (token.Kind.ToString() == "Word" && (token.Value.ToLower() == "then" || token.Value.ToLower() == "else"))
                {
                    // An extra level armed by an earlier else is dropped first, before this
                    // keyword is placed.
                    if (skipParenDown)
                    {
                        pcount = pcount - 1;
                        skipParenDown = false;
                        ifFlag = false;
                        subIfFlag = false;
                    }
                    // An else branch has no closing keyword, so this flag makes the next ")", then
                    // or else drop the level the branch opened.
                    if (token.Value.ToLower() == "else")
                    {
                        subIfFlag = true;
                        skipParenDown = true;
                    }
                    if (lineOpen)
                        prevTokenValue += "\r\n";
                    // The keyword is written one level out and the depth is restored after it, so
                    // the keyword sits under its if while the branch body stays indented. In "if a
                    // then b", if leaves depth 1, so then gets one tab and b gets two. The clamp
                    // keeps a stray keyword at depth 0 from going negative.
                    pcount = pcount - 1;
                    if (pcount < 0) pcount = 0;
                    startspace = "";
                    for (int i = 0; i < pcount; i++)
                    {
                        startspace += levelIndent;
                    }
                    startspace = lineIndent + startspace;

                    prevTokenValue = (prevTokenValue + startspace + token.Value + "\r\n");
                    pcount = pcount + 1;

                    lineOpen = false;
                    init = true;
                }
                else if (token.Kind.ToString() == "Word" && (token.Value.ToLower() == "and" || token.Value.ToLower() == "or"))
                {
                    // The depth is not changed, and the line has no lineIndent prefix. For example,
                    // at depth 1 the operands get two tabs and "and" gets one.
                    if (lineOpen)
                        prevTokenValue += "\r\n";
                    startspace = "";
                    for (int i = 0; i < pcount; i++)
                    {
                        startspace += levelIndent;
                    }

                    prevTokenValue = (prevTokenValue + startspace + token.Value + "\r\n");

                    lineOpen = false;
                    init = true;
                }
                else if (token.Kind.ToString() == "Word" && token.Value.ToLower() == "whose")
                {
                    // "whose" is indented like a line start but not ended. lineOpen stays true, so
                    // the following "(" starts a new line below it.
                    if (lineOpen)
                        prevTokenValue += "\r\n";
                    if (pcount < 0) pcount = 0;
                    startspace = "";
                    for (int i = 0; i < pcount; i++)
                    {
                        startspace += levelIndent;
                    }
                    startspace = lineIndent + startspace;

                    prevTokenValue = (prevTokenValue + startspace + token.Value);
                    lineOpen = true;
                }
                else if (token.Kind.ToString() == "Word" && token.Value.ToLower() == "if")
                {
                    // if is written at the current depth and raises it, so its condition is
                    // indented below it. The following then steps back out to this level.
                    if (pcount < 0) pcount = 0;
                    startspace = "";
                    for (int i = 0; i < pcount; i++)
                    {
                        startspace += levelIndent;
                    }
                    startspace = lineIndent + startspace;

                    prevTokenValue = (prevTokenValue + startspace + token.Value + "\r\n");
                    pcount++;
                    lineOpen = false;
                    ifFlag = false;
                    subIfFlag = false;
                }
                else
                {
                    startspace = "";
                    // Only the first plain token after a structural line gets indentation. Later
                    // tokens on the same line follow after a single space, so "name of" at depth 1
                    // becomes two tabs plus "name of ".
                    if (init)
                    {
                        for (int i = 0; i < pcount; i++)
                        {
                            startspace += levelIndent;
                        }
                        startspace = lineIndent + startspace;
                    }

                    // Two Unknown-kind tokens in a row are joined. TrimEnd removes the space, and
                    // any line break, left before the second token, so the two end up adjacent.
                    if (token.Kind.ToString() == "Unknown" & prevToken)
                    {
                        prevTokenValue = prevTokenValue.TrimEnd() + startspace + token.Value;
                    }
                    else prevTokenValue = prevTokenValue + startspace + token.Value + " ";

                    lineOpen = true;
                    init = false;
                    if (token.Kind.ToString() == "Unknown") prevToken = true; else prevToken = false;
                }
            }
            while (token.Kind != TokenKind.EOF);

            syntaxEditQuery.Text = prevTokenValue;
        }

        /// <summary>
        /// Reverses IndentRelevance. The same tokenizer settings drop tabs and EOL tokens, and the
        /// text is rebuilt on one line with single spaces. "(" is attached to the next token and
        /// ")" to the previous one, so an indented "a whose ( b )" comes back as "a whose (b) ". It
        /// also restores the regular button font and hides the indent guides.
        /// </summary>
        private void FlattenRelevance()
        {
            toolStripButtonIndent.Font = new Font("Segoe UI", 9, FontStyle.Regular, GraphicsUnit.Point, 0);
            syntaxEditQuery.SyntaxPaint.DrawColumnsIndent = false;

            StringTokenizer tokens = new StringTokenizer(syntaxEditQuery.Text);
            tokens.IgnoreWhiteSpace = true;
            tokens.SymbolChars = new char[] { '(', ')' };

            syntaxEditQuery.Text = "";
            Token token;
            string prevTokenValue = "";
            bool prevToken = false;

            do
            {
                token = tokens.Next();
                if (token.Kind.ToString() == "EOL")
                {
                }
                else if (token.Kind.ToString() == "Symbol" && token.Value == "(")
                {
                    prevTokenValue += token.Value;

                }
                else if (token.Kind.ToString() == "Symbol" && token.Value == ")")
                {
                    // Only spaces are trimmed, which removes the space left after the last word
                    // before ")" is added. One space follows the ")".
                    prevTokenValue = prevTokenValue.TrimEnd(new char[] { ' ' }) + token.Value + " ";
                }
                else
                {
                    // Consecutive Unknown tokens are joined as in IndentRelevance. Here TrimEnd
                    // with no arguments removes any trailing whitespace.
                    if (token.Kind.ToString() == "Unknown" & prevToken)
                    {
                        prevTokenValue = prevTokenValue.TrimEnd() + token.Value;
                    }
                    else prevTokenValue = prevTokenValue + token.Value + " ";

                    if (token.Kind.ToString() == "Unknown") prevToken = true; else prevToken = false;
                }

            }
            while (token.Kind != TokenKind.EOF);

            syntaxEditQuery.Text = prevTokenValue;
        }
        #endregion

        private void toolStripButtonIndent_Click(object sender, EventArgs e)
        {
            // The button's Checked state picks the layout: checked indents and unchecked flattens.
            // Each path also sets the button font to match.
            if (toolStripButtonIndent.Checked)
            {
                IndentRelevance();
            }
            else {
                FlattenRelevance();
            }
        }

        #region Class GridInterface
        /// <summary>
        /// Collapsing Panel1 hides the count view for normal results. The count button's Checked
        /// state is kept in step with whichever layout is showing.
        /// </summary>
        private void gridForNormalResults() {
            splitContainerResultsPanel.Panel1Collapsed = true;
            toolStripButtonCount.Checked = false;
        }

        private void gridForCountResults() {
            splitContainerResultsPanel.Panel1Collapsed = false;
            toolStripButtonCount.Checked = true;
        }
        #endregion

        /// <summary>
        /// Sets the title from the assembly version, prepares the history database, calls GetAll,
        /// and then either asks for credentials or logs in straight away. The connection object is
        /// created before the file check. CreateHistoryTable runs only when QueryHistory.db does
        /// not yet exist in the working directory.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            Version ver = Assembly.GetExecutingAssembly().GetName().Version;
            this.Text = string.Format("ElteVia Query Tester v{0}", ver);
            ChangeControlFont(this);
            m_dbConnection = new SQLiteConnection("Data Source=QueryHistory.db;Version=3;");
            if (!File.Exists("QueryHistory.db")) CreateHistoryTable();
            // Item 0 is the starting property choice. checkedListBoxProperty_ItemCheck keeps every
            // other item unchecked.
            checkedListBoxProperty.SetItemChecked(0, true);
            comboBoxOperation.SelectedIndex = 0;
            // The selected count on screen and totalTargets both start at zero, matching no
            // checked computer rows.
            textBoxSelectedAgent.Text = "0";
            totalTargets = 0;
            firstRun = false;
            GetAll();

            // Any empty server, username or password box counts as missing credentials. In that
            // case the user is sent to the configuration tab instead of logging in.
            if (comboBoxServer.Text == "" || textBoxUsername.Text == "" || textBoxPassword.Text == "")
            {
                try
                {
                    MessageBox.Show("Please provide the login credentials to ElteVia", "No login credentails", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    tabControlMain.SelectTab("tabPageConfigurations");
                    tabControlMain.Focus();
                    RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Wow6432Node\ElteVia\EnterpriseClient\GlobalOptions\");
                    string GatherUrl = (string)key.GetValue("GatherUrl");
                    key.Close();
                    if (GatherUrl != "" && GatherUrl != null)
                    {
                        comboBoxServer.Text = GatherUrl.Substring(0, GatherUrl.IndexOf("/cgi-bin")).Replace("http://", "https://");
                    }
                    // The server text is left highlighted with focus, so typing replaces it.
                    comboBoxServer.SelectAll();
                    comboBoxServer.Focus();
                    comboBoxServer.Select();
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // GetProperties and GetComputers run only when Login returns true.
                if (Login())
                {
                    GetProperties();
                    GetComputers();
                }
            }

            dataGridViewSearchRelevance.CellPainting += new DataGridViewCellPaintingEventHandler(CellPainter.dataGridViewCellPainting);
            // The search box starts in its grey hint state, showing SearchOnlineHint.
            textBoxSearchRelevance.ForeColor = SystemColors.GrayText;
            textBoxSearchRelevance.Text = SearchOnlineHint;
        }

        /// <summary>
        /// Assigns one style object as both the default cell style and the column header style of
        /// six grids. This gives left-aligned, non-wrapping dark grey text with a light steel blue
        /// selection.
        /// </summary>
        private void ChangeControlFont(Control controlContainer)
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style.ForeColor = Color.FromArgb(64, 64, 64);
            style.SelectionBackColor = Color.LightSteelBlue;
            style.SelectionForeColor = Color.Black;
            style.WrapMode = DataGridViewTriState.False;
            // .NET fills a style without a Font from the grid; Mono paints it with no font and throws.
            style.Font = Font;

            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            style2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style2.ForeColor = Color.FromArgb(64, 64, 64);
            style2.BackColor = Color.FromArgb(244, 244, 244);
            style2.SelectionBackColor = Color.LightSteelBlue;
            style2.SelectionForeColor = Color.Black;
            style2.WrapMode = DataGridViewTriState.False;

            dataGridViewComputer.DefaultCellStyle = style;
            dataGridViewComputer.ColumnHeadersDefaultCellStyle = style;
            dataGridViewResults.DefaultCellStyle = style;
            dataGridViewResults.ColumnHeadersDefaultCellStyle = style;
            dataGridViewHistory.DefaultCellStyle = style;
            dataGridViewHistory.ColumnHeadersDefaultCellStyle = style;
            dataGridViewHistoryDetail.DefaultCellStyle = style;
            dataGridViewHistoryDetail.ColumnHeadersDefaultCellStyle = style;
            dataGridViewCreation.DefaultCellStyle = style;
            dataGridViewCreation.ColumnHeadersDefaultCellStyle = style;
            dataGridViewProperty.DefaultCellStyle = style;
            dataGridViewProperty.ColumnHeadersDefaultCellStyle = style;
        }

        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Enter or Ctrl+E runs the current tab's query: SendQuery on the query tab and
            // ExecuteLocalQNA on the builder tab. Modifiers must equal Control exactly, so
            // Ctrl+Shift+E is not matched.
            if ((e.KeyCode == Keys.Return || e.KeyCode == Keys.E) && e.Modifiers == Keys.Control)
            {
                // Suppressing the key press keeps the shortcut from also reaching the focused
                // control, such as typing a line break into the editor.
                e.SuppressKeyPress = true;
                if (tabControlMain.SelectedTab.Name == "tabPageQuery")
                    SendQuery();
                else if (tabControlMain.SelectedTab.Name == "tabPageBuilder")
                    ExecuteLocalQNA();
            }
            else if (e.KeyCode == Keys.B && e.Modifiers == Keys.Control && tabControlMain.SelectedTab.Name == "tabPageBuilder")
            {
                BuildRelevance();
            }
            else if (e.KeyCode == Keys.Q && e.Modifiers == Keys.Control && tabControlMain.SelectedTab.Name == "tabPageBuilder")
            {
                // Ctrl+Q copies relevance to the query page from the builder or the relevance tab,
                // depending on which is showing. On other tabs it does nothing.
                CopyRelFromBuilder();
            }
            else if (e.KeyCode == Keys.Q && e.Modifiers == Keys.Control && tabControlMain.SelectedTab.Name == "tabPageRelevance")
            {
                CopyRelFromSource();
            }
        }

        private void MainForm_Close(object sender, FormClosedEventArgs e)
        {
            // State is saved once, from the FormClosed event.
            SaveAll();
        }

        //Property Tab
        private void checkedListBoxProperty_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Makes the list single-choice by unchecking every other item. ItemCheck fires before
            // the new state applies. The reload runs only when the changing item is also the
            // selected item, whether it is being checked or unchecked.
            for (int ix = 0; ix < checkedListBoxProperty.Items.Count; ++ix)
                if (ix != e.Index) checkedListBoxProperty.SetItemChecked(ix, false);
                else if (checkedListBoxProperty.SelectedIndex == e.Index)
                {
                    GetProperties();
                    GetComputers();
                }
        }
        private void comboBoxProperty_DropDown(object sender, EventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;

            // Starts from the current DropDownWidth and only widens it to the widest measured
            // item, adding the scroll bar width when the list will scroll. With 20 items,
            // MaxDropDownItems 8, a widest text of 150 pixels and a 17 pixel scroll bar, a 120
            // pixel drop-down becomes 167.
            int width = comboBox.DropDownWidth;
            Graphics g = comboBox.CreateGraphics();
            Font font = comboBox.Font;
            int vertScrollBarWidth = (comboBox.Items.Count > comboBox.MaxDropDownItems) ? SystemInformation.VerticalScrollBarWidth : 0;

            var itemsList = comboBox.Items.Cast<object>().Select(item => item.ToString());

            foreach (string s in itemsList)
            {
                int newWidth = (int)g.MeasureString(s, font).Width + vertScrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            g.Dispose();
            comboBox.DropDownWidth = width;
        }

        private void comboBoxProperty_SelectedValueChanged(object sender, EventArgs e)
        {
            // The search button is enabled once a property is chosen. Clearing the selection does
            // not disable it again.
            if (comboBoxProperty.SelectedItem != null)
            {
                buttonSearch.Enabled = true;
            }
        }

        //Configuration Tab
        private void comboBoxServer_TextChanged(object sender, EventArgs e)
        {
            if (comboBoxServer.SelectedIndex > -1)
            {
                // Splits display text into name/username
                string text = comboBoxServer.Items[comboBoxServer.SelectedIndex].ToString();
                text = text.Substring(0, text.LastIndexOf(", "));

                // Replace the selected text with only the name
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    comboBoxServer.Text = text;
                }));
            }
        }
        private void comboBoxServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Saved credentials are numbered from 1, so the item at index 0 reads Nama1 and
            // Laluan1 and records CurrentCred as "1". The Laluan value passes through Decrypt
            // before it fills the password box.
            textBoxUsername.Text = GetSettings("QueryTester", "Nama" + (comboBoxServer.SelectedIndex + 1).ToString());
            textBoxPassword.Text = Decrypt(GetSettings("QueryTester", "Laluan" + (comboBoxServer.SelectedIndex + 1).ToString()));
            SetSettings("QueryTester", "CurrentCred", (comboBoxServer.SelectedIndex + 1).ToString());
            if (Login())
            {
                GetProperties();
                GetComputers();
                StatusMessage("Login successful", "success");
            }
        }
        private void textBoxFilter_Enter(object sender, EventArgs e)
        {
            // While the filter box has focus, Enter clicks buttonSearch.
            AcceptButton = buttonSearch;
        }
        private void textBoxPassword_Enter(object sender, EventArgs e)
        {
            // While a credential box has focus, Enter clicks buttonLogin.
            AcceptButton = buttonLogin;
            // Optional: Select the text in textbox
            if (!string.IsNullOrEmpty(textBoxPassword.Text))
            {
                textBoxPassword.SelectionStart = 0;
                textBoxPassword.SelectionLength = textBoxPassword.Text.Length;
            }
        }
        private void textBoxUsername_Enter(object sender, EventArgs e)
        {
            AcceptButton = buttonLogin;
            // Optional: Select the text in textbox
            if (!string.IsNullOrEmpty(textBoxUsername.Text))
            {
                textBoxUsername.SelectionStart = 0;
                textBoxUsername.SelectionLength = textBoxUsername.Text.Length;
            }
        }
        private void buttonDeleteCred_Click(object sender, EventArgs e)
        {
            // DeleteCredentials asks for confirmation itself. The list and boxes below are cleared
            // after it returns.
            DeleteCredentials("QueryTester");
            comboBoxServer.Items.Clear();
            textBoxUsername.Text = "";
            textBoxPassword.Text = "";
            comboBoxServer.Text = "";
        }
        private void buttonLogin_Click(object sender, EventArgs e)
        {
            if (Login())
            {
                // This is the same sequence as at startup, and a successful login also posts a
                // success status.
                GetProperties();
                GetComputers();
                StatusMessage("Login successful", "success");
            }
        }

        //Computer Tab
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            GetComputers();
        }
        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            // Column 0 of each computer row holds the check box. After every row is checked,
            // totalTargets equals the row count.
            foreach (DataGridViewRow dr in dataGridViewComputer.Rows)
            {
                DataGridViewCheckBoxCell chk = (DataGridViewCheckBoxCell)dr.Cells[0];
                chk.Value = true;
            }
            totalTargets = dataGridViewComputer.Rows.Count;
            textBoxSelectedAgent.Text = totalTargets.ToString();
        }
        private void buttonUnselectAll_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow dr in dataGridViewComputer.Rows)
            {
                DataGridViewCheckBoxCell chk = (DataGridViewCheckBoxCell)dr.Cells[0];
                chk.Value = false;
            }
            totalTargets = 0;
            textBoxSelectedAgent.Text = "0";
        }
        private void buttonPollDefault_Click(object sender, EventArgs e)
        {
            // Sets defaults of a 3 second wait, a 1 second increment and 10 polls. Each assignment
            // raises its box's TextChanged handler, which recalculates labelPollInfo to a 75
            // second total.
            textBoxPollInterval.Text = "3";
            textBoxPollIncrement.Text = "1";
            textBoxPollIteration.Text = "10";
        }
        private void buttonSearchDefault_Click(object sender, EventArgs e)
        {
            // Defaults are in minutes: 60 minutes online, and 43200 minutes, which is 30 days,
            // before a computer counts as obsolete.
            textBoxOnline.Text = "60";
            textBoxObsolete.Text = "43200";
        }
        private void buttonChartDefault_Click(object sender, EventArgs e)
        {
            textBoxChartTop10.Text = "10";
        }
        private void textBoxFilter_Click(object sender, EventArgs e)
        {
            // The placeholder is cleared on click, and any other text is kept.
            if (textBoxFilter.Text == "Enter search text")
                textBoxFilter.Text = "";
        }
        private void textBoxFilter_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs a search only when a property is selected, the same condition that
            // enables buttonSearch.
            if (e.KeyCode == Keys.Return && comboBoxProperty.SelectedItem != null)
                GetComputers();
        }
        private void dataGridViewComputer_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a header click, which is ignored. A content click in any column
            // toggles column 0 and moves totalTargets by one. Values are stored as 0 and 1, which
            // Convert.ToBoolean reads as false and true.
            if (e.RowIndex >= 0)
            {
                DataGridViewCheckBoxCell chk = dataGridViewComputer.Rows[e.RowIndex].Cells[0] as DataGridViewCheckBoxCell;
                if (Convert.ToBoolean(chk.Value))
                {                    
                    dataGridViewComputer.Rows[e.RowIndex].Cells[0].Value = 0;
                    totalTargets--;
                }
                else
                {
                    dataGridViewComputer.Rows[e.RowIndex].Cells[0].Value = 1;
                    totalTargets++;
                }
                textBoxSelectedAgent.Text = totalTargets.ToString();
            }
        }

        private void CopyRelFromSource()
        {
            // Only non-empty relevance text is copied. It replaces the query editor's text and
            // switches to the query tab.
            if (syntaxEditRelevanceSource.Text != "")
            {
                syntaxEditQuery.Text = syntaxEditRelevanceSource.Text;
                tabControlMain.SelectTab("tabPageQuery");
            }
            else
            {
                MessageBox.Show("There is no Relevance statement to be copied to the Query page", "No Relevance statement", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        private void toolStripButtonCopyRelevance_Click(object sender, EventArgs e)
        {
            CopyRelFromSource();
        }

        //Online control
        private void textBoxOnline_TextChanged(object sender, EventArgs e)
        {
            string onlineInput = textBoxOnline.Text;
            int x;
            // A whole number of minutes is shown as a readable span in black. Anything else shows
            // a red hint and puts back the default 60, which raises this handler again with valid
            // text.
            if (int.TryParse(onlineInput, out x))
            {
                labelOnlineInfo.Text = "Computers reporting within " + GetReadableTimeSpan(TimeSpan.FromMinutes(Convert.ToInt32(textBoxOnline.Text))) + " are considered online";
                labelOnlineInfo.ForeColor = Color.Black;
            }
            else
            {
                labelOnlineInfo.Text = "Please enter an integer in minutes where computers are considered online";
                labelOnlineInfo.ForeColor = ColorTranslator.FromHtml(RedColor);
                textBoxOnline.Text = "60";
            }
        }

        //Obsolete control
        private void textBoxObsolete_TextChanged(object sender, EventArgs e)
        {
            string obsoleteInput = textBoxObsolete.Text;
            int x;
            // This follows the online box's pattern, with 43200 minutes as the reset value.
            if (int.TryParse(obsoleteInput, out x))
            {                
                labelObsoleteInfo.Text = "Computers not reporting within " + GetReadableTimeSpan(TimeSpan.FromMinutes(Convert.ToInt32(textBoxObsolete.Text))) + " are considered obsolete";
                labelObsoleteInfo.ForeColor = Color.Black;
            }
            else
            {
                labelObsoleteInfo.Text = "Please enter an integer in minutes where computers are considered obsolete";
                labelObsoleteInfo.ForeColor = ColorTranslator.FromHtml(RedColor);
                textBoxObsolete.Text = "43200";
            }
        }

        //TopN no chart control
        private void textBoxTopNoChart_TextChanged(object sender, EventArgs e)
        {
            // The status is cleared first, and text that is not a whole number from 1 to 100 is
            // emptied with a warning. Emptying raises this handler again, and an empty box fails
            // parsing, so the warning stays shown.
            StatusMessage("", "clear");
            string noInput = textBoxChartTop10.Text;
            int x;
            if (int.TryParse(noInput, out x))
            {
                if (x < 1 || x > 100)
                {
                    textBoxChartTop10.Text = "";
                    StatusMessage("Please enter a value between 1 and 100","warning");
                }
            }
            else
            {
                textBoxChartTop10.Text = "";
                StatusMessage("Please enter a value between 1 and 100", "warning");
            }
        }

        //Polling Interval
        private void textBoxPollInterval_TextChanged(object sender, EventArgs e)
        {
            // The interval must be at least 1, the increment at least 0 and the iteration count at
            // least 1. A rejected value empties its box, and calculatePollingInfo then shows its
            // prompt for valid values.
            StatusMessage("", "clear");
            string noInput = textBoxPollInterval.Text;
            int x;
            if (int.TryParse(noInput, out x))
            {
                if (x < 1)
                {
                    textBoxPollInterval.Text = "";
                    StatusMessage("Please enter a value greater then 0", "warning");
                }
            }
            else
            {
                textBoxPollInterval.Text = "";
                StatusMessage("Please enter a value greater then 0", "warning");
            }
            calculatePollingInfo();
        }

        //Polling Increment
        private void textBoxPollIncrement_TextChanged(object sender, EventArgs e)
        {
            StatusMessage("", "clear");
            string noInput = textBoxPollIncrement.Text;
            int x;
            if (int.TryParse(noInput, out x))
            {
                // Zero is allowed here and gives the same wait before every poll.
                if (x < 0)
                {
                    textBoxPollIncrement.Text = "";
                    StatusMessage("Please enter a value greater or equal to 0", "warning");
                }
            }
            else
            {
                textBoxPollIncrement.Text = "";
                StatusMessage("Please enter a value greater or equal to 0", "warning");
            }
            calculatePollingInfo();
        }

        //Polling Iteration
        private void textBoxPollIteration_TextChanged(object sender, EventArgs e)
        {
            StatusMessage("", "clear");
            string noInput = textBoxPollIteration.Text;
            int x;
            if (int.TryParse(noInput, out x))
            {
                if (x < 1)
                {
                    textBoxPollIteration.Text = "";
                    StatusMessage("Please enter a value greater or equal to 1", "warning");
                }
            }
            else
            {
                textBoxPollIteration.Text = "";
                StatusMessage("Please enter a value greater or equal to 1", "warning");
            }
            calculatePollingInfo();
        }

        private void dataGridViewComputer_Sorted(object sender, EventArgs e)
        {
            // Stores the sorted column index, or "None" when no column is sorted, and the
            // SortOrder name such as Ascending. They go under the CompuptersSortColumn and
            // CompuptersSortOrder values.
            SetSettings("QueryTester", "CompuptersSortColumn", dataGridViewComputer.SortedColumn == null ? "None" : dataGridViewComputer.SortedColumn.Index.ToString());
            SetSettings("QueryTester", "CompuptersSortOrder", dataGridViewComputer.SortOrder.ToString());
        }
        /// <summary>
        /// The total is the sum of interval + (k - 1) × increment for k = 1 to the iteration count.
        /// With the defaults 3, 1 and 10, the waits are 3, 4, ..., 12 seconds, for 75 in total. An
        /// empty or non-numeric box makes Convert.ToInt32 throw, and the catch shows a prompt
        /// instead.
        /// </summary>
        private void calculatePollingInfo()
        {            
            try
            {
                int staticIteration = Convert.ToInt32(textBoxPollIteration.Text);
                int staticInterval = Convert.ToInt32(textBoxPollInterval.Text);
                int staticIntervalIncrement = Convert.ToInt32(textBoxPollIncrement.Text);
                int incstaticInterval = staticInterval;
                double totalWaitTime = 0;
                for (int i = 1; i <= staticIteration; i++)
                {
                    totalWaitTime = totalWaitTime + incstaticInterval;
                    incstaticInterval = incstaticInterval + staticIntervalIncrement;
                }
                labelPollInfo.Text = "Wait for " + staticInterval + " seconds before each poll\r\nIncrement the wait " + staticIntervalIncrement + " seconds each time\r\nDo this " + staticIteration + " times\r\nThe total poll time is " + GetReadableTimeSpanWithSeconds(TimeSpan.FromSeconds(totalWaitTime));
            }
            catch (Exception)
            {
                labelPollInfo.Text = "Enter some valid polling values";
            }
        }

        private void checkBoxOnline_CheckedChanged(object sender, EventArgs e)
        {
            // The online filter is saved each time the box is toggled.
            SaveFilterOfflineComputers();
        }

        private void checkBoxRememberCred_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void tabControlMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The run, count, indent, single, multiple and stop buttons are enabled only on the
            // query tab, and copy only on the relevance tab. Every other listed tab disables them
            // all, and a tab name not listed here leaves the buttons as they were.
            if (tabControlMain.SelectedTab.Name == "tabPageQuery")
            {
                toolStripButtonCopyRelevance.Enabled = false;
                toolStripButtonCount.Enabled = true;
                toolStripButtonExecute.Enabled = true;
                toolStripButtonIndent.Enabled = true;
                toolStripButtonMultiple.Enabled = true;
                toolStripButtonSingle.Enabled = true;
                toolStripButtonStop.Enabled = true;
            }
            else if (tabControlMain.SelectedTab.Name == "tabPageRelevance")
            {
                toolStripButtonCopyRelevance.Enabled = true;
                toolStripButtonCount.Enabled = false;
                toolStripButtonExecute.Enabled = false;
                toolStripButtonIndent.Enabled = false;
                toolStripButtonMultiple.Enabled = false;
                toolStripButtonSingle.Enabled = false;
                toolStripButtonStop.Enabled = false;
            }
            else if (tabControlMain.SelectedTab.Name == "tabPageHistory")
            {
                toolStripButtonCopyRelevance.Enabled = false;
                toolStripButtonCount.Enabled = false;
                toolStripButtonExecute.Enabled = false;
                toolStripButtonIndent.Enabled = false;
                toolStripButtonMultiple.Enabled = false;
                toolStripButtonSingle.Enabled = false;
                toolStripButtonStop.Enabled = false;
                // History is reloaded on every visit to its tab.
                RefreshHistory();
            }
            else if (tabControlMain.SelectedTab.Name == "tabPageBuilder")
            {
                toolStripButtonCopyRelevance.Enabled = false;
                toolStripButtonCount.Enabled = false;
                toolStripButtonExecute.Enabled = false;
                toolStripButtonIndent.Enabled = false;
                toolStripButtonMultiple.Enabled = false;
                toolStripButtonSingle.Enabled = false;
                toolStripButtonStop.Enabled = false;
                // Builder and reference data load on the first visit, while their combo boxes are
                // still empty. The and/or box gets its first item if nothing is chosen.
                if (comboBoxAndOr.SelectedItem == null) comboBoxAndOr.SelectedIndex = 0;
                if (comboBoxInspector.Items.Count == 0) GetInspectors();
            }
            else if (tabControlMain.SelectedTab.Name == "tabPageReference")
            {
                toolStripButtonCopyRelevance.Enabled = false;
                toolStripButtonCount.Enabled = false;
                toolStripButtonExecute.Enabled = false;
                toolStripButtonIndent.Enabled = false;
                toolStripButtonMultiple.Enabled = false;
                toolStripButtonSingle.Enabled = false;
                toolStripButtonStop.Enabled = false;
                if (comboBoxReference.Items.Count == 0) GetInspectorReference();
            }
        }

        private void groupBoxSearchComputers_Paint(object sender, PaintEventArgs e)
        {
            // The box is painted by hand through DrawGroupBox. sender is cast with as, so
            // DrawGroupBox does nothing when the sender is not a GroupBox.
            GroupBox box = sender as GroupBox;
            DrawGroupBox(box, e.Graphics, Color.DarkSlateBlue, Color.DarkSlateBlue);
        }

        /// <summary>
        /// The surface is first cleared with the form's BackColor, so anything already painted
        /// there is covered. Then the caption is drawn at the left padding, with one border line
        /// from the caption's end to the right edge at half the caption height. A caption 16 pixels
        /// tall and 60 wide, with 3 pixels of padding and client X at 0, gives a line at y = 8
        /// starting at x = 63.
        /// </summary>
        private void DrawGroupBox(GroupBox box, Graphics g, Color textColor, Color borderColor)
        {
            if (box != null)
            {
                Brush textBrush = new SolidBrush(textColor);
                Brush borderBrush = new SolidBrush(borderColor);
                Pen borderPen = new Pen(borderBrush);
                SizeF strSize = g.MeasureString(box.Text, box.Font);
                Rectangle rect = new Rectangle(box.ClientRectangle.X,
                                               box.ClientRectangle.Y + (int)(strSize.Height / 2),
                                               box.ClientRectangle.Width - 1,
                                               box.ClientRectangle.Height - (int)(strSize.Height / 2) - 1);

                g.Clear(this.BackColor);
                g.DrawString(box.Text, box.Font, textBrush, box.Padding.Left, 0);
                g.DrawLine(borderPen, new Point(rect.X + box.Padding.Left + (int)strSize.Width, rect.Y), new Point(rect.X + rect.Width, rect.Y));
                textBrush.Dispose();
                borderBrush.Dispose();
                borderPen.Dispose();
            }
        }

        #region Class Utilities

        #region Registry Function
        private string GetSettings(string subkey, string key)
        {
            // CreateSubKey opens the key, creating it when absent, so the key itself is never
            // missing. A value that does not exist comes back as null.
            RegistryKey userRoot = Registry.CurrentUser;
            RegistryKey configKey = userRoot.CreateSubKey(@"Software\ElteVia\" + subkey);
            string result = (string)configKey.GetValue(key);
            configKey.Close();
            return result;
        }

        /// <summary>
        /// Counts the values under Software\ElteVia\&lt;subkey&gt;.
        /// </summary>
        private int GetValueCount(string subkey)
        {
            // Opening with CreateSubKey creates an empty key on first use, so the count is 0
            // rather than an error.
            RegistryKey userRoot = Registry.CurrentUser;
            RegistryKey configKey = userRoot.CreateSubKey(@"Software\ElteVia\" + subkey);
            int result = configKey.ValueCount;
            configKey.Close();
            return result;
        }

        private void DeleteCredentials(string subkey)
        {
            // Nothing is deleted unless the user answers Yes.
            DialogResult dR = MessageBox.Show("This will delete all the saved credentials, sure?", "Please confirm", MessageBoxButtons.YesNo);
            if (dR == DialogResult.Yes)
            {
                using (RegistryKey configKey = Registry.CurrentUser.CreateSubKey(@"Software\ElteVia\" + subkey))
                {
                    if (configKey == null) return;
                    // Slots run from 1 to CredToSave. DeleteValue throws for a value that does not
                    // exist, and the empty catch moves on to the next slot, so gaps in the
                    // numbering do not stop the loop.
                    for (int i=1; i<=CredToSave; i++)
                    {
                        try
                        {
                            configKey.DeleteValue("Server" + i);
                            configKey.DeleteValue("Nama" + i);
                            configKey.DeleteValue("Laluan" + i);
                        }
                        catch (Exception)
                        {

                        }
                    }
                    // The false argument makes a missing CurrentCred a no-op instead of an
                    // exception.
                    configKey.DeleteValue("CurrentCred", false);
                }
            }
        }

        private void SetSettings(string subkey, string key, string value)
        {
            RegistryKey userRoot = Registry.CurrentUser;
            // Values are written as registry strings under the same per-subkey path that
            // GetSettings reads, creating the key when needed.
            RegistryKey configKey = userRoot.CreateSubKey(@"Software\ElteVia\" + subkey);
            configKey.SetValue(key, value);
            configKey.Close();
        }
        #endregion
        #endregion
    }
}
