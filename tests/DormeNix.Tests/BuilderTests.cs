using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DormeNix.Tests
{
    public class BuilderTests
    {
        private static TreeNode Node(FormRunner r, string text)
        {
            // Single throws when no top-level node or more than one has this exact text, so a
            // renamed or duplicated property fails here rather than at a later assertion.
            return r.Get<TreeView>("treeViewProperty").Nodes.Cast<TreeNode>().Single(n => n.Text == text);
        }

        /// <summary>
        /// Opens the Builder tab and picks an inspector and a creation method.
        /// </summary>
        private static void Pick(FormRunner r, string inspector, string creation)
        {
            r.Get<TabControl>("tabControlMain").SelectTab("tabPageBuilder");
            r.Get<ComboBox>("comboBoxInspector").Text = inspector;
            r.Get<ComboBox>("comboBoxCreation").Text = creation;
        }

        private static void AddFilter(FormRunner r, string property, string operation, string value = null)
        {
            r.Get<ComboBox>("comboBoxFilterProperty").Text = property;
            r.Get<ComboBox>("comboBoxFilterOperator").Text = operation;
            if (value != null) r.Get<TextBox>("textBoxFilterValue").Text = value;
            r.Get<Button>("buttonAddFilter").PerformClick();
        }

        [Fact]
        public void InspectorsCreationMethodsAndThePropertyTree()
        {
            FormRunner.Run(r =>
            {
                r.Get<TabControl>("tabControlMain").SelectTab("tabPageBuilder");
                // The inspector list holds 24 entries, and every later test picks from it by its
                // text.
                Assert.Equal(24, r.Get<ComboBox>("comboBoxInspector").Items.Count);
                r.Get<ComboBox>("comboBoxInspector").Text = "Service";
                Assert.Equal("2 creation methods for Service", r.Status);
                // Service offers two creation methods: one that takes a String parameter, and one
                // plural method that takes none.
                Assert.Equal(new[] { "Service <String>", "Services" }, FormRunner.Texts(r.Get<ComboBox>("comboBoxCreation")));

                r.Get<ComboBox>("comboBoxCreation").Text = "Services";
                Assert.Equal("8 properties for Services", r.Status);
                // Dependency refers back to Service, so it is shown bold and carries the 8 Service
                // properties again as children.
                TreeNode dependency = Node(r, "Dependency Of <Service>: Service");
                Assert.True(dependency.NodeFont.Bold);
                Assert.Equal(8, dependency.Nodes.Count);
                // A String property uses image index 3.
                Assert.Equal(3, Node(r, "Display Name Of <Service>: String").ImageIndex);
                string[] filters = FormRunner.Texts(r.Get<ComboBox>("comboBoxFilterProperty"));
                Assert.Contains("Display Name", filters);
                // A property of a nested object is offered as a filter by joining the parent and
                // child names with a comma.
                Assert.Contains("Dependency, Start Type", filters);
                // Security Descriptor is a property but is never offered as a filter.
                Assert.DoesNotContain("Security Descriptor", filters);

                r.Get<ComboBox>("comboBoxCreation").Text = "Service <String>";
                // A creation method that takes a parameter asks for it and colours the value box
                // with this exact background.
                Assert.Equal("Enter Service as String", r.Get<Label>("labelCreationValue").Text);
                Assert.Equal(ColorTranslator.FromHtml("#FEEFB3"), r.Get<TextBox>("textBoxCreationValue").BackColor);
            });
        }

        [Fact]
        public void PropertiesAreSelectedTogetherAndReorderedByDragging()
        {
            FormRunner.Run(r =>
            {
                Pick(r, "Service", "Services");
                TreeView tree = r.Get<TreeView>("treeViewProperty");
                r.Get<Button>("buttonSelectAllProps").PerformClick();
                Assert.All(tree.Nodes.Cast<TreeNode>(), n => Assert.True(n.Checked));
                r.Get<Button>("buttonUnselectAllProps").PerformClick();
                Assert.All(tree.Nodes.Cast<TreeNode>(), n => Assert.False(n.Checked));
                TreeNode dependency = Node(r, "Dependency Of <Service>: Service");
                dependency.Checked = true;
                // Checking a parent node also checks all of its children.
                Assert.All(dependency.Nodes.Cast<TreeNode>(), n => Assert.True(n.Checked));

                TreeNode running = Node(r, "Running Of <Service>: Boolean");
                // Both the real cursor and the event coordinates lie a few pixels inside the
                // second node, so the drop lands on that node.
                Rectangle target = tree.Nodes[1].Bounds;
                Cursor.Position = tree.PointToScreen(new Point(target.Left + 4, target.Top + 2));
                DragEventArgs drag = new DragEventArgs(new DataObject(running), 0, Cursor.Position.X, Cursor.Position.Y, DragDropEffects.Move, DragDropEffects.Move);
                // Drag-over is raised before drop, in the order a real drag produces them.
                FormRunner.Raise(tree, "OnDragOver", drag);
                FormRunner.Raise(tree, "OnDragDrop", drag);
                Assert.Equal("Running Of <Service>: Boolean", tree.Nodes[1].Text);
                Assert.Equal("Display Name Of <Service>: String", tree.Nodes[2].Text);
                // The count stays at 8, so the node was moved, not copied.
                Assert.Equal(8, tree.Nodes.Count);
            });
        }

        [Fact]
        public void FiltersTakeTheirValueByType()
        {
            FormRunner.Run(r =>
            {
                DataGridView filters = r.Get<DataGridView>("dataGridViewFilter");
                r.Get<TabControl>("tabControlMain").SelectTab("tabPageBuilder");
                // With no inspector picked and an empty grid, clearing reports that there is
                // nothing to clear instead of failing.
                r.Get<Button>("buttonClearAll").PerformClick();
                Assert.Equal("No filters to remove", r.Status);
                r.Get<Button>("buttonClearSelected").PerformClick();
                Assert.Equal("No row selected", r.Status);

                Pick(r, "Operating System", "Operating System");
                r.Get<ComboBox>("comboBoxFilterProperty").Text = "Uptime";
                // Uptime is a Time Interval, so a number-and-unit box replaces the plain value
                // box.
                Assert.True(r.Get<TextBox>("textBoxTimeInterval").Visible);
                Assert.False(r.Get<TextBox>("textBoxFilterValue").Visible);
                r.Get<Button>("buttonAddFilter").PerformClick();
                // An interval filter with an empty number is refused and adds no row.
                Assert.Equal("Missing filter info", r.Status);
                r.Get<TextBox>("textBoxTimeInterval").Text = "5";
                r.Get<ComboBox>("comboBoxTimeInterval").Text = "hours";
                AddFilter(r, "Uptime", ">");
                // 5 with "hours" is stored as "5*hour", with the unit singular; the cells hold
                // property, operator, value and type.
                Assert.Equal(new object[] { "Uptime", ">", "5*hour", "Time Interval" }, filters.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));

                // The date comes from one picker and the time of day from the other.
                r.Get<DateTimePicker>("dateTimePickerDate").Value = new System.DateTime(2026, 12, 1);
                r.Get<DateTimePicker>("dateTimePickerTime").Value = new System.DateTime(2026, 12, 1, 14, 30, 0);
                AddFilter(r, "Boot Time", ">=");
                // The value is written with the machine's time-zone offset, so any sign and four
                // digits are accepted.
                Assert.Matches(@"^Tue, 01 Dec 2026 14:30:00 [+-]\d{4}$", filters.Rows[1].Cells[2].Value.ToString());
                AddFilter(r, "Version", ">=", "10.0");
                Assert.Equal("Version", filters.Rows[2].Cells[3].Value);

                // Removing the middle row leaves 2 rows, so the next filter is appended at index
                // 2.
                filters.CurrentCell = filters.Rows[1].Cells[0];
                r.Get<Button>("buttonClearSelected").PerformClick();
                Assert.Equal(2, filters.Rows.Count);
                r.Get<ComboBox>("comboBoxTimeInterval").Text = "seconds";
                AddFilter(r, "Uptime", "<");
                // The interval number stays at 5 from before; only the unit changes, giving
                // "5*second".
                Assert.Equal("5*second", filters.Rows[2].Cells[2].Value);
                r.Get<Button>("buttonClearAll").PerformClick();
                Assert.Equal(0, filters.Rows.Count);

                Pick(r, "Service", "Services");
                r.Get<ComboBox>("comboBoxFilterProperty").Text = "Running";
                Assert.True(r.Get<ComboBox>("comboBoxTrueFalse").Visible);
                // A Boolean property gets a true/false picker and only equality operators.
                Assert.Equal(new[] { "=", "!=" }, FormRunner.Texts(r.Get<ComboBox>("comboBoxFilterOperator")));
            });
        }

        [Fact]
        public void BuildMakesPluralTupleAndFilteredForms()
        {
            FormRunner.Run(r =>
            {
                TextBox builder = r.Get<TextBox>("syntaxEditBuilder");
                r.Get<TabControl>("tabControlMain").SelectTab("tabPageBuilder");
                r.Get<ToolStripButton>("buttonBuild").PerformClick();
                // This status text has to match the form's message exactly.
                Assert.Equal("No insepctor or creation method selected", r.Status);

                Pick(r, "Service", "Services");
                r.Shortcut(Keys.Control | Keys.B);
                Assert.Equal("No properties selected", r.Status);
                Node(r, "Display Name Of <Service>: String").Checked = true;
                r.Shortcut(Keys.Control | Keys.B);
                // A single property builds the plural phrase with no tuple and no filter.
                Assert.Equal("display names of services", builder.Text);

                Node(r, "State Of <Service>: String").Checked = true;
                AddFilter(r, "Display Name", "contains", "Win");
                // Choosing Or before the second filter is added makes "or" join the two
                // conditions.
                r.Get<ComboBox>("comboBoxAndOr").Text = "Or";
                AddFilter(r, "Name", "=", "HTTP");
                r.Get<ToolStripButton>("buttonBuild").PerformClick();
                // Two properties form a tuple with an "n/a" fallback each. String filters
                // lowercase both sides ("Win" becomes "win"). Spacing and CRLF breaks are pinned
                // exactly.
                Assert.Equal("(  display name of it | \"n/a\", \r\n   state of it | \"n/a\" ) \r\nof services whose (\r\n     display name of it as lowercase contains \"win\" or\r\n     name of it as lowercase = \"http\" \r\n)", builder.Text);
                Assert.Equal("Successfully generated the Relevance statement", r.Status);
            });
        }

        [Fact]
        public void ExecuteLocallyShowsAnswersAndErrors()
        {
            FormRunner.Run(r =>
            {
                TextBox answer = r.Get<TextBox>("syntaxEditAnswer");
                TextBox rows = r.Get<TextBox>("textBoxRowsReturned");
                r.Get<TabControl>("tabControlMain").SelectTab("tabPageBuilder");
                r.Get<ToolStripButton>("buttonExecuteLocal").PerformClick();
                Assert.Equal("There is no Relevance statement to execute", r.Status);

                Pick(r, "Service", "Service <String>");
                Node(r, "Start Type Of <Service>: String").Checked = true;
                r.Get<ToolStripButton>("buttonBuild").PerformClick();
                Assert.Equal("Please enter the parameter for Service <String>", r.Status);
                // The quotes typed here are copied into the statement as they are.
                r.Get<TextBox>("textBoxCreationValue").Text = "\"spooler\"";
                r.Get<ToolStripButton>("buttonBuild").PerformClick();
                Assert.Equal("start types of service \"spooler\"", r.Get<TextBox>("syntaxEditBuilder").Text);
                r.Shortcut(Keys.Control | Keys.Enter);
                // Each answer line starts with "A: " and ends with CRLF; the row count is 1.
                Assert.Equal("A: Manual\r\n", answer.Text);
                Assert.Equal("1", rows.Text);
                Assert.EndsWith(" ms", r.Get<TextBox>("textBoxEvaluationTime").Text);
                Assert.Equal("Query completed locally", r.Status);
                // A line break inside the statement does not change the answer.
                r.Get<TextBox>("syntaxEditBuilder").Text = "start types of\r\nservice \"spooler\"";
                r.Get<ToolStripButton>("buttonExecuteLocal").PerformClick();
                Assert.Equal("A: Manual\r\n", answer.Text);

                r.Get<TextBox>("syntaxEditBuilder").Text = "start types of service \"nosuch\"";
                r.Get<ToolStripButton>("buttonExecuteLocal").PerformClick();
                // On an evaluation error the row count reads "Error" and the answer starts with
                // "E: ".
                Assert.Equal("Error", rows.Text);
                Assert.StartsWith("E: Singular expression refers to nonexistent object.", answer.Text);
            });
        }

        [Fact]
        public void CopyAndWrap()
        {
            FormRunner.Run(r =>
            {
                TabControl tabs = r.Get<TabControl>("tabControlMain");
                tabs.SelectTab("tabPageBuilder");
                r.Get<ToolStripButton>("toolStripButtonCopyRelFromBuild").PerformClick();
                // This refusal is shown as a message, not in the status bar.
                Assert.Equal("There is no Relevance statement to be copied to the Query page", r.Messages.Last());
                r.Get<TextBox>("syntaxEditBuilder").Text = "names of processes";
                r.Shortcut(Keys.Control | Keys.Q);
                Assert.Equal("tabPageQuery", tabs.SelectedTab.Name);
                Assert.Equal("names of processes", r.Get<TextBox>("syntaxEditQuery").Text);

                tabs.SelectTab("tabPageBuilder");
                ToolStripButton wrap = r.Get<ToolStripButton>("toolStripButtonWrap");
                // The wrap state is persisted, so the test flips whatever state it starts in and
                // checks the opposite.
                bool wrapped = wrap.Checked;
                wrap.PerformClick();
                Assert.Equal(!wrapped, r.Get<TextBox>("syntaxEditAnswer").WordWrap);
                // The setting is saved as the bool's text, "True" or "False".
                Assert.Equal((!wrapped).ToString(), FormRunner.Setting("WrapResults"));
            });
        }

        [Fact]
        public void ReferenceListsTypesWithTheirCreationMethodsAndProperties()
        {
            FormRunner.Run(r =>
            {
                r.Get<TabControl>("tabControlMain").SelectTab("tabPageReference");
                ComboBox types = r.Get<ComboBox>("comboBoxReference");
                Assert.Contains("Environment Variable", FormRunner.Texts(types));
                types.Text = "Process";
                // Reference rows use lowercase "name <argument>: type" text.
                Assert.Equal(new[] { "process <string>: process", "processes: process" },
                    r.Get<DataGridView>("dataGridViewCreation").Rows.Cast<DataGridViewRow>().Select(row => row.Cells[0].Value));
                Assert.Equal(new[] { "name of <process>: string", "pid of <process>: integer", "start time of <process>: time", "user of <process>: user" },
                    r.Get<DataGridView>("dataGridViewProperty").Rows.Cast<DataGridViewRow>().Select(row => row.Cells[0].Value));
            });
        }
    }
}
