using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace DormeNix.Tests
{
    public class ClientQueryTests
    {
        private const string Browsers = "names of regapps whose (name of it as lowercase contains \"browser\")";

        /// <summary>
        /// Logs in, makes polling short and targets the three online computers (WEB-01, WEB-02,
        /// Desk-12), or all six with the online filter off.
        /// </summary>
        private static void TargetComputers(FormRunner r, bool onlineOnly = true)
        {
            r.Login(RootServer.Start(), "admin", "Secret123");
            r.Get<TextBox>("textBoxPollInterval").Text = "1";
            r.Get<TextBox>("textBoxPollIncrement").Text = "0";
            r.Get<TextBox>("textBoxPollIteration").Text = "2";
            r.Get<CheckBox>("checkBoxOnline").Checked = onlineOnly;
            r.Get<TabControl>("tabControlMain").SelectTab("tabPageQuery");
            r.Search("Last Report Time (Global)", "contains", "-");
            r.Get<Button>("buttonSelectAll").PerformClick();
        }

        /// <summary>
        /// Sends the browsers query with the toolbar's Execute and waits for the polling to end.
        /// </summary>
        private static void ExecuteBrowsers(FormRunner r)
        {
            r.Get<TextBox>("syntaxEditQuery").Text = Browsers;
            r.Get<ToolStripButton>("toolStripButtonExecute").PerformClick();
            WaitForPolling(r);
        }

        private static void WaitForPolling(FormRunner r)
        {
            // These are the only two statuses that end polling: every target answered, or the
            // iterations ran out.
            r.WaitFor(() => r.Status == "All targed agents have responded" || r.Status.StartsWith("Done waiting for results"));
        }

        private static string[] Column(DataGridView grid, string name)
        {
            // Value.ToString throws on an empty cell, so every row must have a value in this
            // column.
            return grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[name].Value.ToString()).ToArray();
        }

        [Fact]
        public void ExecutePollsUntilAllTargetsHaveAnswered()
        {
            FormRunner.Run(r =>
            {
                TargetComputers(r);
                r.Get<TextBox>("syntaxEditQuery").Text = Browsers;
                r.Get<ToolStripButton>("toolStripButtonExecute").PerformClick();
                // The query ID is shown as soon as the query is submitted, before any polling.
                Assert.StartsWith("Query ID: ", r.Status);
                WaitForPolling(r);

                Assert.Equal("All targed agents have responded", r.Status);
                DataGridView results = r.Get<DataGridView>("dataGridViewResults");
                Assert.Equal(new[] { "Edge Browser", "Edge Browser", "Firefox Browser", "Chrome Browser", "Edge Browser" }, Column(results, "Result"));
                // Response times are written as minutes and seconds, for example "00m:01s".
                Assert.Equal("00m:01s", results.Rows[4].Cells["ResponseTime"].Value);
                Assert.Equal("3", r.Get<ToolStripTextBox>("toolStripTextBoxTargetAgents").Text);
                Assert.Equal("3", r.Get<ToolStripTextBox>("toolStripTextBoxReportingAgents").Text);
                // 3 targets all reported and returned 5 results between them.
                Assert.Equal("5", r.Get<ToolStripTextBox>("toolStripTextBoxTotalResults").Text);
            });
        }

        [Fact]
        public void LastQueryTabShowsTheRequestAndTheFirstResults()
        {
            FormRunner.Run(r =>
            {
                TargetComputers(r);
                r.Get<TextBox>("syntaxEditQuery").Text = Browsers;
                r.Get<ToolStripMenuItem>("executeToolStripMenuItem").PerformClick();
                WaitForPolling(r);

                Assert.Equal(RootServer.Url + "/api/clientquery", r.Get<TextBox>("syntaxEditQueryURL").Text);
                string xml = r.Get<TextBox>("syntaxEditXMLQuery").Text;
                // Quotes in the query text are XML-escaped as &quot; in the request body.
                Assert.Contains("<QueryText>names of regapps whose (name of it as lowercase contains &quot;browser&quot;)</QueryText>", xml);
                Assert.Contains("<ComputerID>1005</ComputerID>", xml);
                Assert.StartsWith(RootServer.Url + "/api/clientqueryresults/", r.Get<TextBox>("syntaxEditResultsURL").Text);
                // The results JSON is shown indented by two spaces.
                Assert.Contains("\n  \"totalResults\": ", r.Get<TextBox>("syntaxEditResultsJSON").Text);
            });
        }

        [Fact]
        public void SingleMergesTheAnswersOfAComputer()
        {
            FormRunner.Run(r =>
            {
                TargetComputers(r);
                r.Get<ToolStripButton>("toolStripButtonSingle").PerformClick();
                r.Get<TextBox>("syntaxEditQuery").Text = Browsers;
                r.Shortcut(Keys.Control | Keys.E);
                WaitForPolling(r);

                Assert.Equal(new[] { "WEB-01", "WEB-02", "Desk-12" }, Column(r.Get<DataGridView>("dataGridViewResults"), "ComputerName"));
                // Single mode gives one row per computer and joins its answers with CRLF; they are
                // normalised to \n for the comparison.
                Assert.Equal("Edge Browser\nFirefox Browser", Column(r.Get<DataGridView>("dataGridViewResults"), "Result")[1].Replace("\r\n", "\n"));
                Assert.Equal("Single", FormRunner.Setting("ComputersSingleOrMultiple"));
            });
        }

        [Fact]
        public void CountListsUniqueResultsAndChartsTheTopN()
        {
            FormRunner.Run(r =>
            {
                TargetComputers(r);
                // With a top of 2, the chart keeps Edge (count 3) and Firefox and drops Chrome,
                // even though Chrome ties Firefox at 1.
                r.Get<TextBox>("textBoxChartTop10").Text = "2";
                r.Get<ToolStripButton>("toolStripButtonCount").PerformClick();
                ExecuteBrowsers(r);

                DataGridView results = r.Get<DataGridView>("dataGridViewResults");
                Assert.Equal(new[] { "Edge Browser", "Firefox Browser", "Chrome Browser" }, Column(results, "UniqueResults"));
                Assert.Equal(new[] { "3", "1", "1" }, Column(results, "Count"));
                Series series = r.Get<Chart>("chartTop10").Series["Results"];
                Assert.Equal(new[] { "Edge Browser", "Firefox Browser" }, series.Points.Select(p => p.AxisLabel));
                Assert.Equal(3, series.Points[0].YValue);
                Assert.False(r.Get<SplitContainer>("splitContainerResultsPanel").Panel1Collapsed);
            });
        }

        [Fact]
        public void EmptyStatementAndNoTargetAreRefused()
        {
            FormRunner.Run(r =>
            {
                TargetComputers(r);
                r.Get<TextBox>("syntaxEditQuery").Text = "";
                r.Get<ToolStripButton>("toolStripButtonExecute").PerformClick();
                // The empty statement is refused even though computers are targeted.
                Assert.Equal("There is no Relevance statement entered", r.Status);

                r.Get<TextBox>("syntaxEditQuery").Text = Browsers;
                r.Get<Button>("buttonUnselectAll").PerformClick();
                r.Get<ToolStripButton>("toolStripButtonExecute").PerformClick();
                Assert.Equal("Please target at least one computer", r.Status);
            });
        }

        [Fact]
        public void FailureRowsAndSilentComputersKeepPollingUntilTheIterationsEnd()
        {
            FormRunner.Run(r =>
            {
                // All six computers are targeted. One never answers, so polling runs every
                // iteration and ends with "Done waiting".
                TargetComputers(r, onlineOnly: false);
                r.Get<TextBox>("syntaxEditQuery").Text = "version of client";
                r.Get<ToolStripButton>("toolStripButtonExecute").PerformClick();
                WaitForPolling(r);

                Assert.Equal("Done waiting for results. Click \"Get More Results\" to wait further", r.Status);
                DataGridView results = r.Get<DataGridView>("dataGridViewResults");
                Assert.Equal(5, results.Rows.Count);
                // Every returned row for "version of client" is marked as a failure ("1").
                Assert.All(Column(results, "IsFailure"), failure => Assert.Equal("1", failure));
                Assert.Equal("6", r.Get<ToolStripTextBox>("toolStripTextBoxTargetAgents").Text);
                Assert.Equal("5", r.Get<ToolStripTextBox>("toolStripTextBoxReportingAgents").Text);

                ToolStripButton getMore = r.Get<ToolStripButton>("toolStripButtonGetResults");
                Assert.True(getMore.Enabled);
                getMore.PerformClick();
                Assert.StartsWith("Continuing to get data for query ID: ", r.Status);
                // Get More is disabled while polling and is enabled again by Stop.
                Assert.False(getMore.Enabled);
                r.Get<ToolStripMenuItem>("stopToolStripMenuItem").PerformClick();
                Assert.Equal("Stopped", r.Status);
                Assert.True(getMore.Enabled);
            });
        }
    
        [Fact]
        public void HistoryKeepsQueriesAndTheirAnswersUntilReset()
        {
            FormRunner.Run(r =>
            {
                TargetComputers(r);
                ExecuteBrowsers(r);

                r.Get<TabControl>("tabControlMain").SelectTab("tabPageHistory");
                DataGridView history = r.Get<DataGridView>("dataGridViewHistory");
                Assert.Equal(1, history.Rows.Count);
                Assert.Equal("3", history.Rows[0].Cells["Reported Agents"].Value.ToString());
                Assert.Equal("5", history.Rows[0].Cells["Total Results"].Value.ToString());
                Assert.Equal(Browsers, r.Get<TextBox>("syntaxEditHistoryRelevance").Text);
                Assert.Equal("5 saved results found", r.Status);
                Assert.Equal(new[] { "WEB-01", "WEB-02", "WEB-02", "Desk-12", "Desk-12" }, Column(r.Get<DataGridView>("dataGridViewHistoryDetail"), "Computer Name"));

                // Yes confirms the reset prompt. The grid only empties after a refresh.
                r.Answer = DialogResult.Yes;
                r.Get<ToolStripButton>("toolStripButtonCreateHistoryTable").PerformClick();
                Assert.Equal("History tables reset", r.Status);
                r.Get<ToolStripButton>("toolStripButtonRefreshHistory").PerformClick();
                Assert.Equal(0, history.Rows.Count);
            });
        }

        [Fact]
        public void ExportWritesACsvFileAndCopiesTheGrid()
        {
            FormRunner.Run(r =>
            {
                TargetComputers(r);
                ExecuteBrowsers(r);

                r.Answer = DialogResult.Cancel;
                // Cancel and then OK answer the save dialog, so both paths are covered.
                r.Get<ToolStripMenuItem>("exportToCSVToolStripMenuItem").PerformClick();
                Assert.Equal("Export to CSV cancelled", r.Status);
                r.Answer = DialogResult.OK;
                r.Get<ToolStripMenuItem>("exportToCSVToolStripMenuItem").PerformClick();
                Assert.EndsWith(" successfully", r.Status);
                // The status is a 16-character prefix, then the path, then " successfully" (13
                // characters), so 16 + 13 = 29 characters are stripped.
                string[] lines = File.ReadAllLines(r.Status.Substring(16, r.Status.Length - 29));
                Assert.Equal("\"Computer ID\",\"Computer Name\",\"Results\",\"Response Time\",", lines[0]);
                Assert.Equal("\"1002\",\"WEB-02\",\"Firefox Browser\",\"00m:00s\",", lines[3]);
                // One header line plus the 5 results.
                Assert.Equal(6, lines.Length);

                r.Get<ToolStripMenuItem>("exportToExcelToolStripMenuItem").PerformClick();
                Assert.Contains("Firefox Browser", Clipboard.GetText());

                r.Get<TextBox>("syntaxEditQuery").Text = "";
                // After this refused execute, the Excel export finds no data.
                r.Get<ToolStripButton>("toolStripButtonExecute").PerformClick();
                r.Get<ToolStripMenuItem>("exportToExcelToolStripMenuItem").PerformClick();
                Assert.Equal("No data to export", r.Status);
            });
        }

        [Fact]
        public void ExitClosesTheWindowAndSavesTheSettings()
        {
            FormRunner.Run(r =>
            {
                r.Get<TextBox>("syntaxEditQuery").Text = "now";
                r.Get<ToolStripMenuItem>("exitToolStripMenuItem").PerformClick();
                Assert.True(r.Form.IsDisposed);
                // Closing saves the query text under the "Relevance" setting.
                Assert.Equal("now", FormRunner.Setting("Relevance"));
            });
        }
    }
}
