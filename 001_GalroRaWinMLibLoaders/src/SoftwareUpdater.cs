using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace GalroRa.WinMLib.SoftwareUpdater
{
    /// <summary>
    /// Checks for a newer release by fetching a small version file with HTTP GET from UpdateUrl.
    /// The version file (XML, UTF-8):
    /// <code>
    /// &lt;Update Version="4.6.0.0" Url="http://server/WipomClientSetup-4.6.0.exe"&gt;
    ///   &lt;Firmware Hardware="MCAM_M7" Version="4.58" Url="http://server/MCAM_M7-4.58.hex" /&gt;
    /// &lt;/Update&gt;
    /// </code>
    /// Version/Url of the root name the latest software release and where to download it; the
    /// optional Firmware elements name the latest firmware per hardware (HardwareId name).
    /// BeginCheckForUpdate/EndCheckForUpdate follow the usual asynchronous pattern: the callback
    /// runs on a worker thread and calls EndCheckForUpdate, which throws what the check threw.
    /// </summary>
    public class SoftwareUpdater
    {
        private const int RequestTimeout = 15000;
        private readonly Version _CurrentVersion;

        public string UpdateUrl { get; set; }

        public SoftwareUpdater(string updateUrl, Version currentVersion)
        {
            UpdateUrl = updateUrl;
            _CurrentVersion = currentVersion;
        }

        public IAsyncResult BeginCheckForUpdate(AsyncCallback callback, object state)
        {
            Task<UpdateInfo> task = Task.Factory.StartNew(s => CheckForUpdate(), state);
            if (callback != null)
            {
                task.ContinueWith(t => callback(t));
            }
            return task;
        }

        public UpdateInfo EndCheckForUpdate(IAsyncResult asyncResult)
        {
            return ((Task<UpdateInfo>)asyncResult).GetAwaiter().GetResult();
        }

        private UpdateInfo CheckForUpdate()
        {
            if (string.IsNullOrEmpty(UpdateUrl))
            {
                throw new InvalidOperationException("The software update address is not set.");
            }

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(UpdateUrl);
            request.Timeout = RequestTimeout;
            XElement root;
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                root = XElement.Parse(reader.ReadToEnd());
            }

            UpdateInfo info = new UpdateInfo
            {
                CurrentVersion = _CurrentVersion,
                LatestVersion = new Version((string)root.Attribute("Version")),
                DownloadUrl = (string)root.Attribute("Url"),
                Firmware = new List<FirmwareUpdateInfo>()
            };
            foreach (XElement fw in root.Elements("Firmware"))
            {
                info.Firmware.Add(new FirmwareUpdateInfo
                {
                    Hardware = (string)fw.Attribute("Hardware"),
                    Version = (string)fw.Attribute("Version"),
                    Url = (string)fw.Attribute("Url")
                });
            }
            return info;
        }
    }

    public class UpdateInfo
    {
        public Version CurrentVersion { get; set; }
        public Version LatestVersion { get; set; }
        public string DownloadUrl { get; set; }
        public List<FirmwareUpdateInfo> Firmware { get; set; }

        public bool IsNewerVersion
        {
            get { return CurrentVersion == null || LatestVersion > CurrentVersion; }
        }
    }

    public class FirmwareUpdateInfo
    {
        public string Hardware { get; set; }
        public string Version { get; set; }
        public string Url { get; set; }
    }
}
