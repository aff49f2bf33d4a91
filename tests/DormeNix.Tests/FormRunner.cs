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
        /// <summary>The button a message box is answered with; by default it is closed.</summary>
        public DialogResult Answer = DialogResult.None;

        public static void Run(Action<FormRunner> test, Action before = null, bool keepSettings = false)
        {
            if (!keepSettings) Registry.CurrentUser.DeleteSubKeyTree(@"Software\ElteVia", false);
            before?.Invoke();
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dormenix-" + Guid.NewGuid().ToString("N"))).FullName;
            FormRunner runner = new FormRunner();
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 };
                closer.Tick += (s, e) => runner.CloseMessageBoxes();
                closer.Start();
                runner.Form = new MainForm();
                runner.Form.Shown += (s, e) =>
                {
                    try { test(runner); }
                    catch (Exception ex) { error = ex; }
                    runner.Form.Close();
                };
                Application.Run(runner.Form);
                closer.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(TimeSpan.FromMinutes(2))) throw new TimeoutException("The form did not close");
            if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }

        private void CloseMessageBoxes()
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != Form && f.Visible).ToList())
            {
                FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Messages.Add(text == null ? box.Text : (string)text.GetValue(box));
                if (Answer == DialogResult.None) box.Close();
                else box.DialogResult = Answer;
            }
        }

        public T Get<T>(string name)
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Form);
        }

        public string Status
        {
            get { return Get<ToolStripStatusLabel>("toolStripStatusLabelMessage").Text; }
        }

        public static string Setting(string name)
        {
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
            Form.ActiveControl = Get<TextBox>("textBoxPassword");
            PressKey(Keys.Enter);
        }

        public void PressKey(Keys keys)
        {
            typeof(Form).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { keys });
        }
    }
}
