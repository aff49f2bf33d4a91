/*
 * These are the Query Builder, filter and online-search handlers of the main form. Property nodes
 * in treeViewProperty can be reordered by drag and drop: DragOver works out the target position as
 * a pipe-separated index path in NodeMap, draws a marker line, and DragDrop later walks that path
 * to insert the node. Picking a property in comboBoxFilterProperty sets the datatype label, the
 * operator list and which value controls are shown, and buttonAddFilter_Click reads that label to
 * format each filter row. Two further paths fill the reference grids from RunQNA queries and load
 * search results from a web page with HtmlAgilityPack.
 */
using HtmlAgilityPack;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using QWhale.Editor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace DormeNix
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Unchecks and collapses the property tree, then scrolls back to its first node and gives
        /// the tree focus.
        /// </summary>
        private void buttonUnselectAllProps_Click(object sender, EventArgs e)
        {
            // The first root node's Tag must be "Property" for the tree to count as holding
            // properties; an empty tree, or one with any other tag, only gets a warning.
            if (treeViewProperty.Nodes.Count > 0 && treeViewProperty.Nodes[0].Tag.ToString() == "Property")
            {
                // Only the root-level collection is walked, so each top-level node is unchecked
                // and collapsed and nested nodes are not visited.
                for (int i = 0; i < treeViewProperty.Nodes.Count; i++)
                {
                    treeViewProperty.Nodes[i].Checked = false;
                    treeViewProperty.Nodes[i].Collapse();
                }

                treeViewProperty.Nodes[0].EnsureVisible();
                treeViewProperty.Focus();
            }
            else
            {
                StatusMessage("No properties to unselect", "warning");
            }
        }

        /// <summary>
        /// Copies the builder's statement into the query editor and switches to the query tab; an
        /// empty builder shows a warning box and changes nothing.
        /// </summary>
        private void CopyRelFromBuilder()
        {
            if (syntaxEditBuilder.Text != "")
            {
                syntaxEditQuery.Text = syntaxEditBuilder.Text;
                // The tab is chosen by its control name, so renaming tabPageQuery means changing
                // this string too.
                tabControlMain.SelectTab("tabPageQuery");
                StatusMessage("Relevance statement copied from Query Builder", "info");
            }
            else
            {
                MessageBox.Show("There is no Relevance statement to be copied to the Query page", "No Relevance statement", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void toolStripButtonCopyRelFromBuild_Click(object sender, EventArgs e)
        {
            CopyRelFromBuilder();
        }

        /// <summary>
        /// Applies the wrap button's checked state to the answer editor and saves it, so the choice
        /// survives a restart.
        /// </summary>
        private void WrapResults()
        {
            if (toolStripButtonWrap.Checked)
            {
                syntaxEditAnswer.WordWrap = true;
            }
            else
            {
                syntaxEditAnswer.WordWrap = false;
            }
            // The setting is stored as bool.ToString(), which gives "True" or "False".
            SetSettings("QueryTester", "WrapResults", syntaxEditAnswer.WordWrap.ToString());
        }

        private void toolStripButtonWrap_Click(object sender, EventArgs e)
        {
            WrapResults();
        }

        /// <summary>
        /// Every drag entering the tree is accepted as a move, whatever data it carries; the checks
        /// are made in DragOver and DragDrop.
        /// </summary>
        private void treeViewProperty_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Completes a tree drag, using the index path that DragOver last left in NodeMap.
        /// </summary>
        private void treeViewProperty_DragDrop(object sender, DragEventArgs e)
        {
            // An empty NodeMap means DragOver rejected the target, for example a drop into the
            // moving node's own subtree, so nothing is moved.
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false) && NodeMap != "")
            {
                TreeNode nodeMoving = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");

                string[] ch = NodeMap.Split('|');
                TreeNodeCollection childs = treeViewProperty.Nodes;
                // Every element but the last picks a child by index and descends into its Nodes;
                // the last element is the insert position. For example, "1|3" inserts at index 3
                // under root node 1.
                for (int i = 0; i < ch.Length - 1; i++)
                {
                    childs = childs[int.Parse(ch[i])].Nodes;
                }
                if (childs != null)
                {
                    // A clone is inserted because a TreeNode still in the tree cannot be added in
                    // a second place; the clone also carries the original's children.
                    childs.Insert(int.Parse(ch[ch.Length - 1]), (TreeNode)nodeMoving.Clone());
                    treeViewProperty.SelectedNode = childs[int.Parse(ch[ch.Length - 1])];
                    treeViewProperty.SelectedNode.Text = treeViewProperty.SelectedNode.Text;
                    // The original is removed only after the clone is placed, so the insert index
                    // from NodeMap is applied before any sibling indexes shift.
                    nodeMoving.Remove();
                }
            }
        }

        /// <summary>
        /// Works out where a dragged node would land from the cursor, stores that position in
        /// NodeMap and draws a marker line at it.
        /// </summary>
        private void treeViewProperty_DragOver(object sender, DragEventArgs e)
        {
            TreeNode nodeOver = treeViewProperty.GetNodeAt(treeViewProperty.PointToClient(Cursor.Position));
            TreeNode nodeMoving = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");

            // Both a node under the cursor and a TreeNode in the drag data are needed; over empty
            // space the previous map and marker stay.
            if (nodeOver == null || nodeMoving == null) return;

            // Only swap nodes of the same Parent
            if ((nodeMoving.Parent == null && nodeOver.Parent != null) ||
                (nodeMoving.Parent != null && nodeOver.Parent == null)) return;

            // The node may be its own target only when it is the last child of a parent, which
            // lets it be dragged left to move out of its subtree.
            if (nodeOver != null && (nodeOver != nodeMoving ||
                (nodeOver.Parent != null && nodeOver.Index == nodeOver.Parent.Nodes.Count - 1)))
            {
                // The cursor's height within the node decides above or below: with a 16-pixel row,
                // OffsetY 5 is under 8 and places the drop above.
                int OffsetY = treeViewProperty.PointToClient(Cursor.Position).Y - nodeOver.Bounds.Top;

                int ImageWidth = treeViewProperty.ImageList.Images[nodeOver.ImageIndex].Size.Width + 8;
                // Only nodes whose ImageIndex is not 0 get a new target here; over a node with
                // image 0 NodeMap keeps its last value.
                using (Graphics g = treeViewProperty.CreateGraphics())
                if (nodeOver.ImageIndex != 0)   // Not a folder so it has to be a leaf
                {
                    // ABOVE
                    if (OffsetY < nodeOver.Bounds.Height / 2)
                    {
                        // Prevent dragging a node into its own subtree
                        TreeNode tnParentDest = nodeOver;
                        // Climbs from the target to the root; finding the moving node on the way
                        // means the target lies inside the node being dragged.
                        while (tnParentDest.Parent != null)
                        {
                            // When a child is dragged onto a parent
                            if (tnParentDest.Parent == nodeMoving)
                            {
                                // Clearing NodeMap makes DragDrop ignore the drop until the cursor
                                // reaches an allowed target.
                                NodeMap = "";
                                return;
                            }
                            tnParentDest = tnParentDest.Parent;
                        }

                        // Create a new NodeMap
                        //            nodeOver, boolBelow = false
                        SetNewNodeMap(nodeOver, false);

                        // If NewNodeMap = NodeMap then no changes need to be made
                        if (SetMapsEqual()) return;

                        // The marker is drawn straight onto the control and is not part of its
                        // paint, so a refresh is needed to erase the previous one first.
                        this.Refresh();

                        // The marker goes on the target's top edge, matching the insert index of
                        // the target itself.
                        DrawLeafTopPlaceholders(nodeOver);
                    }
                    else   // BOTTOM
                    {
                        // Prevent dragging a node into its own subtree
                        TreeNode tnParentDest = nodeOver;
                        // Same check as for the upper half: a drop into the moving node's own
                        // subtree clears NodeMap.
                        while (tnParentDest.Parent != null)
                        {
                            // When a child is dragged onto a parent
                            if (tnParentDest.Parent == nodeMoving)
                            {
                                NodeMap = "";
                                return;
                            }
                            tnParentDest = tnParentDest.Parent;
                        }

                        // Stays null unless the cursor sits to the left of a last child, in which
                        // case it names the ancestor the drop moves up to.
                        TreeNode tnParentDragDrop = null;

                        // Check whether the mouse is to the left of the node, i.e., dragging to a parent node
                        if (nodeOver.Parent != null
                        && nodeOver.Index == nodeOver.Parent.Nodes.Count - 1)
                        {   // only do this If the drop node Is the last in a subtree
                            //         x position of mouse
                            if (treeViewProperty.PointToClient(Cursor.Position).X < nodeOver.Bounds.Left)
                            {   // the mouse Is to the left of the node
                                // Left of the last child's text, the drop moves up one level and
                                // goes just after that child's parent.
                                tnParentDragDrop = nodeOver.Parent;
                                // if the drop node Is the last in a subtree and the mouse Is to the left of that parent text box Then
                                //         x position of mouse              x position of node - the width of the image
                                if (treeViewProperty.PointToClient(Cursor.Position).X < tnParentDragDrop.Bounds.Left - treeViewProperty.ImageList.Images[tnParentDragDrop.ImageIndex].Size.Width)
                                {
                                    // Further left than the parent's icon, it moves up a second
                                    // level, provided the parent is not a root node.
                                    if (tnParentDragDrop.Parent != null)
                                        tnParentDragDrop = tnParentDragDrop.Parent;
                                }
                            }
                        }

                        // With an ancestor chosen, the map points just after that ancestor in its
                        // own collection.
                        if (tnParentDragDrop != null)    // the mouse is to the left, and we have a parent node
                        {
                            // Create a new NodeMap
                            //            tnParentDragDrop, boolBelow = true
                            SetNewNodeMap(tnParentDragDrop, true);

                            // If NewNodeMap = NodeMap then no changes need to be made
                            if (SetMapsEqual()) return;

                            this.Refresh();

                            // The marker still sits on the hovered node's bottom edge but starts
                            // at the ancestor's indent, so the line's length shows the level.
                            DrawLeafBottomPlaceholders(nodeOver, tnParentDragDrop);
                        }
                        else
                        {
                            // Create a new NodeMap
                            // nodeOver, boolBelow = true
                            SetNewNodeMap(nodeOver, true);

                            // If NewNodeMap = NodeMap then no changes need to be made
                            if (SetMapsEqual()) return;

                            this.Refresh();

                            // Without an ancestor the drop goes just after the hovered node, among
                            // its siblings.
                            DrawLeafBottomPlaceholders(nodeOver, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts a move drag with the dragged TreeNode as data; that object is read back under its
        /// type name in DragOver and DragDrop.
        /// </summary>
        private void treeViewProperty_ItemDrag(object sender, ItemDragEventArgs e)
        {
            DoDragDrop(e.Item, DragDropEffects.Move);
        }

        private void treeViewProperty_MouseDown(object sender, MouseEventArgs e)
        {
            // Any mouse button, right-click included, selects the node under the pointer; clicking
            // empty space gives null and clears the selection.
            treeViewProperty.SelectedNode = treeViewProperty.GetNodeAt(e.X, e.Y);
        }

        /// <summary>
        /// Drags over the filter grid are accepted as moves without inspecting their data.
        /// </summary>
        private void dataGridViewFilter_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        private void textBoxFilterProperty_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        private void ProcessPropertyFilter(DragEventArgs e)
        {
            // Repaints the form and its child controls; the drag data is not read here.
            this.Refresh();
        }

        private void dataGridViewFilter_DragDrop(object sender, DragEventArgs e)
        {
            ProcessPropertyFilter(e);
        }

        private void textBoxFilterProperty_DragDrop(object sender, DragEventArgs e)
        {
            ProcessPropertyFilter(e);
        }

        /// <summary>
        /// Widens the drop-down list to fit its longest item before it opens.
        /// </summary>
        private void comboBoxFilterProperty_DropDown(object sender, EventArgs e)
        {
            var senderComboBox = (ComboBox)sender;
            // Starts from the current drop-down width, so the list only ever grows here and is
            // never narrowed.
            int width = senderComboBox.DropDownWidth;
            Graphics g = senderComboBox.CreateGraphics();
            Font font = senderComboBox.Font;
            // A vertical scrollbar appears only when there are more items than MaxDropDownItems,
            // and only then is its width reserved.
            int vertScrollBarWidth =
                (senderComboBox.Items.Count > senderComboBox.MaxDropDownItems)
                ? SystemInformation.VerticalScrollBarWidth : 0;
            var itemsList = senderComboBox.Items.Cast<object>().Select(item => item.ToString());
            foreach (string s in itemsList)
            {
                // Each item is measured in the combo box's own font; with a 200-pixel item and a
                // 17-pixel scrollbar the list needs 217.
                int newWidth = (int)g.MeasureString(s, font).Width + vertScrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            g.Dispose();
            senderComboBox.DropDownWidth = width;
        }

        /// <summary>
        /// Adds one filter row of property, operator, value and datatype, formatting the value by
        /// the datatype label set in AddFilterOperator.
        /// </summary>
        private void buttonAddFilter_Click(object sender, EventArgs e)
        {
            // Needs a property, an operator and a value that suits the datatype: the text box for
            // most types, the true/false box for Boolean, the interval text and unit for Time
            // Interval.
            if (comboBoxFilterProperty.SelectedItem != null && comboBoxFilterOperator.SelectedItem != null &&
                ((textBoxFilterValue.Text != "" && labelDatatype.Text != "Boolean") ||
                (comboBoxTrueFalse.SelectedItem != null && labelDatatype.Text == "Boolean") ||
                (dateTimePickerTime != null && labelDatatype.Text == "Time") ||
                ((textBoxTimeInterval.Text != "" && comboBoxTimeInterval.SelectedItem != null && labelDatatype.Text == "Time Interval"))))
            {
                // The row takes the item's Value rather than its display text.
                string sProperty = (comboBoxFilterProperty.SelectedItem as ComboboxItem).Value.ToString();

                // Strip out the 'of <starter>' portion of the property as this was added incorrectly
                //     Line of < first line of < top files whose (exists it) of folder temporary folder >
                if (sProperty.IndexOf(" Of < ") != -1)
                    sProperty = sProperty.Substring(0, sProperty.IndexOf(" Of < "));

                // The branches compare against the title-cased labels set by AddFilterOperator, so
                // "Time Interval" needs its exact spacing and case.
                if (labelDatatype.Text == "Boolean")
                {
                    dataGridViewFilter.Rows.Add(new object[] { sProperty, comboBoxFilterOperator.SelectedItem.ToString(), comboBoxTrueFalse.SelectedItem.ToString(), labelDatatype.Text });
                }
                else if (labelDatatype.Text == "Date")
                {
                    // Only the date goes into the Date filter.
                    string sDate = dateTimePickerDate.Value.ToString("ddd, dd MMM yyyy");
                    dataGridViewFilter.Rows.Add(new object[] { sProperty, comboBoxFilterOperator.SelectedItem.ToString(), sDate, labelDatatype.Text });
                }
                else if (labelDatatype.Text == "Time")
                {
                    // "zzz" gives the local offset as "-05:00"; dropping the colon turns it into
                    // "-0500".
                    string sTimeZone = dateTimePickerTime.Value.ToString("zzz");
                    sTimeZone = sTimeZone.Replace(":", "");
                    // Date comes from the date picker and clock time from the time picker, giving
                    // a value shaped like "ddd, dd MMM yyyy HH:mm:ss -0500".
                    string sTheDateTime = dateTimePickerDate.Value.ToString("ddd, dd MMM yyyy") + " " + dateTimePickerTime.Value.ToString("HH:mm:ss") + " " + sTimeZone;
                    dataGridViewFilter.Rows.Add(new object[] { sProperty, comboBoxFilterOperator.SelectedItem.ToString(), sTheDateTime, labelDatatype.Text });
                }
                else if (labelDatatype.Text == "Time Interval")
                {
                    // Trimming the trailing 's' turns a plural unit into its singular form. For
                    // example, "5" with "hours" becomes "5*hour".
                    dataGridViewFilter.Rows.Add(new object[] { sProperty, comboBoxFilterOperator.SelectedItem.ToString(), textBoxTimeInterval.Text + "*" + comboBoxTimeInterval.SelectedItem.ToString().TrimEnd('s'), labelDatatype.Text});
                }
                else
                {
                    // Every other datatype takes the text box value unchanged.
                    dataGridViewFilter.Rows.Add(new object[] { sProperty, comboBoxFilterOperator.SelectedItem.ToString(), textBoxFilterValue.Text, labelDatatype.Text });
                }

                StatusMessage("Added filter", "info");
            }
            else
            {
                StatusMessage("Missing filter info", "warning");
            }
        }

        private void buttonClearAll_Click(object sender, EventArgs e)
        {
            // An empty grid is reported as a warning rather than cleared.
            if (dataGridViewFilter.Rows.Count == 0)
            {
                StatusMessage("No filters to remove", "warning");
            }
            else
            {
                dataGridViewFilter.Rows.Clear();
                StatusMessage("Removed all filter rows", "info");
            }
        }

        private void buttonClearSelected_Click(object sender, EventArgs e)
        {
            // CurrentRow is the grid's current-cell row, which may not be a highlighted one; it is
            // null only when there is no current cell.
            if (dataGridViewFilter.CurrentRow == null)
            {
                StatusMessage("No row selected", "warning");
            }
            else
            {
                dataGridViewFilter.Rows.Remove(dataGridViewFilter.CurrentRow);
                StatusMessage("Removed the selected filter row", "info");
            }
        }

        private void comboBoxFilterProperty_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected item's Tag holds the datatype name that decides the operator list and
            // input controls.
            AddFilterOperator((comboBoxFilterProperty.SelectedItem as ComboboxItem).Tag);
        }

        /// <summary>
        /// Rebuilds the operator list and shows the value input that suits the given datatype; the
        /// title-cased type goes into labelDatatype, which buttonAddFilter_Click reads.
        /// </summary>
        private void AddFilterOperator(string type)
        {
            // Lower-casing makes the case labels match whatever casing the type arrives in.
            type = type.ToLower();

            // The old operators are cleared first, so a previously chosen operator is dropped on
            // every property change.
            comboBoxFilterOperator.Items.Clear();

            TextInfo myTI = new CultureInfo("en-US", false).TextInfo;
            // With en-US rules, "time interval" becomes "Time Interval" and "boolean" becomes
            // "Boolean", the exact strings the add-filter branches test.
            labelDatatype.Text = myTI.ToTitleCase(type);
            // The WMI branch changes only the true/false box and the text box, leaving the date,
            // time and interval controls as they were.
            if (comboBoxInspector.SelectedItem.ToString() == "WMI")
            {
                switch (type)
                {
                    case "string":
                        comboBoxFilterOperator.Items.Add("=");
                        comboBoxFilterOperator.Items.Add("!=");
                        comboBoxFilterOperator.Items.Add("contains");
                        comboBoxFilterOperator.Items.Add("does not contain");
                        comboBoxFilterOperator.Items.Add("starts with");
                        comboBoxFilterOperator.Items.Add("ends with");
                        comboBoxFilterOperator.Items.Add(">");
                        comboBoxFilterOperator.Items.Add(">=");
                        comboBoxFilterOperator.Items.Add("<");
                        comboBoxFilterOperator.Items.Add("<=");
                        comboBoxTrueFalse.Visible = false;
                        textBoxFilterValue.Visible = true;
                        break;
                    // All four unsigned integer sizes share the same comparison operators and the
                    // text box for input.
                    case "uint8":
                    case "uint16":
                    case "uint32":
                    case "uint64":
                        comboBoxFilterOperator.Items.Add("=");
                        comboBoxFilterOperator.Items.Add("!=");
                        comboBoxFilterOperator.Items.Add(">");
                        comboBoxFilterOperator.Items.Add(">=");
                        comboBoxFilterOperator.Items.Add("<");
                        comboBoxFilterOperator.Items.Add("<=");
                        comboBoxTrueFalse.Visible = false;
                        textBoxFilterValue.Visible = true;
                        break;
                    case "boolean":
                        comboBoxFilterOperator.Items.Add("=");
                        comboBoxFilterOperator.Items.Add("!=");
                        comboBoxTrueFalse.Visible = true;
                        textBoxFilterValue.Visible = false;
                        break;
                    default:
                        comboBoxFilterOperator.Items.Add("=");
                        comboBoxFilterOperator.Items.Add("!=");
                        comboBoxFilterOperator.Items.Add("contains");
                        comboBoxFilterOperator.Items.Add("does not contain");
                        comboBoxFilterOperator.Items.Add("starts with");
                        comboBoxFilterOperator.Items.Add("ends with");
                        comboBoxFilterOperator.Items.Add(">");
                        comboBoxFilterOperator.Items.Add(">=");
                        comboBoxFilterOperator.Items.Add("<");
                        comboBoxFilterOperator.Items.Add("<=");
                        comboBoxTrueFalse.Visible = false;
                        textBoxFilterValue.Visible = true;
                        break;
                }
            }
            else
            {
                // Outside WMI every case sets all six input controls, so exactly the right one is
                // visible after any switch of type.
                switch (type)
                {
                    case "string":
                        comboBoxFilterOperator.Items.Add("=");
                        comboBoxFilterOperator.Items.Add("!=");
                        comboBoxFilterOperator.Items.Add("contains");
                        comboBoxFilterOperator.Items.Add("does not contain");
                        comboBoxFilterOperator.Items.Add("starts with");
                        comboBoxFilterOperator.Items.Add("ends with");
                        comboBoxFilterOperator.Items.Add(">");
                        comboBoxFilterOperator.Items.Add(">=");
                        comboBoxFilterOperator.Items.Add("<");
                        comboBoxFilterOperator.Items.Add("<=");
                        comboBoxTrueFalse.Visible = false;
                        textBoxFilterValue.Visible = true;
                        dateTimePickerDate.Visible = false;
                        dateTimePickerTime.Visible = false;
                        comboBoxTimeInterval.Visible = false;
                        textBoxTimeInterval.Visible = false;
                        break;
                    case "integer":
                        comboBoxFilterOperator.Items.Add("=");
                        comboBoxFilterOperator.Items.Add("!=");
                        comboBoxFilterOperator.Items.Add(">");
                        comboBoxFilterOperator.Items.Add(">=");
                        comboBoxFilterOperator.Items.Add("<");
                        comboBoxFilterOperator.Items.Add("<=");
                        comboBoxTrueFalse.Visible = false;
                        textBoxFilterValue.Visible = true;
                        dateTimePickerDate.Visible = false;
                        dateTimePickerTime.Visible = false;
                        comboBoxTimeInterval.Visible = false;
                        textBoxTimeInterval.Visible = false;
                        break;
                    // Time values are picked with the date and time pickers, which
                    // buttonAddFilter_Click joins into one string.
                    case "time":
                        comboBoxFilterOperator.Items.Add("=");
                        comboBoxFilterOperator.Items.Add("!=");
                        comboBoxFilterOperator.Items.Add(">");
                        comboBoxFilterOperator.Items.Add(">=");
                        comboBoxFilterOperator.Items.Add("<");
                        comboBoxFilterOperator.Items.Add("<=");
                        comboBoxTrueFalse.Visible = false;
                        textBoxFilterValue.Visible = false;
                        dateTimePickerDate.Visible = true;
                        dateTimePickerTime.Visible = true;
                        comboBoxTimeInterval.Visible = false;
                        textBoxTimeInterval.Visible = false;
                        break;
                    case "boolean":
                        comboBoxFilterOperator.Items.Add("=");
                        comboBoxFilterOperator.Items.Add("!=");
                        comboBoxTrueFalse.Visible = true;
                        textBoxFilterValue.Visible = false;
                        dateTimePickerDate.Visible = false;
                        dateTimePickerTime.Visible = false;
                        comboBoxTimeInterval.Visible = false;
                        textBoxTimeInterval.Visible = false;
                        break;
                    // Time intervals take a number and a unit, shown together only for this type.
                    case "time interval":
                        comboBoxFilterOperator.Items.Add("=");
                        comboBoxFilterOperator.Items.Add("!=");
                        comboBoxFilterOperator.Items.Add(">");
                        comboBoxFilterOperator.Items.Add(">=");
                        comboBoxFilterOperator.Items.Add("<");
                        comboBoxFilterOperator.Items.Add("<=");
                        comboBoxTrueFalse.Visible = false;
                        textBoxFilterValue.Visible = false;
                        dateTimePickerDate.Visible = false;
                        dateTimePickerTime.Visible = false;
                        comboBoxTimeInterval.Visible = true;
                        textBoxTimeInterval.Visible = true;
                        break;
                    case "version":
                        comboBoxFilterOperator.Items.Add("=");
                        comboBoxFilterOperator.Items.Add("!=");
                        comboBoxFilterOperator.Items.Add(">");
                        comboBoxFilterOperator.Items.Add(">=");
                        comboBoxFilterOperator.Items.Add("<");
                        comboBoxFilterOperator.Items.Add("<=");
                        comboBoxTrueFalse.Visible = false;
                        textBoxFilterValue.Visible = true;
                        dateTimePickerDate.Visible = false;
                        dateTimePickerTime.Visible = false;
                        comboBoxTimeInterval.Visible = false;
                        textBoxTimeInterval.Visible = false;
                        break;
                    // Unknown types get the full string operator set and the plain text box.
                    default:
                        comboBoxFilterOperator.Items.Add("=");
                        comboBoxFilterOperator.Items.Add("!=");
                        comboBoxFilterOperator.Items.Add("contains");
                        comboBoxFilterOperator.Items.Add("does not contain");
                        comboBoxFilterOperator.Items.Add("starts with");
                        comboBoxFilterOperator.Items.Add("ends with");
                        comboBoxFilterOperator.Items.Add(">");
                        comboBoxFilterOperator.Items.Add(">=");
                        comboBoxFilterOperator.Items.Add("<");
                        comboBoxFilterOperator.Items.Add("<=");
                        comboBoxTrueFalse.Visible = false;
                        textBoxFilterValue.Visible = true;
                        dateTimePickerDate.Visible = false;
                        dateTimePickerTime.Visible = false;
                        comboBoxTimeInterval.Visible = false;
                        textBoxTimeInterval.Visible = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Fills comboBoxReference with the type names returned by a RunQNA query, title-cased, and
        /// clears both reference grids.
        /// </summary>
        private void GetInspectorReference()
        {
            try
            {
                // The query lists the text after ": " in each property description, leaving out
                // values starting with "(" and properties mentioning multiplicity.
                string sRelevance = "unique values of substrings after \": \" whose (it does not start with \"(\") of (it as string) of properties whose (it as string does not contain \"multiplicity\")";
                string[] inspectorObject = RunQNA(sRelevance);

                TextInfo myTI = new CultureInfo("en-US", false).TextInfo;

                dataGridViewCreation.Rows.Clear();
                dataGridViewProperty.Rows.Clear();

                // Only result entries from the second to the next-to-last are used, and the first
                // three characters of each are dropped before title-casing.
                for (int i = 1; i < inspectorObject.Length - 1; i++)
                {
                    comboBoxReference.Items.Add(myTI.ToTitleCase(inspectorObject[i].Substring(3)));
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a result line shorter than three characters, is shown in
                // a message box instead of being thrown.
                MessageBox.Show("Error in GetInspectorReference() method.\r\n\r\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// For the chosen type, fills the creation grid with properties that return that type and
        /// the property grid with properties defined on it.
        /// </summary>
        private void comboBoxReference_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                TextInfo myTI = new CultureInfo("en-US", false).TextInfo;

                dataGridViewCreation.Rows.Clear();
                dataGridViewProperty.Rows.Clear();

                // The type name is lower-cased and placed between quotes in the query.
                string sRelevanceCreate = "unique values of (it as string) of properties returning (type \"" + comboBoxReference.SelectedItem.ToString().ToLower() + "\")";
                string[] resultsCreation = RunQNA(sRelevanceCreate);
                // Result entries are trimmed the same way as in GetInspectorReference: first and
                // last skipped, three leading characters dropped.
                for (int i = 1; i < resultsCreation.Length - 1; i++)
                {
                    dataGridViewCreation.Rows.Add(new object[] { resultsCreation[i].Substring(3) });
                }
                string sRelevanceProperty = "unique values of (it as string) of properties of type \"" + comboBoxReference.SelectedItem.ToString().ToLower() + "\"";
                string[] resultsProperty = RunQNA(sRelevanceProperty);

                for (int i = 1; i < resultsProperty.Length - 1; i++)
                {
                    dataGridViewProperty.Rows.Add(new object[] { resultsProperty[i].Substring(3) });
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error in event ComboBoxReference.\r\n\r\n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Draws the drop marker on the node's top edge: a small black wedge at each end joined by
        /// a 2-pixel line across the tree.
        /// </summary>
        private void DrawLeafTopPlaceholders(TreeNode NodeOver)
        {
            Graphics g = treeViewProperty.CreateGraphics();
            int ImageWidth = treeViewProperty.ImageList.Images[NodeOver.ImageIndex].Size.Width + 8;
            // The line starts one icon width plus 8 pixels left of the node text; with a 16-pixel
            // icon and text at x=40 it starts at 16.
            int leftPos = NodeOver.Bounds.Left - ImageWidth;
            int rightPos = treeViewProperty.Width - 4;

            // Five points trace a narrow wedge that opens to the right at the left end of the
            // line.
            Point[] p1 =
            {
                new Point(leftPos, NodeOver.Bounds.Top - 4),
                new Point(leftPos, NodeOver.Bounds.Top + 4),
                new Point(leftPos + 4, NodeOver.Bounds.Y),
                new Point(leftPos + 4, NodeOver.Bounds.Top - 1),
                new Point(leftPos, NodeOver.Bounds.Top - 5)
            };

            // The same wedge mirrored, four pixels in from the tree's right side.
            Point[] p2 =
            {
                new Point(rightPos, NodeOver.Bounds.Top - 4),
                new Point(rightPos, NodeOver.Bounds.Top + 4),
                new Point(rightPos - 4, NodeOver.Bounds.Y),
                new Point(rightPos - 4, NodeOver.Bounds.Top - 1),
                new Point(rightPos, NodeOver.Bounds.Top - 5)
            };
            g.FillPolygon(System.Drawing.Brushes.Black, p1);
            g.FillPolygon(System.Drawing.Brushes.Black, p2);
            Pen pen = new Pen(System.Drawing.Color.Black, 2);
            g.DrawLine(pen, new Point(leftPos, NodeOver.Bounds.Top), new Point(rightPos, NodeOver.Bounds.Top));
            pen.Dispose();
            g.Dispose();
        }

        /// <summary>
        /// Draws the drop marker on the node's bottom edge, indented at the ancestor's level when
        /// one is given.
        /// </summary>
        private void DrawLeafBottomPlaceholders(TreeNode NodeOver, TreeNode ParentDragDrop)
        {
            // CreateGraphics() is a method tht creates a Graphics object for the
            // specified control which can then be used to draw the control.
            Graphics g = treeViewProperty.CreateGraphics();
            // Used only when no ancestor is given, to indent from the hovered node's own icon.
            int ImageWidth = treeViewProperty.ImageList.Images[NodeOver.ImageIndex].Size.Width + 8;
            int leftPos;
            // With an ancestor the line starts at the ancestor's indent, so a longer line shows
            // the drop leaving the subtree.
            if (ParentDragDrop != null)
                leftPos = ParentDragDrop.Bounds.Left - (treeViewProperty.ImageList.Images[ParentDragDrop.ImageIndex].Size.Width + 8);   // Parent node exists so this should be last node in the subtree
            else
                leftPos = NodeOver.Bounds.Left - ImageWidth;    // Dropping at the end of subtree
            int rightPos = treeViewProperty.Width - 4;

            Point[] p1 =
            {
                new Point(leftPos, NodeOver.Bounds.Bottom - 4),
                new Point(leftPos, NodeOver.Bounds.Bottom + 4),
                new Point(leftPos + 4, NodeOver.Bounds.Bottom),
                new Point(leftPos + 4, NodeOver.Bounds.Bottom - 1),
                new Point(leftPos, NodeOver.Bounds.Bottom - 5)
            };

            Point[] p2 =
            {
                new Point(rightPos, NodeOver.Bounds.Bottom - 4),
                new Point(rightPos, NodeOver.Bounds.Bottom + 4),
                new Point(rightPos - 4, NodeOver.Bounds.Bottom),
                new Point(rightPos - 4, NodeOver.Bounds.Bottom - 1),
                new Point(rightPos, NodeOver.Bounds.Bottom - 5)
            };
            g.FillPolygon(System.Drawing.Brushes.Black, p1);
            g.FillPolygon(System.Drawing.Brushes.Black, p2);
            Pen pen = new Pen(System.Drawing.Color.Black, 2);
            g.DrawLine(pen, new Point(leftPos, NodeOver.Bounds.Bottom), new Point(rightPos, NodeOver.Bounds.Bottom));
            pen.Dispose();
            g.Dispose();
        }

        /// <summary>
        /// Draws the same top-edge marker as DrawLeafTopPlaceholders, with the same geometry.
        /// </summary>
        private void DrawFolderTopPlaceholders(TreeNode NodeOver)
        {
            Graphics g = treeViewProperty.CreateGraphics();
            int ImageWidth = treeViewProperty.ImageList.Images[NodeOver.ImageIndex].Size.Width + 8;
            int leftPos = NodeOver.Bounds.Left - ImageWidth;
            int rightPos = treeViewProperty.Width - 4;

            Point[] p1 =
            {
                new Point(leftPos, NodeOver.Bounds.Top - 4),
                new Point(leftPos, NodeOver.Bounds.Top + 4),
                new Point(leftPos + 4, NodeOver.Bounds.Y),
                new Point(leftPos + 4, NodeOver.Bounds.Top - 1),
                new Point(leftPos, NodeOver.Bounds.Top - 5)
            };

            Point[] p2 =
            {
                new Point(rightPos, NodeOver.Bounds.Top - 4),
                new Point(rightPos, NodeOver.Bounds.Top + 4),
                new Point(rightPos - 4, NodeOver.Bounds.Y),
                new Point(rightPos - 4, NodeOver.Bounds.Top - 1),
                new Point(rightPos, NodeOver.Bounds.Top - 5)
            };
            g.FillPolygon(System.Drawing.Brushes.Black, p1);
            g.FillPolygon(System.Drawing.Brushes.Black, p2);
            g.DrawLine(new Pen(System.Drawing.Color.Black, 2), new Point(leftPos, NodeOver.Bounds.Top), new Point(rightPos, NodeOver.Bounds.Top));
        }

        /// <summary>
        /// Builds the index path for a target into NewNodeMap, from the root down, with "|" between
        /// indexes.
        /// </summary>
        private void SetNewNodeMap(TreeNode tnNode, bool boolBelowNode)
        {
            // Clears the builder so each call starts a fresh path.
            NewNodeMap.Length = 0;
            // Below the node the insert index is one past its own, above it is the node's own
            // index; the last child of root 1, at index 2, with below set gives "3".
            if (boolBelowNode)
                NewNodeMap.Insert(0, tnNode.Index + 1);
            else
                NewNodeMap.Insert(0, tnNode.Index);
            // Each parent's index is added in front, so that example becomes "1|3", which DragDrop
            // reads from left to right.
            TreeNode NodeCurrent = tnNode;
            while (NodeCurrent.Parent != null)
            {
                NodeCurrent = NodeCurrent.Parent;
                if (NewNodeMap.Length == 0 & boolBelowNode)
                {
                    NewNodeMap.Insert(0, NodeCurrent.Index + 1 + "|");
                }
                else
                {
                    NewNodeMap.Insert(0, NodeCurrent.Index + "|");
                }
            }
        }

        /// <summary>
        /// Tells DragOver whether the target is unchanged since the last call; when it has changed,
        /// it stores the new path in NodeMap as a side effect.
        /// </summary>
        private bool SetMapsEqual()
        {
            // If NewNodeMap = NodeMap then no changes need to be made
            if (NewNodeMap.ToString() == NodeMap)
                return true;
            else
            {
                // Reset the NodeMap
                NodeMap = NewNodeMap.ToString();
                // Returning false tells DragOver to refresh and redraw the marker at the new
                // target.
                return false;
            }
        }

        private void buttonSearchRelevance_Click(object sender, EventArgs e)
        {
            DoSearch();
        }

        private void textBoxSearchRelevance_Enter(object sender, EventArgs e)
        {
            // The box holds SearchOnlineHint as placeholder text; it is cleared and drawn in
            // normal colour only while the hint is still showing.
            if (textBoxSearchRelevance.Text == SearchOnlineHint)
            {
                // Clear the hint
                textBoxSearchRelevance.Text = "";
                textBoxSearchRelevance.ForeColor = SystemColors.WindowText;
            }

            // Enter in the search box starts a search.
            AcceptButton = buttonSearchRelevance; /* Search button on Relevance search tab */
        }

        private void textBoxSearchRelevance_Leave(object sender, EventArgs e)
        {
            // Leaving the box empty brings the grey hint back, so DoSearch must treat the hint
            // text as an empty search.
            if (textBoxSearchRelevance.Text.Length == 0)
            {
                // Put the Hint back in the Search box since no text was entered
                textBoxSearchRelevance.Text = SearchOnlineHint;
                textBoxSearchRelevance.ForeColor = SystemColors.GrayText;
            }
        }

        /// <summary>
        /// Loads the search results page for the entered text and fills the results grid with each
        /// item's title, statement and link.
        /// </summary>
        private void DoSearch()
        {
            try
            {
                // Both an empty box and the hint text count as no search.
                if (textBoxSearchRelevance.Text == "" || textBoxSearchRelevance.Text == SearchOnlineHint)
                {
                    StatusMessage("There is no search text entered", "warning");
                    return;
                }

                StatusMessage("Searching for Relevance online...", "info");

                // Old results and the count are cleared before the request, so a failed search
                // leaves an empty grid.
                dataGridViewSearchRelevance.Rows.Clear();
                textBoxRelevanceFound.Text = "";

                // The search site's address; the setting points a run at another site.
                string site = GetSettings("QueryTester", "SearchSite") ?? "https://eltevia.me";
                // The fallback site is used only when the setting comes back null.
                string strURL = site + "/search?SearchString=^searchstring^&relevance=true&fixlets=false&analyses=false&signatures=false&dashboards=false&searchtitle=true&searchkeywords=true&searchdescription=true&searchrelevance=true&searchdomain=true&searchactionscript=true&searchmime=true&searchsignatures=true&PageSize=100";
                // The escaped search text replaces the ^searchstring^ marker, so spaces and
                // symbols in it cannot break the query string.
                strURL = strURL.Replace("^searchstring^", Uri.EscapeDataString(textBoxSearchRelevance.Text));

                // Surrounding double quotes are trimmed off before the text goes to
                // CellPainter.showText.
                CellPainter.showText(textBoxSearchRelevance.Text.Trim('\"'), Color.DarkSalmon, Color.White, Color.Black);

                HtmlWeb web = new HtmlWeb();
                // HtmlWeb.Load fetches and parses the page synchronously, so the form waits until
                // the page has loaded.
                HtmlAgilityPack.HtmlDocument doc = web.Load(strURL);
                HtmlNodeCollection relevanceNodes = doc.DocumentNode.SelectNodes("//div[@id='relevance']");
                // SelectNodes gives null, not an empty collection, when no result blocks match.
                if (relevanceNodes == null)
                {
                    StatusMessage("Nothing found", "warning");
                }
                else
                {
                    foreach (HtmlNode aRelevance in relevanceNodes)
                    {
                        // Each field is found by exact markup; if a result lacks one, the null
                        // access ends the loop through the catch, and rows already added stay.
                        string sTitle = aRelevance.SelectSingleNode(".//a[@style='color: Black;']").InnerHtml;
                        sTitle = WebUtility.HtmlDecode(sTitle);
                        string sRelevance = aRelevance.SelectSingleNode(".//div[@class='collapsedCode']/div[@class='relevanceDefault']").InnerHtml;
                        // Strip out any html tags like <b> or </b>
                        sRelevance = RemoveUnwantedTags(sRelevance);
                        // Tags are removed before decoding, so encoded "&lt;" in a statement
                        // becomes "<" afterwards and is not taken for a tag.
                        sRelevance = WebUtility.HtmlDecode(sRelevance);
                        // Line breaks and spaces at both ends are trimmed, leaving line breaks
                        // inside the statement.
                        sRelevance = sRelevance.Trim('\r', '\n', ' ');

                        // The input's value is a path joined onto the site address to form a full
                        // link.
                        string sURL = site + aRelevance.SelectSingleNode(".//input[@id='URL']").Attributes["value"].Value;

                        dataGridViewSearchRelevance.Rows.Add(new object[] { sTitle, sRelevance, sURL });
                    }

                    // The count is taken after the loop, so it includes every row added.
                    textBoxRelevanceFound.Text = dataGridViewSearchRelevance.Rows.Count.ToString();

                    // Results are sorted by their title, not by the site's ranking order.
                    dataGridViewSearchRelevance.Sort(dataGridViewSearchRelevance.Columns["Description"], ListSortDirection.Ascending);

                    StatusMessage("Completed online search", "info");
                    dataGridViewSearchRelevance.Focus();
                }
            }
            catch (Exception err)
            {
                // Network, parse and missing-element errors all end up here as one status message.
                StatusMessage("Error in Relevance searching: " + err.Message, "error");
            }
        }

        private void textBoxSearchRelevance_DoubleClick(object sender, EventArgs e)
        {
            // A double-click selects the whole search text so it can be typed over.
            textBoxSearchRelevance.SelectAll();
        }
    }
}
