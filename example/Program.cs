/*
 * Runs the connection dialog in the language named by the first argument, or English when there is
 * none. After OK, it stores the confirmed values as the last-used settings and drives a FileTrans
 * with them: log in, list the host folder, download each plain file into the PC folder, then
 * disconnect. The ConnectForm calls run in order: language first, then SetDefaultToConnectParam
 * and Init, then the dialog. Exit code 0 means cancelled or finished, and 1 means the listing
 * failed.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Connect;
using Trans;

namespace Example
{
    /// <summary>
    /// Plays the host program's part: opens the host-settings dialog in the language named on the
    /// command line, then lists the profile's host folder and downloads its files into the PC folder.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            ConnectForm form = new ConnectForm();
            // Enum.Parse is called with ignoreCase true, so "german" matches GERMAN; a name
            // outside the enum throws ArgumentException before any dialog opens.
            form.connectParam.langCode = args.Length > 0 ? (language_code)Enum.Parse(typeof(language_code), args[0], true) : language_code.ENGLISH;
            form.SetDefaultToConnectParam();
            form.Init();
            if (form.ShowDialog() != DialogResult.OK)
            {
                Console.WriteLine("Cancelled.");
                return 0;
            }
            // Settings are written back only on OK; ExampleTests then finds the entered profile
            // name in LastSettings.
            form.SetConnectParamToDefault();

            ConnectParam param = form.connectParam;
            FileTrans trans = new FileTrans();
            trans.SetUserPass(param.userName, param.pass);
            // Timeout is kept in seconds and multiplied by 1000, so 30 becomes 30000; the
            // time-zone offset is looked up in the TimeZone table by the saved index, where index
            // 0 gives -12.
            trans.SetFtpSetting(param.GetIsEncryption(), param.isPassive, Encoding.GetEncoding(param.encoding),
                param.TimeZone[param.timeZoneIndex], (int)param.timeOut * 1000, CultureInfo.CurrentCulture.Name);
            FileStruct[] files = new FileStruct[0];
            Result result = trans.GetList(param.hostPath, param.currentPath, param.hostPath, ref files);
            Console.WriteLine("List of " + param.ftpPath + ": " + result + " " + trans.error);
            // A failed listing stops the run before any download is tried, with the error text
            // already printed.
            if (result != Result.Result_OK)
            {
                return 1;
            }
            foreach (FileStruct file in files)
            {
                Console.WriteLine("  " + file.Name + "\t" + file.Date + "\t" + (file.IsDirectory ? "<folder>" : file.FileSize));
            }
            // Only plain entries of this one listing are fetched, so a subfolder is printed as
            // <folder> but its files stay on the host.
            foreach (FileStruct file in files.Where(f => !f.IsDirectory))
            {
                result = trans.TransFile(param.hostPath, param.currentPath, param.localPath, file.Name);
                Console.WriteLine("Download " + file.Name + " to " + param.localPath + ": " + result + " " + trans.error);
            }
            trans.DisconnectFtp(param.currentPath);
            return 0;
        }
    }
}
