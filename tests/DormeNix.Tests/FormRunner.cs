using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DormeNix.Tests
{
    /// <summary>
    /// Runs the program's MainForm on an STA thread in a fresh working folder, with no saved
    /// settings unless the test writes them, and closes each message box it opens, noting its
    /// text (or caption).
    /// </summary>
    public class FormRunner
    {
        public MainForm Form;
        public readonly List<string> Messages = new List<string>();
        /// <summary>Every text the status strip showed, in order.</summary>
        public readonly List<string> Statuses = new List<string>();
        /// <summary>The button a message box is answered with; by default it is closed.</summary>
        public DialogResult Answer = DialogResult.None;

        /// <summary>
        /// ui is the handle owner on the UI thread that Run posts to. current is the running test's
        /// runner, read by the closer timer.
        /// </summary>
        private static Control ui;
        private static FormRunner current;

        /// <summary>
        /// One STA thread runs the message loop for all tests; each test's form is shown on it
        /// and its body runs there too.
        /// </summary>
        private static void StartUiThread()
        {
            // Started once; every later Run reuses the same thread and loop.
            if (ui != null) return;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                // CreateControl forces a handle, without which BeginInvoke from the test thread
                // throws.
                ui = new Control();
                ui.CreateControl();
                // A Forms timer on the UI thread keeps ticking inside a modal message box's own
                // loop, so boxes get closed while the test body waits in ShowDialog.
                System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 };
                closer.Tick += (s, e) => current?.CloseMessageBoxes();
                closer.Start();
                ready.Set();
                Application.Run();
            });
            // Background, so the endless Application.Run does not keep the test process alive.
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
        }

        public static void Run(Action<FormRunner> test, Action before = null, bool keepSettings = false)
        {
            // Cleared before before runs, so settings seeded there survive. false means no error
            // when the key is absent.
            if (!keepSettings) Registry.CurrentUser.DeleteSubKeyTree(@"Software\ElteVia", false);
            before?.Invoke();
            // A new temp folder per run keeps files the form writes from leaking into the next
            // test.
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dormenix-" + Guid.NewGuid().ToString("N"))).FullName;
            StartUiThread();
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            ui.BeginInvoke(new Action(() =>
            {
                current = new FormRunner();
                try
                {
                    current.Form = new MainForm();
                    FormRunner runner = current;
                    // runner is captured so the handler keeps adding to this run's list after
                    // current moves on.
                    current.Get<ToolStripStatusLabel>("toolStripStatusLabelMessage").TextChanged += (s, e) => runner.Statuses.Add(runner.Status);
                    current.Form.Show();
                    test(current);
                }
                catch (Exception ex) { error = ex; }
                if (current.Form != null && !current.Form.IsDisposed) current.Form.Close();
                done.Set();
            }));
            // On timeout the UI thread may still be busy with this test.
            if (!done.WaitOne(TimeSpan.FromMinutes(2))) throw new TimeoutException("The test did not end; messages: " + string.Join(" | ", current.Messages));
            if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }

        private void CloseMessageBoxes()
        {
            // Any visible form other than the main one is treated as a message box. ToList because
            // closing changes OpenForms during the loop.
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != Form && f.Visible).ToList())
            {
                // If the box's type has a private msgbox_text field, its text is recorded;
                // otherwise the caption is.
                FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Messages.Add(text == null ? box.Text : (string)text.GetValue(box));
                // OK also matches Open and Save, so file dialogs are accepted too.
                string[] names = Answer == DialogResult.OK ? new[] { "OK", "Open", "Save" } : new[] { Answer.ToString() };
                Button button = Buttons(box).FirstOrDefault(b => names.Contains(b.Text.Replace("&", "")));
                // None just closes the box. With no matching button, DialogResult is set directly.
                if (Answer == DialogResult.None) box.Close();
                else if (button != null) button.PerformClick();
                else box.DialogResult = Answer;
            }
        }

        private static IEnumerable<Button> Buttons(Control parent)
        {
            // A button's own children are not searched.
            return parent.Controls.Cast<Control>().SelectMany(c => c is Button ? new[] { (Button)c } : Buttons(c));
        }

        public T Get<T>(string name)
        {
            // Throws if MainForm has no field of that name, or if the field has another type.
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Form);
        }

        public string Status
        {
            get { return Get<ToolStripStatusLabel>("toolStripStatusLabelMessage").Text; }
        }

        public static string Setting(string name)
        {
            // CreateSubKey makes the key if missing, so a read after Run cleared it gives null
            // rather than failing.
            return (string)Registry.CurrentUser.CreateSubKey(@"Software\ElteVia\QueryTester").GetValue(name);
        }

        public static void SaveSetting(string name, string value)
        {
            Registry.CurrentUser.CreateSubKey(@"Software\ElteVia\QueryTester").SetValue(name, value);
        }

        /// <summary>
        /// Fills the login fields and presses Enter in the password box.
        /// </summary>
        public void Login(string server, string user, string password)
        {
            Get<ComboBox>("comboBoxServer").Text = server;
            Get<TextBox>("textBoxUsername").Text = user;
            Get<TextBox>("textBoxPassword").Text = password;
            // Focus is needed so the Enter key is handled as pressed in the password box.
            Form.ActiveControl = Get<TextBox>("textBoxPassword");
            PressKey(Keys.Enter);
        }

        public void Search(string property, string operation, string text)
        {
            Get<ComboBox>("comboBoxProperty").Text = property;
            Get<ComboBox>("comboBoxOperation").Text = operation;
            Get<TextBox>("textBoxFilter").Text = text;
            Get<Button>("buttonSearch").PerformClick();
        }

        /// <summary>
        /// Lets the form handle its messages until done holds.
        /// </summary>
        public void WaitFor(Func<bool> done, int seconds = 20)
        {
            DateTime until = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > until) throw new TimeoutException("Still waiting; the status says: " + Status);
                // The test body runs on the UI thread, so messages must be pumped here for the
                // form to progress.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Calls a control's protected method, as the control does on input, e.g. OnCellClick.
        /// </summary>
        public static void Raise(Control control, string method, object argument)
        {
            // Looked up by name only; an overloaded name throws AmbiguousMatchException.
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new[] { argument });
        }

        public static string[] Texts(ComboBox box)
        {
            return box.Items.Cast<object>().Select(box.GetItemText).ToArray();
        }

        /// <summary>
        /// Raises the form's KeyDown for a shortcut such as Ctrl+B.
        /// </summary>
        public void Shortcut(Keys keys)
        {
            Raise(Form, "OnKeyDown", new KeyEventArgs(keys));
        }

        /// <summary>
        /// Toggles a tree node's check box as a click does.
        /// </summary>
        public void Click(TreeNode node)
        {
            node.Checked = !node.Checked;
            Raise(node.TreeView, "OnAfterCheck", new TreeViewEventArgs(node, TreeViewAction.ByMouse));
        }

        public void PressKey(Keys keys)
        {
            // ProcessDialogKey is what the form gets for keys such as Enter that no control
            // consumed.
            Raise(Form, "ProcessDialogKey", keys);
        }
    }
}
