/*
 * Tests FileTrans against a local FtpServer: listing folders, downloading with progress, abort,
 * retries, deletes, disconnect, anonymous login, active mode and explicit TLS. Each test starts a
 * server in a using block, places files under its Root with Put, and builds a client with Client,
 * which calls SetUserPass before SetFtpSetting. The calls return a Result value and, on failure,
 * leave a message in error. Downloads go to a fresh temporary path from LocalFolder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Trans;
using Xunit;

public class FileTransTests
{
    /// <summary>
    /// The defaults give a passive, unencrypted UTF-8 connection with no time offset, a timeout of
    /// 5000 and the de-DE culture; each test overrides only the setting it checks.
    /// </summary>
    private static FileTrans Client(bool encryption = false, bool passive = true, string user = "user", string pass = "pass", double offset = 0, int timeout = 5000)
    {
        FileTrans trans = new FileTrans();
        trans.SetUserPass(user, pass);
        trans.SetFtpSetting(encryption, passive, Encoding.UTF8, offset, timeout, "de-DE");
        return trans;
    }

    /// <summary>
    /// A random folder plus a trailing "new" segment gives each call a path that does not exist
    /// yet, so a successful download shows that TransFile created it.
    /// </summary>
    private static string LocalFolder() => Path.Combine(Path.GetTempPath(), "ftplocal-" + Guid.NewGuid().ToString("N"), "new");

    /// <summary>The listing shows minutes, so the test files get a whole minute, two hours back.</summary>
    private static DateTime Stamp(FtpServer server, params string[] names)
    {
        DateTime now = DateTime.UtcNow;
        // Seconds are dropped and two hours subtracted; for example 14:37:52 UTC becomes 12:37:00,
        // which a listing that shows only minutes still reports exactly.
        DateTime stamp = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0).AddHours(-2);
        foreach (string name in names)
        {
            string path = Path.Combine(server.Root, name);
            // Folders such as data/in are stamped as well, so every listed entry has a known time.
            if (Directory.Exists(path)) Directory.SetLastWriteTimeUtc(path, stamp); else File.SetLastWriteTimeUtc(path, stamp);
        }
        return stamp;
    }

    [Theory]
    [InlineData("")]
    [InlineData("--windows-list")]
    [InlineData("--total")]
    public void ListsHostFolderInUnixAndWindowsStyle(string style)
    {
        // All three cases run the same checks against whichever listing format the server is
        // started with, so the parsed results must match for each style.
        using (FtpServer server = new FtpServer(style))
        {
            server.Put("data/report 1.csv", 1234);
            server.Put("data/日本.txt", 7);
            server.Put("data/in/x.bin", 1);
            DateTime stamp = Stamp(server, "data/report 1.csv", "data/日本.txt", "data/in");
            FileStruct[] files = null;

            Assert.Equal(Result.Result_OK, Client(offset: 9).GetList("data", server.CurrentPath, "data", ref files));

            // Ordinal ordering keeps the expected order independent of culture; the names contain
            // a space and non-ASCII characters to check that whole names survive parsing.
            Assert.Equal(new[] { "in", "report 1.csv", "日本.txt" }, files.Select(f => f.Name).OrderBy(n => n, StringComparer.Ordinal));
            FileStruct report = files.Single(f => f.Name == "report 1.csv");
            Assert.Equal("1234", report.FileSize);
            Assert.False(report.IsDirectory);
            Assert.True(files.Single(f => f.Name == "in").IsDirectory);
            Assert.All(files, f => Assert.Equal("data", f.FtpPath));
            // CreateTime carries the offset: a file stamped 12:37 is expected at 21:37 with offset
            // 9, and Date is that value formatted in the de-DE culture given to SetFtpSetting.
            Assert.Equal(stamp.AddHours(9), report.CreateTime);
            Assert.Equal(report.CreateTime.ToString(new CultureInfo("de-DE")), report.Date);
        }
    }

    [Fact]
    public void ListFailsOnWrongLoginOrClosedPort()
    {
        using (FtpServer server = new FtpServer())
        {
            FileStruct[] files = null;
            FileTrans trans = Client(pass: "wrong");
            // A wrong password gives Result_NG and a non-empty error, and files stays null.
            Assert.Equal(Result.Result_NG, trans.GetList("", server.CurrentPath, "", ref files));
            Assert.NotEqual("", trans.error);
            Assert.Null(files);

            trans = Client();
            // Disposing the server before the call closes its port, so this checks the connection
            // failure path rather than the login one.
            server.Dispose();
            Assert.Equal(Result.Result_NG, trans.GetList("", server.CurrentPath, "", ref files));
            Assert.NotEqual("", trans.error);
        }
    }

    [Fact]
    public void DownloadsIntoNewFolderSkipsExistingAndRefusesEscapingName()
    {
        using (FtpServer server = new FtpServer())
        {
            string source = server.Put("data/big.bin", 2500000);
            string local = LocalFolder();
            List<decimal> progress = new List<decimal>();
            FileTrans trans = Client();

            // progress.Add receives byte counts; more than one call with a last value of 2500000
            // shows that progress is reported during the copy and ends at the full size.
            Assert.Equal(Result.Result_OK, trans.TransFile("data", server.CurrentPath, local, "big.bin", progress.Add));
            Assert.Equal(File.ReadAllBytes(source), File.ReadAllBytes(Path.Combine(local, "big.bin")));
            Assert.True(progress.Count > 1);
            Assert.Equal(2500000m, progress.Last());

            File.WriteAllText(Path.Combine(local, "big.bin"), "kept");
            // A second download over an existing file still returns Result_OK but leaves the local
            // content as it was.
            Assert.Equal(Result.Result_OK, trans.TransFile("data", server.CurrentPath, local, "big.bin"));
            Assert.Equal("kept", File.ReadAllText(Path.Combine(local, "big.bin")));

            // A name that would resolve outside the local folder is refused with an error starting
            // "Invalid file name", and nothing is written to the parent folder.
            Assert.Equal(Result.Result_NG, trans.TransFile("data", server.CurrentPath, local, "../big.bin"));
            Assert.StartsWith("Invalid file name", trans.error);
            Assert.False(File.Exists(Path.Combine(local, "..", "big.bin")));
        }
    }

    [Fact]
    public void AbortEndsDownloadAndRemovesPartialFile()
    {
        using (FtpServer server = new FtpServer())
        {
            server.Put("big.bin", 3000000);
            string local = LocalFolder();
            FileTrans trans = Client();
            // The progress callback sets abortFlg on its first report, so the transfer stops
            // early; the test expects Result_ABORT, no partial file, and abortFlg reset to false
            // afterwards.
            Result result = trans.TransFile("", server.CurrentPath, local, "big.bin", size => trans.abortFlg = true);
            Assert.Equal(Result.Result_ABORT, result);
            Assert.False(File.Exists(Path.Combine(local, "big.bin")));
            Assert.False(trans.abortFlg);
        }
    }

    [Fact]
    public void FailedDownloadGivesUpAfterRetriesWithoutPartialFile()
    {
        // The throttled server makes the 200000-byte file unable to finish within the timeout of
        // 1000 set below.
        using (FtpServer server = new FtpServer("--throttle 1024"))
        {
            server.Put("slow.bin", 200000);
            string local = LocalFolder();
            FileTrans trans = Client(timeout: 1000);

            Assert.Equal(Result.Result_NG, trans.TransFile("", server.CurrentPath, local, "slow.bin"));
            // readFileSize holds a partial count between zero and the full size, and three RETR
            // lines in the server log show that the download is attempted three times before
            // giving up.
            Assert.True(trans.readFileSize > 0 && trans.readFileSize < 200000);
            Assert.False(File.Exists(Path.Combine(local, "slow.bin")));
            Assert.Equal(3, server.Log.Count(l => l.Contains("RETR")));

            // A missing file fails with readFileSize 0 and leaves no empty file behind.
            Assert.Equal(Result.Result_NG, trans.TransFile("", server.CurrentPath, local, "missing.bin"));
            Assert.Equal(0, trans.readFileSize);
            Assert.False(File.Exists(Path.Combine(local, "missing.bin")));
        }
    }

    [Fact]
    public void DeletesFileAndRemovesFolder()
    {
        using (FtpServer server = new FtpServer())
        {
            string file = server.Put("data/old.csv", 10);
            Directory.CreateDirectory(Path.Combine(server.Root, "data", "empty"));
            FileTrans trans = Client();
            long count = 0;

            // DaleteFile reports a count through its callback, 1 for a single file; deleting the
            // same file again returns Result_NG.
            Assert.Equal(Result.Result_OK, trans.DaleteFile("data/old.csv", server.CurrentPath, n => count = n));
            Assert.Equal(1, count);
            Assert.False(File.Exists(file));
            Assert.Equal(Result.Result_NG, trans.DaleteFile("data/old.csv", server.CurrentPath, null));

            // DaleteDirectory accepts null for the callback and removes the empty folder created
            // above.
            Assert.Equal(Result.Result_OK, trans.DaleteDirectory("data/empty", server.CurrentPath, null));
            Assert.False(Directory.Exists(Path.Combine(server.Root, "data", "empty")));
        }
    }

    [Fact]
    public void DisconnectEndsSessionOnlyWithLogin()
    {
        using (FtpServer server = new FtpServer())
        {
            // A FileTrans that never had SetUserPass called must not open a session; the sleep
            // gives the server time to write its log before the check.
            new FileTrans().DisconnectFtp(server.CurrentPath);
            System.Threading.Thread.Sleep(300);
            lock (server.Log) Assert.DoesNotContain(server.Log, l => l.Contains("session opened"));

            Client().DisconnectFtp(server.CurrentPath);
            System.Threading.Thread.Sleep(300);
            lock (server.Log)
            {
                // With credentials set, DisconnectFtp logs in and then closes the session, so both
                // lines must appear in the log.
                Assert.Contains(server.Log, l => l.Contains("USER 'user' logged in"));
                Assert.Contains(server.Log, l => l.Contains("session closed"));
            }
        }
    }

    [Fact]
    public void AnonymousLoginAndActiveMode()
    {
        using (FtpServer server = new FtpServer("--anonymous"))
        {
            server.Put("a.txt", 3);
            FileStruct[] files = null;
            // The user name and the password are both "anonymous" for the server started with
            // --anonymous.
            Assert.Equal(Result.Result_OK, Client(user: "anonymous", pass: "anonymous").GetList("", server.CurrentPath, "", ref files));
            Assert.Equal("a.txt", Assert.Single(files).Name);

            string local = LocalFolder();
            // Setting passive to false selects active mode, and the log check below expects no
            // PASV or EPSV command.
            Assert.Equal(Result.Result_OK, Client(passive: false).TransFile("", server.CurrentPath, local, "a.txt"));
            Assert.Equal(3, new FileInfo(Path.Combine(local, "a.txt")).Length);
            lock (server.Log) Assert.DoesNotContain(server.Log, l => l.Contains("PASV") || l.Contains("EPSV"));
        }
    }

    [Fact]
    public void ExplicitTlsOnlyWithTrustedCertificate()
    {
        // One server uses the certificates in FtpServer.TrustedCerts and the other a fresh random
        // folder, so the second server's certificate is unknown to the client.
        using (FtpServer trusted = new FtpServer("--tls " + FtpServer.TrustedCerts))
        using (FtpServer unknown = new FtpServer("--tls " + Path.Combine(Path.GetTempPath(), "ftp-untrusted-" + Guid.NewGuid().ToString("N"))))
        {
            trusted.Put("secret.txt", 5);
            unknown.Put("secret.txt", 5);
            FileStruct[] files = null;
            Assert.Equal(Result.Result_OK, Client(encryption: true).GetList("", trusted.CurrentPath, "", ref files));
            Assert.Equal("secret.txt", Assert.Single(files).Name);
            string local = LocalFolder();
            Assert.Equal(Result.Result_OK, Client(encryption: true).TransFile("", trusted.CurrentPath, local, "secret.txt"));
            Assert.True(File.Exists(Path.Combine(local, "secret.txt")));

            FileTrans trans = Client(encryption: true);
            files = null;
            // Against the unknown certificate, both listing and download must return Result_NG,
            // and the listing must leave a non-empty error.
            Assert.Equal(Result.Result_NG, trans.GetList("", unknown.CurrentPath, "", ref files));
            Assert.NotEqual("", trans.error);
            Assert.Equal(Result.Result_NG, trans.TransFile("", unknown.CurrentPath, LocalFolder(), "secret.txt"));
        }
    }
}
