using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DormeNix.Tests
{
    public class SearchOnlineTests
    {
        /// <summary>
        /// Shown in the empty search box. Focus clears it, and leaving the box empty restores it.
        /// </summary>
        private const string Hint = "e.g. \"main processor\" or cpu";

        [Fact]
        public void SearchListsHighlightedRelevanceToRunCopyAndOpen()
        {
            string site = RootServer.Start();
            FormRunner.Run(r =>
            {
                TabControl tabs = r.Get<TabControl>("tabControlMain");
                TextBox search = r.Get<TextBox>("textBoxSearchRelevance");
                DataGridView grid = r.Get<DataGridView>("dataGridViewSearchRelevance");
                tabs.SelectTab("tabPageSearchElteViaMe");
                Assert.Equal(Hint, search.Text);
                r.Form.ActiveControl = search;
                Assert.Equal("", search.Text);
                // Upper-case search text finds lower-case titles.
                search.Text = "SERVICES";
                r.PressKey(Keys.Enter);

                Assert.Equal("Completed online search", r.Status);
                Assert.Equal("2", r.Get<TextBox>("textBoxRelevanceFound").Text);
                Assert.Equal(new[] { "Names of running services", "Service display names" }, grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[0].Value));
                Assert.Equal("names of services whose (running of it = true)", grid.Rows[0].Cells[1].Value);
                // The link column is the search site plus the item's path.
                Assert.Equal(site + "/relevance/service-display-names", grid.Rows[1].Cells[2].Value);
                using (Bitmap picture = new Bitmap(grid.Width, grid.Height))
                {
                    grid.DrawToBitmap(picture, new Rectangle(0, 0, grid.Width, grid.Height));
                    Color salmon = Color.DarkSalmon;
                    // DarkSalmon marks the matched text; at least one drawn pixel must have it.
                    Assert.Contains(Enumerable.Range(0, grid.Width).SelectMany(x => Enumerable.Range(0, grid.Height).Select(y => picture.GetPixel(x, y))), c => c.ToArgb() == salmon.ToArgb());
                    // A Relevance column narrower than its text margins is still painted.
                    grid.Columns[1].Width = 40;
                    Assert.Equal(40, grid.Columns[1].Width);
                    grid.DrawToBitmap(picture, new Rectangle(0, 0, grid.Width, grid.Height));
                }

                // Clicking the Relevance cell of row 1 loads that row's relevance into the editor.
                FormRunner.Raise(grid, "OnCellClick", new DataGridViewCellEventArgs(1, 1));
                Assert.Equal("display names of services", r.Get<TextBox>("syntaxEditSearchRelevance").Text);
                // Relevance split over CRLF lines still runs and returns 4 rows.
                r.Get<TextBox>("syntaxEditSearchRelevance").Text = "display names of\r\nservices";
                r.Get<ToolStripButton>("toolStripButtonSearchRelevanceExecuteLocal").PerformClick();
                Assert.StartsWith("A: Windows Update\r\n", r.Get<TextBox>("syntaxEditSearchRelevanceAnswer").Text);
                Assert.Equal("4", r.Get<ToolStripTextBox>("toolStripTextBoxSearchRelevanceRowsReturned").Text);

                // The title starts its link; with no browser here, the failure is reported.
                FormRunner.Raise(grid, "OnCellContentClick", new DataGridViewCellEventArgs(0, 0));
                Assert.Equal("names of services whose (running of it = true)", r.Get<TextBox>("syntaxEditSearchRelevance").Text);
                Assert.StartsWith("Error in search Relevance cell content click: ", r.Status);

                // Copy takes the relevance last loaded into the editor, here from row 0.
                r.Get<ToolStripButton>("toolStripButtonSearchRelevanceCopy").PerformClick();
                Assert.Equal("tabPageQuery", tabs.SelectedTab.Name);
                Assert.Equal("names of services whose (running of it = true)", r.Get<TextBox>("syntaxEditQuery").Text);
            }, () => FormRunner.SaveSetting("SearchSite", site));
        }

        [Fact]
        public void EmptySearchNoHitAndEmptyRelevanceAreHandled()
        {
            string site = RootServer.Start();
            FormRunner.Run(r =>
            {
                TextBox search = r.Get<TextBox>("textBoxSearchRelevance");
                r.Get<TabControl>("tabControlMain").SelectTab("tabPageSearchElteViaMe");
                // The hint text in the box does not count as search text.
                r.Get<Button>("buttonSearchRelevance").PerformClick();
                Assert.Equal("There is no search text entered", r.Status);

                r.Form.ActiveControl = search;
                r.Form.ActiveControl = r.Get<Button>("buttonSearchRelevance");
                Assert.Equal(Hint, search.Text);
                search.Text = "registry";
                r.Get<Button>("buttonSearchRelevance").PerformClick();
                Assert.Equal("Nothing found", r.Status);
                Assert.Equal(0, r.Get<DataGridView>("dataGridViewSearchRelevance").Rows.Count);

                search.Text = "draft";
                r.Get<Button>("buttonSearchRelevance").PerformClick();
                Assert.Equal("Completed online search", r.Status);
                // A hit with no relevance shows an empty string in that cell.
                Assert.Equal("", r.Get<DataGridView>("dataGridViewSearchRelevance").Rows[0].Cells[1].Value);
            }, () => FormRunner.SaveSetting("SearchSite", site));
        }
    }
}
