using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DormeNix.Tests
{
    public class LoginTests
    {
        [Fact]
        public void LoginShowsVersionSavesCredentialsAndLoadsProperties()
        {
            string server = RootServer.Start();
            FormRunner.Run(r =>
            {
                r.Login(server, "admin", "Secret123");

                Assert.Equal("Login successful", r.Status);
                Assert.Equal("IBM ElteVia Version: 9.5.14.73", r.Get<ToolStripStatusLabel>("toolStripStatusLabelVersionInfo").Text);
                Assert.Equal(server, FormRunner.Setting("Server1"));
                // Settings are numbered per saved credential set: Server1, Nama1, Laluan1 for the
                // first.
                Assert.Equal("admin", FormRunner.Setting("Nama1"));
                // The password is stored as MainForm.Encrypt of the plain text.
                Assert.Equal(MainForm.Encrypt("Secret123"), FormRunner.Setting("Laluan1"));
                // A saved set is listed as "server, user".
                Assert.Equal(new[] { server + ", admin" }, r.Get<ComboBox>("comboBoxServer").Items.Cast<string>());
                Assert.Equal(5, r.Get<ComboBox>("comboBoxProperty").Items.Count);
            });
        }

        [Fact]
        public void LoginErrorsStayOnConfiguration()
        {
            string server = RootServer.Start();
            string oldServer = RootServer.StartWithVersion("9.5.1.0");
            FormRunner.Run(r =>
            {
                TabControl tabs = r.Get<TabControl>("tabControlMain");
                // A rejected password leaves the status carrying the 401, keeps the Configurations
                // tab and saves nothing.
                r.Login(server, "admin", "wrong");
                Assert.StartsWith("Login error: ", r.Status);
                Assert.Contains("401", r.Status);
                Assert.Equal("tabPageConfigurations", tabs.SelectedTab.Name);
                Assert.Null(FormRunner.Setting("Server1"));

                r.Login(oldServer, "admin", "Secret123");
                Assert.Equal("Login error: ElteVia Query requires version 9.5.2.44 or greater. Connected version is 9.5.1.0", r.Status);
                Assert.Equal("tabPageConfigurations", tabs.SelectedTab.Name);
            });
        }

        [Fact]
        public void SavedCredentialsLogInAtStartAndCanBePickedAndDeleted()
        {
            string server = RootServer.Start();
            FormRunner.Run(r =>
            {
                // With sets seeded and CurrentCred "1", the form logs in with set 1 at start and
                // shows no message box.
                Assert.Empty(r.Messages);
                Assert.Equal("Login successful", r.Status);
                Assert.Equal("admin", r.Get<TextBox>("textBoxUsername").Text);

                // Index 1 picks the second set. CurrentCred is stored one-based, so it becomes
                // "2".
                r.Get<ComboBox>("comboBoxServer").SelectedIndex = 1;
                Assert.Equal("operator", r.Get<TextBox>("textBoxUsername").Text);
                Assert.Equal("Operate456", r.Get<TextBox>("textBoxPassword").Text);
                Assert.Equal("Login successful", r.Status);
                Assert.Equal("2", FormRunner.Setting("CurrentCred"));

                r.Get<TabControl>("tabControlMain").SelectTab("tabPageConfigurations");
                // Yes confirms the delete prompt, which removes every saved set, not just the
                // current one.
                r.Answer = DialogResult.Yes;
                r.Get<Button>("buttonDeleteCred").PerformClick();
                Assert.Null(FormRunner.Setting("Server1"));
                Assert.Null(FormRunner.Setting("Laluan2"));
                Assert.Empty(r.Get<ComboBox>("comboBoxServer").Items);
                Assert.Equal("", r.Get<TextBox>("textBoxPassword").Text);
            }, () =>
            {
                FormRunner.SaveSetting("Server1", server);
                FormRunner.SaveSetting("Nama1", "admin");
                FormRunner.SaveSetting("Laluan1", MainForm.Encrypt("Secret123"));
                FormRunner.SaveSetting("Server2", server);
                FormRunner.SaveSetting("Nama2", "operator");
                FormRunner.SaveSetting("Laluan2", MainForm.Encrypt("Operate456"));
                FormRunner.SaveSetting("CurrentCred", "1");
            });
        }

        [Fact]
        public void UncheckedRememberSavesNothing()
        {
            string server = RootServer.Start();
            FormRunner.Run(r =>
            {
                // Must be unchecked before logging in, or the credentials are saved.
                r.Get<CheckBox>("checkBoxRememberCred").Checked = false;
                r.Login(server, "admin", "Secret123");
                Assert.Equal("Login successful", r.Status);
                Assert.Null(FormRunner.Setting("Server1"));
                Assert.Null(FormRunner.Setting("Laluan1"));
            });
        }
    }
}
