using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DormeNix.Tests
{
    public class FindComputersTests
    {
        /// <summary>
        /// Both selects and checks the entry, as a click would. The tests below depend on the
        /// form's reaction to the category check.
        /// </summary>
        private static void PickCategory(FormRunner r, int index)
        {
            CheckedListBox categories = r.Get<CheckedListBox>("checkedListBoxProperty");
            categories.SelectedIndex = index;
            categories.SetItemChecked(index, true);
        }

        /// <summary>
        /// Reads column 1, the name, of every row. A row whose name cell is null throws here.
        /// </summary>
        private static string[] Names(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[1].Value.ToString()).ToArray();
        }

        [Fact]
        public void CategoriesLoadTheirListsAndGroupsFillTheGrid()
        {
            string server = RootServer.Start();
            FormRunner.Run(r =>
            {
                r.Login(server, "admin", "Secret123");
                ComboBox properties = r.Get<ComboBox>("comboBoxProperty");
                PickCategory(r, 1);
                Assert.Equal(new[] { "Department (Custom)", "Installed Browsers (Custom)" }, FormRunner.Texts(properties));
                PickCategory(r, 2);
                Assert.Equal(new[] { "Disk Count (Disk Health)", "Free Disk Space (Disk Health)" }, FormRunner.Texts(properties));
                PickCategory(r, 3);
                DataGridView grid = r.Get<DataGridView>("dataGridViewComputer");
                // Category 3 fills the grid with groups instead of computers and disables the
                // property list.
                Assert.Equal(new[] { "Finance Computers (2)", "Web Servers (2)" }, Names(grid));
                Assert.Equal("Automatic", grid.Rows[0].Cells[4].Value);
                Assert.Equal("2 computer groups found", r.Status);
                Assert.False(properties.Enabled);
            });
        }

        [Fact]
        public void SearchFillsTheColouredGridAndSelectionIsCounted()
        {
            string server = RootServer.Start();
            FormRunner.Run(r =>
            {
                r.Login(server, "admin", "Secret123");
                r.Get<TabControl>("tabControlMain").SelectTab("tabPageQuery");
                DataGridView grid = r.Get<DataGridView>("dataGridViewComputer");
                TextBox selected = r.Get<TextBox>("textBoxSelectedAgent");

                // Contains "-" is used as a broad filter. While checkBoxOnline stays checked, only
                // three computers are listed.
                r.Search("Last Report Time (Global)", "contains", "-");
                Assert.Equal(new[] { "Desk-12", "WEB-01", "WEB-02" }, Names(grid));
                Assert.Equal("3 computers found", r.Status);
                Assert.Equal(ColorTranslator.FromHtml("#DFF2BF"), grid.Rows[0].DefaultCellStyle.BackColor);

                // Unchecking Online widens the same search to six rows, offline ones included.
                // Those rows are coloured differently or not at all.
                r.Get<CheckBox>("checkBoxOnline").Checked = false;
                r.Search("Last Report Time (Global)", "contains", "-");
                Assert.Equal(6, grid.Rows.Count);
                DataGridViewRow laptop = grid.Rows.Cast<DataGridViewRow>().Single(row => (string)row.Cells[1].Value == "LAPTOP-07");
                Assert.Equal(ColorTranslator.FromHtml("#FFBABA"), laptop.DefaultCellStyle.BackColor);
                Assert.Equal("None", laptop.Cells[4].Value);
                DataGridViewRow db = grid.Rows.Cast<DataGridViewRow>().Single(row => (string)row.Cells[1].Value == "DB-01");
                Assert.Equal(Color.Empty, db.DefaultCellStyle.BackColor);

                PickCategory(r, 1);
                r.Search("Installed Browsers (Custom)", "contains", "EDGE");
                Assert.Equal(new[] { "Desk-12", "WEB-01", "WEB-02" }, Names(grid));
                // Column 4 can hold several addresses joined by "<br>".
                Assert.Equal("192.0.2.12<br>198.51.100.12", grid.Rows[2].Cells[4].Value);
                r.Search("Department (Custom)", "does not contain", "web");
                Assert.Equal(new[] { "DB-01", "Desk-12", "LAPTOP-07", "MAC-03" }, Names(grid));

                r.Get<Button>("buttonSelectAll").PerformClick();
                Assert.Equal("4", selected.Text);
                // Clicking the check cell of row 1 unselects it, so the count drops from 4 to 3.
                FormRunner.Raise(grid, "OnCellContentClick", new DataGridViewCellEventArgs(0, 1));
                Assert.Equal("3", selected.Text);
                r.Get<Button>("buttonUnselectAll").PerformClick();
                Assert.Equal("0", selected.Text);

                // A sort set before the search must survive the grid being refilled.
                grid.Sort(grid.Columns[1], System.ComponentModel.ListSortDirection.Descending);
                r.Search("Department (Custom)", "=", "finance");
                Assert.Equal(new[] { "Desk-12", "DB-01" }, Names(grid));
                Assert.Equal(SortOrder.Descending, grid.SortOrder);
            });
        }
    }
}
