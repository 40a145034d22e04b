/*
 * Drives ConnectForm the way the host program does, from a Shown handler inside its modal loop,
 * and checks its translated texts and field filling. The tests also cover profile save, overwrite,
 * delete and slot limits, and what reaches connectParam and the stored Settings. Each test starts
 * from the shipped Settings, because the constructor resets them. Modal message and folder boxes
 * are answered by a timer that finds the extra open form and clicks one of its buttons. Stored
 * results are read through new Settings(), which loads what was saved rather than the shared
 * Settings.Default.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Connect;
using Connect.Properties;
using Xunit;

public class ConnectFormTests
{
    /// <summary>The name of the first profile that Settings.Designer.cs ships.</summary>
    private readonly string firstProfile;

    public ConnectFormTests()
    {
        // Every test changes stored profiles, so shipped defaults are restored before each one;
        // firstProfile is read only after that reset.
        Settings.Default.Reset();
        firstProfile = Settings.Default.Setting0.settingName;
    }

    /// <summary>
    /// Find searches nested controls, such as those on tab pages; Single throws when the name is
    /// missing or appears twice.
    /// </summary>
    private static T Get<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

    private static void Type(Form form, string box, string text) => Get<TextBox>(form, box).Text = text;

    private static void Click(Form form, string button) => Get<Button>(form, button).PerformClick();

    /// <summary>
    /// Items are turned into strings so whole lists can be compared with Assert.Equal against
    /// string arrays.
    /// </summary>
    private static string[] Items(Form form, string combo) => Get<ComboBox>(form, combo).Items.Cast<object>().Select(i => i.ToString()).ToArray();

    /// <summary>Opens the dialog as the host program does and runs the user's steps once it shows;
    /// a dialog the steps leave open is closed afterwards.</summary>
    private static ConnectForm Open(Action<ConnectForm> steps, out DialogResult result, language_code lang = language_code.ENGLISH)
    {
        ConnectForm form = new ConnectForm();
        form.connectParam.langCode = lang;
        form.SetDefaultToConnectParam();
        form.Init();
        // An exception thrown in the Shown handler would surface inside ShowDialog's message loop,
        // so it is captured and rethrown after ShowDialog returns, keeping its stack trace.
        ExceptionDispatchInfo error = null;
        form.Shown += (s, e) =>
        {
            try { steps(form); } catch (Exception ex) { error = ExceptionDispatchInfo.Capture(ex); }
            // Closing a dialog the steps left open ends ShowDialog, so a failing or partial step
            // list cannot hang the test; such a close reports Cancel.
            if (form.Visible) form.Close();
        };
        result = form.ShowDialog();
        error?.Throw();
        return form;
    }

    /// <summary>Runs an action that opens a modal box, answers the box with the named button, and
    /// returns the message it showed.</summary>
    private static string Answer(string button, Action action)
    {
        string message = null;
        // A WinForms timer ticks on the UI thread while the box opened by action runs its own
        // modal loop, so it can answer a box that action is still blocked on.
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            // The box is any open form other than the dialog; until it appears, the tick returns
            // and tries again 100 ms later.
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is ConnectForm));
            if (box == null) return;
            timer.Stop();
            // When the box's type has a private msgbox_text field, its value is the message;
            // otherwise the box's title is used.
            message = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box) as string ?? box.Text;
            // The button is matched by its exact text, and Single throws unless exactly one
            // matches.
            box.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
        };
        timer.Start();
        action();
        timer.Dispose();
        // A null message means no box appeared while action ran.
        Assert.NotNull(message);
        return message;
    }

    /// <summary>
    /// Stores last-used settings without showing a dialog, through the same
    /// SetConnectParamToDefault call Main makes after OK.
    /// </summary>
    private static void SaveLastUsed(string name)
    {
        ConnectForm form = new ConnectForm();
        form.connectParam = new ConnectParam
        {
            settingName = name, hostName = "localhost", port = "2121", userName = "user", pass = "pass",
            encryption = ftp_encryption.ENCRYPTION_EXPLICIT, localPath = "/tmp/pc", hostPath = "data", isPassive = true,
            encoding = "shift_jis", timeZoneIndex = 21, timeOut = 30, logOutput = true
        };
        form.SetConnectParamToDefault();
    }

    [Theory]
    [InlineData(language_code.ENGLISH, "Settings", "On")]
    [InlineData(language_code.JAPANESE, "接続設定", "On")]
    [InlineData(language_code.FRANCE, "Cadre", "On")]
    [InlineData(language_code.GERMAN, "Einstellung", "An")]
    [InlineData(language_code.CHINESE, "设定", "On")]
    [InlineData(language_code.KOREAN, "설정", "On")]
    [InlineData(language_code.ESPANOL, "Ajustes", "On")]
    [InlineData(language_code.RUSSIAN, "Настр.", "ВКЛ.")]
    public void OpensInLanguageWithLastUsedSettingsAndSavedProfiles(language_code lang, string title, string on)
    {
        SaveLastUsed("last");
        Language text = new Language();
        // Each Language array is indexed by the enum's number, so this test relies on enum order
        // matching array order.
        int i = (int)lang;
        Open(form =>
        {
            Assert.Equal(title, form.Text);
            Assert.Equal(new[] { text.off[i], on }, Items(form, "comboBox_Passive"));
            Assert.Equal(new[] { text.none[i], text.explict[i] }, Items(form, "comboBox_Encryption"));
            Assert.Equal(text.address[i], Get<Label>(form, "label_Address").Text);
            Assert.Equal(text.cancel[i], Get<Button>(form, "button_Cancel").Text);
            Assert.Equal(text.ditails[i], Get<TabControl>(form, "tabControl1").TabPages[1].Text);
            Assert.Equal(text.logOutput[i], Get<CheckBox>(form, "checkBox_LogOutput").Text);

            // The list holds only the saved profile names, Setting0's then Setting1's; the
            // last-used "last" fills the fields but is not an entry.
            Assert.Equal(new[] { firstProfile, "Default" }, Items(form, "comboBox_Setting"));
            Assert.Equal("last", Get<TextBox>(form, "textBox_SettingName").Text);
            Assert.Equal("localhost", Get<TextBox>(form, "textBox_IPadd").Text);
            Assert.Equal("2121", Get<TextBox>(form, "textBox_Port").Text);
            // Index 1 is the explicit choice that SaveLastUsed stored, and 21 below is its
            // time-zone index.
            Assert.Equal(1, Get<ComboBox>(form, "comboBox_Encryption").SelectedIndex);
            Assert.Equal("/tmp/pc", Get<TextBox>(form, "textBox_LocalPath").Text);
            Assert.Equal(21, Get<ComboBox>(form, "comboBox_TimeZone").SelectedIndex);
            Assert.True(Get<RadioButton>(form, "radioButton_shiftjis").Checked);
        }, out _, lang);
    }

    [Fact]
    public void OkSavesNewProfileInFirstFreeSlotAndOverwritesSameName()
    {
        ConnectForm form = Open(f =>
        {
            // Surrounding spaces are typed on purpose; the saved profile name is "lab", trimmed.
            Type(f, "textBox_SettingName", " lab ");
            Type(f, "textBox_IPadd", "localhost");
            Type(f, "textBox_Port", "2121");
            Type(f, "textBox_UserName", "user");
            Type(f, "textBox_Password", "pass");
            Type(f, "textBox_HostPath", "/data/");
            Click(f, "button_OK");
        }, out DialogResult result);

        Assert.Equal(DialogResult.OK, result);
        // The trailing slash of "/data/" is dropped from ftpPath, while the saved hostPath keeps
        // "/data/" as typed.
        Assert.Equal("ftp://localhost:2121", form.connectParam.currentPath);
        Assert.Equal("ftp://localhost:2121/data", form.connectParam.ftpPath);
        Assert.Equal("user", form.connectParam.userName);
        Assert.Equal("pass", form.connectParam.pass);
        // Slots 0 and 1 hold the shipped profiles, so the first free slot is 2.
        SettingLibrary.SettingLibrary saved = new Settings().Setting2;
        Assert.Equal(new[] { "lab", "localhost", "2121", "user", "pass", "/data/" }, new[] { saved.settingName, saved.hostName, saved.port, saved.name, saved.pass, saved.hostPath });

        // Picking the same name and pressing OK rewrites slot 2; slot 3 staying empty shows no
        // second copy was made.
        Open(f =>
        {
            Get<ComboBox>(f, "comboBox_Setting").SelectedItem = "lab";
            Type(f, "textBox_Port", "2222");
            Click(f, "button_OK");
        }, out result);
        Settings reloaded = new Settings();
        Assert.Equal("2222", reloaded.Setting2.port);
        Assert.True(string.IsNullOrEmpty(reloaded.Setting3.settingName));
    }

    [Fact]
    public void EmptyNameAndEleventhProfileKeepDialogOpen()
    {
        // Slots 2 to 9 are filled so that, with the two shipped profiles, all ten slots are in
        // use.
        for (int slot = 2; slot < 10; slot++)
        {
            Settings.Default["Setting" + slot] = new SettingLibrary.SettingLibrary { settingName = "p" + slot };
        }
        Language text = new Language();
        Open(f =>
        {
            Type(f, "textBox_SettingName", "  ");
            // A name of spaces only is refused like an empty one; index 1 is the Japanese text,
            // matching the language the dialog opens in.
            Assert.Equal(text.msg_settingname[1], Answer("OK", () => Click(f, "button_OK")));
            Assert.True(f.Visible);

            Type(f, "textBox_SettingName", "eleventh");
            Assert.Equal(text.msg_overregistation[1], Answer("OK", () => Click(f, "button_OK")));
            Assert.True(f.Visible);
            Click(f, "button_Cancel");
        }, out DialogResult result, language_code.JAPANESE);
        Assert.Equal(DialogResult.Cancel, result);
        // The cast with ?. lets an empty slot give null instead of throwing.
        Assert.DoesNotContain("eleventh", Enumerable.Range(0, 10).Select(n => ((SettingLibrary.SettingLibrary)new Settings()["Setting" + n])?.settingName));
    }

    [Fact]
    public void PickingProfileShowsEveryField()
    {
        Settings.Default.Setting5 = new SettingLibrary.SettingLibrary
        {
            settingName = "lab", hostName = "ftp.lab", port = "990", name = "anonymous", pass = "anonymous", isAnonymous = "True",
            encryption = "ENCRYPTION_EXPLICIT", localPath = "/tmp/lab", hostPath = "in", isPassive = "True", encoding = "shift_jis",
            timeZoneIndex = "3", timeOut = "1000", logOutput = "True"
        };
        Open(f =>
        {
            Get<ComboBox>(f, "comboBox_Setting").SelectedItem = "lab";
            Assert.Equal("lab", Get<TextBox>(f, "textBox_SettingName").Text);
            Assert.Equal("ftp.lab", Get<TextBox>(f, "textBox_IPadd").Text);
            Assert.Equal("990", Get<TextBox>(f, "textBox_Port").Text);
            Assert.Equal("anonymous", Get<TextBox>(f, "textBox_UserName").Text);
            Assert.True(Get<CheckBox>(f, "checkBox_Anonymous").Checked);
            Assert.Equal(1, Get<ComboBox>(f, "comboBox_Encryption").SelectedIndex);
            Assert.Equal("/tmp/lab", Get<TextBox>(f, "textBox_LocalPath").Text);
            Assert.Equal("in", Get<TextBox>(f, "textBox_HostPath").Text);
            Assert.Equal(1, Get<ComboBox>(f, "comboBox_Passive").SelectedIndex);
            Assert.True(Get<RadioButton>(f, "radioButton_shiftjis").Checked);
            Assert.Equal(3, Get<ComboBox>(f, "comboBox_TimeZone").SelectedIndex);
            Assert.Equal(1000, Get<NumericUpDown>(f, "numericUpDown_Timeout").Value);
            Assert.True(Get<CheckBox>(f, "checkBox_LogOutput").Checked);

            Get<ComboBox>(f, "comboBox_Setting").SelectedItem = "Default";
            Assert.Equal("192.168.0.1", Get<TextBox>(f, "textBox_IPadd").Text);
            Assert.Equal("21", Get<TextBox>(f, "textBox_Port").Text);
            Assert.Equal(0, Get<ComboBox>(f, "comboBox_Encryption").SelectedIndex);
            Assert.True(Get<RadioButton>(f, "radioButton_UTF8").Checked);
            Assert.Equal(12, Get<ComboBox>(f, "comboBox_TimeZone").SelectedIndex);
            // Setting1's stored localPath is empty, yet the box shows a path ending in
            // DownloadApp\, so an empty stored path is filled in when shown.
            Assert.EndsWith("DownloadApp\\", Get<TextBox>(f, "textBox_LocalPath").Text);
        }, out _);
    }

    [Fact]
    public void DeleteRemovesProfileAndFreesItsSlot()
    {
        Open(f =>
        {
            Get<ComboBox>(f, "comboBox_Setting").SelectedItem = firstProfile;
            Click(f, "button_delete");
            // Deleting writes at once, before any OK, so the saved file already has slot 0 empty.
            Assert.Equal(new[] { "Default" }, Items(f, "comboBox_Setting"));
            Assert.True(string.IsNullOrEmpty(new Settings().Setting0.settingName));

            Type(f, "textBox_SettingName", "new");
            Click(f, "button_OK");
        }, out _);
        // The new profile takes the freed slot 0 rather than slot 2.
        Assert.Equal("new", new Settings().Setting0.settingName);
    }

    [Fact]
    public void AnonymousFillsAndLocksLogin()
    {
        Open(f =>
        {
            CheckBox anonymous = Get<CheckBox>(f, "checkBox_Anonymous");
            TextBox user = Get<TextBox>(f, "textBox_UserName"), pass = Get<TextBox>(f, "textBox_Password");
            anonymous.Checked = true;
            Assert.Equal(new[] { "anonymous", "anonymous" }, new[] { user.Text, pass.Text });
            Assert.False(user.Enabled || pass.Enabled);
            anonymous.Checked = false;
            Assert.Equal(new[] { "", "" }, new[] { user.Text, pass.Text });
            Assert.True(user.Enabled && pass.Enabled);
        }, out _);
    }

    [Fact]
    public void EncryptionChoiceResetsPortAndIsSavedByName()
    {
        ConnectForm form = Open(f =>
        {
            Get<ComboBox>(f, "comboBox_Setting").SelectedItem = "Default";
            Type(f, "textBox_Port", "2121");
            // Choosing encryption puts the port back to 21 even after 2121 was typed.
            Get<ComboBox>(f, "comboBox_Encryption").SelectedIndex = 1;
            Assert.Equal("21", Get<TextBox>(f, "textBox_Port").Text);
            Click(f, "button_OK");
        }, out _);
        Assert.Equal(ftp_encryption.ENCRYPTION_EXPLICIT, form.connectParam.encryption);
        Assert.True(form.connectParam.GetIsEncryption());
        // The profile picked was "Default" in slot 1, so OK rewrites that slot, storing the
        // encryption by its enum name.
        Assert.Equal("ENCRYPTION_EXPLICIT", new Settings().Setting1.encryption);
    }

    [Fact]
    public void FolderButtonPutsChosenFolderInReadOnlyBox()
    {
        Open(f =>
        {
            TextBox local = Get<TextBox>(f, "textBox_LocalPath");
            Assert.True(local.ReadOnly);
            // Cancelling the folder box leaves the read-only path box unchanged; only the picker
            // can change it.
            Answer("Cancel", () => Click(f, "button_SelectFolder"));
            Assert.NotEqual(Environment.GetFolderPath(Environment.SpecialFolder.Personal), local.Text);
            Answer("OK", () => Click(f, "button_SelectFolder"));
            // OK accepts the box's starting folder, which the test expects to be the Personal
            // folder.
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), local.Text);
        }, out _);
    }

    [Fact]
    public void DetailsAreSavedAndHandedOn()
    {
        ConnectForm form = Open(f =>
        {
            Get<ComboBox>(f, "comboBox_Passive").SelectedIndex = 0;
            Get<ComboBox>(f, "comboBox_TimeZone").SelectedIndex = 0;
            Get<NumericUpDown>(f, "numericUpDown_Timeout").Value = 1;
            Get<RadioButton>(f, "radioButton_shiftjis").Checked = true;
            Get<CheckBox>(f, "checkBox_LogOutput").Checked = true;
            Click(f, "button_OK");
        }, out _);
        ConnectParam param = form.connectParam;
        // The form's values reach connectParam as typed values, with the timeout as decimal 1m.
        Assert.Equal((false, 0, 1m, "shift_jis", true), (param.isPassive, param.timeZoneIndex, param.timeOut, param.encoding, param.logOutput));
        Assert.Equal(-12, param.TimeZone[param.timeZoneIndex]);
        SettingLibrary.SettingLibrary saved = new Settings().Setting0;
        // The same values are stored in the profile as strings, so booleans become "False" and
        // "True".
        Assert.Equal(new[] { "False", "0", "1", "shift_jis", "True" }, new[] { saved.isPassive, saved.timeZoneIndex, saved.timeOut, saved.encoding, saved.logOutput });
    }

    [Fact]
    public void LastUsedSettingsComeBackAfterReload()
    {
        SaveLastUsed("last");
        // Reload drops in-memory values and reads the saved file, so what follows proves the
        // values were persisted.
        Settings.Default.Reload();
        ConnectForm form = new ConnectForm();
        form.SetDefaultToConnectParam();
        ConnectParam p = form.connectParam;
        // isAnonymous is false because SaveLastUsed never set it.
        Assert.Equal(("last", "localhost", "2121", "user", "pass", false), (p.settingName, p.hostName, p.port, p.userName, p.pass, p.isAnonymous));
        Assert.Equal((ftp_encryption.ENCRYPTION_EXPLICIT, "/tmp/pc", "data", true, "shift_jis", 21, 30m, true),
            (p.encryption, p.localPath, p.hostPath, p.isPassive, p.encoding, p.timeZoneIndex, p.timeOut, p.logOutput));
        // ftpPath is built from host, port and host path during SetDefaultToConnectParam, with no
        // dialog shown.
        Assert.Equal("ftp://localhost:2121/data", p.ftpPath);
    }

    [Fact]
    public void CancelSavesNothing()
    {
        ConnectForm form = Open(f =>
        {
            Type(f, "textBox_SettingName", "draft");
            Type(f, "textBox_IPadd", "elsewhere");
            Click(f, "button_Cancel");
        }, out DialogResult result);
        Assert.Equal(DialogResult.Cancel, result);
        // After Cancel, connectParam still holds the values loaded before the edits, and nothing
        // reaches the saved file.
        Assert.Equal("ftp.remote-service.example", form.connectParam.hostName);
        Settings reloaded = new Settings();
        Assert.Equal("ftp.remote-service.example", reloaded.Setting0.hostName);
        Assert.True(string.IsNullOrEmpty(reloaded.Setting2.settingName));
    }
}
