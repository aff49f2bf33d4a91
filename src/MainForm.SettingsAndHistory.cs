/*
 * Saves and restores the form's preferences and up to CredToSave remembered server, user and
 * password slots through GetSettings and SetSettings, with passwords stored as Base64 DES text by
 * Encrypt and read back by Decrypt. GetAll pushes stored values into the controls, with a default
 * for most keys that are missing. SaveAll and the single Save methods write the values back, and
 * SaveLogin picks a slot in its own order. The Source handlers chain relevance queries: a source
 * fills the site or item picker, a site fills the item picker, and an item loads its definition or
 * relevance text. The History handlers create, list and drill into a local SQLite file through the
 * shared m_dbConnection, which is opened and closed around each use, and the Inspector handler
 * lists creation methods for the chosen inspector type.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data.SQLite;
using System.Management;
using HtmlAgilityPack;

namespace DormeNix
{
    public partial class MainForm : Form
    {

        #region Subs

        /// <summary>
        /// Restores all saved preferences into the controls, using defaults for missing keys
        /// (online 60, obsolete 43200, chart 10, poll 3/1/10, flags True). Everything sits in one
        /// try, so the first step that throws ends the restore. For example, a non-numeric
        /// CurrentCred stops it there. Controls set before that point keep their restored values.
        /// </summary>
        public void GetAll()
        {
            try
            {

                //restoring query
                syntaxEditQuery.Text = GetSettings("QueryTester", "Relevance");

                //restoring credentials
                for (int i = 1; i <= CredToSave; i++)
                {
                    // Slots are checked from 1 to CredToSave and empty ones are skipped, so gaps
                    // are allowed. Each entry is listed as "server, user", which SaveLogin later
                    // splits at the last ", ".
                    if (GetSettings("QueryTester", "Server" + i) != null)
                    {
                        comboBoxServer.Items.Add(GetSettings("QueryTester", "Server" + i) + ", " + GetSettings("QueryTester", "Nama" + i));
                    }
                }
                // CurrentCred holds the slot number of the last saved login. Its server, user and
                // decrypted password fill the login boxes. Decrypt turns a missing password into
                // an empty string.
                if (GetSettings("QueryTester", "CurrentCred") != null)
                {
                    int i = Convert.ToInt32(GetSettings("QueryTester", "CurrentCred"));
                    comboBoxServer.Text = GetSettings("QueryTester", "Server" + i);
                    textBoxUsername.Text = GetSettings("QueryTester", "Nama" + i);
                    textBoxPassword.Text = Decrypt(GetSettings("QueryTester", "Laluan" + i));
                }

                //restoring filter online value
                textBoxOnline.Text = GetSettings("QueryTester", "ComputersOnline") == null ? "60" : GetSettings("QueryTester", "ComputersOnline");

                //restoring filter obsolete value
                textBoxObsolete.Text = GetSettings("QueryTester", "ComputersObsolete") == null ? "43200" : GetSettings("QueryTester", "ComputersObsolete");

                //restoring chart top number
                textBoxChartTop10.Text = GetSettings("QueryTester", "ChartTopNo") == null ? "10" : GetSettings("QueryTester", "ChartTopNo");

                //restoring a poll
                textBoxPollInterval.Text = GetSettings("QueryTester", "PollInterval") == null ? "3" : GetSettings("QueryTester", "PollInterval");
                // The poll boxes get their defaults independently, so a partly saved set mixes
                // stored and default values.
                textBoxPollIncrement.Text = GetSettings("QueryTester", "PollIncrement") == null ? "1" : GetSettings("QueryTester", "PollIncrement");
                textBoxPollIteration.Text = GetSettings("QueryTester", "PollIteration") == null ? "10" : GetSettings("QueryTester", "PollIteration");
                // Called only after all three poll boxes hold their restored values.
                calculatePollingInfo();

                //restoring filter reporting computers
                checkBoxOnline.Checked = Convert.ToBoolean(GetSettings("QueryTester", "FilterOffline") == null ? "True" : GetSettings("QueryTester", "FilterOffline"));

                //restoring remember credential choice
                checkBoxRememberCred.Checked = Convert.ToBoolean(GetSettings("QueryTester", "RememberCred") == null ? "True" : GetSettings("QueryTester", "RememberCred"));

                //restoring filter properites
                checkedListBoxProperty.SetItemChecked(Convert.ToInt32(GetSettings("QueryTester", "PropertyCurrent")), true);
                // Convert.ToInt32 of a null string gives 0, so with no saved PropertyCurrent the
                // first row is both checked and selected. An index beyond the list throws and ends
                // the restore.
                checkedListBoxProperty.SelectedIndex = Convert.ToInt32(GetSettings("QueryTester", "PropertyCurrent"));

                //restoring last single or multiple target
                if (GetSettings("QueryTester", "ComputersSingleOrMultiple") == "Single")
                {
                    // Single is chosen only when the stored text is exactly "Single". The checked
                    // button is shown in bold and the other in regular weight.
                    toolStripButtonSingle.Checked = true;
                    toolStripButtonMultiple.Checked = false;
                    toolStripButtonSingle.Font = new Font("Segoe UI", 9.0F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                    toolStripButtonMultiple.Font = new Font("Segoe UI", 9.0F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                }
                else
                {
                    // A missing or any other value lands here, so Multiple is the default mode.
                    toolStripButtonSingle.Checked = false;
                    toolStripButtonMultiple.Checked = true;
                    toolStripButtonSingle.Font = new Font("Segoe UI", 9.0F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                    toolStripButtonMultiple.Font = new Font("Segoe UI", 9.0F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                }

                //restoring last count or grid
                if (GetSettings("QueryTester", "CountResults") == "True")
                {
                    // Only the exact text "True", which SaveCount writes through bool.ToString,
                    // selects the count layout. A missing value gives the normal grid.
                    gridForCountResults();
                }
                else
                {
                    gridForNormalResults();
                }

                // Word wrap defaults to on when unset. The toolbar button is then set from the
                // editor, so the two agree after loading.
                syntaxEditAnswer.WordWrap = Convert.ToBoolean(GetSettings("QueryTester", "WrapResults") == null ? "True" : GetSettings("QueryTester", "WrapResults"));
                toolStripButtonWrap.Checked = syntaxEditAnswer.WordWrap;

            }
            catch (Exception)
            {
                // Only a warning is shown. Later settings in this method are not restored and keep
                // whatever the controls held before.
                StatusMessage("Error restoring preference settings", "warning");
            }
        }

        /// <summary>
        /// Stores the property, operation and filter text under a key group chosen by the selected
        /// row of checkedListBoxProperty: no selection (-1) or row 0 uses Global, 1 Custom, 2
        /// Analysis and 3 Group. Any other row saves no filter. The filter is saved only when
        /// comboBoxProperty has a selected item, but the current row and the grid sort state are
        /// always saved.
        /// </summary>
        public void SaveSearch()
        {
            int currentRow = checkedListBoxProperty.SelectedIndex;
            if (comboBoxProperty.SelectedItem != null)
            {
                switch (currentRow)
                {
                    case -1:
                        SetSettings("QueryTester", "PropertyGlobal", comboBoxProperty.Text);
                        SetSettings("QueryTester", "PropertyGlobalOperation", comboBoxOperation.Text);
                        SetSettings("QueryTester", "PropertyGlobalSearch", textBoxFilter.Text);
                        break;
                    case 0:
                        SetSettings("QueryTester", "PropertyGlobal", comboBoxProperty.Text);
                        SetSettings("QueryTester", "PropertyGlobalOperation", comboBoxOperation.Text);
                        SetSettings("QueryTester", "PropertyGlobalSearch", textBoxFilter.Text);
                        break;
                    case 1:
                        SetSettings("QueryTester", "PropertyCustom", comboBoxProperty.Text);
                        SetSettings("QueryTester", "PropertyCustomOperation", comboBoxOperation.Text);
                        SetSettings("QueryTester", "PropertyCustomSearch", textBoxFilter.Text);
                        break;
                    case 2:
                        SetSettings("QueryTester", "PropertyAnalysis", comboBoxProperty.Text);
                        SetSettings("QueryTester", "PropertyAnalysisOperation", comboBoxOperation.Text);
                        SetSettings("QueryTester", "PropertyAnalysisSearch", textBoxFilter.Text);
                        break;
                    case 3:
                        SetSettings("QueryTester", "PropertyGroup", comboBoxProperty.Text);
                        SetSettings("QueryTester", "PropertyGroupOperation", comboBoxOperation.Text);
                        SetSettings("QueryTester", "PropertyGroupSearch", textBoxFilter.Text);
                        break;
                }
            }

            // -1 is stored as 0, so GetAll later checks and selects the first row instead of
            // receiving -1.
            SetSettings("QueryTester", "PropertyCurrent", currentRow == -1 ? "0" : currentRow.ToString());

            // The sort column is stored as its index, or "None" when unsorted. The order is stored
            // as the SortOrder enum name: Ascending, Descending or None.
            SetSettings("QueryTester", "CompuptersSortColumn", dataGridViewComputer.SortedColumn == null ? "None" : dataGridViewComputer.SortedColumn.Index.ToString());
            SetSettings("QueryTester", "CompuptersSortOrder", dataGridViewComputer.SortOrder.ToString());
        }

        /// <summary>
        /// Remembers the current login in one of CredToSave slots, in three steps. First it updates
        /// a slot whose server and user match without regard to case. Otherwise it fills the first
        /// empty slot. If every slot is full, it overwrites the slot after CurrentCred. Each step
        /// records its slot in CurrentCred so the next GetAll restores it. Nothing is saved while
        /// the remember box is unchecked.
        /// </summary>
        public void SaveLogin()
        {
            if (!checkBoxRememberCred.Checked) return;

            string server = comboBoxServer.Text;
            // A remembered entry shows as "server, user", so picking one puts that text in the
            // box, and cutting at the last ", " gets the server back. Example: "srv01, admin"
            // gives "srv01", while a typed "srv01" is kept as is.
            server = server.Contains(", ") ? server.Substring(0, server.LastIndexOf(", ")) : server;

            //save only if unique
            for (int i = 1; i <= CredToSave; i++)
            {
                // A match rewrites the user's casing and the password in place, so logging in
                // again with the same server and user does not take another slot.
                if (GetSettings("QueryTester", "Server" + i) != null) if (GetSettings("QueryTester", "Server" + i).ToLower() == server.ToLower() && GetSettings("QueryTester", "Nama" + i).ToLower() == textBoxUsername.Text.ToLower())
                    {
                        SetSettings("QueryTester", "Nama" + i, textBoxUsername.Text);
                        SetSettings("QueryTester", "Laluan" + i, Encrypt(textBoxPassword.Text));
                        SetSettings("QueryTester", "CurrentCred", i.ToString());
                        return;
                    }
            }

            //set empty credential
            for (int i = 1; i <= CredToSave; i++)
            {
                // A slot whose Server key reads back as null counts as free.
                if (GetSettings("QueryTester", "Server" + i) == null)
                {
                    SetSettings("QueryTester", "Server" + i, server);
                    SetSettings("QueryTester", "Nama" + i, textBoxUsername.Text);
                    SetSettings("QueryTester", "Laluan" + i, Encrypt(textBoxPassword.Text));
                    SetSettings("QueryTester", "CurrentCred", i.ToString());
                    return;
                }
            }

            //save to available index
            int ii = Convert.ToInt32(GetSettings("QueryTester", "CurrentCred"));
            // Every slot is in use, so the one after the last used slot is reused. With CredToSave
            // at 5, CurrentCred 5 wraps to 1 and CurrentCred 2 moves to 3. A missing CurrentCred
            // converts to 0 and so picks slot 1.
            if (ii == CredToSave)
            {
                ii = 1;
            }
            else
            {
                ii++;
            }

            SetSettings("QueryTester", "Server" + ii, server);
            SetSettings("QueryTester", "Nama" + ii, textBoxUsername.Text);
            SetSettings("QueryTester", "Laluan" + ii, Encrypt(textBoxPassword.Text));
            SetSettings("QueryTester", "CurrentCred", ii.ToString());

        }

        public void SaveLastReportTime()
        {
            // Both values are stored as typed, without checks, and GetAll puts them back verbatim.
            SetSettings("QueryTester", "ComputersOnline", textBoxOnline.Text);
            SetSettings("QueryTester", "ComputersObsolete", textBoxObsolete.Text);
        }

        public void SaveChartSettings()
        {
            // An emptied box is saved as the default 10, so GetAll never restores an empty count.
            // Any other text, numeric or not, is stored as is.
            if (textBoxChartTop10.Text == "") SetSettings("QueryTester", "ChartTopNo", "10");
            else SetSettings("QueryTester", "ChartTopNo", textBoxChartTop10.Text);
        }

        public void SavePoll()
        {
            // Raw box text is stored. GetAll applies defaults only when a key is missing, not when
            // its value is invalid.
            SetSettings("QueryTester", "PollInterval", textBoxPollInterval.Text);
            SetSettings("QueryTester", "PollIncrement", textBoxPollIncrement.Text);
            SetSettings("QueryTester", "PollIteration", textBoxPollIteration.Text);
        }

        public void SaveCount()
        {
            // bool.ToString gives "True" or "False", which matches the exact "True" test in
            // GetAll.
            SetSettings("QueryTester", "CountResults", toolStripButtonCount.Checked.ToString());
        }

        public void SaveFilterOfflineComputers()
        {
            SetSettings("QueryTester", "FilterOffline", checkBoxOnline.Checked.ToString());
        }

        public void SaveRememberCred()
        {
            SetSettings("QueryTester", "RememberCred", checkBoxRememberCred.Checked.ToString());
        }

        public void SaveAll()
        {
            // Saves the query text first, then every preference group. SaveLogin is not called
            // from here.
            SetSettings("QueryTester", "Relevance", syntaxEditQuery.Text);
            SaveSearch();
            SaveLastReportTime();
            SaveChartSettings();
            SavePoll();
            SaveCount();
            SaveFilterOfflineComputers();
            SaveRememberCred();

            //this creates a registry key to identify QueryTester is used
            RegistryKey rk = Registry.CurrentUser.CreateSubKey("Software\\ElteVia\\QueryTester");
            // CreateSubKey opens the key, or creates it if it is missing. Only the key's existence
            // is used, so it is closed at once without writing any values.
            rk.Close();
        }

        /// <summary>
        /// DES-encrypts the UTF-8 bytes of the text with a fixed 8-byte key and IV, which is the
        /// size DES requires for each, and returns Base64. DES defaults to CBC mode with PKCS7
        /// padding, so the output rounds up to the next multiple of 8 bytes. A 5-byte password
        /// gives 8 bytes (12 Base64 characters), and an 8-byte one gives 16 bytes (24 characters).
        /// A null argument makes GetBytes throw.
        /// </summary>
        public static string Encrypt(string decrypted)
        {
            byte[] data = Encoding.UTF8.GetBytes(decrypted);
            byte[] key = Encoding.ASCII.GetBytes("CHANGEME");
            byte[] iv = Encoding.ASCII.GetBytes("IVCHANGE");

            MemoryStream ms = new MemoryStream(1024);
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(key, iv), CryptoStreamMode.Write);
            cs.Write(data, 0, data.Length);
            // FlushFinalBlock writes the last padded block. Without it, the final block would be
            // missing from ms.
            cs.FlushFinalBlock();

            // ms.Position equals the number of ciphertext bytes written. The bytes are copied out
            // before cs.Close, because closing the CryptoStream also closes ms.
            byte[] result = new byte[(int)ms.Position];
            ms.Position = 0;
            ms.Read(result, 0, result.Length);
            cs.Close();

            return Convert.ToBase64String(result);
        }

        /// <summary>
        /// Reverses Encrypt with the same key and IV: Base64 to bytes, then decrypt, then read as
        /// text. StreamReader's default UTF-8 matches Encrypt's encoding. A null argument returns
        /// "", but text that is not Base64, or was not produced by Encrypt, throws.
        /// </summary>
        public static string Decrypt(string encrypted)
        {
            if (encrypted == null) return "";

            byte[] data = Convert.FromBase64String(encrypted);
            byte[] key = Encoding.ASCII.GetBytes("CHANGEME");
            byte[] iv = Encoding.ASCII.GetBytes("IVCHANGE");

            MemoryStream ms = new MemoryStream(data.Length);
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(key, iv), CryptoStreamMode.Read);
            // The ciphertext is first written into ms and the position rewound. The read-mode
            // CryptoStream then decrypts from the start as StreamReader pulls data through it.
            ms.Write(data, 0, data.Length);
            ms.Position = 0;

            string result = new StreamReader(cs).ReadToEnd();
            cs.Close();

            return result;
        }

        #endregion

        #region Source
        private void comboBoxRelevanceSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetSourceItem();
        }

        /// <summary>
        /// Runs one relevance query for the chosen source and rebuilds the pickers. The two
        /// property sources fill comboBoxFixlet directly and disable the site picker. Analyses,
        /// Fixlets and Tasks fill comboBoxSite with site display names and disable the item picker
        /// until a site is chosen. Each branch clears both pickers and the relevance editor.
        /// </summary>
        private void GetSourceItem()
        {
            try
            {

                // Each property row comes back as "name^id|name (Global)". The text before '|'
                // becomes the item's Value and the text after it the shown Text. The '^' lets
                // GetItemRelevance cut out the id later.
                string globalProperties = "unique values of (name of it & \"^\" & id of it as string & \"|\" & (name of it & \" (Global)\")) of bes properties whose (analysis flag of it = false and (default flag of it = true or reserved flag of it = true))";
                string customProperties = "unique values of (name of it & \"^\" & id of it as string & \"|\" & (name of it & \" (Custom)\")) of bes properties whose (analysis flag of it = false and (custom flag of it = true))";
                string analyses = "unique values of display names of sites of bes fixlets whose (analysis flag of it)";
                string fixlets = "unique values of display names of sites of bes fixlets whose (fixlet flag of it)";
                string tasks = "unique values of display names of sites of bes fixlets whose (task flag of it)";
                // A null SelectedItem throws here, and the catch reports it as a status error.
                string item = comboBoxRelevanceSource.SelectedItem.ToString();
                string cmd = "";
                string[] results;

                switch (item)
                {
                    case "Properties - Global":

                        cmd = globalProperties;
                        results = RunRelevance(cmd);

                        comboBoxFixlet.Items.Clear();
                        comboBoxSite.Enabled = false;
                        labelSite.Enabled = false;
                        comboBoxFixlet.Enabled = true;
                        labelItem.Enabled = true;
                        comboBoxSite.Items.Clear();
                        syntaxEditRelevanceSource.Text = "";

                        for (int i = 0; i < results.Length; i++)
                        {
                            // Items are anonymous objects, so their ToString is "{ Text = ...,
                            // Value = ... }". GetItemRelevance parses that string rather than
                            // reading the properties.
                            comboBoxFixlet.Items.Add(new { Text = results[i].Substring(results[i].IndexOf("|") + 1), Value = results[i].Substring(0, results[i].IndexOf("|")) });
                        }

                        break;
                    case "Properties - Custom":

                        cmd = customProperties;
                        results = RunRelevance(cmd);

                        comboBoxFixlet.Items.Clear();
                        comboBoxSite.Enabled = false;
                        labelSite.Enabled = false;
                        comboBoxFixlet.Enabled = true;
                        labelItem.Enabled = true;
                        comboBoxSite.Items.Clear();
                        syntaxEditRelevanceSource.Text = "";

                        for (int i = 0; i < results.Length; i++)
                        {
                            comboBoxFixlet.Items.Add(new { Text = results[i].Substring(results[i].IndexOf("|") + 1), Value = results[i].Substring(0, results[i].IndexOf("|")) });
                        }

                        break;
                    case "Analyses":

                        cmd = analyses;
                        results = RunRelevance(cmd);

                        comboBoxSite.Items.Clear();
                        comboBoxSite.Enabled = true;
                        labelSite.Enabled = true;
                        comboBoxFixlet.Enabled = false;
                        labelItem.Enabled = false;
                        comboBoxFixlet.Items.Clear();
                        syntaxEditRelevanceSource.Text = "";

                        for (int i = 0; i < results.Length; i++)
                        {
                            // Site entries are plain name strings.
                            // comboBoxSite_SelectedIndexChanged quotes the selected name into its
                            // item query.
                            comboBoxSite.Items.Add(results[i]);
                        }

                        break;
                    case "Fixlets":

                        cmd = fixlets;
                        results = RunRelevance(cmd);

                        comboBoxSite.Items.Clear();
                        comboBoxSite.Enabled = true;
                        labelSite.Enabled = true;
                        comboBoxFixlet.Enabled = false;
                        labelItem.Enabled = false;
                        comboBoxFixlet.Items.Clear();
                        syntaxEditRelevanceSource.Text = "";

                        for (int i = 0; i < results.Length; i++)
                        {
                            comboBoxSite.Items.Add(results[i]);
                        }

                        break;
                    case "Tasks":

                        cmd = tasks;
                        results = RunRelevance(cmd);

                        comboBoxSite.Items.Clear();
                        comboBoxSite.Enabled = true;
                        comboBoxFixlet.Enabled = false;
                        labelItem.Enabled = false;
                        labelSite.Enabled = true;
                        comboBoxFixlet.Items.Clear();
                        syntaxEditRelevanceSource.Text = "";

                        for (int i = 0; i < results.Length; i++)
                        {
                            comboBoxSite.Items.Add(results[i]);
                        }

                        break;
                }
            }
            catch (Exception err)
            {
                StatusMessage("Error in Method GetSourceItem(): " + err.Message, "error");
            }
        }

        /// <summary>
        /// Widens the drop-down to fit the longest item text in the combo's font. It adds the
        /// scroll bar width when there are more items than MaxDropDownItems. The width only grows
        /// and never drops below the current DropDownWidth.
        /// </summary>
        private void comboBoxFixlet_DropDown(object sender, EventArgs e)
        {
            ComboBox senderComboBox = (ComboBox)sender;
            int width = senderComboBox.DropDownWidth;
            Graphics g = senderComboBox.CreateGraphics();
            Font font = senderComboBox.Font;
            int vertScrollBarWidth =
                (senderComboBox.Items.Count > senderComboBox.MaxDropDownItems)
                ? SystemInformation.VerticalScrollBarWidth : 0;

            // The text measured is each item's ToString, so for anonymous items the width fits the
            // whole "{ Text = ..., Value = ... }" string.
            var itemsList = senderComboBox.Items.Cast<object>().Select(item => item.ToString());

            foreach (string s in itemsList)
            {
                int newWidth = (int)g.MeasureString(s, font).Width
                    + vertScrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            // The Graphics from CreateGraphics is released once all items are measured.
            g.Dispose();
            senderComboBox.DropDownWidth = width;
        }

        private void comboBoxFixlet_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetItemRelevance();
        }

        /// <summary>
        /// Fetches the text behind the selected item and shows the first result. Property and
        /// analysis items give a property definition; fixlet and task items give a fixlet
        /// relevance. An empty result makes results[0] throw, and the catch reports it.
        /// </summary>
        private void GetItemRelevance()
        {
            try
            {

                string item = comboBoxRelevanceSource.SelectedItem.ToString();
                if (item.StartsWith("Properties") || item == "Analyses")
                {
                    // The ToString ends in "Value = name^ID }". Cutting after the first '^' leaves
                    // "ID }", and dropping the last character leaves "ID " with a trailing space,
                    // which sits harmlessly inside the parentheses. The query takes items 0, 1 and
                    // 2 of it, so ID must be a three-item tuple.
                    string id = comboBoxFixlet.SelectedItem.ToString();
                    id = id.Substring(id.IndexOf("^") + 1);
                    id = id.Substring(0, id.Length - 1);
                    string cmd = "definition of bes property whose (item 0 of id of it = item 0 of(" + id + ") and item 1 of id of it = item 1 of (" + id + ") and item 2 of id of it = item 2 of (" + id + "))";
                    string[] results = RunRelevance(cmd);
                    syntaxEditRelevanceSource.Text = results[0];
                }
                else
                {
                    string id = comboBoxFixlet.SelectedItem.ToString();
                    // Fixlet and task items have a bare id as Value. "{ Text = Name, Value = 123
                    // }" gives " 123 }" after the last '=', then " 123 " once the final character
                    // is removed. That value is spliced in as a number.
                    id = id.Substring(id.LastIndexOf("=") + 1);
                    id = id.Substring(0, id.Length - 1);
                    string cmd = "relevance of bes fixlets whose (display name of site of it = \"" + comboBoxSite.SelectedItem.ToString() + "\" and id of it = " + id + ")";
                    string[] results = RunRelevance(cmd);
                    syntaxEditRelevanceSource.Text = results[0];
                }

            }
            catch (Exception err)
            {
                StatusMessage("Error in Method GetItemRelevance(): " + err.Message, "error");
            }
        }

        /// <summary>
        /// Fills comboBoxFixlet for the chosen site. Analysis rows come back as "name^id|name
        /// (analysis)" like the property sources, so Value keeps the '^' form that GetItemRelevance
        /// expects. Fixlet and task rows come back as "name|id", so Text and Value are taken the
        /// other way round and Value is the bare id.
        /// </summary>
        private void comboBoxSite_SelectedIndexChanged(object sender, EventArgs e)
        {
            var item = comboBoxRelevanceSource.SelectedItem.ToString();
            var cmd = "";
            string[] results;

            switch (item)
            {
                case "Analyses":

                    cmd = "unique values of (name of it & \"^\" & id of it as string & \"|\" & (name of it & \" (\" & name of source analysis of it & \")\" )) of bes properties whose (analysis flag of it = true and display name of site of source analysis of it = \"" + comboBoxSite.SelectedItem.ToString() + "\")";
                    results = RunRelevance(cmd);
                    comboBoxFixlet.Items.Clear();
                    comboBoxFixlet.Enabled = true;
                    labelItem.Enabled = true;
                    syntaxEditRelevanceSource.Text = "";

                    for (int i = 0; i < results.Length; i++)
                    {
                        comboBoxFixlet.Items.Add(new { Text = results[i].Substring(results[i].IndexOf("|") + 1), Value = results[i].Substring(0, results[i].IndexOf("|")) });
                    }

                    break;
                case "Fixlets":

                    cmd = "unique values of (name of it & \"|\" & id of it as string) of bes fixlets whose (fixlet flag of it and display name of site of it = \"" + comboBoxSite.SelectedItem.ToString() + "\")";
                    results = RunRelevance(cmd);
                    comboBoxFixlet.Items.Clear();
                    comboBoxFixlet.Enabled = true;
                    labelItem.Enabled = true;
                    syntaxEditRelevanceSource.Text = "";

                    for (int i = 0; i < results.Length; i++)
                    {
                        comboBoxFixlet.Items.Add(new { Text = results[i].Substring(0, results[i].IndexOf("|")), Value = results[i].Substring(results[i].IndexOf("|") + 1) });
                    }

                    break;
                case "Tasks":

                    cmd = "unique values of (name of it & \"|\" & id of it as string) of bes fixlets whose (task flag of it and display name of site of it = \"" + comboBoxSite.SelectedItem.ToString() + "\")";
                    results = RunRelevance(cmd);
                    comboBoxFixlet.Items.Clear();
                    comboBoxFixlet.Enabled = true;
                    labelItem.Enabled = true;
                    syntaxEditRelevanceSource.Text = "";

                    for (int i = 0; i < results.Length; i++)
                    {
                        comboBoxFixlet.Items.Add(new { Text = results[i].Substring(0, results[i].IndexOf("|")), Value = results[i].Substring(results[i].IndexOf("|") + 1) });
                    }

                    break;
            }
        }
        #endregion

        #region History

        private void buttonCreateHistoryTable_Click(object sender, EventArgs e)
        {
            // On Yes, the database is recreated and the detail grid and relevance view are
            // emptied. The history grid keeps its old rows until the next refresh.
            var result = MessageBox.Show("This will delete all the historical Query data, sure?", "Please confirm", MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                CreateHistoryTable();
                dataGridViewHistoryDetail.Rows.Clear();
                syntaxEditHistoryRelevance.Text = "";
                StatusMessage("History tables reset", "info");
            }

        }

        /// <summary>
        /// SQLiteConnection.CreateFile makes an empty QueryHistory.db in the working directory,
        /// replacing any existing file. The method then creates the summary table queryhistory and
        /// the per-computer table queryhistorydetail, whose rows match on server plus query_id.
        /// m_dbConnection is replaced with a connection to this file, which the refresh and
        /// cell-click code later opens and closes.
        /// </summary>
        private void CreateHistoryTable()
        {
            try
            {
                SQLiteConnection.CreateFile("QueryHistory.db");
                m_dbConnection = new SQLiteConnection("Data Source=QueryHistory.db;Version=3;");
                m_dbConnection.Open();

                string sql = "create table queryhistory (server text, query_id integer, user text, relevance text, timestamp text, reported_agents integer, total_results integer)";
                SQLiteCommand command = new SQLiteCommand(sql, m_dbConnection);
                command.ExecuteNonQuery();

                sql = "create table queryhistorydetail (server text, query_id integer, computer_id integer, computer_name text, results text, response_time text, is_failure text)";
                command = new SQLiteCommand(sql, m_dbConnection);
                command.ExecuteNonQuery();

                m_dbConnection.Close();
            }
            catch (Exception err)
            {
                // If an early step threw, m_dbConnection may still be the earlier connection.
                // Close on an already closed connection has no effect.
                m_dbConnection.Close();
                MessageBox.Show("Error creating SQLite history table" + "\r\n" + err.Message, "Create error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonRefreshHistory_Click(object sender, EventArgs e)
        {
            RefreshHistory();
        }

        /// <summary>
        /// Loads every history row, newest timestamp first, into dataGridViewHistory with readable
        /// column aliases. It then sizes the seven columns by fill weight: 6+12+10+8+14+8+42 = 100,
        /// so the relevance column gets 42%. The first row's details are shown by calling the
        /// cell-click handler directly.
        /// </summary>
        private void RefreshHistory()
        {
            try
            {
                m_dbConnection.Open();
                string sql = "select query_id \"Query ID\", timestamp \"Time Stamp\", reported_agents \"Reported Agents\", total_results \"Total Results\", server \"Server\", user \"User\", relevance \"Relevance Statement\" from queryhistory order by timestamp desc";

                using (var da = new SQLiteDataAdapter(sql, m_dbConnection))
                {
                    DataTable dt = new DataTable();
                    da.Fill(dt);
                    dataGridViewHistory.DataSource = dt;
                }

                m_dbConnection.Close();
                // Column indexes follow the select list order: 0 Query ID, 4 Server, 6 Relevance
                // Statement. dataGridViewHistory_CellClick reads cells 6, 4 and 0 by these
                // positions.
                dataGridViewHistory.Columns[0].FillWeight = 6;
                dataGridViewHistory.Columns[1].FillWeight = 12;
                dataGridViewHistory.Columns[2].FillWeight = 10;
                dataGridViewHistory.Columns[3].FillWeight = 8;
                dataGridViewHistory.Columns[4].FillWeight = 14;
                dataGridViewHistory.Columns[5].FillWeight = 8;
                dataGridViewHistory.Columns[6].FillWeight = 42;
                StatusMessage(dataGridViewHistory.Rows.Count + " previous Queries saved","info");
                // DataGridViewCellEventArgs(0,0) stands for column 0, row 0. The Count check keeps
                // the handler from reading an empty grid.
                if (dataGridViewHistory.Rows.Count > 0) dataGridViewHistory_CellClick(dataGridViewHistory, new DataGridViewCellEventArgs(0,0));
            }
            catch (Exception err)
            {
                m_dbConnection.Close();
                MessageBox.Show("Error refreshing history" + "\r\n" + err.Message, "Refresh error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows the clicked query's relevance and its per-computer rows, matched on that row's
        /// Server and Query ID through bound parameters. Header clicks have RowIndex -1 and are
        /// ignored. Autosizing and headers are turned off while the new table is bound, and turned
        /// back on with fill weights 10/10/50/10 once the table is in place.
        /// </summary>
        private void dataGridViewHistory_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                if (e.RowIndex >= 0)
                {
                    syntaxEditHistoryRelevance.Text = dataGridViewHistory.Rows[e.RowIndex].Cells[6].Value.ToString();
                    dataGridViewHistoryDetail.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                    dataGridViewHistoryDetail.ColumnHeadersVisible = false;
                    m_dbConnection.Open();
                    string sql = "select computer_id \"Computer ID\", computer_name \"Computer Name\", results \"Results\", response_time \"Response Time\" from queryhistorydetail where server = @server and query_id = @queryId order by computer_id";
                    SQLiteCommand command = new SQLiteCommand(sql, m_dbConnection);
                    command.Parameters.AddWithValue("@server", dataGridViewHistory.Rows[e.RowIndex].Cells[4].Value.ToString());
                    command.Parameters.AddWithValue("@queryId", dataGridViewHistory.Rows[e.RowIndex].Cells[0].Value);
                    using (var da = new SQLiteDataAdapter(command))
                    {
                        DataTable dt = new DataTable();
                        da.Fill(dt);
                        dataGridViewHistoryDetail.DataSource = dt;
                    }
                    m_dbConnection.Close();
                    dataGridViewHistoryDetail.Columns[0].FillWeight = 10;
                    dataGridViewHistoryDetail.Columns[1].FillWeight = 10;
                    dataGridViewHistoryDetail.Columns[2].FillWeight = 50;
                    dataGridViewHistoryDetail.Columns[3].FillWeight = 10;
                    dataGridViewHistoryDetail.ColumnHeadersVisible = true;
                    dataGridViewHistoryDetail.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                    // The count is formatted with the id-ID culture, which groups thousands with
                    // '.', so 12345 shows as "12.345".
                    StatusMessage(string.Format(CultureInfo.GetCultureInfo("id-ID"), "{0:#,##0}", dataGridViewHistoryDetail.Rows.Count) + " saved results found", "info");
                }

            }
            catch (Exception err)
            {
                // Closing here keeps the shared connection from staying open after a failed query.
                m_dbConnection.Close();
                StatusMessage("Error in event history cell click: " + err.Message, "error");
            }
        }

        #endregion

        #region Inspector


        /// <summary>
        /// Lists the creation methods for the chosen inspector type. It asks RunQNA for the
        /// properties returning that type, using the lower-cased name. It first resets the filter
        /// area, the property tree, the value box and both editors. The select and unselect-all
        /// buttons are disabled for WMI and enabled for every other type.
        /// </summary>
        private void comboBoxInspector_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ClearFilters();
                string cmd = "unique values of (it as string) of properties returning (type \"" + comboBoxInspector.SelectedItem.ToString().ToLower() + "\")";
                string[] results = RunQNA(cmd);

                string inspectorResult = "";
                string inspectorValue = "";
                TextInfo ti = new CultureInfo("en-US", false).TextInfo;

                comboBoxCreation.Items.Clear();

                treeViewProperty.Nodes.Clear();
                labelCreationValue.Enabled = false;
                textBoxCreationValue.Enabled = false;
                labelCreationValue.Text = "Enter Value:";
                textBoxCreationValue.Text = "";
                textBoxCreationValue.BackColor = SystemColors.Window;
                syntaxEditBuilder.Text = "";
                syntaxEditAnswer.Text = "";
                // The first and last lines of the output are skipped. Each remaining line loses
                // its first three characters and everything from its last ": ". The text in
                // between is the method signature, and the tail after ": " becomes its Value.
                for (int i = 1; i < results.Length - 1; i++)
                {
                    inspectorResult = results[i].Substring(3);
                    inspectorResult = inspectorResult.Substring(0, inspectorResult.LastIndexOf(": "));
                    if (inspectorResult.Contains("current user")) { continue; }

                    // "<network>" is rewritten first so it does not count as a parameter in the
                    // chevron test below.
                    if (inspectorResult.Contains("<network>")) inspectorResult = inspectorResult.Replace("<network>", "network");
                    inspectorValue = results[i].Substring(results[i].LastIndexOf(": ") + 2);
                    // The number of '<' decides which signatures are kept. "foo" has 0 and "foo
                    // <integer>" has 1 with an allowed type, so both stay. "foo <time>" has 1 with
                    // another type and is dropped, as is "foo <string> bar <integer>", which has
                    // 2.
                    int howManyChevrons = inspectorResult.Split('<').Length - 1;
                    if (howManyChevrons == 0 || (howManyChevrons == 1 && inspectorResult.Contains("<string>")) || (howManyChevrons == 1 && inspectorResult.Contains("<integer>")))
                    {
                        ComboboxItem item = new ComboboxItem();
                        // ToTitleCase under en-US capitalises each word for display only, while
                        // Value keeps the raw text.
                        item.Text = ti.ToTitleCase(inspectorResult);
                        item.Value = inspectorValue;
                        comboBoxCreation.Items.Add(item);

                    }
                }

                // A single method is selected automatically. With two or more, nothing is selected
                // until the user picks one.
                if (comboBoxCreation.Items.Count == 1) comboBoxCreation.SelectedIndex = 0;

                if (comboBoxInspector.SelectedItem.ToString() == "WMI")
                {
                    buttonSelectAllProps.Enabled = false;
                    buttonUnselectAllProps.Enabled = false;

                }
                else
                {
                    buttonSelectAllProps.Enabled = true;
                    buttonUnselectAllProps.Enabled = true;
                }
                // The wording switches between singular and plural, for example "1 creation
                // method" against "4 creation methods".
                StatusMessage((comboBoxCreation.Items.Count == 1 ? "1 creation method" : comboBoxCreation.Items.Count + " creation methods") + " for " + comboBoxInspector.SelectedItem.ToString(), "info");

            }
            catch (Exception err)
            {
                MessageBox.Show("Error in Inspector combobox." + "\r\n\r\n" + err.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Empties the filter builder: property list and text, operator and true/false choices,
        /// value box, filter rows and data type label. It is called before a new inspector type's
        /// methods are loaded.
        /// </summary>
        private void ClearFilters()
        {
            comboBoxFilterProperty.Items.Clear();
            comboBoxFilterProperty.Text = "";
            comboBoxFilterOperator.SelectedIndex = -1;
            comboBoxTrueFalse.SelectedIndex = -1;
            textBoxFilterValue.Text = "";
            dataGridViewFilter.Rows.Clear();
            labelDatatype.Text = "";
        }
        #endregion
    }
}
