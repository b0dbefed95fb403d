namespace GalroRa.WipomClient.Forms
{
    partial class FormInput
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button ButtonCancl;
        private System.Windows.Forms.TextBox InputTValue;
        private System.Windows.Forms.Label MessageLabel;
        private System.Windows.Forms.Button ButtonOK;

        /// <summary>
        /// 清理任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ButtonCancl = new System.Windows.Forms.Button();
            this.InputTValue = new System.Windows.Forms.TextBox();
            this.MessageLabel = new System.Windows.Forms.Label();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // ButtonCancl
            // 
            this.ButtonCancl.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonCancl.Location = new System.Drawing.Point(383, 116);
            this.ButtonCancl.Name = "ButtonCancl";
            this.ButtonCancl.Size = new System.Drawing.Size(110, 42);
            this.ButtonCancl.TabIndex = 0;
            this.ButtonCancl.Text = "Cancel";
            this.ButtonCancl.UseVisualStyleBackColor = true;
            // 
            // InputTValue
            // 
            this.InputTValue.Location = new System.Drawing.Point(16, 70);
            this.InputTValue.Name = "InputTValue";
            this.InputTValue.Size = new System.Drawing.Size(477, 26);
            this.InputTValue.TabIndex = 1;
            // 
            // MessageLabel
            // 
            this.MessageLabel.Location = new System.Drawing.Point(12, 9);
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.Size = new System.Drawing.Size(481, 42);
            this.MessageLabel.TabIndex = 2;
            this.MessageLabel.Text = "label1";
            this.MessageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ButtonOK
            // 
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ButtonOK.Location = new System.Drawing.Point(267, 116);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(110, 42);
            this.ButtonOK.TabIndex = 0;
            this.ButtonOK.Text = "OK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            // 
            // FormInput
            // 
            this.AcceptButton = this.ButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancl;
            this.ClientSize = new System.Drawing.Size(505, 170);
            this.Controls.Add(this.MessageLabel);
            this.Controls.Add(this.InputTValue);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.ButtonCancl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInput";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormInput";
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
