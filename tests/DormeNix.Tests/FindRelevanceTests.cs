using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DormeNix.Tests
{
    public class FindRelevanceTests
    {
        [Fact]
        public void SourcesSitesAndItemsLeadToTheRelevance()
        {
            // This test logs in, but CopyPutsTheRelevanceIntoTheQueryTab and
            // ToolbarButtonsFollowTheTab below do not.
            FormRunner.Run(r =>
            {
                r.Login(RootServer.Start(), "admin", "Secret123");
                r.Get<TabControl>("tabControlMain").SelectTab("tabPageRelevance");
                ComboBox source = r.Get<ComboBox>("comboBoxRelevanceSource");
                ComboBox site = r.Get<ComboBox>("comboBoxSite");
                ComboBox item = r.Get<ComboBox>("comboBoxFixlet");
                TextBox relevance = r.Get<TextBox>("syntaxEditRelevanceSource");

                // Global properties have no site, so the site box is disabled.
                source.Text = "Properties - Global";
                Assert.False(site.Enabled);
                item.Text = "OS (Global)";
                Assert.Equal("name of operating system", relevance.Text);

                // Changing the source clears the relevance shown and reloads the site list.
                source.Text = "Analyses";
                Assert.Equal(new[] { "Maintenance" }, FormRunner.Texts(site));
                Assert.Equal("", relevance.Text);
                site.Text = "Maintenance";
                // Analysis items carry their analysis name in parentheses.
                Assert.Equal(new[] { "Disk Count (Disk Health)", "Free Disk Space (Disk Health)", "Pending Restart (Restart Watch)" }, FormRunner.Texts(item));
                item.Text = "Pending Restart (Restart Watch)";
                Assert.Equal("pending restart", relevance.Text);

                source.Text = "Fixlets";
                Assert.Equal(new[] { "Maintenance", "Patches for Windows" }, FormRunner.Texts(site));
                site.Text = "Patches for Windows";
                item.Text = "Browser Update Available";
                Assert.Equal("exists regapp \"browser.exe\" whose (version of it < \"120\" as version)", relevance.Text);

                // The item list depends on both the source and the site, so the site is picked
                // again after the source changes.
                source.Text = "Tasks";
                site.Text = "Maintenance";
                Assert.Equal(new[] { "Clear Temp Folder" }, FormRunner.Texts(item));
            });
        }

        [Fact]
        public void CopyPutsTheRelevanceIntoTheQueryTab()
        {
            FormRunner.Run(r =>
            {
                TabControl tabs = r.Get<TabControl>("tabControlMain");
                tabs.SelectTab("tabPageRelevance");
                // With no relevance text, copy only shows a message and the tab stays put.
                r.Get<ToolStripButton>("toolStripButtonCopyRelevance").PerformClick();
                Assert.Equal("There is no Relevance statement to be copied to the Query page", r.Messages.Last());
                Assert.Equal("tabPageRelevance", tabs.SelectedTab.Name);

                r.Get<TextBox>("syntaxEditRelevanceSource").Text = "pending restart";
                // Ctrl+Q copies the relevance and switches to the Query tab.
                r.Shortcut(Keys.Control | Keys.Q);
                Assert.Equal("tabPageQuery", tabs.SelectedTab.Name);
                Assert.Equal("pending restart", r.Get<TextBox>("syntaxEditQuery").Text);
            });
        }

        [Fact]
        public void ToolbarButtonsFollowTheTab()
        {
            FormRunner.Run(r =>
            {
                TabControl tabs = r.Get<TabControl>("tabControlMain");
                ToolStripButton copy = r.Get<ToolStripButton>("toolStripButtonCopyRelevance");
                ToolStripButton execute = r.Get<ToolStripButton>("toolStripButtonExecute");
                // Each tab enables only its own toolbar buttons.
                tabs.SelectTab("tabPageRelevance");
                Assert.True(copy.Enabled);
                Assert.False(execute.Enabled);
                tabs.SelectTab("tabPageQuery");
                Assert.False(copy.Enabled);
                Assert.True(execute.Enabled);
                Assert.True(r.Get<ToolStripButton>("toolStripButtonIndent").Enabled);
                tabs.SelectTab("tabPageHistory");
                Assert.False(r.Get<ToolStripButton>("toolStripButtonStop").Enabled);
            });
        }
    }
}
