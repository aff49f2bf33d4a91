using System.Windows.Forms;
using Xunit;

namespace DormeNix.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void SettingsShowTheirMeaningAndAreRestoredAtTheNextStart()
        {
            FormRunner.Run(r =>
            {
                r.Get<TextBox>("textBoxOnline").Text = "90";
                // Values are in minutes: 90 is shown as 1 hour, 30 minutes, and 2880 below as 2
                // days.
                Assert.Equal("Computers reporting within 1 hour, 30 minutes are considered online", r.Get<Label>("labelOnlineInfo").Text);
                r.Get<TextBox>("textBoxObsolete").Text = "2880";
                Assert.Equal("Computers not reporting within 2 days are considered obsolete", r.Get<Label>("labelObsoleteInfo").Text);
                r.Get<TextBox>("textBoxPollInterval").Text = "2";
                r.Get<TextBox>("textBoxPollIncrement").Text = "3";
                r.Get<TextBox>("textBoxPollIteration").Text = "4";
                // Waits are 2, 5, 8 and 11 seconds, so the four polls total 26 seconds.
                Assert.Equal("Wait for 2 seconds before each poll\r\nIncrement the wait 3 seconds each time\r\nDo this 4 times\r\nThe total poll time is 26 seconds", r.Get<Label>("labelPollInfo").Text);
                r.Get<TextBox>("textBoxChartTop10").Text = "5";
            });
            // This second start must show the values entered during the first one.
            FormRunner.Run(r =>
            {
                Assert.Equal("90", r.Get<TextBox>("textBoxOnline").Text);
                Assert.Equal("2880", r.Get<TextBox>("textBoxObsolete").Text);
                Assert.Equal("4", r.Get<TextBox>("textBoxPollIteration").Text);
                Assert.Equal("5", r.Get<TextBox>("textBoxChartTop10").Text);

                r.Get<Button>("buttonSearchDefault").PerformClick();
                r.Get<Button>("buttonPollDefault").PerformClick();
                r.Get<Button>("buttonChartDefault").PerformClick();
                // 43200 minutes is 30 days.
                Assert.Equal("43200", r.Get<TextBox>("textBoxObsolete").Text);
                // The total sits on the fourth line, which has no trailing "\r" because it ends
                // the text. The defaults add up to 75 seconds.
                Assert.Equal("The total poll time is 1 minute, 15 seconds", r.Get<Label>("labelPollInfo").Text.Split('\n')[3]);
                Assert.Equal("10", r.Get<TextBox>("textBoxChartTop10").Text);
            }, keepSettings: true);
        }

        [Fact]
        public void BadValuesAreResetWithAMessage()
        {
            FormRunner.Run(r =>
            {
                r.Get<TextBox>("textBoxPollInterval").Text = "0";
                // An out-of-range number clears the box, and the status names the allowed range.
                Assert.Equal("", r.Get<TextBox>("textBoxPollInterval").Text);
                Assert.Equal("Please enter a value greater then 0", r.Status);
                // While a poll value is missing, the summary is replaced by a prompt.
                Assert.Equal("Enter some valid polling values", r.Get<Label>("labelPollInfo").Text);

                r.Get<TextBox>("textBoxPollIncrement").Text = "-1";
                Assert.Equal("Please enter a value greater or equal to 0", r.Status);
                r.Get<TextBox>("textBoxChartTop10").Text = "101";
                Assert.Equal("", r.Get<TextBox>("textBoxChartTop10").Text);
                Assert.Equal("Please enter a value between 1 and 100", r.Status);
                r.Get<TextBox>("textBoxOnline").Text = "soon";
                // Non-numeric text restores 60 here instead of clearing the box.
                Assert.Equal("60", r.Get<TextBox>("textBoxOnline").Text);
            });
        }
    }
}
