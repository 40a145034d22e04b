/*
 * Holds one FTP connection profile: server, credentials, transfer options, folders and display
 * settings. SetCurrentPath turns hostName and port into a base ftp URL in currentPath. SetFtpPath
 * appends a server folder to that base to form ftpPath, so SetCurrentPath must run first whenever
 * host or port changes. Both methods signal failure by leaving an empty string rather than
 * throwing.
 */
using System;

namespace Connect
{
    public class ConnectParam
    {
        /// <summary>Anonymous（true） / Login（false）</summary>
        public bool isAnonymous { get; set; }
        /// <summary>ftp_encryption Explicit（true） / None（false）</summary>
        public ftp_encryption encryption { get; set; }

        public language_code langCode { get; set; }

        public bool isPassive { get; set; }
        public bool logOutput { get; set; }
        /// <summary>
        /// Holds 25 whole-hour offsets from -12 to 12; the default timeZoneIndex of 12 selects
        /// offset 0.
        /// </summary>
        public double[] TimeZone = new double[] { -12, -11, -10, -9, -8, -7, -6, -5, -4, -3, -2, -1, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 };

        public bool GetIsEncryption()
        {
            // Any enum value other than ENCRYPTION_NONE counts as encrypted, including values
            // not declared in ftp_encryption.
            if (encryption == ftp_encryption.ENCRYPTION_NONE)
            {
                return false;
            }
            return true;
        }

        public void SetEncryption(string str)
        {
            // The parse ignores case and also accepts a numeric string such as "1"; an unknown
            // name throws, and nothing here catches it.
            encryption = (ftp_encryption)Enum.Parse(typeof(ftp_encryption), str, true);
        }
        public void SetCurrentPath()
        {
            try
            {
                UriBuilder builder = null;
                // An empty port falls back to defaultPort (21); a non-numeric port makes int.Parse
                // throw, which the catch turns into an empty currentPath.
                if (port == "")
                {
                    builder = new UriBuilder("ftp", hostName, defaultPort);
                }
                else
                {
                    builder = new UriBuilder("ftp", hostName, int.Parse(port));
                }
                currentPath = builder.ToString();
                // The built URL ends in the root path "/", and cutting at the last slash drops it
                // so that SetFtpPath can append its own path.
                currentPath = currentPath.Substring(0, currentPath.LastIndexOf("/"));
            }
            catch (Exception)
            {
                currentPath = "";
            }
        }
        public void SetFtpPath(string host)
        {
            try
            {
                UriBuilder builder = new UriBuilder(currentPath);
                // Example: a host of "/data/" becomes "data/", the path becomes "/data/", and the
                // trailing slash is cut below, so ftpPath ends in "/data".
                if (host != "" && host.IndexOf("/") == 0)
                {
                    host = host.Substring(1);
                }
                builder.Path = builder.Path + host;
                ftpPath = builder.ToString();
                // Only one trailing slash is removed.
                if (ftpPath.LastIndexOf("/") + 1 == ftpPath.Length)
                {
                    ftpPath = ftpPath.Substring(0, ftpPath.LastIndexOf("/"));
                }
            }
            catch (Exception)
            {
                ftpPath = "";
            }
        }

        public string settingName { get; set; } = "";
        public string hostName { get; set; } = "192.168.0.1";
        public string port { get; set; } = "21";
        public string userName { get; set; } = "";
        public string pass { get; set; } = "";
        public string ftpPath { get; set; } = "";
        public string currentPath { get; set; } = "";
        /// <summary>
        /// The Personal folder plus a subfolder ending in a backslash, so a file name can be
        /// appended directly.
        /// </summary>
        public string localPath { get; set; } = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\Graphtec\DownloadApp\";
        public string hostPath { get; set; } = "";
        public string encoding { get; set; } = "";
        public int timeZoneIndex { get; set; } = 12;
        public decimal timeOut { get; set; } = 10;

        /// <summary>
        /// Read only by SetCurrentPath, and only when port is empty.
        /// </summary>
        private readonly int defaultPort = 21;
    }
}
