/*
 * Starts the Windows Forms client and holds the static state the rest of the client shares: the
 * logger, a shared lock object, the main window, two resource managers and the recent-files list.
 * Main hooks a crash dialog when no debugger is attached, forces the en-US culture, picks the
 * branding resources, reads the recent-file list from the current user's registry and opens the
 * main window with a file to load. LoadBrandingResources must run before GetLastOpenfiles, because
 * the registry path is read through _ResManager. The remaining helpers turn firmware state, serial
 * ports and hardware ids into text for the UI.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GalroRa.Wipom;
using Constants = GalroRa.Wipom.Constants;
using Microsoft.Win32;
using GalroRa.WinMLib.Comparers;
using GalroRa.WipomClient.Forms;
using GalroRa.WipomClient.Helpers;

namespace GalroRa.WipomClient
{
    static class Program
    {
        private static Logger _Logger;
        private static object _DeviceLock;
        private static FormMain _MainWindow;
        private static ResourceManager _ResManager;
        private static ResourceManager _LocalResManager;

        public static List<string> RecentFiles;

        [STAThread]
        static void Main(string[] args)
        {
            // With ThrowException mode, UI-thread exceptions skip Application.ThreadException and
            // reach the AppDomain handler, so the dialog appears; the process still ends once that
            // handler returns.
            if (!Debugger.IsAttached)
            {
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(OnUnhandledException);
            }

            _Logger = new Logger();
            _DeviceLock = new object();

            // Only this thread is switched to en-US, so formatting and resource lookups on the UI
            // thread ignore the operating system locale.
            System.Globalization.CultureInfo ci;
            ci = new System.Globalization.CultureInfo("en-us");
            System.Threading.Thread.CurrentThread.CurrentCulture = ci;
            System.Threading.Thread.CurrentThread.CurrentUICulture = ci;

            // Must come first: GetLastOpenfiles and the crash dialog both read strings through
            // _ResManager, which stays null until this call.
            LoadBrandingResources();

            GetLastOpenfiles();

            // A command-line argument wins over history; with no argument and a stored list "a|b",
            // the window opens "a".
            string PassedFile = null;
            if (args.Length != 0)
            {
                PassedFile = args[0];
            }
            else if (RecentFiles != null && RecentFiles.Count > 0)
            {
                PassedFile = RecentFiles[0];
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            _MainWindow = new FormMain() { PassedFile = PassedFile };
            Application.Run(_MainWindow);
        }

        /// <summary>
        /// Fills RecentFiles from the pipe-separated "LastOpenfile" value, creating the key if it
        /// is absent; when the branding has no RegistryPath it returns early and leaves RecentFiles
        /// null, which Main checks.
        /// </summary>
        private static void GetLastOpenfiles()
        {
            string val = "";

            string regPath = _ResManager.GetString("RegistryPath");
            if (regPath == null)
                return;

            RegistryKey softwareKey = Registry.CurrentUser;
            RegistryKey programKey = softwareKey.OpenSubKey(regPath);
            if (programKey == null)
            {
                programKey = softwareKey.CreateSubKey(regPath);
            }
            else
            {
                // Scanning the value names first avoids calling ToString on the null that GetValue
                // returns for a missing value.
                foreach (string vn in programKey.GetValueNames())
                {
                    if (vn == "LastOpenfile")
                    {
                        val = programKey.GetValue("LastOpenfile").ToString();
                    }
                }
            }

            programKey.Close();

            // An empty or missing value splits into one empty string, so "" becomes [""] and then
            // []; Remove drops only the first empty entry, so "a||b" becomes ["a","b"].
            RecentFiles = val.Split('|').ToList();
            RecentFiles.Remove("");

            // The ten-entry cap is applied only here at load; SaveLastOpenfile inserts without
            // trimming.
            if (RecentFiles.Count > 10)
            {
                RecentFiles.RemoveRange(10, RecentFiles.Count - 10);
            }
        }

        /// <summary>
        /// Moves the path to the front of RecentFiles and writes the whole list back, e.g. [b,a]
        /// with "a" becomes [a,b] and "a|b". Matching is exact string equality. If the registry key
        /// cannot be opened for writing, neither the registry nor the in-memory list changes.
        /// </summary>
        public static void SaveLastOpenfile(string ProjectPath)
        {
            if (string.IsNullOrEmpty(ProjectPath))
                return;

            string regpath = _ResManager.GetString("RegistryPath");

            RegistryKey RegistryKey = Registry.CurrentUser.OpenSubKey(regpath, true);

            if (RegistryKey != null)
            {
                // delete if there is, move item on top if last files already contains this file 
                if (RecentFiles.Contains(ProjectPath))
                    RecentFiles.Remove(ProjectPath);

                // insert the path
                RecentFiles.Insert(0, ProjectPath);
                RegistryKey.SetValue("LastOpenfile", string.Join("|", RecentFiles));

                RegistryKey.Close();
            }
        }

        /// <summary>
        /// Shows the message and stack trace of the exception object, titled with the branding's
        /// "Title" string.
        /// </summary>
        private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = (Exception)e.ExceptionObject;

            MessageBox.Show("The application performed operation which caused an unexpected error." +
                "\nApplication doesn't know how to precess this error because of this you see that window." +
                "\n\nError Description: " + ex.Message +
                "\n\nException Source: \n\n" + ex.StackTrace +
                "\n\nRestart application and try repeat your last action.", ResManager.GetString("Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Read-only accessors for the state Main creates; all are null before Main has run.
        /// </summary>
        public static Logger Log { get { return _Logger; } }
        public static FormMain MainWindow { get { return _MainWindow; } }
        public static object DeviceLock { get { return _DeviceLock; } }

        /// <summary>
        /// Gets the message based on firmware revision.
        /// </summary>
        /// <param name="wrtuDevice">The wrtu device.</param>
        internal static string GetMessageBasedOnFirmwareRevision(WipomDevice wrtuDevice)
        {
            string firmwaremessage = "";
            if (wrtuDevice.IsNewerFirmware())
            {
                firmwaremessage = "Device has newer firmware. Please upgrade " + ResManager.GetString("Title") + " software to the latest.";
            }
            else
            {
                firmwaremessage = "Device has older firmware rev. " + wrtuDevice.FirmwareVersion + ".\nPlease upgrade the firmware to the latest (2.17 or higher).";
            }

            return firmwaremessage;
        }

        /// <summary>
        /// Detects the comm ports.
        /// </summary>
        /// <param name="onlyCompitable">if set to <c>true</c> [only compitable].</param>
        internal static string[] DetectCommPorts
            (
            bool onlyCompitable
            )
        {
            string[] ports = null;
            if (!onlyCompitable)
            {
                ports = SerialPort.GetPortNames();
            }
            else
            {
                // The default scope is root\CIMV2; Mono's scope-and-query constructor throws NotImplementedException.
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher
                    ("SELECT * FROM Win32_PnPEntity"))
                {
                    List<string> _ports = new List<string>();

                    foreach (var queryObj in PnPEntitySearch.Get(searcher))
                    {
                        if (queryObj["Caption"] != null)
                        {
                            string caption = queryObj["Caption"].ToString();

                            if (caption.Contains("STMicroelectronics Virtual COM Port"))
                            {
                                // For "STMicroelectronics Virtual COM Port (COM7)", in_b points at
                                // "(" and in_e at ")", so the substring between them is "COM7".
                                int in_b = caption.IndexOf("(COM");
                                int in_e = caption.IndexOf(")");
                                // Skips captions with no "(COM", no ")", or a ")" that is not
                                // after "(", where the computed length would be zero or negative.
                                if (in_b >= 0 && in_e >= 0 && in_e - in_b - 1 > 0)
                                {
                                    _ports.Add(caption.Substring(in_b + 1, in_e - in_b - 1));
                                }
                            }
                        }
                    }
                    ports = _ports.ToArray();
                }
            }
            NumericComparer NumericComparer = new NumericComparer();
            Array.Sort(ports, NumericComparer);

            return ports;
        }

        #region resources initialisation
        /// <summary>
        /// Looks in the executable's folder for "WipomClient.*.dll" and takes the first file
        /// GetFiles returns as the branding assembly. If none is found or it fails to load,
        /// _ResManager uses the built-in resources. _LocalResManager always uses the built-in
        /// resources. A missing resource set surfaces only later, when GetString is first called.
        /// </summary>
        private static void LoadBrandingResources()
        {
            string[] dllNames = Directory.GetFiles(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "WipomClient.*.dll");

            _LocalResManager = new ResourceManager("GalroRa.WipomClient.Properties.Resources", Assembly.GetExecutingAssembly());

            if (dllNames.Length == 0)
            {
                _ResManager = new ResourceManager("GalroRa.WipomClient.Properties.Resources", Assembly.GetExecutingAssembly());
            }
            else
            {
                try
                {
                    Assembly buildingResource = Assembly.LoadFile(dllNames[0]);
                    _ResManager = new ResourceManager("GalroRa.WipomClient.Branding.Properties.Resources", buildingResource);
                }
                catch
                {
                    _ResManager = new ResourceManager("GalroRa.WipomClient.Properties.Resources", Assembly.GetExecutingAssembly());
                }

            }

        }

        public static ResourceManager ResManager
        {
            get
            {
                return _ResManager;
            }
        }

        public static ResourceManager LocalResManager
        {
            get
            {
                return _LocalResManager;
            }
        }
        #endregion

        /// <summary>
        /// Some ids have fixed names, while others can be renamed by a branding string and fall
        /// back to the literal when GetString returns null; any id not listed yields "UNKNOWN".
        /// </summary>
        public static string GetHardwareTypeText(Constants.HardwareId _HardwareId)
        {
            String typeName = "UNKNOWN";
            switch (_HardwareId)
            {
                case Constants.HardwareId.FX30:
                    typeName = "WiPOM Cloudgate";
                    break;
                case Constants.HardwareId.Companion:
                    typeName = "WiPOM Companion";
                    break;
                case Constants.HardwareId.MCAM_CG:
                    typeName = ResManager.GetString("CG9101nanoWiPOM") ?? "CG9101-nanoWiPOM";
                    break;
                case Constants.HardwareId.MCAM_M3:
                    typeName = ResManager.GetString("nanoWiPOM") ?? "nanoWiPOM";
                    break;
                case Constants.HardwareId.ModGate:
                    typeName = ResManager.GetString("ModGate") ?? "ModGate";
                    break;
                case Constants.HardwareId.ModGateLowPower:
                    typeName = ResManager.GetString("ModGateLP") ?? "ModGate Low Power";
                    break;
                case Constants.HardwareId.Metrio:
                    typeName = "METRIO";
                    break;
                case Constants.HardwareId.MCAM_M7:
                    typeName = "nanoWiPOM M7";
                    break;
            }
            return typeName;
        }
    }
}
