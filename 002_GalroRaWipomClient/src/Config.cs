/*
 * Holds the client's settings and moves them between memory and an XML file. Load builds an
 * instance with the property defaults and sets the file path from the localized title. If the file
 * exists, Load then replaces each setting whose element is present. SaveConfig writes every
 * setting back to that same path. The admin password is kept only as a Base64 SHA-256 hash, which
 * IsAdminPasswordCorrect checks through GetStringHash and CompareHash. IsAdminMode lives only in
 * memory.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;
using GalroRa.WipomClient.Helpers;

namespace GalroRa.WipomClient
{
    /// <summary>
    /// Client settings, kept in an XML file in the user's application data folder
    /// (&lt;ApplicationData&gt;\&lt;Title&gt;\Config.xml). A missing file or element gives the default.
    /// Admin mode is not stored: each start is in user mode.
    /// </summary>
    public class Config
    {
        public static readonly Color GoodStateBackColor = Color.PaleGreen;
        public static readonly Color BadStateBackColor = Color.LightSalmon;

        /// <summary>
        /// Log records dated before this year were written before the device clock was set.
        /// </summary>
        public const int FirstValidYear = 2010;

        /// <summary>
        /// This is set only by Load, so SaveConfig needs an instance obtained from Load; a Config
        /// made with new has no path to write to.
        /// </summary>
        private string _FilePath;

        public string Title { get; private set; }
        /// <summary>
        /// Load never reads this and SaveConfig never writes it, so every loaded instance starts
        /// with it false.
        /// </summary>
        public bool IsAdminMode { get; set; }

        /// <summary>
        /// Base64 of GetStringHash(password, ""). Empty: no admin password is set, and no password
        /// is accepted.
        /// </summary>
        public string AdminPassword { get; set; } = "";

        public string ActualConnectName { get; set; } = "";
        public string ComPortName { get; set; } = "";
        public string IPAddress { get; set; } = "";
        public List<ConnectionItem> IPAddressList { get; set; } = new List<ConnectionItem>();
        /// <summary>
        /// ConnectionWizardWindow.ConnType as int.
        /// </summary>
        public int ConnectionType { get; set; }

        /// <summary>
        /// These are the defaults for six, five and five columns. A stored list replaces the whole
        /// default, so its count is whatever was saved.
        /// </summary>
        public List<int> DataTableColumnsWidth { get; set; } = new List<int> { 60, 140, 160, 100, 120, 80 };
        public List<int> AlarmsTableColumnsWidth { get; set; } = new List<int> { 60, 140, 160, 120, 100 };
        public List<int> EventsTableColumnsWidth { get; set; } = new List<int> { 60, 140, 140, 260, 100 };

        public bool SoftwareUpdateEnabled { get; set; }
        public bool FirmwareUpdateEnabled { get; set; }
        /// <summary>
        /// Address where published versions are checked.
        /// </summary>
        public string SoftwareUpdateUrl { get; set; } = "";

        /// <summary>
        /// Seconds (FormOptions shows whole minutes, 1 to 10).
        /// </summary>
        public int TCPSessionLimit { get; set; } = 300;
        /// <summary>
        /// The connection wizard passes TCPConnectTimeout and TCPReadTimeout (the latter twice) to
        /// WipomDevice.InitWithTCPAddr, and SerialReadTimeout to InitWithPortName.
        /// </summary>
        public int TCPConnectTimeout { get; set; } = 30000;
        public int TCPReadTimeout { get; set; } = 30000;
        public int SerialReadTimeout { get; set; } = 5000;

        public static Config Load()
        {
            Config cfg = new Config();
            // Title comes from the resources and names the settings folder, so Load needs
            // Program.ResManager to be ready.
            cfg.Title = Program.ResManager.GetString("Title");
            cfg._FilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), cfg.Title, "Config.xml");
            // With no file, every setting keeps its initializer value.
            if (!File.Exists(cfg._FilePath))
            {
                return cfg;
            }

            XElement root = XDocument.Load(cfg._FilePath).Root;
            cfg.AdminPassword = GetValue(root, "AdminPassword", cfg.AdminPassword);
            cfg.ActualConnectName = GetValue(root, "ActualConnectName", cfg.ActualConnectName);
            cfg.ComPortName = GetValue(root, "ComPortName", cfg.ComPortName);
            cfg.IPAddress = GetValue(root, "IPAddress", cfg.IPAddress);
            // Numbers and flags go through their string form so that one GetValue serves every
            // setting. If an element is present but its text is not a valid int or bool, Parse
            // throws FormatException and Load fails.
            cfg.ConnectionType = int.Parse(GetValue(root, "ConnectionType", cfg.ConnectionType.ToString()));
            XElement list = root.Element("IPAddressList");
            if (list != null)
            {
                // A present list replaces the default, even when it holds no Item elements.
                cfg.IPAddressList = list.Elements("Item").Select(e => new ConnectionItem(e)).ToList();
            }
            cfg.DataTableColumnsWidth = GetIntList(root, "DataTableColumnsWidth", cfg.DataTableColumnsWidth);
            cfg.AlarmsTableColumnsWidth = GetIntList(root, "AlarmsTableColumnsWidth", cfg.AlarmsTableColumnsWidth);
            cfg.EventsTableColumnsWidth = GetIntList(root, "EventsTableColumnsWidth", cfg.EventsTableColumnsWidth);
            // SaveConfig writes bools as XML "true" or "false", and bool.Parse accepts them
            // regardless of case.
            cfg.SoftwareUpdateEnabled = bool.Parse(GetValue(root, "SoftwareUpdateEnabled", cfg.SoftwareUpdateEnabled.ToString()));
            cfg.FirmwareUpdateEnabled = bool.Parse(GetValue(root, "FirmwareUpdateEnabled", cfg.FirmwareUpdateEnabled.ToString()));
            cfg.SoftwareUpdateUrl = GetValue(root, "SoftwareUpdateUrl", cfg.SoftwareUpdateUrl);
            cfg.TCPSessionLimit = int.Parse(GetValue(root, "TCPSessionLimit", cfg.TCPSessionLimit.ToString()));
            cfg.TCPConnectTimeout = int.Parse(GetValue(root, "TCPConnectTimeout", cfg.TCPConnectTimeout.ToString()));
            cfg.TCPReadTimeout = int.Parse(GetValue(root, "TCPReadTimeout", cfg.TCPReadTimeout.ToString()));
            cfg.SerialReadTimeout = int.Parse(GetValue(root, "SerialReadTimeout", cfg.SerialReadTimeout.ToString()));
            return cfg;
        }

        public void SaveConfig()
        {
            XElement root = new XElement("Config",
                new XElement("AdminPassword", AdminPassword),
                new XElement("ActualConnectName", ActualConnectName),
                new XElement("ComPortName", ComPortName),
                new XElement("IPAddress", IPAddress),
                new XElement("ConnectionType", ConnectionType),
                new XElement("IPAddressList", IPAddressList.Select(i => new XElement("Item",
                    new XElement("Name", i.Name),
                    new XElement("DeviceName", i.DeviceName),
                    new XElement("DeviceID", i.DeviceID)))),
                new XElement("DataTableColumnsWidth", string.Join(",", DataTableColumnsWidth)),
                new XElement("AlarmsTableColumnsWidth", string.Join(",", AlarmsTableColumnsWidth)),
                new XElement("EventsTableColumnsWidth", string.Join(",", EventsTableColumnsWidth)),
                new XElement("SoftwareUpdateEnabled", SoftwareUpdateEnabled),
                new XElement("FirmwareUpdateEnabled", FirmwareUpdateEnabled),
                new XElement("SoftwareUpdateUrl", SoftwareUpdateUrl),
                new XElement("TCPSessionLimit", TCPSessionLimit),
                new XElement("TCPConnectTimeout", TCPConnectTimeout),
                new XElement("TCPReadTimeout", TCPReadTimeout),
                new XElement("SerialReadTimeout", SerialReadTimeout));

            // The folder is created on the first save; root.Save then overwrites any existing
            // file.
            Directory.CreateDirectory(Path.GetDirectoryName(_FilePath));
            root.Save(_FilePath);
        }

        public bool IsAdminPasswordCorrect(string password)
        {
            // With no stored hash, every password is rejected, even an empty one.
            if (string.IsNullOrEmpty(AdminPassword))
            {
                return false;
            }
            // The input is hashed with an empty salt to match how AdminPassword is stored. A null
            // password hashes like "" because salt + null is "". A stored value that is not valid
            // Base64 makes FromBase64String throw.
            return CompareHash(GetStringHash(password, ""), Convert.FromBase64String(AdminPassword));
        }

        public void SetUserMode()
        {
            IsAdminMode = false;
        }

        /// <summary>
        /// SHA-256 of the UTF-8 bytes of salt + text.
        /// </summary>
        public static byte[] GetStringHash(string text, string salt)
        {
            using (SHA256 sha256 = SHA256.Create())
            {
                // The salt is prefixed: GetStringHash("pw", "ab") hashes the bytes of "abpw",
                // which is the same as GetStringHash("bpw", "a").
                return sha256.ComputeHash(Encoding.UTF8.GetBytes(salt + text));
            }
        }

        public static bool CompareHash(byte[] hash1, byte[] hash2)
        {
            // If either array is null, the result is no match. Otherwise the arrays must have
            // equal length and equal bytes.
            if (hash1 == null || hash2 == null)
            {
                return false;
            }
            return hash1.SequenceEqual(hash2);
        }

        private static string GetValue(XElement root, string name, string defaultValue)
        {
            XElement element = root.Element(name);
            // A present but empty element yields "", not the default.
            return element == null ? defaultValue : element.Value;
        }

        private static List<int> GetIntList(XElement root, string name, List<int> defaultValue)
        {
            XElement element = root.Element(name);
            if (element == null)
            {
                return defaultValue;
            }
            // Empty entries are dropped, so "60,,140" gives [60, 140], and an empty element gives
            // an empty list rather than the default. Any entry that is not a number throws
            // FormatException.
            return element.Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
        }
    }
}
