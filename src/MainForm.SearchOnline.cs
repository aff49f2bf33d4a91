/*
 * Handles the search relevance page of the main form. Clicks in its grid load a row's statement
 * into an editor, and a click in the first column also starts the process named in that row.
 * Toolbar buttons either run the statement locally or copy it to the query page. A local run
 * flattens the statement to one line and passes it to RunQNA. The returned array is split into
 * answer lines, a row count and an evaluation time, and a separate helper reduces HTML to its text
 * plus strong, em and u elements.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Management;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using Newtonsoft.Json.Linq;
using System.Data.SQLite;
using System.IO.Compression;
using System.Net.NetworkInformation;
using HtmlAgilityPack;



namespace DormeNix {
    public partial class MainForm : Form {

        /// <summary>
        /// Returns the markup with each element other than strong, em and u replaced by its own
        /// children. For example, &lt;p&gt;a &lt;b&gt;b&lt;/b&gt;&lt;/p&gt; becomes a b. By
        /// contrast, &lt;em&gt;&lt;span&gt;x&lt;/span&gt;&lt;/em&gt; keeps its span, because kept
        /// elements are not descended into.
        /// </summary>
        private string RemoveUnwantedTags(string data) {
            HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
            document.LoadHtml(data);
            var acceptableTags = new String[] { "strong", "em", "u" };
            // Breadth-first walk over the top-level elements and text; only elements that get
            // unwrapped have their children queued, so whatever sits inside a kept strong, em or u
            // tag is not visited. An empty document has no nodes, and SelectNodes returns null.
            var nodes = new Queue<HtmlAgilityPack.HtmlNode>(document.DocumentNode.SelectNodes("./*|./text()") ?? Enumerable.Empty<HtmlAgilityPack.HtmlNode>());
            while (nodes.Count > 0) {
                var node = nodes.Dequeue();
                var parentNode = node.ParentNode;
                // Text nodes stay as they are, and any element whose name is not in the list is
                // unwrapped.
                if (!acceptableTags.Contains(node.Name) && node.Name != "#text") {
                    var childNodes = node.SelectNodes("./*|./text()");
                    if (childNodes != null) {
                        foreach (var child in childNodes) {
                            nodes.Enqueue(child);
                            // Each child is queued so it is checked in turn, and each is inserted
                            // ahead of the node in sequence, which keeps the children in their
                            // original order.
                            parentNode.InsertBefore(child, node);
                        }
                    }
                    // The node is removed only after its children were placed before it, so only
                    // the tag itself disappears.
                    parentNode.RemoveChild(node);

                }
            }
            return document.DocumentNode.InnerHtml;
        }

        private void toolStripButtonSearchRelevanceExecuteLocal_Click(object sender, EventArgs e) {
            ExecuteLocalQNAFromSearch();
        }

        private void dataGridViewSearchRelevance_CellContentClick(object sender, DataGridViewCellEventArgs e) {
            try {
                // Header clicks report a row index of -1 and are skipped.
                if (e.RowIndex >= 0) {
                    syntaxEditSearchRelevance.Text = dataGridViewSearchRelevance.Rows[e.RowIndex].Cells[1].Value.ToString();
                }
                if (e.ColumnIndex == 0 && e.RowIndex >= 0) {
                    // The third cell's text is handed to Process.Start as the file name.
                    ProcessStartInfo sInfo = new ProcessStartInfo(dataGridViewSearchRelevance.Rows[e.RowIndex].Cells[2].Value.ToString());
                    Process.Start(sInfo);
                }
            } catch (Exception ex) {
                StatusMessage("Error in search Relevance cell content click: " + ex.Message, "error");
            }
        }
        /// <summary>
        /// This event fires for a click anywhere in a cell, not only on its content, so the editor
        /// follows the clicked row.
        /// </summary>
        private void dataGridViewSearchRelevance_CellClick(object sender, DataGridViewCellEventArgs e) {
            try {
                if (e.RowIndex >= 0) {
                    syntaxEditSearchRelevance.Text = dataGridViewSearchRelevance.Rows[e.RowIndex].Cells[1].Value.ToString();
                }
            } catch (Exception ex) {
                StatusMessage("Error in search Relevance cell click: " + ex.Message, "error");
            }
        }

        /// <summary>
        /// The array from RunQNA is read as follows: the first entry is skipped, entries from index
        /// 1 to the second last are answer lines, and the last entry, after its first three
        /// characters, is the evaluation time.
        /// </summary>
        private void ExecuteLocalQNAFromSearch() {
            toolStripTextBoxSearchRelevanceRowsReturned.Text = "";
            toolStripTextBoxSearchRelevanceEvalTime.Text = "";
            StatusMessage("Running query locally, please wait...", "info");
            if (syntaxEditSearchRelevance.Text != "") {
                syntaxEditSearchRelevanceAnswer.Text = "";
                // Update repaints the cleared answer box before the possibly slow run starts.
                syntaxEditSearchRelevanceAnswer.Update();
                string result = "";
                string relevanceToRun = syntaxEditSearchRelevance.Text;

                // Tabs and line breaks become spaces so a statement spread over several lines runs
                // as one line.
                relevanceToRun = Regex.Replace(relevanceToRun, @"\t|\r|\n", " "); // replace return chars etc

                string[] answer = RunQNA(relevanceToRun);
                // With five entries, indexes 1 to 3 are shown and the count is 3. If index 1
                // starts with E:, the count reads Error instead.
                if (answer.Length > 2) {
                    for (int i = 1; i < answer.Length - 1; i++) {
                        result += answer[i] + "\r\n";
                    }
                    syntaxEditSearchRelevanceAnswer.Text = result;
                    if (answer[1].StartsWith("E:")) toolStripTextBoxSearchRelevanceRowsReturned.Text = "Error";
                    else toolStripTextBoxSearchRelevanceRowsReturned.Text = (answer.Length - 2).ToString();
                    toolStripTextBoxSearchRelevanceEvalTime.Text = FormatEvalTime(answer[answer.Length - 1].Substring(3));
                } else if (answer.Length == 2) {
                    if (answer[1].StartsWith("E:")) {
                        toolStripTextBoxSearchRelevanceRowsReturned.Text = "Error";
                        syntaxEditSearchRelevanceAnswer.Text += answer[1];
                    } else {
                        toolStripTextBoxSearchRelevanceRowsReturned.Text = "0";
                        toolStripTextBoxSearchRelevanceEvalTime.Text = FormatEvalTime(answer[answer.Length - 1].Substring(3));
                    }
                }

                StatusMessage("Query completed locally", "info");
            } else
                StatusMessage("There is no Relevance statement to execute", "warning");
        }

        private void toolStripButtonSearchRelevanceCopy_Click(object sender, EventArgs e) {
            CopyRelFromSearch();
        }


        /// <summary>
        /// Copies the statement into the query page's editor and switches to that tab. An empty
        /// statement only shows a warning box.
        /// </summary>
        private void CopyRelFromSearch() {
            if (syntaxEditSearchRelevance.Text != "") {
                syntaxEditQuery.Text = syntaxEditSearchRelevance.Text;
                tabControlMain.SelectTab("tabPageQuery");
                StatusMessage("Relevance statement copied from Search Online", "info");
            } else
                MessageBox.Show("There is no Relevance statement to be copied to the Query page", "No Relevance statement", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // The components are disposed only on an explicit Dispose call, not when the base
            // class calls this during finalization.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion


    }

}
