/*
 * Shows the device profiles held by a DeviceProfileManager in a list view and lets the user add
 * profiles from zip files, remove the selected ones or remove all of them. Each change goes to the
 * manager first, then RebuildIndexFile is called, then RefreshProfilesView rebuilds the list and
 * both image lists from scratch. Last, the selection handler is called directly so that the button
 * states and the details box match the new list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GalroRa.WipomClient.Helpers;
using Newtonsoft.Json;

namespace GalroRa.WipomClient.Forms
{
    public partial class FormDeviceProfiles : Form
    {
        /// <summary>
        /// Created in the constructor and used by every handler as the one source of profiles and
        /// images.
        /// </summary>
        private DeviceProfileManager _ProfileManager;
        public FormDeviceProfiles()
        {
            InitializeComponent();
            _ProfileManager = new DeviceProfileManager();
        }

        private void FormDeviceProfiles_Load(object sender, EventArgs e)
        {
            RefreshProfilesView();
            // The selection handler reads only control state and ignores its arguments. Passing
            // nulls here sets the initial button states and clears the details box.
            ProfilesList_SelectedIndexChanged(null,null);
        }

        /// <summary>
        /// Clears everything before adding, so calling this repeatedly never leaves duplicate rows
        /// or images.
        /// </summary>
        private void RefreshProfilesView()
        {
            _ctrlLargeImageList.Images.Clear();
            _ctrlSmallImageList.Images.Clear();
            _ctrlProfilesList.Items.Clear();
            _ctrlLargeImageList.Images.AddRange(_ProfileManager.ProfileImages.ToArray());
            _ctrlSmallImageList.Images.AddRange(_ProfileManager.ProfileImages.ToArray());
            for (int i = 0;i < _ProfileManager.Profiles.Count;i++)
            {
                var profile = _ProfileManager.Profiles[i];
                var item = new ListViewItem();
                item.Text = profile.DeviceName;
                item.SubItems.Add(Enum.GetName(typeof(Wipom.Constants.HardwareId), profile.HardwareType));
                item.SubItems.Add(profile.TagType.Count.ToString());
                // Row i uses image i in both image lists. This relies on ProfileImages being in
                // the same order and of the same length as Profiles.
                item.ImageIndex = i;
                _ctrlProfilesList.Items.Add(item);
            }
        }

        private void Add_Click(object sender, EventArgs e)
        {
            var selectFileDlg = new OpenFileDialog();
            selectFileDlg.Filter = "Zip file(*.zip)|*.zip";
            if(selectFileDlg.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            // A false result is treated as a duplicate. The user can then retry the same file with
            // the overwrite flag set to true.
            if(_ProfileManager.AddProfile(selectFileDlg.FileName,false) == false)
            {
                var result = MessageBox.Show("Duplicate device profile found. Overwrite?",this.Text,MessageBoxButtons.YesNo,MessageBoxIcon.Question);
                if(result == DialogResult.No)
                {
                    return;
                }

                _ProfileManager.AddProfile(selectFileDlg.FileName,true);
            }

            _ProfileManager.RebuildIndexFile();
            RefreshProfilesView();
            ProfilesList_SelectedIndexChanged(null,null);
        }

        private void Remove_Click(object sender, EventArgs e)
        {
            if(_ctrlProfilesList.SelectedItems.Count == 0)
            {
                return;
            }

            var result = MessageBox.Show("Remove selected device profiles?",this.Text,MessageBoxButtons.YesNo,MessageBoxIcon.Question);
            if(result == DialogResult.No)
            {
                return;
            }

            // Profiles are removed by the row text, which is the device name, so names act as
            // keys. The list view itself is left untouched until RefreshProfilesView, so the
            // selected items stay stable during this loop.
            foreach(ListViewItem item in _ctrlProfilesList.SelectedItems)
            {
                _ProfileManager.RemoveProfile(item.Text);
            }
            _ProfileManager.RebuildIndexFile();
            RefreshProfilesView();
            ProfilesList_SelectedIndexChanged(null,null);
        }

        private void toggleView_Click(object sender, EventArgs e)
        {
            // Any sender other than the details item switches to large icons, which use the
            // 200x200 image list.
            if(sender == detailsViewToolStripMenuItem)
            {
                detailsViewToolStripMenuItem.Checked = true;
                imageViewToolStripMenuItem.Checked = false;
                _ctrlProfilesList.View = View.Details;
            }
            else
            {
                imageViewToolStripMenuItem.Checked = true;
                detailsViewToolStripMenuItem.Checked = false;
                _ctrlProfilesList.View = View.LargeIcon;
            }
        }

        private void ProfilesList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(_ctrlProfilesList.SelectedItems.Count > 0)
            {
                btnRemove.Enabled = true;
            }
            else
            {
                btnRemove.Enabled = false;
            }

            if(_ctrlProfilesList.Items.Count > 0)
            {
                btnRemoveAll.Enabled = true;
            }
            else
            {
                btnRemoveAll.Enabled = false;
            }

            // The details box is filled only when exactly one row is selected. With no selection
            // or several rows selected, it is cleared.
            if(_ctrlProfilesList.SelectedItems.Count == 1)
            {
                var profile = _ProfileManager.GetDeviceProfile(_ctrlProfilesList.SelectedItems[0].Text);
                if(profile != null)
                {
                    // The profile is shown as its JSON serialization. If the manager has no
                    // profile for the row's name, the box is cleared instead.
                    _ctrlProfileDetails.Text = JsonConvert.SerializeObject(profile);
                }
                else
                {
                    _ctrlProfileDetails.Text = "";
                }
            }
            else
            {
                _ctrlProfileDetails.Text = "";
            }
        }

        /// <summary>
        /// Asks for confirmation even when the list is empty, but the button is disabled in that
        /// case.
        /// </summary>
        private void RemoveAll_Click(object sender, EventArgs e)
        {
            var result = MessageBox.Show("Remove all device profiles?",this.Text,MessageBoxButtons.YesNo,MessageBoxIcon.Question);
            if(result == DialogResult.No)
            {
                return;
            }

            _ProfileManager.RemoveAllProfiles();
            _ProfileManager.RebuildIndexFile();
            RefreshProfilesView();
            ProfilesList_SelectedIndexChanged(null,null);
        }
    }
}
