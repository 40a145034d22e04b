/*
 * Runs Example.Program.Main in German against a local FTP server while a WinForms timer plays the
 * user inside its dialog. The console output is captured for the assertions. The OK test checks
 * the listing, the downloaded bytes and the saved last-used profile, and the cancel test checks
 * the single printed line.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Connect;
using Connect.Properties;
using Xunit;

public class ExampleTests
{
    /// <summary>Runs the example while a timer plays the user in its dialog; returns what it printed.</summary>
    private static string Run(Action<Form> user)
    {
        // Main reads stored settings, so they are reset first and each run starts from the shipped
        // profiles.
        Settings.Default.Reset();
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            // Only a visible dialog counts; until ShowDialog shows it, each tick returns and the
            // timer keeps polling every 100 ms.
            Form dialog = Application.OpenForms.OfType<ConnectForm>().FirstOrDefault(f => f.Visible);
            if (dialog == null) return;
            timer.Stop();
            user(dialog);
        };
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        timer.Start();
        try
        {
            Assert.Equal(0, Example.Program.Main(new[] { "german" }));
        }
        finally
        {
            // Console output and the timer are restored and released in finally, so a failing Main
            // or assertion leaves no redirected console behind.
            Console.SetOut(console);
            timer.Dispose();
        }
        return output.ToString();
    }

    private static void Set(Form dialog, string box, string text) => dialog.Controls.Find(box, true)[0].Text = text;

    [Fact]
    public void OkListsHostFolderAndDownloadsItsFiles()
    {
        using (FtpServer server = new FtpServer())
        {
            server.Put("one.txt", 11);
            server.Put("two.bin", 50000);
            server.Put("sub/inner.txt", 2);
            string local = server.Root + "-pc", title = null;
            string output = Run(dialog =>
            {
                title = dialog.Text;
                Set(dialog, "textBox_SettingName", "local");
                ((ComboBox)dialog.Controls.Find("comboBox_Encryption", true)[0]).SelectedIndex = 0;
                Set(dialog, "textBox_IPadd", "localhost");
                Set(dialog, "textBox_Port", server.Port.ToString());
                Set(dialog, "textBox_UserName", "user");
                Set(dialog, "textBox_Password", "pass");
                Set(dialog, "textBox_LocalPath", local);
                ((Button)dialog.Controls.Find("button_OK", true)[0]).PerformClick();
            });

            Assert.Equal("Einstellung", title);
            Assert.Contains("List of " + server.CurrentPath + ": Result_OK", output);
            // The subfolder appears in the printed listing, followed by a tab.
            Assert.Contains("sub\t", output);
            Assert.Contains("Download two.bin to " + local + ": Result_OK", output);
            Assert.Equal(File.ReadAllBytes(Path.Combine(server.Root, "two.bin")), File.ReadAllBytes(Path.Combine(local, "two.bin")));
            // Only the two top-level files are downloaded; sub/inner.txt stays on the server.
            Assert.Equal(new[] { "one.txt", "two.bin" }, Directory.GetFiles(local).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal("local", new Settings().LastSettings.settingName);
        }
    }

    [Fact]
    public void CancelSaysSoAndEnds()
    {
        string output = Run(dialog => ((Button)dialog.Controls.Find("button_Cancel", true)[0]).PerformClick());
        Assert.Equal("Cancelled.", output.Trim());
    }
}
