/*
 * Starts stubs/ftpserver.py under python3 with a fresh temporary root and reads the port it chose
 * from its first output line. Its error output is collected into Log. Put writes files of random
 * bytes under the root. Dispose stops the process and deletes the root. When options name
 * TrustedCerts for TLS, a second output line is read and the test CA is added to the user's
 * certificate store.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

/// <summary>
/// Starts stubs/ftpserver.py (pyftpdlib) on a free port for one test and stops it on Dispose.
/// </summary>
public sealed class FtpServer : IDisposable
{
    /// <summary>
    /// Found once, by walking up from the test's base directory until a stubs folder holding
    /// ftpserver.py is found.
    /// </summary>
    public static readonly string Stubs = FindStubs();
    /// <summary>Kept across runs, so the user's Mono store holds one test CA only.</summary>
    public static readonly string TrustedCerts = Path.Combine(Path.GetTempPath(), "ftp-stand-in-test-ca");

    /// <summary>
    /// Each instance gets its own root under the temp folder, named with a new GUID, so tests never
    /// share files.
    /// </summary>
    public readonly string Root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ftproot-" + Guid.NewGuid().ToString("N"))).FullName;
    public readonly List<string> Log = new List<string>();
    public int Port;
    public string CurrentPath => "ftp://localhost:" + Port;
    private readonly Process process;

    public FtpServer(string options = "")
    {
        // --port 0 lets the system pick a free port, which the script then prints.
        process = Process.Start(new ProcessStartInfo("/usr/bin/python3", $"\"{Path.Combine(Stubs, "ftpserver.py")}\" --root \"{Root}\" --port 0 {options}")
        {
            UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true,
        });
        // ErrorDataReceived runs on another thread, so Log is locked while lines are added.
        process.ErrorDataReceived += (s, e) => { lock (Log) { if (e.Data != null) Log.Add(e.Data); } };
        process.BeginErrorReadLine();
        string line = process.StandardOutput.ReadLine() ?? throw new Exception("ftpserver.py did not start");
        // The first output line has five characters before the port number.
        Port = int.Parse(line.Substring(5));
        if (options.Contains("--tls " + TrustedCerts))
        {
            process.StandardOutput.ReadLine();
            Process.Start(new ProcessStartInfo("cert-sync", $"--quiet --user \"{Path.Combine(TrustedCerts, "ca.pem")}\"") { UseShellExecute = false }).WaitForExit();
        }
    }

    public string Put(string name, int size)
    {
        string path = Path.Combine(Root, name);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        byte[] data = new byte[size];
        // Seeding with the size gives the same bytes for the same size on every run.
        new Random(size).NextBytes(data);
        File.WriteAllBytes(path, data);
        return path;
    }

    public void Dispose()
    {
        if (!process.HasExited) process.Kill();
        // The process has fully ended before its root folder is deleted.
        process.WaitForExit();
        if (Directory.Exists(Root)) Directory.Delete(Root, true);
    }

    private static string FindStubs()
    {
        for (DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
        {
            if (File.Exists(Path.Combine(d.FullName, "stubs", "ftpserver.py"))) return Path.Combine(d.FullName, "stubs");
        }
        throw new DirectoryNotFoundException("stubs/ftpserver.py");
    }
}
