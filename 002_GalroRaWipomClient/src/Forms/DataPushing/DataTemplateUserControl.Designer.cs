namespace GalroRa.WipomClient.Forms.DataPushing
{
    partial class DataTemplateUserControl
    {
        private System.ComponentModel.IContainer components = null;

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
            this._btnPattern8 = new System.Windows.Forms.Button();
            this._ctrlTemplate = new System.Windows.Forms.TextBox();
            this._btnPattern3 = new System.Windows.Forms.Button();
            this._btnPattern2 = new System.Windows.Forms.Button();
            this._btnPattern1 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._ctrlErrorLabel = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this._ctrlDataFormat = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btnPattern8
            // 
            this._btnPattern8.ForeColor = System.Drawing.Color.Black;
            this._btnPattern8.Location = new System.Drawing.Point(9, 118);
            this._btnPattern8.Name = "_btnPattern8";
            this._btnPattern8.Size = new System.Drawing.Size(132, 31);
            this._btnPattern8.TabIndex = 68;
            this._btnPattern8.Tag = "sys_time";
            this._btnPattern8.Text = "System Time";
            this._btnPattern8.UseVisualStyleBackColor = true;
            this._btnPattern8.Click += new System.EventHandler(this.PatternButton_OnClick);
            // 
            // _ctrlTemplate
            // 
            this._ctrlTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._ctrlTemplate.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._ctrlTemplate.Location = new System.Drawing.Point(144, 52);
            this._ctrlTemplate.MaxLength = 65535;
            this._ctrlTemplate.Multiline = true;
            this._ctrlTemplate.Name = "_ctrlTemplate";
            this._ctrlTemplate.Size = new System.Drawing.Size(779, 250);
            this._ctrlTemplate.TabIndex = 64;
            this._ctrlTemplate.Leave += new System.EventHandler(this.Template_OnLeave);
            // 
            // _btnPattern3
            // 
            this._btnPattern3.ForeColor = System.Drawing.Color.Black;
            this._btnPattern3.Location = new System.Drawing.Point(6, 155);
            this._btnPattern3.Name = "_btnPattern3";
            this._btnPattern3.Size = new System.Drawing.Size(132, 31);
            this._btnPattern3.TabIndex = 60;
            this._btnPattern3.Tag = "tag_name";
            this._btnPattern3.Text = "Tags";
            this._btnPattern3.UseVisualStyleBackColor = true;
            this._btnPattern3.Click += new System.EventHandler(this.Tags_OnClick);
            // 
            // _btnPattern2
            // 
            this._btnPattern2.ForeColor = System.Drawing.Color.Black;
            this._btnPattern2.Location = new System.Drawing.Point(6, 44);
            this._btnPattern2.Name = "_btnPattern2";
            this._btnPattern2.Size = new System.Drawing.Size(132, 31);
            this._btnPattern2.TabIndex = 59;
            this._btnPattern2.Tag = "dev_id";
            this._btnPattern2.Text = "Device Id";
            this._btnPattern2.UseVisualStyleBackColor = true;
            this._btnPattern2.Click += new System.EventHandler(this.PatternButton_OnClick);
            // 
            // _btnPattern1
            // 
            this._btnPattern1.ForeColor = System.Drawing.Color.Black;
            this._btnPattern1.Location = new System.Drawing.Point(6, 81);
            this._btnPattern1.Name = "_btnPattern1";
            this._btnPattern1.Size = new System.Drawing.Size(132, 31);
            this._btnPattern1.TabIndex = 58;
            this._btnPattern1.Tag = "dev_name";
            this._btnPattern1.Text = "Device Name";
            this._btnPattern1.UseVisualStyleBackColor = true;
            this._btnPattern1.Click += new System.EventHandler(this.PatternButton_OnClick);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this._ctrlErrorLabel);
            this.groupBox1.Controls.Add(this.label45);
            this.groupBox1.Controls.Add(this._ctrlDataFormat);
            this.groupBox1.Controls.Add(this._ctrlTemplate);
            this.groupBox1.Controls.Add(this._btnPattern8);
            this.groupBox1.Controls.Add(this._btnPattern1);
            this.groupBox1.Controls.Add(this._btnPattern2);
            this.groupBox1.Controls.Add(this._btnPattern3);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(929, 310);
            this.groupBox1.TabIndex = 69;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Template";
            // 
            // _ctrlErrorLabel
            // 
            this._ctrlErrorLabel.AutoSize = true;
            this._ctrlErrorLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this._ctrlErrorLabel.ForeColor = System.Drawing.Color.Red;
            this._ctrlErrorLabel.Location = new System.Drawing.Point(479, 26);
            this._ctrlErrorLabel.Name = "_ctrlErrorLabel";
            this._ctrlErrorLabel.Size = new System.Drawing.Size(143, 15);
            this._ctrlErrorLabel.TabIndex = 71;
            this._ctrlErrorLabel.Text = "Error message ...";
            this._ctrlErrorLabel.Visible = false;
            // 
            // label45
            // 
            this.label45.ForeColor = System.Drawing.Color.Black;
            this.label45.Location = new System.Drawing.Point(6, 18);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(103, 23);
            this.label45.TabIndex = 69;
            this.label45.Text = "Data Format";
            this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ctrlDataFormat
            // 
            this._ctrlDataFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ctrlDataFormat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDataFormat.FormattingEnabled = true;
            this._ctrlDataFormat.Items.AddRange(new object[] {
            "TEXT",
            "JSON"});
            this._ctrlDataFormat.Location = new System.Drawing.Point(144, 18);
            this._ctrlDataFormat.Name = "_ctrlDataFormat";
            this._ctrlDataFormat.Size = new System.Drawing.Size(316, 28);
            this._ctrlDataFormat.TabIndex = 70;
            this._ctrlDataFormat.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged_DataFormat);
            // 
            // DataTemplateUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "DataTemplateUserControl";
            this.Size = new System.Drawing.Size(945, 316);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button _btnPattern8;
        private System.Windows.Forms.TextBox _ctrlTemplate;
        private System.Windows.Forms.Button _btnPattern3;
        private System.Windows.Forms.Button _btnPattern2;
        private System.Windows.Forms.Button _btnPattern1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.ComboBox _ctrlDataFormat;
        private System.Windows.Forms.Label _ctrlErrorLabel;
    }
}
