/*
 * Keeps the installed device profiles on disk and in memory. The constructor first resolves a
 * per-user folder under the application data folder, then reads InstalledProfiles.json. For each
 * entry in that file it loads DeviceProfile.json and DeviceImage.jpg from the profile's folder.
 * The three public lists run in parallel: position i in each refers to the same profile, and
 * IndexOf's result is used on all three. AddProfile and the remove methods change the folders and
 * lists at once, but the index file changes only when RebuildIndexFile is called.
 */
using Ionic.Zip;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace GalroRa.WipomClient.Helpers
{
    public class DeviceProfileManager
    {
        public string ProfilesFolder;
        /// <summary>
        /// Kept aligned with Profiles and ProfileImages. Every add appends to all three lists, and
        /// every remove takes the same index from all three.
        /// </summary>
        public List<DeviceProfileIndex> ProfileIndexs;
        public List<DeviceProfile> Profiles;
        public List<Image> ProfileImages;

        /// <summary>
        /// The folder must be set first because LoadProfiles builds every path from ProfilesFolder.
        /// </summary>
        public DeviceProfileManager()
        {
            this.GetProfilesFolder();
            this.LoadProfiles();
        }

        public bool AddProfile(string zipName, bool overwrite)
        {
            // ProfilesFolder ends with a backslash, so this gives "...\\DeviceProfiles\\tmp".
            // OverwriteSilently replaces files left there by an earlier extraction.
            string tmpFolder = string.Format("{0}tmp", this.ProfilesFolder);
            using (ZipFile zip = ZipFile.Read(zipName))
            {
                zip.ExtractAll(tmpFolder, ExtractExistingFileAction.OverwriteSilently);
            }
            DeviceProfile profile;
            // The archive must have DeviceProfile.json at its root. The JSON is read before any
            // list is touched.
            using (StreamReader file = new StreamReader(string.Format("{0}\\DeviceProfile.json", tmpFolder)))
            {
                profile = JsonConvert.DeserializeObject<DeviceProfile>(file.ReadToEnd());
                file.Close(); 
            }
            // DeviceName becomes a folder name under ProfilesFolder. Blank names, "." and "..",
            // and any character Path.GetInvalidFileNameChars lists (path separators among them)
            // are rejected, and the extracted files are deleted.
            if (profile == null || !IsValidFolderName(profile.DeviceName)) {
                Directory.Delete(tmpFolder, true);
                throw new InvalidDataException("The device profile has an invalid device name.");
            }
            // An existing profile with the same name is kept when overwrite is false, and the
            // method returns false. When overwrite is true, the old profile's list entries and
            // folder are removed first, so the Move below has a free destination.
            int idx = this.IndexOf(profile.DeviceName);
            if (idx >= 0) {
                if (!overwrite) {
                    Directory.Delete(tmpFolder, true);
                    return false;
                }
                this.RemoveProfile(idx);
            }
            //update the content
            this.Profiles.Add(profile);
            // Renames the temp folder to the device's folder. The profile, image and index entry
            // are appended at the same position, so the lists stay aligned.
            Directory.Move(tmpFolder, string.Format("{0}{1}", this.ProfilesFolder, profile.DeviceName));
            // The image is read from its new location after the move.
            Bitmap image = this.GetImageFromFile(string.Format("{0}{1}\\DeviceImage.jpg", this.ProfilesFolder, profile.DeviceName));
            this.ProfileImages.Add(image);
            // Stored in the relative ".\\Name" form that LoadProfiles expands against
            // ProfilesFolder. InstalledProfiles.json is not rewritten here.
            this.ProfileIndexs.Add(new DeviceProfileIndex() { Name = profile.DeviceName, Path = string.Format(".\\{0}", profile.DeviceName) });
            return true;
        }

        /// <summary>
        /// Does nothing for an unknown name. Otherwise it removes the entry at the same index from
        /// all three lists and deletes the profile's whole folder.
        /// </summary>
        public void RemoveProfile(string deviceName)
        {
            int idx = this.IndexOf(deviceName);
            if (idx < 0) {
                return;
            }
            this.ProfileIndexs.RemoveAt(idx);
            this.ProfileImages.RemoveAt(idx);
            this.Profiles.RemoveAt(idx);
            Directory.Delete(string.Format("{0}{1}", this.ProfilesFolder, deviceName), true);
        }
        /// <summary>
        /// A negative index, such as IndexOf's -1, is ignored. The folder name comes from the
        /// profile's DeviceName before the lists are changed.
        /// </summary>
        public void RemoveProfile(int idx)
        {
            if (idx < 0) {
                return;
            }
            string profileName = this.Profiles[idx].DeviceName;
            this.ProfileIndexs.RemoveAt(idx);
            this.ProfileImages.RemoveAt(idx);
            this.Profiles.RemoveAt(idx);
            Directory.Delete(string.Format("{0}{1}", this.ProfilesFolder, profileName), true);
        }

        /// <summary>
        /// Deletes each profile's folder by its DeviceName before clearing Profiles, since the
        /// names are read from that list.
        /// </summary>
        public void RemoveAllProfiles()
        {
            this.ProfileIndexs.Clear();
            this.ProfileImages.Clear();
            foreach (DeviceProfile p in this.Profiles) {
                Directory.Delete(string.Format("{0}{1}", this.ProfilesFolder, p.DeviceName), true);
            }
            this.Profiles.Clear();
        }

        /// <summary>
        /// Overwrites the index file with {"Profiles":[{"Name":...,"Path":...}]}, the same shape
        /// LoadProfiles reads.
        /// </summary>
        public void RebuildIndexFile()
        {
            string indexCtx = JsonConvert.SerializeObject(new
            {
                Profiles = this.ProfileIndexs
            });
            StreamWriter file = new StreamWriter(string.Format("{0}InstalledProfiles.json", this.ProfilesFolder), false);
            file.Write(indexCtx);
            file.Flush();
            file.Close();
        }

        /// <summary>
        /// Returns null when no index entry has that name.
        /// </summary>
        public DeviceProfile GetDeviceProfile(string deviceName)
        {
            int idx = this.IndexOf(deviceName);
            if (idx < 0) {
                return null;
            }
            return this.Profiles[idx];
        }

        private static bool IsValidFolderName(string name)
        {
            return !string.IsNullOrWhiteSpace(name)
                && name != "." && name != ".."
                && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }

        /// <summary>
        /// Linear, case-sensitive search over ProfileIndexs. It returns the first exact match, or
        /// -1 when none exists.
        /// </summary>
        private int IndexOf(string deviceName)
        {
            int idx = -1;
            for (int i = 0; i < this.ProfileIndexs.Count; i++) {
                if (this.ProfileIndexs[i].Name == deviceName) {
                    idx = i;
                    break;
                }
            }
            return idx;
        }

        /// <summary>
        /// A null title, or one containing "GalroRa", gives "WipomClient". Otherwise the client
        /// name is the text after the first '.', so "X.Demo" gives "DemoClient". A title without
        /// '.' makes IndexOf return -1 and Substring(0) keeps it whole. The result always ends with
        /// a backslash, which every path concatenation relies on.
        /// </summary>
        private void GetProfilesFolder()
        {
            string appDataFolder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            string resTitle = Program.ResManager.GetString("Title");
            if (resTitle == null || resTitle.Contains("GalroRa")) {
                this.ProfilesFolder = string.Format("{0}\\WipomClient\\DeviceProfiles\\", appDataFolder);
            } else {
                string clientName = resTitle.Substring(resTitle.IndexOf('.') + 1);
                this.ProfilesFolder = string.Format("{0}\\{1}Client\\DeviceProfiles\\", appDataFolder, clientName);
            }
        }

        /// <summary>
        /// With no index file, all three lists stay empty. Each listed folder must contain
        /// DeviceProfile.json and DeviceImage.jpg.
        /// </summary>
        private void LoadProfiles()
        {
            this.ProfileIndexs = new List<DeviceProfileIndex>();
            this.Profiles = new List<DeviceProfile>();
            this.ProfileImages = new List<Image>();
            string indexFile = string.Format("{0}InstalledProfiles.json", this.ProfilesFolder);
            //Read Index file
            if (File.Exists(indexFile)) {
                JsonTextReader indexReader = new JsonTextReader(new StreamReader(indexFile));
                var obj = (JObject)JToken.ReadFrom(indexReader);
                JArray softwares = (JArray)obj["Profiles"];
                foreach (JObject sw in softwares) {
                    this.ProfileIndexs.Add(new DeviceProfileIndex()
                    {
                        Name = sw["Name"].ToString(),
                        Path = sw["Path"].ToString()
                    });
                }
                indexReader.Close();
            }
            //Read Configs: Profile and Image.
            foreach (DeviceProfileIndex index in this.ProfileIndexs) {
                // Replace swaps every ".\\" in the path, so ".\\Dev1" becomes ProfilesFolder +
                // "Dev1". Paths without the prefix are used unchanged.
                string folderPath = index.Path.StartsWith(".\\") ? index.Path.Replace(".\\", this.ProfilesFolder) : index.Path;
                using (StreamReader file = new StreamReader(string.Format("{0}\\DeviceProfile.json", folderPath))) {
                    string ctx = file.ReadToEnd();
                    this.Profiles.Add(JsonConvert.DeserializeObject<DeviceProfile>(ctx));
                }
                Bitmap image = this.GetImageFromFile(string.Format("{0}\\DeviceImage.jpg", folderPath));
                this.ProfileImages.Add(image);
            }
        }

        /// <summary>
        /// GDI+ needs the source stream of a Bitmap to stay open for the Bitmap's lifetime. Copying
        /// into a second Bitmap lets the stream and the temporary Bitmap be disposed, and the file
        /// is not kept open.
        /// </summary>
        private Bitmap GetImageFromFile(string fileName)
        {
            Bitmap b = null;
            using (FileStream fs = new FileStream(fileName, FileMode.Open)) {
                using (Bitmap tmp = new Bitmap(fs)) {
                    b = new Bitmap(tmp);
                }
                fs.Close();
            }
            return b;
        }
    }
}
