namespace GalroRa.WipomClient.Forms
{
    partial class FormActionInfo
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
            this.label1 = new System.Windows.Forms.Label();
            this._ctrlName = new System.Windows.Forms.TextBox();
            this._ctrlEnabled = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this._ctrlEventTrigger = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this._ctrlTag = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this._ctrlActionAlarm = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this._ctrlActionTime = new System.Windows.Forms.DateTimePicker();
            this.label6 = new System.Windows.Forms.Label();
            this._ctrlRepeatInterval = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this._ctrlWorkHoursStart = new System.Windows.Forms.DateTimePicker();
            this._ctrlWorkHoursEnd = new System.Windows.Forms.DateTimePicker();
            this._btnAccept = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlRepeatInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name";
            // 
            // _ctrlName
            // 
            this._ctrlName.Location = new System.Drawing.Point(130, 10);
            this._ctrlName.MaxLength = 31;
            this._ctrlName.Name = "_ctrlName";
            this._ctrlName.Size = new System.Drawing.Size(250, 25);
            this._ctrlName.TabIndex = 1;
            // 
            // _ctrlEnabled
            // 
            this._ctrlEnabled.AutoSize = true;
            this._ctrlEnabled.Location = new System.Drawing.Point(130, 40);
            this._ctrlEnabled.Name = "_ctrlEnabled";
            this._ctrlEnabled.Size = new System.Drawing.Size(80, 19);
            this._ctrlEnabled.TabIndex = 2;
            this._ctrlEnabled.Text = "Enabled";
            this._ctrlEnabled.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 70);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 15);
            this.label2.TabIndex = 3;
            this.label2.Text = "Trigger";
            // 
            // _ctrlEventTrigger
            // 
            this._ctrlEventTrigger.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ctrlEventTrigger.Location = new System.Drawing.Point(130, 67);
            this._ctrlEventTrigger.Name = "_ctrlEventTrigger";
            this._ctrlEventTrigger.Size = new System.Drawing.Size(250, 23);
            this._ctrlEventTrigger.TabIndex = 4;
            this._ctrlEventTrigger.SelectedIndexChanged += new System.EventHandler(this.EventTrigger_OnSelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 100);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(31, 15);
            this.label3.TabIndex = 5;
            this.label3.Text = "Tag";
            // 
            // _ctrlTag
            // 
            this._ctrlTag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ctrlTag.Location = new System.Drawing.Point(130, 97);
            this._ctrlTag.Name = "_ctrlTag";
            this._ctrlTag.Size = new System.Drawing.Size(250, 23);
            this._ctrlTag.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 130);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 15);
            this.label4.TabIndex = 7;
            this.label4.Text = "Alarm";
            // 
            // _ctrlActionAlarm
            // 
            this._ctrlActionAlarm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ctrlActionAlarm.Location = new System.Drawing.Point(130, 127);
            this._ctrlActionAlarm.Name = "_ctrlActionAlarm";
            this._ctrlActionAlarm.Size = new System.Drawing.Size(250, 23);
            this._ctrlActionAlarm.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 160);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 15);
            this.label5.TabIndex = 9;
            this.label5.Text = "Action Time";
            // 
            // _ctrlActionTime
            // 
            this._ctrlActionTime.CustomFormat = "HH:mm:ss";
            this._ctrlActionTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._ctrlActionTime.Location = new System.Drawing.Point(130, 157);
            this._ctrlActionTime.Name = "_ctrlActionTime";
            this._ctrlActionTime.ShowUpDown = true;
            this._ctrlActionTime.Size = new System.Drawing.Size(110, 23);
            this._ctrlActionTime.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 190);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(110, 15);
            this.label6.TabIndex = 11;
            this.label6.Text = "Repeat (minutes)";
            // 
            // _ctrlRepeatInterval
            // 
            this._ctrlRepeatInterval.Location = new System.Drawing.Point(130, 187);
            this._ctrlRepeatInterval.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this._ctrlRepeatInterval.Name = "_ctrlRepeatInterval";
            this._ctrlRepeatInterval.Size = new System.Drawing.Size(110, 23);
            this._ctrlRepeatInterval.TabIndex = 12;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 220);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(80, 15);
            this.label7.TabIndex = 13;
            this.label7.Text = "Work Hours";
            // 
            // _ctrlWorkHoursStart
            // 
            this._ctrlWorkHoursStart.CustomFormat = "HH:mm:ss";
            this._ctrlWorkHoursStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._ctrlWorkHoursStart.Location = new System.Drawing.Point(130, 217);
            this._ctrlWorkHoursStart.Name = "_ctrlWorkHoursStart";
            this._ctrlWorkHoursStart.ShowUpDown = true;
            this._ctrlWorkHoursStart.Size = new System.Drawing.Size(110, 23);
            this._ctrlWorkHoursStart.TabIndex = 14;
            // 
            // _ctrlWorkHoursEnd
            // 
            this._ctrlWorkHoursEnd.CustomFormat = "HH:mm:ss";
            this._ctrlWorkHoursEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this._ctrlWorkHoursEnd.Location = new System.Drawing.Point(270, 217);
            this._ctrlWorkHoursEnd.Name = "_ctrlWorkHoursEnd";
            this._ctrlWorkHoursEnd.ShowUpDown = true;
            this._ctrlWorkHoursEnd.Size = new System.Drawing.Size(110, 23);
            this._ctrlWorkHoursEnd.TabIndex = 15;
            // 
            // _btnAccept
            // 
            this._btnAccept.Location = new System.Drawing.Point(200, 260);
            this._btnAccept.Name = "_btnAccept";
            this._btnAccept.Size = new System.Drawing.Size(85, 28);
            this._btnAccept.TabIndex = 16;
            this._btnAccept.Text = "OK";
            this._btnAccept.UseVisualStyleBackColor = true;
            this._btnAccept.Click += new System.EventHandler(this.Accept_OnClick);
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(295, 260);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(85, 28);
            this._btnCancel.TabIndex = 17;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // FormActionInfo
            // 
            this.AcceptButton = this._btnAccept;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(394, 300);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnAccept);
            this.Controls.Add(this._ctrlWorkHoursEnd);
            this.Controls.Add(this._ctrlWorkHoursStart);
            this.Controls.Add(this.label7);
            this.Controls.Add(this._ctrlRepeatInterval);
            this.Controls.Add(this.label6);
            this.Controls.Add(this._ctrlActionTime);
            this.Controls.Add(this.label5);
            this.Controls.Add(this._ctrlActionAlarm);
            this.Controls.Add(this.label4);
            this.Controls.Add(this._ctrlTag);
            this.Controls.Add(this.label3);
            this.Controls.Add(this._ctrlEventTrigger);
            this.Controls.Add(this.label2);
            this.Controls.Add(this._ctrlEnabled);
            this.Controls.Add(this._ctrlName);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormActionInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Action Info";
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this._ctrlRepeatInterval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox _ctrlName;
        private System.Windows.Forms.CheckBox _ctrlEnabled;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox _ctrlEventTrigger;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox _ctrlTag;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox _ctrlActionAlarm;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker _ctrlActionTime;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown _ctrlRepeatInterval;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DateTimePicker _ctrlWorkHoursStart;
        private System.Windows.Forms.DateTimePicker _ctrlWorkHoursEnd;
        private System.Windows.Forms.Button _btnAccept;
        private System.Windows.Forms.Button _btnCancel;
    }
}
