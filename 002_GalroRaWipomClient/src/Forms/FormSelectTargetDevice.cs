/*
 * Lets the user pick a target device from every HardwareId value except Reserved and Unknown. It
 * shows a board picture for the current row and enables OK only while a row is selected. A caller
 * can preselect a device with SetSelection and reads the result with GetSelection, which reports
 * no selection as Unknown. The list is sorted, so row positions follow the display names rather
 * than enum order, and every lookup goes through the HardwareIdListItem stored in each row.
 * Double-clicking a selected row closes the dialog with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalroRa.Wipom.Constants;

namespace GalroRa.WipomClient.Forms
{
    public class FormSelectTargetDevice : Form
    {
        /// <summary>
        /// Pairs an enum value with its display text. The ListBox shows and sorts by ToString, so
        /// Name decides each row's position.
        /// </summary>
        private class HardwareIdListItem
        {
            public HardwareId Id;
            public string Name;

            public override string ToString()
            {
                return Name;
            }
        }

        private IContainer components;
        private System.Windows.Forms.Label _ctrlMainTitle;
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.ListBox _ctrlTargetDeviceIdList;
        private System.Windows.Forms.PictureBox _ctrlBoardPicture;

        public FormSelectTargetDevice(string prompt)
        {
            InitializeComponent();
            // A null or empty prompt keeps the designer's default title.
            if (!string.IsNullOrEmpty(prompt))
            {
                _ctrlMainTitle.Text = prompt;
            }
            foreach (HardwareId id in Enum.GetValues(typeof(HardwareId)))
            {
                if ((id != HardwareId.Reserved) && (id != HardwareId.Unknown))
                {
                    var idItem = new HardwareIdListItem { Name = Program.GetHardwareTypeText(id), Id = id };
                    _ctrlTargetDeviceIdList.Items.Add(idItem);
                }
            }
        }

        public void SetSelection(HardwareId deviceType)
        {
            // If no row matches, for example Unknown or Reserved, the current selection is left as
            // it was. A match raises SelectedIndexChanged, which refreshes the picture and the OK
            // button.
            for (var i = 0; i < _ctrlTargetDeviceIdList.Items.Count; i++)
            {
                var idItem = _ctrlTargetDeviceIdList.Items[i] as HardwareIdListItem;
                if (idItem.Id == deviceType)
                {
                    _ctrlTargetDeviceIdList.SelectedIndex = i;
                    break;
                }
            }
        }

        public HardwareId GetSelection()
        {
            var i = _ctrlTargetDeviceIdList.SelectedIndex;
            if (i < 0)
            {
                // Unknown is never added to the list, so it unambiguously means that nothing is
                // selected.
                return HardwareId.Unknown;
            }
            var idItem = _ctrlTargetDeviceIdList.Items[i] as HardwareIdListItem;
            return idItem.Id;
        }
        private void TargetDeviceIdList_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateBoardImage();
            _btnOK.Enabled = _ctrlTargetDeviceIdList.SelectedIndex >= 0;
        }
        private void UpdateBoardImage()
        {
            // This is the fallback picture for no selection and for any id without its own board
            // image. The checks below override it.
            var resImg = (System.Drawing.Image)(Program.LocalResManager.GetObject("Board_Unknown"));
            var id = GetSelection();
            if (id == HardwareId.FX30)
            {
                resImg = (System.Drawing.Image)(Program.LocalResManager.GetObject("Board_Cloudgate"));
            }
            if (id == HardwareId.Companion)
            {
                resImg = (System.Drawing.Image)(Program.LocalResManager.GetObject("Board_Companion"));
            }
            if (id == HardwareId.MCAM_CG)
            {
                resImg = (System.Drawing.Image)(Program.LocalResManager.GetObject("Board_Cloudgate_NanoWiPOM"));
            }
            if (id == HardwareId.MCAM_M3)
            {
                resImg = (System.Drawing.Image)(Program.LocalResManager.GetObject("Board_NanoWiPOM"));
            }
            _ctrlBoardPicture.Image = resImg;
        }

        private void TargetDeviceIdList_OnDoubleClick(object sender, EventArgs e)
        {
            UpdateBoardImage();
            _btnOK.Enabled = _ctrlTargetDeviceIdList.SelectedIndex >= 0;
            // Setting DialogResult on a modal form closes it, so a double-click closes the dialog
            // only while a row is selected.
            if (_btnOK.Enabled)
            {
                DialogResult = DialogResult.OK;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            _ctrlMainTitle = new Label();
            _btnOK = new Button();
            _ctrlTargetDeviceIdList = new ListBox();
            _ctrlBoardPicture = new PictureBox();
            ((ISupportInitialize)(_ctrlBoardPicture)).BeginInit();
            SuspendLayout();
            // 
            // _ctrlMainTitle
            // 
            _ctrlMainTitle.AutoSize = true;
            _ctrlMainTitle.Location = new Point(11, 9);
            _ctrlMainTitle.Margin = new Padding(2, 0, 2, 0);
            _ctrlMainTitle.Name = "_ctrlMainTitle";
            _ctrlMainTitle.Size = new Size(161, 13);
            _ctrlMainTitle.TabIndex = 0;
            _ctrlMainTitle.Text = "Select Target Device for project:";
            // 
            // _btnOK
            // 
            _btnOK.DialogResult = DialogResult.OK;
            _btnOK.Enabled = false;
            _btnOK.Location = new Point(140, 240);
            _btnOK.Margin = new Padding(2, 3, 2, 3);
            _btnOK.Name = "_btnOK";
            _btnOK.Size = new Size(155, 34);
            _btnOK.TabIndex = 1;
            _btnOK.Text = "OK";
            _btnOK.UseVisualStyleBackColor = true;
            // 
            // _ctrlTargetDeviceIdList
            // 
            _ctrlTargetDeviceIdList.FormattingEnabled = true;
            _ctrlTargetDeviceIdList.Location = new Point(14, 25);
            _ctrlTargetDeviceIdList.Name = "_ctrlTargetDeviceIdList";
            _ctrlTargetDeviceIdList.Size = new Size(234, 199);
            _ctrlTargetDeviceIdList.Sorted = true;
            _ctrlTargetDeviceIdList.TabIndex = 2;
            _ctrlTargetDeviceIdList.SelectedIndexChanged += TargetDeviceIdList_OnSelectedIndexChanged;
            _ctrlTargetDeviceIdList.DoubleClick += TargetDeviceIdList_OnDoubleClick;
            // 
            // _ctrlBoardPicture
            // 
            _ctrlBoardPicture.Location = new Point(254, 25);
            _ctrlBoardPicture.Name = "_ctrlBoardPicture";
            _ctrlBoardPicture.Size = new Size(200, 200);
            _ctrlBoardPicture.TabIndex = 3;
            _ctrlBoardPicture.TabStop = false;
            // 
            // FormSelectTargetDevice
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(466, 286);
            Controls.Add(_ctrlBoardPicture);
            Controls.Add(_ctrlTargetDeviceIdList);
            Controls.Add(_btnOK);
            Controls.Add(_ctrlMainTitle);
            Margin = new Padding(2, 3, 2, 3);
            Name = "FormSelectTargetDevice";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Target Device";
            TopMost = true;
            ((ISupportInitialize)(_ctrlBoardPicture)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
