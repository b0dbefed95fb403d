namespace GalroRa.WipomClient.Forms
{
    partial class FormChangePassword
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
            this._btnChangePassword = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this._ctrlConfirmPassword = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this._ctrlNewPassword = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this._ctrlCurrentPassword = new System.Windows.Forms.TextBox();
            this._btnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._ctrlValidationError_New2 = new System.Windows.Forms.Label();
            this._ctrlValidationError_New1 = new System.Windows.Forms.Label();
            this._ctrlValidationError_Current = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btnChangePassword
            // 
            this._btnChangePassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnChangePassword.Location = new System.Drawing.Point(249, 174);
            this._btnChangePassword.Margin = new System.Windows.Forms.Padding(2);
            this._btnChangePassword.Name = "_btnChangePassword";
            this._btnChangePassword.Size = new System.Drawing.Size(113, 28);
            this._btnChangePassword.TabIndex = 15;
            this._btnChangePassword.Text = "Change password";
            this._btnChangePassword.UseVisualStyleBackColor = true;
            this._btnChangePassword.Click += new System.EventHandler(this.ChangePassword_OnClick);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 107);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(93, 13);
            this.label3.TabIndex = 14;
            this.label3.Text = "Confirm password:";
            // 
            // _ctrlConfirmPassword
            // 
            this._ctrlConfirmPassword.Location = new System.Drawing.Point(115, 104);
            this._ctrlConfirmPassword.Margin = new System.Windows.Forms.Padding(2);
            this._ctrlConfirmPassword.Name = "_ctrlConfirmPassword";
            this._ctrlConfirmPassword.PasswordChar = '*';
            this._ctrlConfirmPassword.Size = new System.Drawing.Size(232, 20);
            this._ctrlConfirmPassword.TabIndex = 13;
            this._ctrlConfirmPassword.TextChanged += new System.EventHandler(this.ConfirmPassword_OnTextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 70);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "New password:";
            // 
            // _ctrlNewPassword
            // 
            this._ctrlNewPassword.Location = new System.Drawing.Point(115, 67);
            this._ctrlNewPassword.Margin = new System.Windows.Forms.Padding(2);
            this._ctrlNewPassword.Name = "_ctrlNewPassword";
            this._ctrlNewPassword.PasswordChar = '*';
            this._ctrlNewPassword.Size = new System.Drawing.Size(232, 20);
            this._ctrlNewPassword.TabIndex = 11;
            this._ctrlNewPassword.TextChanged += new System.EventHandler(this.NewPassword_OnTextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(18, 32);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(92, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Current password:";
            // 
            // _ctrlCurrentPassword
            // 
            this._ctrlCurrentPassword.Location = new System.Drawing.Point(115, 30);
            this._ctrlCurrentPassword.Margin = new System.Windows.Forms.Padding(2);
            this._ctrlCurrentPassword.Name = "_ctrlCurrentPassword";
            this._ctrlCurrentPassword.PasswordChar = '*';
            this._ctrlCurrentPassword.Size = new System.Drawing.Size(232, 20);
            this._ctrlCurrentPassword.TabIndex = 9;
            this._ctrlCurrentPassword.TextChanged += new System.EventHandler(this.CurrentPassword_OnTextChanged);
            this._ctrlCurrentPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Password_OnKeyPress);
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(179, 174);
            this._btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(66, 28);
            this._btnCancel.TabIndex = 16;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._ctrlValidationError_New2);
            this.groupBox1.Controls.Add(this._ctrlValidationError_New1);
            this.groupBox1.Controls.Add(this._ctrlValidationError_Current);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this._ctrlCurrentPassword);
            this.groupBox1.Controls.Add(this._ctrlNewPassword);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this._ctrlConfirmPassword);
            this.groupBox1.Location = new System.Drawing.Point(9, 19);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(351, 135);
            this.groupBox1.TabIndex = 17;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Please enter current and new ADMIN password";
            // 
            // _ctrlValidationError_New2
            // 
            this._ctrlValidationError_New2.AutoSize = true;
            this._ctrlValidationError_New2.ForeColor = System.Drawing.Color.Red;
            this._ctrlValidationError_New2.Location = new System.Drawing.Point(116, 89);
            this._ctrlValidationError_New2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this._ctrlValidationError_New2.Name = "_ctrlValidationError_New2";
            this._ctrlValidationError_New2.Size = new System.Drawing.Size(54, 13);
            this._ctrlValidationError_New2.TabIndex = 15;
            this._ctrlValidationError_New2.Text = "errorLabel";
            // 
            // _ctrlValidationError_New1
            // 
            this._ctrlValidationError_New1.AutoSize = true;
            this._ctrlValidationError_New1.ForeColor = System.Drawing.Color.Red;
            this._ctrlValidationError_New1.Location = new System.Drawing.Point(116, 52);
            this._ctrlValidationError_New1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this._ctrlValidationError_New1.Name = "_ctrlValidationError_New1";
            this._ctrlValidationError_New1.Size = new System.Drawing.Size(54, 13);
            this._ctrlValidationError_New1.TabIndex = 15;
            this._ctrlValidationError_New1.Text = "errorLabel";
            // 
            // _ctrlValidationError_Current
            // 
            this._ctrlValidationError_Current.AutoSize = true;
            this._ctrlValidationError_Current.ForeColor = System.Drawing.Color.Red;
            this._ctrlValidationError_Current.Location = new System.Drawing.Point(116, 15);
            this._ctrlValidationError_Current.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this._ctrlValidationError_Current.Name = "_ctrlValidationError_Current";
            this._ctrlValidationError_Current.Size = new System.Drawing.Size(54, 13);
            this._ctrlValidationError_Current.TabIndex = 15;
            this._ctrlValidationError_Current.Text = "errorLabel";
            // 
            // FormChangePassword
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(371, 213);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnChangePassword);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormChangePassword";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Change Password";
            this.Load += new System.EventHandler(this.OnLoad);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button _btnChangePassword;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox _ctrlConfirmPassword;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox _ctrlNewPassword;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox _ctrlCurrentPassword;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label _ctrlValidationError_Current;
        private System.Windows.Forms.Label _ctrlValidationError_New2;
        private System.Windows.Forms.Label _ctrlValidationError_New1;
    }
}
