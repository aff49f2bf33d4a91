/*
 * Builds query statements from the user's choices on the form and runs them through a local
 * qna.exe process. Picking a creation method fills treeViewProperty in one of two ways. For "WMI"
 * it lists Win32_ classes. For every other inspector it asks qna.exe for property names and types,
 * up to two levels deep, and also fills comboBoxFilterProperty with entries the filter grid can
 * use. The check handlers keep parent and child nodes in step through the shared
 * StopTreeViewRecursive flag. BuildRelevance then reads the checked nodes, the creation parameter
 * and the dataGridViewFilter rows, writes a statement into syntaxEditBuilder, and ExecuteLocalQNA
 * runs that text back through RunQNA.
 */
using System;
using System.Management;
using System.Windows.Forms;
using System.Data.SQLite;
using System.IO;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using HtmlAgilityPack;
using Newtonsoft.Json;
using DormeNix.Properties;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Data.Entity.Design.PluralizationServices;

using System.Security.AccessControl;
using System.Security.Principal;
using System.Xml.Serialization;


using System.Globalization;
using QWhale.Syntax;
using QWhale.Editor;

namespace DormeNix
{
    public partial class MainForm : Form
    {
        #region Build Relevance

        /// <summary>
        /// Fills the property tree only while it is empty, so switching creation methods keeps the
        /// current tree; GetInspectors clears it to force a reload. After that it always updates
        /// the parameter label and text box for the chosen creation item.
        /// </summary>
        private void comboBoxCreation_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Compares against the fixed inspector names that GetInspectors loads; a null
                // SelectedItem throws here and ends up in the MessageBox catch below.
                if (comboBoxInspector.SelectedItem.ToString() == "WMI" && treeViewProperty.Nodes.Count == 0)//wmi
                {
                    try
                    {
                        treeViewProperty.Nodes.Clear();
                        buttonSelectAllProps.Enabled = false;
                        buttonUnselectAllProps.Enabled = false;
                        StatusMessage("Getting WMI class information, please wait...", "info");
                        EnumerationOptions options = new EnumerationOptions();
                        // A shallow enumeration that returns at once, so the class list streams
                        // back instead of waiting for the whole result.
                        options.EnumerateDeep = false;
                        options.ReturnImmediately = true;
                        // Reads class definitions from meta_class in root/cimv2, keeping names
                        // that start with Win32_ but dropping the Win32_Perf family.
                        ManagementObjectSearcher searcher = new ManagementObjectSearcher(new ManagementScope("root/cimv2"), new WqlObjectQuery("select * from meta_class where __CLASS like \"Win32_%\" and not __CLASS like \"Win32_Perf%\""), options);
                        treeViewProperty.BeginUpdate();
                        List<string> wmiClasses = new List<string>();
                        // Names are gathered into a list first so they can be sorted before any
                        // node is added.
                        foreach (ManagementClass mc in searcher.Get())
                        {
                            wmiClasses.Add(mc["__CLASS"].ToString());
                        }
                        wmiClasses.Sort();
                        for (int i = 0; i < wmiClasses.Count(); i++)
                        {
                            // Each class node carries the tag "WMI"; treeViewProperty_AfterCheck
                            // uses that tag to load the class's properties only when the node is
                            // first checked.
                            TreeNode propNode = treeViewProperty.Nodes.Add(wmiClasses[i]);
                            propNode.Tag = "WMI";
                        }
                        treeViewProperty.EndUpdate();
                        StatusMessage(treeViewProperty.Nodes.Count + " WMI classes found", "info");
                    }
                    catch (ManagementException ex)
                    {
                        StatusMessage(ex.Message, "error");
                    }
                }
                else if (treeViewProperty.Nodes.Count == 0)// not wmi
                {
                    // Properties come from qna.exe. For Application, File and Folder the query
                    // also asks for the properties of "filesystem object", because those
                    // inspectors add to that base set.
                    treeViewProperty.Nodes.Clear();
                    treeViewProperty.BeginUpdate();
                    string prop = "";
                    if (comboBoxInspector.SelectedItem.ToString() == "Application" || comboBoxInspector.SelectedItem.ToString() == "File" || comboBoxInspector.SelectedItem.ToString() == "Folder")
                        prop = "unique values of ((it as string) of properties of type \"" + (comboBoxCreation.SelectedItem as ComboboxItem).Value.ToString() + "\"; (it as string) of properties of type \"filesystem object\")";
                    else
                        prop = "unique values of (it as string) of properties of type \"" + (comboBoxCreation.SelectedItem as ComboboxItem).Value.ToString() + "\"";
                    // RunQNA returns the output lines. The loop below skips the first and last
                    // line and treats only the lines in between as properties.
                    string[] answer = RunQNA(prop);
                    string value = "";
                    TextInfo myTI = new CultureInfo("en-US", false).TextInfo;
                    bool skipProperty = false;
                    for (int i = 1; i < answer.Length - 1; i++)
                    {
                        skipProperty = false;
                        // Substring(3) drops the three-character prefix that qna.exe puts on each
                        // answer line. The text left is checked against every ExcludedProps entry,
                        // and any match drops that line.
                        value = answer[i].Substring(3);
                        for (int p = 0; p < ExcludedProps.Count; p++)
                        {
                            if (value.Contains(ExcludedProps[p].ToString()))
                            {
                                skipProperty = true;
                                break;
                            }
                        }
                        if (skipProperty)
                            continue;
                        // After the first ": " comes the property's result type. That type picks
                        // the icon and decides whether the node is a leaf.
                        value = value.Substring(value.IndexOf(": ") + 2);// lets get rid of <: type>
                        // Splitting on '<' yields one more piece than there are '<' characters, so
                        // ct is the number of angle-bracket parameters. Only lines with exactly
                        // one such parameter become nodes.
                        int ct = answer[i].Split('<').Length - 1;//count number of "<" indicating there are properties
                        if (ct == 1)
                        {
                            string myResult = myTI.ToTitleCase(answer[i].Substring(3));// We want the title case results i.e. "Items In Group Of <Local Group>: Local Group":
                            string inspector = answer[i].Substring(3);
                            inspector = inspector.Substring(inspector.LastIndexOf(": ") + 2);// lets get rid of <: type>
                            // The title-cased full text serves as both the node key and its text.
                            // Later code cuts that text at " Of <" and at ": " to rebuild
                            // Relevance, so the format must stay intact.
                            TreeNode propNode = treeViewProperty.Nodes.Add(myResult, myResult, 1);
                            propNode.ImageIndex = IconLookup(value);
                            propNode.Tag = "Property";// outermost property
                            // A leaf type has no further properties. It becomes a filter choice
                            // named by the text before " Of <", and its tag carries the type so
                            // the filter grid knows how to quote it.
                            if (IsEndingInspector(value))
                            {
                                myResult = myResult.Substring(0, myResult.IndexOf(" Of <"));
                                // An environment variable has both a name and a value, so it gets
                                // two filter entries ("Name of …" and "Value of …"), both typed as
                                // string. BuildRelevance later cuts these back to "name" or
                                // "value".
                                if (inspector.ToLower() == "environment variable") //double up for both Name of Value
                                {
                                    ComboboxItem ci1 = new ComboboxItem();
                                    ci1.Text = "Name of " + myResult;
                                    ci1.Value = "Name of " + myResult;
                                    ci1.Tag = "string";
                                    comboBoxFilterProperty.Items.Add(ci1);
                                    ComboboxItem ci2 = new ComboboxItem();
                                    ci2.Text = "Value of " + myResult;
                                    ci2.Value = "Value of " + myResult;
                                    ci2.Tag = "string";
                                    comboBoxFilterProperty.Items.Add(ci2);
                                }
                                else if (inspector.ToLower() != "folder" && inspector.ToLower() != "security descriptor") //need this to filter out things like Create Security Identifier where the combobox isn't working
                                {
                                    ComboboxItem ci = new ComboboxItem();
                                    ci.Text = myResult;
                                    ci.Value = myResult;
                                    ci.Tag = inspector;
                                    comboBoxFilterProperty.Items.Add(ci);
                                }
                            }
                            else
                            {
                                // A non-leaf property is shown in bold with image 0. A second
                                // query then loads its child properties beneath it.
                                Font myFont = new Font(treeViewProperty.Font, FontStyle.Bold);
                                propNode.NodeFont = myFont;
                                propNode.Text = propNode.Text;
                                propNode.ImageIndex = 0;
                                // property2 is the lowercased type after the first ": ". It
                                // becomes the type name in the second-level qna.exe query.
                                string property2 = propNode.Text.ToLower().Substring(propNode.Text.IndexOf(": ")+2);// lets get rid of <: type>
                                if (IsEndingInspector(property2))
                                {
                                    return;
                                }
                                string prop2 = "unique values of (it as string) of properties of type \"" + property2 + "\"";
                                string[] answer2 = RunQNA(prop2);// get the properties of the items
                                #region second level
                                TextInfo myTI2 = new CultureInfo("en-US", false).TextInfo;
                                string value2 = "";
                                bool skipProperty2 = false;
                                // Uses the same skip rules as the top level: ignore the first and
                                // last lines, drop the three-character prefix, filter out excluded
                                // names, and keep only lines with exactly one '<'.
                                for (int j = 1; j < answer2.Length - 1; j++)
                                {
                                    skipProperty2 = false;
                                    value2 = answer2[j].Substring(3);
                                    for (int p = 0; p < ExcludedProps.Count; p++)
                                    {
                                        if (value2.Contains(ExcludedProps[p].ToString()))
                                        {
                                            skipProperty2 = true;
                                            break;
                                        }
                                    }
                                    if (skipProperty2)
                                        continue;
                                    value2 = value2.Substring(value2.IndexOf(": ") + 2);// lets get rid of <: type>
                                    int ct2 = answer2[j].Split('<').Length - 1;//count number of "<" indicating there are properties
                                    if (ct2 == 1)// has properties
                                    {
                                        string myResult2 = myTI2.ToTitleCase(answer2[j].Substring(3));// We want the title case results i.e. "Creator Uid Of<Item>: Uint32":

                                        string inspector2 = answer2[j].Substring(3);
                                        inspector2 = inspector2.Substring(inspector2.LastIndexOf(": ") + 2);// lets get rid of <: type>
                                        // Children are tagged "Property2". The AfterCheck handler
                                        // uses that tag to check or uncheck the parent node in
                                        // step.
                                        TreeNode propNode2 = propNode.Nodes.Add(myResult2, myResult2, 1);

                                        propNode2.Tag = "Property2";
                                        propNode2.ImageIndex = IconLookup(value2);
                                        myResult2 = myResult2.Substring(0, myResult2.IndexOf(" Of <"));
                                        ComboboxItem subProp = new ComboboxItem();
                                        // Folder and security descriptor children stay in the tree
                                        // but get no filter entry.
                                        if (inspector2.ToLower() == "folder" || inspector2.ToLower() == "security descriptor") //need this to filter out things like Working Directory Of Item Of  Service where the combobox isn't working
                                        { }
                                        else
                                        {
                                            // The displayed text reads "Parent, Child". The value
                                            // is built as "child of parent", which is the
                                            // Relevance order the filter code uses as the property
                                            // expression.
                                            subProp.Text = propNode.Text.Substring(0, propNode.Text.IndexOf(" Of <")) + ", " + myResult2;
                                            subProp.Value = myResult2 + " of " + propNode.Text.Substring(0, propNode.Text.IndexOf(" Of <"));
                                            subProp.Tag = inspector2;
                                            comboBoxFilterProperty.Items.Add(subProp);
                                        }
                                        if (!IsEndingInspector(value2))
                                            propNode2.ForeColor = ColorTranslator.FromHtml(RedColor);
                                    }
                                }
                                #endregion
                            }
                        }
                    }
                    treeViewProperty.EndUpdate();
                    // Picks the singular wording when exactly one top-level node was added.
                    StatusMessage((treeViewProperty.Nodes.Count == 1 ? "1 property for " : (treeViewProperty.Nodes.Count + " properties for ")) + comboBoxCreation.SelectedItem.ToString(), "info");
                }

                // A creation item whose text holds "<Type>" needs a value from the user. For
                // example, the text "Folder <String>" gives the label "Enter Folder as String".
                if ((comboBoxCreation.SelectedItem as ComboboxItem).Text.Contains("<"))
                {
                    string myRefParam = (comboBoxCreation.SelectedItem as ComboboxItem).Text;
                    myRefParam = myRefParam.Substring(0, myRefParam.IndexOf(" <"));
                    string myType = (comboBoxCreation.SelectedItem as ComboboxItem).Text;
                    // Takes the text between the first '<' and the first '>'. BuildRelevance uses
                    // that type name to decide how to insert the entered value.
                    myType = myType.Substring(myType.IndexOf("<") + 1, myType.IndexOf(">") - myType.IndexOf("<") - 1);
                    labelCreationValue.Enabled = true;
                    textBoxCreationValue.Enabled = true;
                    labelCreationValue.Text = "Enter " + myRefParam + " as " + myType;
                    // The yellow background marks the value as still needed.
                    // textBoxCreationValue_Leave clears it once some text is present.
                    textBoxCreationValue.BackColor = ColorTranslator.FromHtml(YellowColor);
                }
                else
                {
                    // A creation item with no parameter clears and disables the value box, so
                    // BuildRelevance's empty-value check is skipped.
                    labelCreationValue.Enabled = false;
                    textBoxCreationValue.Enabled = false;
                    labelCreationValue.Text = "Enter Value:";
                    textBoxCreationValue.Text = "";
                    textBoxCreationValue.BackColor = SystemColors.Window;
                }
                treeViewProperty.Focus();
            }
            catch (Exception err)
            {
                MessageBox.Show("Error in Creation combobox.\r\n\r\n" + err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Maps a lowercase type name to an image-list index, with 1 as the default for any unknown
        /// name. It also serves WMI properties through the lowercased CimType name, so "uint32"
        /// gets 4, "datetime" gets 6, and types such as "real64" fall back to 1.
        /// </summary>
        private int IconLookup(string inspector)
        {
            if (inspector == "string")
                return 3;
            else if (inspector == "integer" || inspector == "uint8" || inspector == "uint16" || inspector == "uint32" || inspector == "uint64")
                return 4;
            else if (inspector == "boolean")
                return 5;
            else if (inspector == "time" || inspector == "datetime")
                return 6;
            else if (inspector == "folder")
                return 7;
            else if (inspector == "registry key")
                return 8;
            else if (inspector == "time interval")
                return 9;
            else if (inspector == "version")
                return 10;
            else if (inspector == "file")
                return 11;
            else if (inspector == "file line")
                return 11;
            else if (inspector == "security descriptor")
                return 12;
            else if (inspector == "security identifier")
                return 12;
            else if (inspector == "ipv4or6 address")
                return 13;
            else if (inspector == "ipv4 address")
                return 13;
            else if (inspector == "environment variable")
                return 14;
            else if (inspector == "primary language")
                return 15;
            else if (inspector == "local group member")
                return 16;
            else
                return 1;
        }

        /// <summary>
        /// Only a non-empty value removes the yellow "required" background; leaving the box empty
        /// keeps the highlight.
        /// </summary>
        private void textBoxCreationValue_Leave(object sender, EventArgs e)
        {
            if (textBoxCreationValue.Text != "")
                textBoxCreationValue.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Clearing the tree here lets comboBoxCreation_SelectedIndexChanged run its full load
        /// again on the next selection, because that handler only fills an empty tree.
        /// </summary>
        private void GetInspectors()
        {
            string[] inspectors = new string[] { "Active Device", "Application", "Application Usage Summary", "BIOS", "Connection", "CPUPackage", "Cryptography", "Drive", "Environment", "File", "Folder", "Language", "Local Group", "Logged On User", "Network Adapter", "Network Share", "Operating System", "Power Level", "Process", "Processor", "RAM", "Service", "Socket", "WMI" };
            treeViewProperty.Nodes.Clear();
            comboBoxInspector.Items.Clear();
            for (int i = 0; i < inspectors.Length; i++)
            {
                comboBoxInspector.Items.Add(inspectors[i]);
            }
        }

        /// <summary>
        /// These result types count as leaves. Their nodes get no child query, and they can be
        /// offered directly as filter properties.
        /// </summary>
        private bool IsEndingInspector(string inspector)
        {
            if (inspector == "boolean" || inspector=="environment variable" || inspector == "file" || inspector == "file line" || inspector == "folder" 
                || inspector == "hertz" || inspector == "integer" || inspector == "ipv4 address"
                || inspector == "ipv4or6 address" || inspector == "ipv6 address" || inspector == "json value" || inspector == "json key" || inspector == "local group member"
                || inspector == "operating system suite mask" || inspector == "primary language" || inspector == "registry key" 
                || inspector == "security descriptor" || inspector == "security identifier" || inspector == "string" || inspector == "time" || inspector == "time interval" || inspector == "version")

                return true;
            else
                return false;
        }

        /// <summary>
        /// Nodes drawn in the system GrayText colour cannot be checked; the check is cancelled
        /// before it happens.
        /// </summary>
        private void treeViewProperty_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            if (SystemColors.GrayText == e.Node.ForeColor) //this is the double parent node 
                e.Cancel = true;
        }

        /// <summary>
        /// Runs for both user clicks and changes made in code. Code-made changes arrive with
        /// TreeViewAction.Unknown, and several branches test that value to avoid cascading again.
        /// </summary>
        private void treeViewProperty_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Checks set in code on WMI nodes return here. This covers property nodes added
            // already checked and parents checked from a property, so those changes neither reload
            // the class nor clear the other classes.
            if ((e.Node.Tag.ToString() == "WMI" || e.Node.Tag.ToString() == "WMI Property") && e.Action == TreeViewAction.Unknown)//because below action forces this event to fire
                return;
            // Checking a top-level property sets every child to the same state.
            // StopTreeViewRecursive is set when a child checked its parent, and in that case the
            // cascade is skipped so the other children stay as they are.
            if (e.Node.GetNodeCount(true) > 0 && e.Node.Tag.ToString() == "Property" && !StopTreeViewRecursive)
            {//the file inspector has properties that are split between the grandmother node and the parent node so we need to single that out
                for (int i = 0; i < e.Node.Nodes.Count; i++)
                    e.Node.Nodes[i].Checked = e.Node.Checked;
            }
            else if (e.Node.Tag.ToString() == "WMI" && e.Node.Checked)
            {
                // Properties are read from the WMI class only on the first check. Each one is
                // added already checked, with its CimType shown in the tooltip.
                if (e.Node.GetNodeCount(true) == 0)
                {
                    ManagementClass myWmi = new ManagementClass(e.Node.Text);
                    foreach (PropertyData prop in myWmi.Properties)
                    {
                        TreeNode propNode = e.Node.Nodes.Add(prop.Name);
                        propNode.Tag = "WMI Property";
                        propNode.ToolTipText = prop.Type.ToString();
                        propNode.ImageIndex = IconLookup(prop.Type.ToString().ToLower());
                        propNode.Checked = true;
                    }
                    e.Node.ExpandAll();
                }
                else
                {
                    for (int i = 0; i < e.Node.Nodes.Count; i++)
                    {
                        e.Node.Nodes[i].Checked = e.Node.Checked;
                    }
                    if (e.Node.Checked)
                    {
                        e.Node.ExpandAll();
                    }
                    else
                        e.Node.Collapse();
                }
                // Only one WMI class can be selected at a time. Every other top-level node is
                // collapsed and unchecked together with its children.
                for (int i = 0; i < treeViewProperty.Nodes.Count; i++)
                {
                    if (treeViewProperty.Nodes[i] != e.Node)
                    {
                        treeViewProperty.Nodes[i].Collapse();
                        treeViewProperty.Nodes[i].Checked = false;
                        if (treeViewProperty.Nodes[i].GetNodeCount(true) > 0)
                        {
                            for (int k = 0; k < treeViewProperty.Nodes[i].Nodes.Count; k++)
                                treeViewProperty.Nodes[i].Nodes[k].Checked = false;
                        }
                    }
                }
                treeViewProperty.SelectedNode = e.Node;
                treeViewProperty.TopNode = e.Node;//flushes out any other properties for main combobox
                // The filter choices are rebuilt from this class's property nodes; the tooltip
                // text (the CimType name) becomes each entry's type tag.
                comboBoxFilterProperty.Items.Clear();
                for (int i = 0; i < e.Node.Nodes.Count; i++)
                {
                    ComboboxItem ci = new ComboboxItem();
                    ci.Text = e.Node.Nodes[i].Text;
                    ci.Value = e.Node.Nodes[i].Text;
                    ci.Tag = e.Node.Nodes[i].ToolTipText;
                    comboBoxFilterProperty.Items.Add(ci);
                }
            }
            else if (e.Node.Tag.ToString() == "WMI" && !e.Node.Checked)
            {
                // Unchecking a class unchecks all of its properties. Those changes are made in
                // code, so the guard at the top returns for each of them.
                for (int i = 0; i < e.Node.Nodes.Count; i++)
                {
                    e.Node.Nodes[i].Checked = false;
                }
            }
            else if (e.Node.Tag.ToString() == "WMI Property" && e.Node.Checked)
            {
                // Checking a single WMI property checks its class too. That change comes from
                // code, so it does not reload the class or clear the others.
                e.Node.Parent.Checked = true;
            }
            else if (e.Node.Tag.ToString() == "Property2" && e.Action != TreeViewAction.Unknown)//because we don't want a check when the radio button selection on node select
            {
                // This branch reacts only to real user clicks, so a cascade from the parent does
                // not come back through here.
                if (e.Node.Checked)
                {
                    // The flag tells the parent's AfterCheck call to skip its cascade at the
                    // Property test. That call then lands in the final branch, which resets the
                    // flag.
                    StopTreeViewRecursive = true;//because double parent middle node causes problem with this one
                    e.Node.Parent.Checked = true;
                }
                else
                {
                    // The parent stays checked while any sibling is still checked; the handler
                    // returns on the first checked sibling it finds.
                    bool compareProps = false;
                    for (int i = 0; i < e.Node.Parent.Nodes.Count; i++)
                    {
                        if (e.Node.Parent.Nodes[i].Checked)
                        {
                            compareProps = true;
                            return;
                        }
                    }
                    // Unchecking the parent cascades an unchecked state to every child. Those
                    // child events come from code and so skip this branch.
                    if (!compareProps) e.Node.Parent.Checked = false;
                }
            }
            else if (StopTreeViewRecursive)//because double parent middle node causes problem double parent after node
            {
                // This clears the flag that was set when a child checked its parent, after the
                // parent's own event has passed through.
                StopTreeViewRecursive = false;
            }
        }

        /// <summary>
        /// Returns true if any word in the text is plural according to the en-US pluralization
        /// service. BuildRelevance uses this to choose whether to wrap a multi-valued property in
        /// "concatenation".
        /// </summary>
        private bool DetectPlural(string prop)
        {
            bool result = false;
            PluralizationService ps = PluralizationService.CreateService(CultureInfo.GetCultureInfo("en-us"));
            // Split() with no arguments splits on every whitespace character. An empty string
            // gives one empty word, which is not counted as plural.
            string[] words = prop.Split();
            for (int i = 0; i < words.Length; i++)
            {
                if (ps.IsPlural(words[i]))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the Relevance text and writes it into syntaxEditBuilder. WMI and non-WMI
        /// inspectors take separate paths; both add the dataGridViewFilter rows as conditions. Any
        /// exception is turned into an error status message.
        /// </summary>
        private void BuildRelevance()
        {
            try
            {
                // The creation combo must hold a ComboboxItem, because its Text and Value give the
                // base of the statement.
                if (!(comboBoxCreation.SelectedItem is ComboboxItem))
                {
                    StatusMessage("No insepctor or creation method selected", "warning");
                    return;
                }
                // An enabled value box means the creation item has a "<Type>" placeholder that
                // must be filled before building.
                if (textBoxCreationValue.Enabled && textBoxCreationValue.Text == "")
                {
                    StatusMessage("Please enter the parameter for " + comboBoxCreation.SelectedItem.ToString(), "warning");
                    return;
                }
                List<string> props = new List<string>();
                // prop is lowercased so the placeholder matches "<string>" or "<integer>". The
                // switch below compares the original-case type name instead.
                string prop = (comboBoxCreation.SelectedItem as ComboboxItem).Text.ToLower();
                string inspectorBase = (comboBoxCreation.SelectedItem as ComboboxItem).Text;
                string inspectorFull = "";
                // Example: the text "Folder <String>" with the entry "C:\Temp" turns prop into
                // `folder "C:\Temp"`. Any quotes the user typed are trimmed and then put back
                // once. Integer values go in unquoted, and any other type leaves the placeholder
                // as it is.
                if (inspectorBase.Contains("<"))
                {
                    inspectorBase = inspectorBase.Substring(0, inspectorBase.IndexOf(" <"));
                    string type = (comboBoxCreation.SelectedItem as ComboboxItem).Text;
                    type = type.Substring(type.IndexOf("<") + 1, type.IndexOf(">") - type.IndexOf("<") - 1);
                    switch (type)
                    {
                        case "String":
                            prop = prop.ToLower().Replace("<string>", "\"" + textBoxCreationValue.Text.Trim('"') + "\"");
                            break;
                        case "Integer":
                            prop = prop.ToLower().Replace("<integer>", textBoxCreationValue.Text);
                            break;
                    }

                }
                // WMI builds `(property "p" of it, …) of select objects "p, … from class where …"
                // of <base>`. The filter rows become WQL conditions inside the quoted string.
                if (comboBoxInspector.SelectedItem.ToString() == "WMI")
                {
                    #region choose case
                    string inspector = "";
                    // Takes the checked class and its checked properties. AfterCheck keeps at most
                    // one class checked, so inspector names that single class.
                    for (int i = 0; i < treeViewProperty.Nodes.Count; i++)
                    {
                        if (treeViewProperty.Nodes[i].Checked)
                        {
                            inspector = treeViewProperty.Nodes[i].Text.ToLower();
                            for (int j = 0; j < treeViewProperty.Nodes[i].Nodes.Count; j++)
                            {
                                if (treeViewProperty.Nodes[i].Nodes[j].Checked)
                                    props.Add(treeViewProperty.Nodes[i].Nodes[j].Text);
                            }
                        }
                    }
                    #endregion
                    #region sanity check
                    if (props.Count == 0)
                    {
                        StatusMessage("No WMI class selected", "warning");
                        return;
                    }
                    #endregion
                    // Example with properties Name and Size: selected becomes `property "name" of
                    // it, property "size" of it` and selectedProperties becomes `of select objects
                    // "` followed by `name, size`. Each item is placed on its own tab-indented
                    // line.
                    string baseProperty = prop;
                    string selected = "";
                    string selectedProperties = "of select objects \"\r\n";
                    string wmi = "";
                    for (int i = 0; i < props.Count; i++)
                    {
                        selectedProperties += ("\t " + props[i].ToLower());
                        selected += "\tproperty \"" + props[i].ToLower() + "\" of it";

                        if (i != props.Count - 1)
                        {
                            selectedProperties += ", \r\n";
                            selected += ", \r\n";
                        }
                    }
                    // Without filters the closing quote of the WMI query goes straight after the
                    // class name.
                    wmi = "(" + selected + ")\r\n" + selectedProperties + " \r\n\tfrom " + inspector + "\" ";
                    string filter = "";
                    if (dataGridViewFilter.Rows.Count > 0)
                    {
                        // %22 and %25 are percent-escapes for a double quote and a percent sign.
                        // Using them puts quoted LIKE patterns with % wildcards inside the quoted
                        // query string.
                        filter = "\r\n\twhere \r\n";
                        for (int i = 0; i < dataGridViewFilter.Rows.Count; i++)
                        {
                            //special case here
                            if (dataGridViewFilter.Rows[i].Cells[1].Value.ToString() == "contains")
                                filter += "\t " + dataGridViewFilter.Rows[i].Cells[0].Value.ToString().ToLower() + " like %22%25" + dataGridViewFilter.Rows[i].Cells[2].Value.ToString().Trim('"') + "%25%22";
                            else if (dataGridViewFilter.Rows[i].Cells[1].Value.ToString() == "does not contain")
                                filter += "\t not " + dataGridViewFilter.Rows[i].Cells[0].Value.ToString().ToLower() + " like %22%25" + dataGridViewFilter.Rows[i].Cells[2].Value.ToString().Trim('"') + "%25%22";
                            else if (dataGridViewFilter.Rows[i].Cells[1].Value.ToString() == "starts with")
                                filter += "\t " + dataGridViewFilter.Rows[i].Cells[0].Value.ToString().ToLower() + " like %22" + dataGridViewFilter.Rows[i].Cells[2].Value.ToString().Trim('"') + "%25%22";
                            else if (dataGridViewFilter.Rows[i].Cells[1].Value.ToString() == "ends with")
                                filter += "\t " + dataGridViewFilter.Rows[i].Cells[0].Value.ToString().ToLower() + " like %22%25" + dataGridViewFilter.Rows[i].Cells[2].Value.ToString().Trim('"') + "%22";
                            else
                                filter += "\t " + dataGridViewFilter.Rows[i].Cells[0].Value.ToString().ToLower() + " " + dataGridViewFilter.Rows[i].Cells[1].Value + " %22" + dataGridViewFilter.Rows[i].Cells[2].Value.ToString().Trim('"') + "%22";
                            // Rows are joined by the And/Or choice. Only after the last row does
                            // the closing quote of the query string get added.
                            if (i != dataGridViewFilter.Rows.Count - 1)
                            {
                                filter += " " + comboBoxAndOr.SelectedItem.ToString().ToLower() + "\r\n";
                            }
                            else
                            {
                                filter += "\" ";
                            }
                        }
                        // The query text is rebuilt without its closing quote, because the filter
                        // text now ends the string.
                        wmi = "(" + selected + ")\r\n" + selectedProperties + " \r\n\tfrom " + inspector + " ";
                    }
                    // The chosen creation text becomes the object the select runs against, e.g. `…
                    // of wmi` when that is the creation item.
                    inspectorFull = wmi + filter + "\r\nof " + baseProperty;
                    syntaxEditBuilder.Text = inspectorFull;
                }
                else //setting and action case
                {
                    // A checked top-level node with children adds only its checked children. A
                    // checked node with no children adds its own text.
                    for (int i = 0; i < treeViewProperty.Nodes.Count; i++)
                    {
                        if (treeViewProperty.Nodes[i].Checked)
                        {
                            if (treeViewProperty.Nodes[i].Nodes.Count > 0)
                            {
                                for (int j = 0; j < treeViewProperty.Nodes[i].Nodes.Count; j++)
                                {

                                    if (treeViewProperty.Nodes[i].Nodes[j].Checked)
                                    {
                                        // Each "<…>" in a child's text is replaced by the parent's
                                        // full text, chaining the child onto its parent. For
                                        // example, "Creator Uid Of <Item>: Uint32" becomes
                                        // "Creator Uid Of " + parent text + ": Uint32".
                                        props.Add(Regex.Replace(treeViewProperty.Nodes[i].Nodes[j].Text, @"<.*?>", treeViewProperty.Nodes[i].Text));
                                    }
                                }
                            }
                            else
                            {
                                props.Add(treeViewProperty.Nodes[i].Text);
                            }
                        }
                    }
                    string baseProperty;
                    // The environment creation path can build only one property per statement.
                    if (prop == "environment" && props.Count > 1)
                    {
                        StatusMessage("Please select only one property for the Environment inspector", "warning");
                        return;
                    }
                    baseProperty = prop;

                    // Several properties become a tuple, one element per property, each with a
                    // fallback of "n/a". Example: `(name of it | "n/a", (pid of it) as string |
                    // "n/a") of process`.
                    if (props.Count > 1)//concatenation case
                    {
                        string propComp = "";
                        string wholeStatement = "(";
                        for (int i = 0; i < props.Count; i++)
                        {
                            // The type is whatever follows the first ">: ". Only "String" skips
                            // the cast to string below.
                            propComp = props[i].Substring(props[i].IndexOf(">: ") + 3);//lets get what type this property is

                            // The text before the last " <" is the Relevance property phrase; for
                            // example, "Name Of <Process>: String" gives "Name Of".
                            string splitProp = props[i].Substring(0, props[i].LastIndexOf(" <"));
                            bool plural = DetectPlural(splitProp);
                            switch (propComp)
                            {
                                case "String":
                                    if (plural) //avoid using INTERSECTION here as it's less desirable than foreach 
                                        wholeStatement += "   concatenation \"; \" of " + splitProp + " it | \"n/a\"";
                                    else
                                        wholeStatement += "   " + splitProp + " it | \"n/a\"";
                                    break;
                                default:
                                    if (plural)
                                        wholeStatement += "  (concatenation \"; \" of (" + splitProp + " it as string)) | \"n/a\"";
                                    else
                                        wholeStatement += "  (" + splitProp + " it) as string | \"n/a\"";
                                    break;
                            }
                            // On the first element this removes one of the spaces right after the
                            // opening parenthesis, so "(   name…" becomes "(  name…".
                            wholeStatement = i == 0 ? wholeStatement.Remove(1, 1) : wholeStatement;
                            if (i != props.Count - 1)
                                wholeStatement += ", \r\n";

                        }
                        wholeStatement += " ) \r\nof ";
                        // The whole tuple is lowercased before the base is added; the base itself
                        // is already lowercase.
                        inspectorFull = wholeStatement.ToLower() + baseProperty;
                    }
                    else if (props.Count == 1)
                    {
                        // Cuts the text before "of <" and also drops the space in front of it; for
                        // example, "Name Of <Process>: String" becomes "name".
                        string singleProp = props[0].Substring(0, props[0].ToLower().LastIndexOf("of <") - 1).ToLower();
                        // For a chained property such as "name of item", each side of " of " is
                        // pluralized separately, so the statement returns every value rather than
                        // a single one.
                        if (singleProp.Contains(" of "))
                        {
                            string firstPart = PluralizeService.Pluralize(singleProp.Substring(0, singleProp.IndexOf(" of ")));
                            string secondPart = PluralizeService.Pluralize(singleProp.Substring(singleProp.IndexOf(" of ") + 4));
                            singleProp = firstPart + " of " + secondPart;
                        }
                        else
                        {
                            singleProp = PluralizeService.Pluralize(singleProp);
                        }
                        // With one property no tuple is needed. The result reads "<plural
                        // property> of <base>".
                        inspectorFull = singleProp + " of " + baseProperty;
                    }
                    else if (props.Count == 0)
                    {
                        StatusMessage("No properties selected", "warning");
                        return;
                    }
                    // Filter rows become a `whose ( … )` clause. Cell 0 is the property, cell 1
                    // the operator, cell 2 the value and cell 3 the type tag from the filter
                    // combo.
                    if (dataGridViewFilter.Rows.Count > 0)
                    {
                        string filter = " whose (\r\n";

                        for (int i = 0; i < dataGridViewFilter.Rows.Count; i++)
                        {
                            if (baseProperty == "environment")
                            {
                                // Environment filter properties look like "Name of …" or "Value of
                                // …". Keeping only the text before " of" gives "name" or "value",
                                // which is applied to each variable as "it".
                                string temp = dataGridViewFilter.Rows[i].Cells[0].Value.ToString().ToLower();
                                temp = temp.Substring(0, temp.IndexOf(" of"));
                                filter += "     " + temp + " of it as lowercase " + dataGridViewFilter.Rows[i].Cells[1].Value + " \"" + dataGridViewFilter.Rows[i].Cells[2].Value.ToString().ToLower().Trim('"') + "\" ";
                            }
                            else if (dataGridViewFilter.Rows[i].Cells[3].Value.ToString() == "String")
                                filter += "     " + dataGridViewFilter.Rows[i].Cells[0].Value.ToString().ToLower() + " of it as lowercase " + dataGridViewFilter.Rows[i].Cells[1].Value + " \"" + dataGridViewFilter.Rows[i].Cells[2].Value.ToString().ToLower().Trim('"') + "\" ";
                            else if (dataGridViewFilter.Rows[i].Cells[3].Value.ToString() == "Ipv4 Address" || dataGridViewFilter.Rows[i].Cells[3].Value.ToString() == "Hertz" || dataGridViewFilter.Rows[i].Cells[3].Value.ToString() == "Suite Mask" || dataGridViewFilter.Rows[i].Cells[3].Value.ToString() == "Security Identifier")
                                filter += "     " + dataGridViewFilter.Rows[i].Cells[0].Value.ToString().ToLower() + " of it as string as lowercase " + dataGridViewFilter.Rows[i].Cells[1].Value + " \"" + dataGridViewFilter.Rows[i].Cells[2].Value.ToString().ToLower().Trim('"') + "\" ";
                            else if (dataGridViewFilter.Rows[i].Cells[3].Value.ToString() == "Time")
                                filter += "     " + dataGridViewFilter.Rows[i].Cells[0].Value.ToString().ToLower() + " of it " + dataGridViewFilter.Rows[i].Cells[1].Value + " \"" + dataGridViewFilter.Rows[i].Cells[2].Value.ToString().Trim('"') + "\" as time";
                            else if (dataGridViewFilter.Rows[i].Cells[3].Value.ToString() == "Version")
                                filter += "     " + dataGridViewFilter.Rows[i].Cells[0].Value.ToString().ToLower() + " of it " + dataGridViewFilter.Rows[i].Cells[1].Value + " \"" + dataGridViewFilter.Rows[i].Cells[2].Value.ToString().ToLower().Trim('"') + "\" ";
                            else
                                filter += "     " + dataGridViewFilter.Rows[i].Cells[0].Value.ToString().ToLower() + " of it " + dataGridViewFilter.Rows[i].Cells[1].Value + " " + dataGridViewFilter.Rows[i].Cells[2].Value.ToString().ToLower().Trim('"') + " ";
                            // Every row but the last ends with the lowercased And/Or choice; each
                            // row gets its own line.
                            if (i != dataGridViewFilter.Rows.Count - 1)
                                filter += comboBoxAndOr.SelectedItem.ToString().ToLower();
                            filter += "\r\n";
                        }
                        // String, Ipv4 Address, Hertz, Suite Mask and Security Identifier types
                        // are compared as lowercase strings. Time values are quoted and cast "as
                        // time", Version values are quoted, and any other type is inserted
                        // unquoted.
                        filter += ")";
                        //ad hoc here for environment variables as they are either at the end of the options list or in the environment inspector
                        if (inspectorFull.EndsWith("of network"))
                        {
                            // Replace puts the whose clause in front of each "of network" in the
                            // text, which includes the trailing one. The condition then applies to
                            // the items before their source rather than to the whole tuple.
                            inspectorFull = inspectorFull.Replace("of network", filter + " of network");
                        }
                        else if (inspectorFull.EndsWith("of environment"))
                        {
                            inspectorFull = inspectorFull.Replace("of environment", filter + " of environment");
                        }
                        else //add filter to end
                        {
                            inspectorFull += filter;
                        }
                    }
                    syntaxEditBuilder.Text = inspectorFull;
                }
                StatusMessage("Successfully generated the Relevance statement", "info");
            }
            catch (Exception err)
            {
                StatusMessage("Error in build: " + err.Message, "error");
            }
        }

        private void buttonBuild_Click(object sender, EventArgs e)
        {
            BuildRelevance();
        }
        #endregion
        /// <summary>
        /// Converts the millisecond count from qna.exe's last output line. It takes the whole
        /// seconds, divides values above 999 by 1000, and labels the result. Convert.ToInt32 throws
        /// if the text is not an integer.
        /// </summary>
        string FormatEvalTime(string input)
        {
            double ttotal = Math.Round(TimeSpan.FromMilliseconds(Convert.ToInt32(input)).TotalSeconds, 0);
            if (ttotal > 999)
                return Math.Round(ttotal / 1000, 0).ToString() + " secs";
            else
                return ttotal + " ms";
        }
        /// <summary>
        /// Runs the builder text through qna.exe and shows the answer lines, the row count and the
        /// evaluation time.
        /// </summary>
        private void ExecuteLocalQNA()
        {
            textBoxRowsReturned.Text = "";
            textBoxEvaluationTime.Text = "";
            // Update() repaints the cleared boxes at once, because the blocking qna.exe call below
            // would otherwise delay the repaint.
            textBoxRowsReturned.Update();
            textBoxEvaluationTime.Update();
            StatusMessage("Running query locally, please wait...", "info");
            if (syntaxEditBuilder.Text != "")
            {
                syntaxEditAnswer.Text = "";
                syntaxEditAnswer.Update();
                string result = "";
                string relevance = syntaxEditBuilder.Text;
                // Tabs and line breaks become spaces because the query file holds a single "q: "
                // line.
                relevance = Regex.Replace(relevance, @"\t|\r|\n", " ");
                string[] answer = RunQNA(relevance);
                // With more than two lines, the middle lines are the answers and the last line
                // holds the timing, so the row count is the total minus two.
                if (answer.Length > 2)
                {
                    for (int i = 1; i < answer.Length - 1; i++)
                    {
                        result += answer[i] + "\r\n";
                    }
                    syntaxEditAnswer.Text = result;
                    // A first answer line starting with "E:" marks an error, so the row count
                    // shows "Error" while the message still appears in the answer box.
                    if (answer[1].StartsWith("E:"))
                        textBoxRowsReturned.Text = "Error";
                    else
                        textBoxRowsReturned.Text = (answer.Length - 2).ToString();
                    textBoxEvaluationTime.Text = FormatEvalTime(answer[answer.Length - 1].Substring(3));
                }
                else if (answer.Length == 2)
                {
                    // Two lines mean either a single error line or no answers at all. Only the
                    // no-answer case has a timing line to read.
                    if (answer[1].StartsWith("E:"))
                    {
                        textBoxRowsReturned.Text = "Error";
                        syntaxEditAnswer.Text = syntaxEditAnswer.Text + answer[1];
                    }
                    else
                    {
                        textBoxRowsReturned.Text = "0";
                        textBoxEvaluationTime.Text = FormatEvalTime(answer[answer.Length - 1].Substring(3));
                    }
                }
                StatusMessage("Query completed locally", "info");
            }
            else
            {
                StatusMessage("There is no Relevance statement to execute", "warning");
            }
        }

        private void buttonExecuteLocal_Click(object sender, EventArgs e)
        {
            ExecuteLocalQNA();
        }
        #region Helpers

        /// <summary>
        /// Writes the query to querybuilder.qna with a "q: " prefix, runs qna.exe on that file, and
        /// returns the non-empty output lines. Every call reuses and overwrites the same query file
        /// in the working folder.
        /// </summary>
        private string[] RunQNA(string relevance)
        {
            Process process = new Process();
            string qnaFileString = "qna.exe";
            string qnaLibFileString = "libBEScrypto.dll";
            string envFileString = "x64environment.exe";
            // The executable and its two companion files are written from embedded resources only
            // when no file of that name exists yet, so existing files are left as they are.
            if (!System.IO.File.Exists(qnaFileString))
                System.IO.File.WriteAllBytes(qnaFileString, Resources.qna);
            if (!System.IO.File.Exists(qnaLibFileString))
                System.IO.File.WriteAllBytes(qnaLibFileString, Resources.libBEScrypto);
            if (!System.IO.File.Exists(envFileString))
                System.IO.File.WriteAllBytes(envFileString, Resources.x64environment);
            string rel = "q: " + relevance;
            System.IO.StreamWriter outputFile = new System.IO.StreamWriter("querybuilder.qna");
            outputFile.WriteLine(rel);
            outputFile.Close();
            // A full path: Mono, unlike Windows, does not look for a bare file name in the working folder.
            process.StartInfo.FileName = System.IO.Path.GetFullPath(qnaFileString);
            // The file name here is relative, so querybuilder.qna is resolved against the working
            // folder, the same place it was just written.
            process.StartInfo.Arguments = "-t querybuilder.qna";
            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.RedirectStandardError = true;
            process.Start();
            // Standard output is read to the end before WaitForExit. Waiting first could block
            // forever if the child fills the pipe buffer.
            string processResult = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            process.Close();
            // Splitting on CRLF with empty entries removed means blank output lines never reach
            // the callers' index arithmetic.
            return processResult.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
        }
        #endregion

        /// <summary>
        /// Works only on a non-WMI tree, which is recognised by the first node carrying the
        /// "Property" tag.
        /// </summary>
        private void buttonSelectAllProps_Click(object sender, EventArgs e)
        {
            if (treeViewProperty.Nodes.Count > 0 && treeViewProperty.Nodes[0].Tag.ToString() == "Property")
            {
                for (int i = 0; i < treeViewProperty.Nodes.Count; i++)
                {
                    // Each check made in code cascades to the node's children through AfterCheck's
                    // Property branch. The children's own events have TreeViewAction.Unknown, so
                    // they do not check back up to the parent.
                    treeViewProperty.Nodes[i].Checked = true;
                    treeViewProperty.Nodes[i].Expand();
                }
                treeViewProperty.Nodes[0].EnsureVisible();
                treeViewProperty.Focus();
            }
            else
            {
                StatusMessage("No properties to select", "warning");
            }
        }
    }
}
