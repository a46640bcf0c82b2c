/*
 * Entry point that requires administrator rights before doing anything else. An elevated process
 * loads translations into Translator, runs FormMain with the command-line arguments and appends
 * any escaping exception to Error.txt. A process without those rights offers to relaunch itself
 * through the runas verb and then ends. In both cases Main returns the static ErrorCode as the
 * process exit code.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Security.Principal;
using System.Text;
using System.Net.Sockets;

namespace FMReaderRO
{
    static class Program
    {
        #region ExitCodes
        /// <summary>
        /// Defines elements of the ExitCode.
        /// </summary>
        public enum ExitCode
        {
            /// <summary>
            /// Execution completed successfully with no errors.
            /// </summary>
            Success = 0,

            /// <summary>
            /// Device is not fiscalized.
            /// </summary>
            DeviceNotFiscalized = 1,

            /// <summary>
            /// Command is illegal or the certificate is missing.
            /// </summary>
            CommandIllegalOrCertMissing = 2,

            /// <summary>
            /// Device is missing.
            /// </summary>
            DeviceMissing = 3,

            /// <summary>
            /// Invalid range of Z reports.
            /// </summary>
            InvalidZreportRange = 4,

            /// <summary>
            /// The application has completed its execution due to an unknown error.
            /// </summary>
            UnknownError = 99,
        }
        #endregion

        /// <summary>
        /// Main returns this value. Nothing in this file assigns it, so it stays 99 (UnknownError)
        /// unless other code sets it before Main returns.
        /// </summary>
        public static ExitCode ErrorCode = ExitCode.UnknownError;

        public static string NewLine = "\r\n";
        
        /// <summary>
        /// Windows code page 1250, exposed for callers that need that single-byte encoding.
        /// </summary>
        public static System.Text.Encoding Windows1250Encoding = System.Text.Encoding.GetEncoding(1250);

        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (IsAdministrator())
            {
                try
                {
                    // Translations are loaded in this order, all before FormMain is constructed:
                    // the ro.txt file, then the built-in RomanianLabels table, then
                    // to_translate.txt.
                    Translator.LoadTranslationFile("ro.txt", Encoding.UTF8);
                    Translator.LoadTranslation(RomanianLabels.Translation);
                    Translator.LoadToTranslateFile("to_translate.txt", Encoding.UTF8);
                    Form frm = new FormMain(args);

                    // Application.Run blocks until the main form closes.
                    Application.Run(frm);
                }
                catch (Exception ex)
                {
                    string method = ex.TargetSite == null ? "" : ex.TargetSite.Name;
                    // The log path is relative, so the file lands in the current working
                    // directory. Each entry records a timestamp, the throwing method's name, the
                    // message and the inner exception's text.
                    File.AppendAllText("Error.txt", DateTime.Now.ToString("dd.MM.yyyy HH.mm.ss") + NewLine + method + NewLine + ex.Message + NewLine + (ex.InnerException != null ? ex.InnerException.ToString() : "") + NewLine);
                }
            }
            else
            {
                string caption = "Warning";
                string messageBoxText = ("You must run the program as administrator.\r\nDo you want to restart and run as administrator?");
                if (MessageBox.Show(messageBoxText, caption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    // The relaunch target is the entry assembly's file name in the executable's
                    // directory.
                    string executableLocation = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), System.IO.Path.GetFileName(System.Reflection.Assembly.GetEntryAssembly().Location));
                    var exe = executableLocation;
                    // This string reaches the new instance as its args, which that instance passes
                    // on to FormMain.
                    var args2 = "/user:Administrator";

                    var proc = new Process();
                    var procStartInfo = new ProcessStartInfo(exe, args2);

                    // The runas verb asks Windows to start the process elevated, which shows the
                    // UAC prompt.
                    procStartInfo.Verb = "runas";

                    proc.StartInfo = procStartInfo;
                    // Declining the elevation prompt makes Start throw; the instance then just exits.
                    try { proc.Start(); } catch (System.ComponentModel.Win32Exception) { }
                }
                else
                {
                    // No message loop is running yet, so Main simply falls through and returns the
                    // exit code.
                    Application.Exit();
                }
            }
            return (int)ErrorCode;
        }

        public static bool IsAdministrator()
        {
            return (new WindowsPrincipal(WindowsIdentity.GetCurrent())).IsInRole(WindowsBuiltInRole.Administrator);
        }
    }
}
