namespace GalroRa.WipomClient.Forms
{
    partial class FormAlarmEmailSubject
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this._btnTimestamp = new System.Windows.Forms.Button();
            this._ctrlSubject = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnDevName = new System.Windows.Forms.Button();
            this._btnUnits = new System.Windows.Forms.Button();
            this._btnConvertedValue = new System.Windows.Forms.Button();
            this._btnRawValue = new System.Windows.Forms.Button();
            this._btnTagName = new System.Windows.Forms.Button();
            this._btnSave = new System.Windows.Forms.Button();
            this._btnAlarmEmailBody = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _btnTimestamp
            // 
            this._btnTimestamp.Location = new System.Drawing.Point(15, 180);
            this._btnTimestamp.Name = "_btnTimestamp";
            this._btnTimestamp.Size = new System.Drawing.Size(107, 23);
            this._btnTimestamp.TabIndex = 30;
            this._btnTimestamp.Text = "Timestamp";
            this._btnTimestamp.UseVisualStyleBackColor = true;
            this._btnTimestamp.Click += new System.EventHandler(this.OnInsertTimestampClick);
            // 
            // _ctrlSubject
            // 
            this._ctrlSubject.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._ctrlSubject.Location = new System.Drawing.Point(144, 35);
            this._ctrlSubject.MaxLength = 127;
            this._ctrlSubject.Multiline = true;
            this._ctrlSubject.Name = "_ctrlSubject";
            this._ctrlSubject.Size = new System.Drawing.Size(451, 81);
            this._ctrlSubject.TabIndex = 33;
            this._ctrlSubject.TextChanged += new System.EventHandler(this.OnTextChangedMessage);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 13);
            this.label2.TabIndex = 34;
            this.label2.Text = "Insert to Subject:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(141, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 13);
            this.label1.TabIndex = 35;
            this.label1.Text = "Subject Template";
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(519, 209);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 32;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler(this.OnCloseClick);
            // 
            // _btnDevName
            // 
            this._btnDevName.Location = new System.Drawing.Point(15, 151);
            this._btnDevName.Name = "_btnDevName";
            this._btnDevName.Size = new System.Drawing.Size(107, 23);
            this._btnDevName.TabIndex = 29;
            this._btnDevName.Text = "Device Name";
            this._btnDevName.UseVisualStyleBackColor = true;
            this._btnDevName.Click += new System.EventHandler(this.OnInsertDeviceNameClick);
            // 
            // _btnUnits
            // 
            this._btnUnits.Location = new System.Drawing.Point(15, 122);
            this._btnUnits.Name = "_btnUnits";
            this._btnUnits.Size = new System.Drawing.Size(107, 23);
            this._btnUnits.TabIndex = 28;
            this._btnUnits.Text = "Units";
            this._btnUnits.UseVisualStyleBackColor = true;
            this._btnUnits.Click += new System.EventHandler(this.OnInsertUnitsClick);
            // 
            // _btnConvertedValue
            // 
            this._btnConvertedValue.Location = new System.Drawing.Point(15, 93);
            this._btnConvertedValue.Name = "_btnConvertedValue";
            this._btnConvertedValue.Size = new System.Drawing.Size(107, 23);
            this._btnConvertedValue.TabIndex = 27;
            this._btnConvertedValue.Text = "Converted Value";
            this._btnConvertedValue.UseVisualStyleBackColor = true;
            this._btnConvertedValue.Click += new System.EventHandler(this.OnInsertConveretdValueClick);
            // 
            // _btnRawValue
            // 
            this._btnRawValue.Location = new System.Drawing.Point(15, 64);
            this._btnRawValue.Name = "_btnRawValue";
            this._btnRawValue.Size = new System.Drawing.Size(107, 23);
            this._btnRawValue.TabIndex = 26;
            this._btnRawValue.Text = "Raw Value";
            this._btnRawValue.UseVisualStyleBackColor = true;
            this._btnRawValue.Click += new System.EventHandler(this.OnInsertRawValueClick);
            // 
            // _btnTagName
            // 
            this._btnTagName.Location = new System.Drawing.Point(15, 35);
            this._btnTagName.Name = "_btnTagName";
            this._btnTagName.Size = new System.Drawing.Size(107, 23);
            this._btnTagName.TabIndex = 25;
            this._btnTagName.Text = "Tag Name";
            this._btnTagName.UseVisualStyleBackColor = true;
            this._btnTagName.Click += new System.EventHandler(this.OnInsertTagNameClick);
            // 
            // _btnSave
            // 
            this._btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnSave.Location = new System.Drawing.Point(438, 209);
            this._btnSave.Name = "_btnSave";
            this._btnSave.Size = new System.Drawing.Size(75, 23);
            this._btnSave.TabIndex = 31;
            this._btnSave.Text = "OK";
            this._btnSave.UseVisualStyleBackColor = true;
            this._btnSave.Click += new System.EventHandler(this.OnSaveClick);
            // 
            // _btnAlarmEmailBody
            // 
            this._btnAlarmEmailBody.Location = new System.Drawing.Point(12, 209);
            this._btnAlarmEmailBody.Name = "_btnAlarmEmailBody";
            this._btnAlarmEmailBody.Size = new System.Drawing.Size(107, 23);
            this._btnAlarmEmailBody.TabIndex = 30;
            this._btnAlarmEmailBody.Text = "Alarm Email Body";
            this._btnAlarmEmailBody.UseVisualStyleBackColor = true;
            this._btnAlarmEmailBody.Click += new System.EventHandler(this.OnInsertAlarmEmailBodyClick);
            // 
            // FormAlarmEmailSubject
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(606, 244);
            this.Controls.Add(this._btnAlarmEmailBody);
            this.Controls.Add(this._btnTimestamp);
            this.Controls.Add(this._ctrlSubject);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnDevName);
            this.Controls.Add(this._btnUnits);
            this.Controls.Add(this._btnConvertedValue);
            this.Controls.Add(this._btnRawValue);
            this.Controls.Add(this._btnTagName);
            this.Controls.Add(this._btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAlarmEmailSubject";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Alarm Email Subject";
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button _btnTimestamp;
        private System.Windows.Forms.TextBox _ctrlSubject;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Button _btnDevName;
        private System.Windows.Forms.Button _btnUnits;
        private System.Windows.Forms.Button _btnConvertedValue;
        private System.Windows.Forms.Button _btnRawValue;
        private System.Windows.Forms.Button _btnTagName;
        private System.Windows.Forms.Button _btnSave;
        private System.Windows.Forms.Button _btnAlarmEmailBody;
    }
}
