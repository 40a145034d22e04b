/*
 * Checks that stored profiles load from the shipped defaults, survive Save and a fresh load, and
 * that an emptied profile reads back as free. It also checks how ConnectParam builds ftp addresses
 * from host, port and folder, and parses encryption names. Test parallelization is turned off for
 * the assembly because every test class shares Settings.Default and the same saved file.
 */
using Connect;
using Connect.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SettingsTests
{
    public SettingsTests()
    {
        // Each test starts from shipped defaults, since earlier tests leave changed profiles
        // saved.
        Settings.Default.Reset();
    }

    [Fact]
    public void DefaultProfilesLoad()
    {
        Settings settings = new Settings();
        SettingLibrary.SettingLibrary p = settings.Setting0;
        // Setting0's default is one comma-separated string whose fields come in this order.
        Assert.Equal(((string)settings.Properties["Setting0"].DefaultValue).Split(','),
            new[] { p.settingName, p.hostName, p.port, p.name, p.pass, p.isAnonymous, p.encryption, p.localPath, p.hostPath, p.isPassive, p.encoding, p.timeZoneIndex, p.timeOut, p.logOutput });
        Assert.Equal("Default", settings.Setting1.settingName);
        Assert.Equal("192.168.0.1", settings.Setting1.hostName);
        Assert.Equal("ENCRYPTION_NONE", settings.Setting1.encryption);
        Assert.Equal("", settings.Setting1.localPath);
        Assert.Equal("false", settings.Setting1.logOutput);
        Assert.Equal("true", settings.LastSettings.isPassive);
        // An unused slot reads as either null or a profile with no name.
        Assert.True(settings.Setting2 == null || settings.Setting2.settingName == null);
    }

    [Fact]
    public void SavedProfileComesBackAndEmptiedOneIsFree()
    {
        Settings.Default.Setting2 = new SettingLibrary.SettingLibrary
        {
            settingName = "lab", hostName = "localhost", port = "2121", name = "user", pass = "pass",
            isAnonymous = "False", encryption = "ENCRYPTION_EXPLICIT", localPath = "/tmp/dl", hostPath = "data",
            isPassive = "True", encoding = "shift_jis", timeZoneIndex = "21", timeOut = "30", logOutput = "True"
        };
        // Changing Setting0 in place leaves it marked as default; KeepChangedDefaults sets it
        // again before Save so the change is written.
        Settings.Default.Setting0.settingName = null;
        Settings.Default.Save();

        Settings reloaded = new Settings();
        SettingLibrary.SettingLibrary p = reloaded.Setting2;
        Assert.Equal(new[] { "lab", "localhost", "2121", "user", "pass", "False", "ENCRYPTION_EXPLICIT", "/tmp/dl", "data", "True", "shift_jis", "21", "30", "True" },
            new[] { p.settingName, p.hostName, p.port, p.name, p.pass, p.isAnonymous, p.encryption, p.localPath, p.hostPath, p.isPassive, p.encoding, p.timeZoneIndex, p.timeOut, p.logOutput });
        Assert.Equal("ftp.remote-service.example", reloaded.Setting0.hostName);
        // The null name comes back as an empty string, while the profile's other fields are kept.
        Assert.Equal("", reloaded.Setting0.settingName);
        Assert.Equal("192.168.0.1", reloaded.Setting1.hostName);

        // Saving an empty profile frees the slot; its name then reads as null or empty.
        Settings.Default.Setting2 = new SettingLibrary.SettingLibrary();
        Settings.Default.Save();
        Assert.True(string.IsNullOrEmpty(new Settings().Setting2.settingName));
    }
}

public class ConnectParamTests
{
    [Fact]
    public void AddressesFromHostPortAndFolder()
    {
        ConnectParam param = new ConnectParam { hostName = "localhost", port = "2121" };
        param.SetCurrentPath();
        Assert.Equal("ftp://localhost:2121", param.currentPath);
        // Leading and trailing slashes of the folder are dropped, and an empty folder gives just
        // the current path.
        param.SetFtpPath("/data/in/");
        Assert.Equal("ftp://localhost:2121/data/in", param.ftpPath);
        param.SetFtpPath("");
        Assert.Equal("ftp://localhost:2121", param.ftpPath);

        param.port = "";
        param.SetCurrentPath();
        // With no port, the address may either omit it or use 21.
        Assert.Contains(param.currentPath, new[] { "ftp://localhost", "ftp://localhost:21" });

        param.port = "x21";
        param.SetCurrentPath();
        // A port that is not a number yields an empty current path, and any ftpPath built from it
        // is empty too.
        Assert.Equal("", param.currentPath);
        param.SetFtpPath("data");
        Assert.Equal("", param.ftpPath);
    }

    [Fact]
    public void EncryptionByNameInAnyCase()
    {
        ConnectParam param = new ConnectParam();
        Assert.False(param.GetIsEncryption());
        // Names are matched in any letter case; a name outside the enum throws ArgumentException.
        param.SetEncryption("encryption_explicit");
        Assert.Equal(ftp_encryption.ENCRYPTION_EXPLICIT, param.encryption);
        Assert.True(param.GetIsEncryption());
        param.SetEncryption("ENCRYPTION_NONE");
        Assert.False(param.GetIsEncryption());
        Assert.Throws<System.ArgumentException>(() => param.SetEncryption("TLS"));
    }
}
