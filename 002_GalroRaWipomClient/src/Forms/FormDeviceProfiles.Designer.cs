using System.Windows.Forms;

namespace GalroRa.WipomClient.Forms
{
    partial class FormDeviceProfiles
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._ctrlProfilesList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.detailsViewToolStripMenuItem = new ToolStripMenuItem();
            this.imageViewToolStripMenuItem = new ToolStripMenuItem();
            this._ctrlLargeImageList = new System.Windows.Forms.ImageList(this.components);
            this._ctrlSmallImageList = new System.Windows.Forms.ImageList(this.components);
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this._ctrlProfileDetails = new System.Windows.Forms.TextBox();
            this.btnRemoveAll = new System.Windows.Forms.Button();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _ctrlProfilesList
            // 
            this._ctrlProfilesList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this._ctrlProfilesList.ContextMenuStrip = this.contextMenuStrip1;
            this._ctrlProfilesList.HideSelection = false;
            this._ctrlProfilesList.LargeImageList = this._ctrlLargeImageList;
            this._ctrlProfilesList.Location = new System.Drawing.Point(4, 4);
            this._ctrlProfilesList.Name = "_ctrlProfilesList";
            this._ctrlProfilesList.Size = new System.Drawing.Size(740, 401);
            this._ctrlProfilesList.SmallImageList = this._ctrlSmallImageList;
            this._ctrlProfilesList.TabIndex = 0;
            this._ctrlProfilesList.UseCompatibleStateImageBehavior = false;
            this._ctrlProfilesList.View = System.Windows.Forms.View.Details;
            this._ctrlProfilesList.SelectedIndexChanged += new System.EventHandler(this.ProfilesList_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Device Name";
            this.columnHeader1.Width = 227;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Hardware Type";
            this.columnHeader2.Width = 159;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Supported Tag Types";
            this.columnHeader3.Width = 146;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.detailsViewToolStripMenuItem,
            this.imageViewToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(161, 56);
            // 
            // detailsViewToolStripMenuItem
            // 
            this.detailsViewToolStripMenuItem.Checked = true;
            this.detailsViewToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.detailsViewToolStripMenuItem.Name = "detailsViewToolStripMenuItem";
            this.detailsViewToolStripMenuItem.Size = new System.Drawing.Size(160, 26);
            this.detailsViewToolStripMenuItem.Text = "Details View";
            this.detailsViewToolStripMenuItem.Click += new System.EventHandler(toggleView_Click);
            // 
            // imageViewToolStripMenuItem
            // 
            this.imageViewToolStripMenuItem.Name = "imageViewToolStripMenuItem";
            this.imageViewToolStripMenuItem.Size = new System.Drawing.Size(160, 26);
            this.imageViewToolStripMenuItem.Text = "Image View";
            this.imageViewToolStripMenuItem.Click += new System.EventHandler(this.toggleView_Click);
            // 
            // _ctrlLargeImageList
            // 
            this._ctrlLargeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this._ctrlLargeImageList.ImageSize = new System.Drawing.Size(200, 200);
            this._ctrlLargeImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // _ctrlSmallImageList
            // 
            this._ctrlSmallImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this._ctrlSmallImageList.ImageSize = new System.Drawing.Size(16, 16);
            this._ctrlSmallImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(751, 7);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(106, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.Add_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(750, 36);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(106, 23);
            this.btnRemove.TabIndex = 2;
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.Remove_Click);
            // 
            // _ctrlProfileDetails
            // 
            this._ctrlProfileDetails.Location = new System.Drawing.Point(4, 413);
            this._ctrlProfileDetails.Multiline = true;
            this._ctrlProfileDetails.Name = "_ctrlProfileDetails";
            this._ctrlProfileDetails.Size = new System.Drawing.Size(860, 100);
            this._ctrlProfileDetails.TabIndex = 3;
            // 
            // btnRemoveAll
            // 
            this.btnRemoveAll.Location = new System.Drawing.Point(751, 74);
            this.btnRemoveAll.Name = "btnRemoveAll";
            this.btnRemoveAll.Size = new System.Drawing.Size(106, 23);
            this.btnRemoveAll.TabIndex = 4;
            this.btnRemoveAll.Text = "Remove All";
            this.btnRemoveAll.UseVisualStyleBackColor = true;
            this.btnRemoveAll.Click += new System.EventHandler(this.RemoveAll_Click);
            // 
            // FormDeviceProfiles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(869, 515);
            this.Controls.Add(this.btnRemoveAll);
            this.Controls.Add(this._ctrlProfileDetails);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this._ctrlProfilesList);
            this.Name = "FormDeviceProfiles";
            this.Text = "Device Profiles Editer";
            this.Load += new System.EventHandler(this.FormDeviceProfiles_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView _ctrlProfilesList;
        private System.Windows.Forms.ImageList _ctrlSmallImageList;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ImageList _ctrlLargeImageList;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.TextBox _ctrlProfileDetails;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem detailsViewToolStripMenuItem;
        private ToolStripMenuItem imageViewToolStripMenuItem;
        private System.Windows.Forms.Button btnRemoveAll;
    }
}
