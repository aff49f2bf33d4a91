using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DormeNix.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensAndAsksForCredentials()
        {
            FormRunner.Run(r =>
            {
                Assert.StartsWith("ElteVia Query Tester v", r.Form.Text);
                TabControl tabs = r.Get<TabControl>("tabControlMain");
                // Both the tab names and their order are checked.
                Assert.Equal(new[] { "tabPageQuery", "tabPageLastQuery", "tabPageHistory", "tabPageRelevance", "tabPageBuilder", "tabPageReference", "tabPageSearchElteViaMe", "tabPageConfigurations" },
                    tabs.TabPages.Cast<TabPage>().Select(t => t.Name));
                Assert.Contains("Please provide the login credentials to ElteVia", r.Messages);
                // Without stored credentials, the configurations tab is selected at start.
                Assert.Equal("tabPageConfigurations", tabs.SelectedTab.Name);
                Assert.DoesNotContain("Error", r.Status);
                // The path is relative, so the history database is expected in the working
                // directory right after startup.
                Assert.True(System.IO.File.Exists("QueryHistory.db"));
            });
        }

        [Fact]
        public void IndentButtonIndentsAndFlattensTheRelevance()
        {
            const string relevance = "names of services whose (name of it as lowercase contains \"win\" and state of it = \"Running\")";
            FormRunner.Run(r =>
            {
                TextBox query = r.Get<TextBox>("syntaxEditQuery");
                ToolStripButton indent = r.Get<ToolStripButton>("toolStripButtonIndent");
                query.Text = relevance;

                indent.PerformClick();
                string[] lines = query.Text.Split(new[] { "\r\n" }, System.StringSplitOptions.None);
                // Each clause gets one tab and nested conditions get two, with trailing spaces
                // kept. Only the first seven lines are compared.
                Assert.Equal(new[] { "\tnames of services ", "\twhose", "\t(", "\t\tname of it as lowercase contains \"win\" ", "\tand", "\t\tstate of it = \"Running\" ", "\t)" },
                    lines.Take(7));

                // A second click joins the lines again, and Trim removes the surrounding
                // whitespace.
                indent.PerformClick();
                Assert.DoesNotContain("\n", query.Text);
                Assert.Equal(relevance, query.Text.Trim());
            });
        }
    }
}
