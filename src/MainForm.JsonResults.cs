/*
 * Parses a JSON query response, saves its agent and result totals on the query's history row, and
 * turns its results into one of two grid views: a per-computer results table, or in count mode a
 * tally of distinct results with a top-N bar chart. Outside multiple mode, consecutive results
 * with the same computer ID are merged into one row, so merging works only when the results arrive
 * grouped by computer. Every raw result is also inserted into the history detail table inside one
 * transaction. Any exception is caught, the connection is closed and the error is shown in the
 * status bar.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using HtmlAgilityPack;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QWhale.Editor;
using QWhale.Syntax;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Security.Cryptography;
using System.Data.SQLite;

namespace DormeNix
{
    public partial class MainForm : Form
    {
		/// <summary>
		/// Reads reportingAgents, totalResults and results from the JSON. It also uses the form
		/// fields queryId, resultItems, MaxResultsToConcat and maxChartLabel.
		/// </summary>
		private void JsonToTable(string data)
		{
			try
			{
				// One record object is reused for every result. In merge mode its name, response
				// time, failure flag and sub-query ID stay those of the computer's first result
				// until the ID changes.
				var record = new QueryResult();
				// Holds only the ID of the computer whose results are currently being merged.
				var currentRecord = new QueryResult { ComputerID = 99999 };

				dynamic jsonResults = JsonConvert.DeserializeObject(data);
				reportingAgents = jsonResults.reportingAgents;
				totalResults = Convert.ToInt32(jsonResults.totalResults);

				// Formats with "." as the thousands separator, so 1234567 shows as 1.234.567.
				toolStripTextBoxReportingAgents.Text = String.Format(CultureInfo.GetCultureInfo("id-ID"), "{0:#,##0}", reportingAgents);
				toolStripTextBoxTotalResults.Text = String.Format(CultureInfo.GetCultureInfo("id-ID"), "{0:#,##0}", totalResults);

				// The totals update opens and closes the connection on its own, before the detail
				// transaction, so it stays saved even if a later step throws.
				m_dbConnection.Open();
				string sql = "update queryhistory set reported_agents = @reportedAgentsParam, total_results = @totalResultsParam where query_id = @queryIdParam";
				SQLiteCommand command = new SQLiteCommand(sql, m_dbConnection);
				command.Parameters.Add(new SQLiteParameter("@reportedAgentsParam", reportingAgents));
				command.Parameters.Add(new SQLiteParameter("@totalResultsParam", totalResults));
				command.Parameters.Add(new SQLiteParameter("@queryIdParam", queryId));
				command.ExecuteNonQuery();
				m_dbConnection.Close();

				var results = jsonResults.results;
				m_dbConnection.Open();
				// All detail inserts below share this transaction, which is committed only after
				// the loop, so an exception inside the loop leaves them uncommitted.
				SQLiteTransaction txn = m_dbConnection.BeginTransaction();

				int duplicateResultsCount = 0;
				// BeginLoadData suspends notifications, index maintenance and constraints on the
				// table until EndLoadData.
				ResultsDataTable.BeginLoadData();
				for (int i = 0; i < results.Count; i++)
				{
					// In multiple mode each result becomes its own row or chart item, with no
					// merging.
					if (toolStripButtonMultiple.Checked)
					{
						record.ComputerID = results[i].computerID;
						record.ComputerName = results[i].computerName;
						record.Result = results[i].result;
						// Whole minutes and seconds are shown, so 3,725,000 ms shows as 62m:05s.
						TimeSpan ts = TimeSpan.FromMilliseconds(Convert.ToInt32(results[i].ResponseTime));
						record.ResponseTime = string.Format("{0:D2}m:{1:D2}s", (int)ts.TotalMinutes, ts.Seconds);
						record.IsFailure = results[i].isFailure;
						record.SubQueryID = results[i].subQueryID;

						if (toolStripButtonCount.Checked)
						{
							// In count mode, results are cut to maxChartLabel and collected for
							// tallying after the loop, instead of becoming grid rows.
							resultItems.Add(record.Result.Truncate(maxChartLabel));
						}
						else
						{
							var dataRow = ResultsDataTable.NewRow();

							dataRow["ComputerID"] = record.ComputerID;
							dataRow["ComputerName"] = record.ComputerName;
							dataRow["Result"] = record.Result;
							dataRow["ResponseTime"] = record.ResponseTime;
							dataRow["IsFailure"] = record.IsFailure;
							dataRow["SubQueryID"] = record.SubQueryID;
							ResultsDataTable.Rows.Add(dataRow);
						}

					}
					else
					{
						record.ComputerID = results[i].computerID;
						// A new ID starts a group: the counter resets and the fields come from
						// this first result.
						if (record.ComputerID != currentRecord.ComputerID)
						{
							record.ComputerName = results[i].computerName;
							record.Result = results[i].result;
							TimeSpan ts = TimeSpan.FromMilliseconds(Convert.ToInt32(results[i].ResponseTime));
							record.ResponseTime = string.Format("{0:D2}m:{1:D2}s", (int)ts.TotalMinutes, ts.Seconds);
							record.IsFailure = results[i].isFailure;
							record.SubQueryID = results[i].subQueryID;

							duplicateResultsCount = 0;
							currentRecord.ComputerID = record.ComputerID;
						}
						else
						{
							// The check is <= so up to MaxResultsToConcat + 1 extra results are
							// appended after the first; every extra result is counted, so a count
							// past MaxResultsToConcat + 1 means some were dropped. With
							// MaxResultsToConcat = 3, a computer with 10 results shows 5 lines
							// plus "...".
							if (duplicateResultsCount <= MaxResultsToConcat)
							{
								record.Result = record.Result + Environment.NewLine + results[i].result;
							}
							duplicateResultsCount++;

						}

						// The record is emitted when this is the last result or the next result's
						// ID differs. The short-circuit keeps results[i + 1] from being read past
						// the end. With IDs 5, 5, 7, rows are emitted after index 1 and index 2.
						if (i == results.Count - 1 || record.ComputerID != Convert.ToInt32(results[i + 1].computerID))
						{
							if (toolStripButtonCount.Checked)
							{
								resultItems.Add(record.Result.Truncate(maxChartLabel));
							}
							else
							{
								var dataRow = ResultsDataTable.NewRow();

								dataRow["ComputerID"] = record.ComputerID;
								dataRow["ComputerName"] = record.ComputerName;
								// The merged text gets a trailing "..." only when results were
								// dropped.
								dataRow["Result"] = duplicateResultsCount > (MaxResultsToConcat + 1) ? record.Result + Environment.NewLine + "..." : record.Result;
								dataRow["ResponseTime"] = record.ResponseTime;
								dataRow["IsFailure"] = record.IsFailure;
								dataRow["SubQueryID"] = record.SubQueryID;
								ResultsDataTable.Rows.Add(dataRow);
							}
						}

					}

					//Save into SQLite
					var sqlQueryHistoryDetail = "insert into queryhistorydetail (server, query_id, computer_id, computer_name, results, response_time, is_failure) " +
													" values (@serverParam, " + queryId + ", " + record.ComputerID.ToString() + ", @computerNameParam, @resultParam, @responseTimeParam, @isFailureParam)";
					// One detail row is written per raw result, even when results are merged. It
					// stores results[i].result rather than the merged text, while the name and
					// response time come from the record.
					var commandHistoryDetail = new SQLiteCommand(sqlQueryHistoryDetail, m_dbConnection);

					SQLiteParameterCollection parameters = commandHistoryDetail.Parameters;
					// Null values are replaced with empty strings before binding.
					parameters.Add(new SQLiteParameter("@serverParam", comboBoxServer.Text ?? ""));
					parameters.Add(new SQLiteParameter("@computerNameParam", record.ComputerName ?? ""));
					parameters.Add(new SQLiteParameter("@responseTimeParam", record.ResponseTime ?? ""));
					parameters.Add(new SQLiteParameter("@isFailureParam", record.IsFailure ?? ""));
					parameters.Add(new SQLiteParameter("@resultParam", results[i].result));
					commandHistoryDetail.ExecuteNonQuery();
				}
				ResultsDataTable.EndLoadData();
				txn.Commit();
				m_dbConnection.Close();

				// The chart is rebuilt only in count mode and only when there are results.
				if (toolStripButtonCount.Checked && results.Count > 0)
				{
					ChartDataTable.Clear();
					ChartDataTable.BeginLoadData();
					// Each distinct value's count comes from rescanning resultItems. For example,
					// items A, B, A give rows A=2 and B=1.
					foreach (string value in resultItems.Distinct())
					{
						var dataRow2 = ChartDataTable.NewRow();

						dataRow2["UniqueResults"] = value;
						dataRow2["Count"] = resultItems.Count(v => v == value);
						ChartDataTable.Rows.Add(dataRow2);
					}
					ChartDataTable.EndLoadData();

					//Sort ChartDataTable DESC to display the TOP 10
					ChartDataTable.DefaultView.Sort = "[Count] DESC";
					// Setting the sort changes only the view, so ToTable copies it into a new,
					// sorted table that replaces ChartDataTable. The grid later binds to this full
					// sorted list, not just the top N.
					ChartDataTable = ChartDataTable.DefaultView.ToTable();

					// Points are cleared and the series removed so each run starts from an empty
					// chart.
					foreach (System.Windows.Forms.DataVisualization.Charting.Series s in chartTop10.Series)
					{
						s.Points.Clear();
					}
					chartTop10.Series.Clear();
					chartTop10.Titles.Clear();

					chartTop10.Palette = ChartColorPalette.BrightPastel;
					Series series = chartTop10.Series.Add("Results");
					series.ToolTip = "#AXISLABEL";

					// An empty box means 10. Non-numeric text makes Convert.ToInt32 throw, which
					// goes to the catch after the detail rows are already committed.
					int TopNCount = textBoxChartTop10.Text == "" ? 10 : Convert.ToInt32(textBoxChartTop10.Text);

					// Rows are already in descending count order, so the first TopNCount rows are
					// the largest counts.
					for (int i = 0; i < ChartDataTable.Rows.Count && i < TopNCount; i++)
					{
						DataPoint point = new DataPoint();
						point.AxisLabel = ChartDataTable.Rows[i]["UniqueResults"].ToString();
						point.SetValueY(ChartDataTable.Rows[i]["Count"].ToString());
						chartTop10.Series["Results"].Points.Add(point);
					}

					series.IsValueShownAsLabel = true;
					series.IsVisibleInLegend = false;
				}

				if (toolStripButtonCount.Checked)
				{
					// Count mode shows the tally table, with fill weights 90 and 10 splitting the
					// width between value and count.
					dataGridViewResults.DataSource = ChartDataTable;
					dataGridViewResults.Columns["UniqueResults"].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
					dataGridViewResults.Columns["UniqueResults"].HeaderText = "Unique Results";
					dataGridViewResults.Columns["UniqueResults"].FillWeight = 90;
					dataGridViewResults.Columns["UniqueResults"].DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
					dataGridViewResults.Columns["Count"].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
					dataGridViewResults.Columns["Count"].HeaderText = "Count";
					dataGridViewResults.Columns["Count"].FillWeight = 10;
				}
				else
				{
					// Otherwise the grid shows the per-computer table with IsFailure and
					// SubQueryID hidden. The fill weights 10, 15, 63 and 12 add up to 100.
					dataGridViewResults.DataSource = ResultsDataTable;
					dataGridViewResults.Columns["IsFailure"].Visible = false;
					dataGridViewResults.Columns["SubQueryID"].Visible = false;
					dataGridViewResults.Columns["ComputerID"].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
					dataGridViewResults.Columns["ComputerID"].HeaderText = "Computer ID";
					dataGridViewResults.Columns["ComputerID"].FillWeight = 10;
					dataGridViewResults.Columns["ComputerName"].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
					dataGridViewResults.Columns["ComputerName"].HeaderText = "Computer Name";
					dataGridViewResults.Columns["ComputerName"].FillWeight = 15;
					dataGridViewResults.Columns["Result"].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
					dataGridViewResults.Columns["Result"].HeaderText = "Results";
					dataGridViewResults.Columns["Result"].FillWeight = 63;
					dataGridViewResults.Columns["Result"].DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
					dataGridViewResults.Columns["ResponseTime"].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
					dataGridViewResults.Columns["ResponseTime"].HeaderText = "Response Time";
					dataGridViewResults.Columns["ResponseTime"].FillWeight = 12;
				}

			}
			catch (Exception ex)
			{
				// This also closes the connection when a failure happens between BeginTransaction
				// and Commit, where no commit has been made.
				m_dbConnection.Close();
				StatusMessage("Error in method JsonToTable(): " + ex.Message, "error");
			}
		}
    }
}
