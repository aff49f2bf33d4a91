using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DormeNix.Tests
{
    public class WmiTests
    {
        [Fact]
        public void WmiClassesGiveTheirPropertiesFiltersAndASelectObjectsRelevance()
        {
            FormRunner.Run(r =>
            {
                r.Get<TabControl>("tabControlMain").SelectTab("tabPageBuilder");
                r.Get<ComboBox>("comboBoxInspector").Text = "WMI";
                TreeView tree = r.Get<TreeView>("treeViewProperty");
                // Statuses keeps every message, because later steps replace the current status.
                Assert.Contains("4 WMI classes found", r.Statuses);
                Assert.Equal(new[] { "Win32_LogicalDisk", "Win32_OperatingSystem", "Win32_Processor", "Win32_Service" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                // Select-all stays disabled until a class is picked.
                Assert.False(r.Get<Button>("buttonSelectAllProps").Enabled);
                r.Get<ToolStripButton>("buttonBuild").PerformClick();
                Assert.Equal("No WMI class selected", r.Status);

                // After the second class is clicked, the first one and its properties end up
                // unchecked, while all seven properties of the clicked class are checked.
                TreeNode disk = tree.Nodes[0], service = tree.Nodes[3];
                r.Click(disk);
                r.Click(service);
                Assert.False(disk.Checked);
                Assert.All(disk.Nodes.Cast<TreeNode>(), n => Assert.False(n.Checked));
                Assert.Equal(7, service.Nodes.Count);
                Assert.All(service.Nodes.Cast<TreeNode>(), n => Assert.True(n.Checked));
                TreeNode processId = service.Nodes.Cast<TreeNode>().Single(n => n.Text == "ProcessId");
                // The tooltip carries the WMI type, and the icon index follows that type.
                Assert.Equal("UInt32", processId.ToolTipText);
                Assert.Equal(4, processId.ImageIndex);
                // The filter list offers the same seven properties.
                Assert.Equal(7, r.Get<ComboBox>("comboBoxFilterProperty").Items.Count);

                r.Get<ComboBox>("comboBoxFilterProperty").Text = "Name";
                r.Get<ComboBox>("comboBoxFilterOperator").Text = "starts with";
                r.Get<TextBox>("textBoxFilterValue").Text = "Spool";
                r.Get<Button>("buttonAddFilter").PerformClick();
                r.Get<ComboBox>("comboBoxFilterProperty").Text = "DisplayName";
                r.Get<ComboBox>("comboBoxFilterOperator").Text = "does not contain";
                r.Get<TextBox>("textBoxFilterValue").Text = "Fax";
                r.Get<Button>("buttonAddFilter").PerformClick();
                r.Get<ToolStripButton>("buttonBuild").PerformClick();
                string relevance = r.Get<TextBox>("syntaxEditBuilder").Text;
                // Property and class names are lowercased in the generated relevance.
                Assert.StartsWith("(\tproperty \"name\" of it, \r\n\tproperty \"displayname\" of it, \r\n", relevance);
                Assert.Contains(")\r\nof select objects \"\r\n\t name, \r\n\t displayname, \r\n", relevance);
                // Filter text is percent-encoded, with %22 for a quote and %25 for the like
                // wildcard. So "starts with" becomes Spool% and "does not contain" becomes not
                // like %Fax%.
                Assert.EndsWith(" \r\n\tfrom win32_service \r\n\twhere \r\n\t name like %22Spool%25%22 and\r\n\t not displayname like %22%25Fax%25%22\" \r\nof wmi", relevance);

                r.Get<ToolStripButton>("buttonExecuteLocal").PerformClick();
                // Local execution is expected to report "Error" instead of a row count.
                Assert.Equal("Error", r.Get<TextBox>("textBoxRowsReturned").Text);
            });
        }
    }
}
