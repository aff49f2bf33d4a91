/*
 * Parses an XML query-results document and adds each QueryResult entry to the results grid. Each
 * entry supplies a computer ID, name, result, response time, failure flag and sub-query ID. With
 * the multiple-results toolbar button checked, each new (computer, result) pair gets its own row;
 * otherwise consecutive entries from one computer are merged into a single row. Rows that FindRow
 * already locates are skipped, and rows flagged as failures are tinted red.
 */
using HtmlAgilityPack;
using System;
using System.Dynamic;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml;
using Newtonsoft.Json;
using System.Media;
using Microsoft.Win32;

namespace DormeNix
{
    public partial class MainForm : Form
    {
        private void XMLToTable(string results)
        {
            XmlDocument results_XML = new XmlDocument();
            results_XML.LoadXml(results);
            XmlNodeList node_list = results_XML.DocumentElement.SelectNodes("/BESAPI/ClientQueryResults/QueryResult");
            QueryResult current_record = new QueryResult();
            QueryResult temp_record = new QueryResult();
            // Seeds the last-seen ID so that the first entry normally starts a new group.
            current_record.ComputerID = 99999;
            int atRow = 0;

            for (int i = 0; i < node_list.Count; i++)
            {
                // Show multiple results if multiple tupples returned from one computer
                if (toolStripButtonMultiple.Checked)
                {
                    temp_record.ComputerID = Convert.ToInt32(node_list[i].SelectSingleNode("ComputerID").InnerText);
                    temp_record.ComputerName = node_list[i].SelectSingleNode("ComputerName").InnerText;
                    temp_record.Result = node_list[i].SelectSingleNode("Result").InnerText;
                    // ResponseTime is in milliseconds and only the minute and second components
                    // are shown, so 75500 becomes "01m:15s".
                    TimeSpan t = TimeSpan.FromMilliseconds(Convert.ToInt32(node_list[i].SelectSingleNode("ResponseTime").InnerText));
                    temp_record.ResponseTime = string.Format("{0:D2}m:{1:D2}s", t.Minutes, t.Seconds);
                    temp_record.IsFailure = node_list[i].SelectSingleNode("IsFailure").InnerText;
                    temp_record.SubQueryID = node_list[i].SelectSingleNode("SubQueryID").InnerText;

                    // Matching on both ID and result keeps one row per distinct answer, so a pair
                    // already in the grid is not added again.
                    if (FindRow(temp_record.ComputerID, temp_record.Result) == -1)
                    {
                        atRow = dataGridViewResults.Rows.Add(temp_record.ComputerID, temp_record.ComputerName, temp_record.Result, temp_record.ResponseTime, temp_record.IsFailure, temp_record.SubQueryID);
                        if (temp_record.IsFailure == "1")
                        {
                            // Failure rows get a light red background and a stronger red when
                            // selected.
                            dataGridViewResults.Rows[atRow].DefaultCellStyle.BackColor = Color.FromArgb(255, 178, 174);
                            dataGridViewResults.Rows[atRow].DefaultCellStyle.SelectionBackColor = Color.FromArgb(255, 105, 97);
                        }
                    }
                }
                else
                // Only show a single row from a computer no matter how many tupples returned
                {
                    // Grouping compares only against the previous entry's ID, so it merges runs of
                    // adjacent entries from the same computer.
                    temp_record.ComputerID = Convert.ToInt32(node_list[i].SelectSingleNode("ComputerID").InnerText);
                    if (temp_record.ComputerID != current_record.ComputerID)
                    {
                        temp_record.ComputerName = node_list[i].SelectSingleNode("ComputerName").InnerText;
                        temp_record.Result = node_list[i].SelectSingleNode("Result").InnerText;
                        TimeSpan t = TimeSpan.FromMilliseconds(Convert.ToInt32(node_list[i].SelectSingleNode("ResponseTime").InnerText));
                        temp_record.ResponseTime = string.Format("{0:D2}m:{1:D2}s", t.Minutes, t.Seconds);
                        temp_record.IsFailure = node_list[i].SelectSingleNode("IsFailure").InnerText;
                        temp_record.SubQueryID = node_list[i].SelectSingleNode("SubQueryID").InnerText;

                        current_record.ComputerID = temp_record.ComputerID;
                    }
                    else
                    {
                        // temp_record is reused across iterations, so this appends to the group's
                        // earlier results while the name, time and flags stay those of the group's
                        // first entry.
                        temp_record.Result = temp_record.Result + Environment.NewLine + node_list[i].SelectSingleNode("Result").InnerText;
                    }

                    // Flushes a group when it is the last entry or the next entry has another ID;
                    // the first test short-circuits, so i + 1 is never read past the end. For IDs
                    // 5, 5, 7, rows are added at i = 1 (two results joined) and at i = 2.
                    if (i == node_list.Count - 1 || temp_record.ComputerID != Convert.ToInt32(node_list[i + 1].SelectSingleNode("ComputerID").InnerText))
                    {
                        // Here a computer already in the grid is skipped, whatever its result
                        // text.
                        if (FindRow(temp_record.ComputerID) == -1)
                        {
                            atRow = dataGridViewResults.Rows.Add(temp_record.ComputerID, temp_record.ComputerName, temp_record.Result, temp_record.ResponseTime, temp_record.IsFailure, temp_record.SubQueryID);
                            if (temp_record.IsFailure == "1")
                            {
                                dataGridViewResults.Rows[atRow].DefaultCellStyle.BackColor = Color.FromArgb(255, 178, 174);
                                dataGridViewResults.Rows[atRow].DefaultCellStyle.SelectionBackColor = Color.FromArgb(255, 105, 97);
                            }
                        }
                    }
                }
            }
        }
    }
}
