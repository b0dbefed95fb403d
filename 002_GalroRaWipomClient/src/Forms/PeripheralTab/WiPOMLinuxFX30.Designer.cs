namespace GalroRa.WipomClient.Forms.PeripheralTab
{
    partial class WiPOMLinuxFX30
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            groupBox3 = new System.Windows.Forms.GroupBox();
            _ctrlEnableTermination = new System.Windows.Forms.CheckBox();
            _ctrlUartMode = new System.Windows.Forms.ComboBox();
            label15 = new System.Windows.Forms.Label();
            groupBox3.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(_ctrlEnableTermination);
            groupBox3.Controls.Add(_ctrlUartMode);
            groupBox3.Controls.Add(label15);
            groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 204);
            groupBox3.ForeColor = System.Drawing.Color.RoyalBlue;
            groupBox3.Location = new System.Drawing.Point(3, 4);
            groupBox3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            groupBox3.Name = "groupBox3";
            groupBox3.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            groupBox3.Size = new System.Drawing.Size(425, 222);
            groupBox3.TabIndex = 3;
            groupBox3.TabStop = false;
            groupBox3.Tag = "3";
            groupBox3.Text = "UART Port";
            // 
            // _ctrlEnableTermination
            // 
            _ctrlEnableTermination.AutoSize = true;
            _ctrlEnableTermination.ForeColor = System.Drawing.Color.Black;
            _ctrlEnableTermination.Location = new System.Drawing.Point(193, 65);
            _ctrlEnableTermination.Margin = new System.Windows.Forms.Padding(4);
            _ctrlEnableTermination.Name = "_ctrlEnableTermination";
            _ctrlEnableTermination.Size = new System.Drawing.Size(175, 24);
            _ctrlEnableTermination.TabIndex = 2;
            _ctrlEnableTermination.Text = "Enable Termination";
            _ctrlEnableTermination.UseVisualStyleBackColor = true;
            _ctrlEnableTermination.CheckedChanged += EnableTermination_CheckedChanged;
            // 
            // _ctrlUartMode
            // 
            _ctrlUartMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            _ctrlUartMode.Items.AddRange(new object[] { "RS485", "RS232" });
            _ctrlUartMode.Location = new System.Drawing.Point(193, 26);
            _ctrlUartMode.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            _ctrlUartMode.Name = "_ctrlUartMode";
            _ctrlUartMode.Size = new System.Drawing.Size(212, 28);
            _ctrlUartMode.TabIndex = 1;
            _ctrlUartMode.Tag = "3";
            _ctrlUartMode.SelectedIndexChanged += UartMode_OnSelectedIndexChanged;
            // 
            // label15
            // 
            label15.ForeColor = System.Drawing.Color.Black;
            label15.Location = new System.Drawing.Point(5, 26);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(184, 30);
            label15.TabIndex = 0;
            label15.Text = "Mode";
            label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // WiPOMLinuxFX30
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(groupBox3);
            Name = "WiPOMLinuxFX30";
            Size = new System.Drawing.Size(623, 582);
            Load += OnLoad;

            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox _ctrlUartMode;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.CheckBox _ctrlEnableTermination;
    }
}
