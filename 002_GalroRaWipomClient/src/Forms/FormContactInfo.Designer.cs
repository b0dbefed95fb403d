namespace GalroRa.WipomClient.Forms
{
    partial class FormContactInfo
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
            this._ctrlFirstName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this._ctrlLastName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this._ctrlTitle = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this._ctrlEmail1 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this._ctrlEmail2 = new System.Windows.Forms.TextBox();
            this._btnAccept = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._ctrlPhone1 = new System.Windows.Forms.TextBox();
            this._ctrlPhone2 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this._ctrlCountryCode1 = new System.Windows.Forms.TextBox();
            this._ctrlCountryCode2 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "First Name";
            // 
            // _ctrlFirstName
            // 
            this._ctrlFirstName.Location = new System.Drawing.Point(104, 10);
            this._ctrlFirstName.MaxLength = 29;
            this._ctrlFirstName.Name = "_ctrlFirstName";
            this._ctrlFirstName.Size = new System.Drawing.Size(250, 25);
            this._ctrlFirstName.TabIndex = 1;
            this._ctrlFirstName.TextChanged += new System.EventHandler(this.FirstName_OnTextChanged);
            this._ctrlFirstName.Validating += new System.ComponentModel.CancelEventHandler(this.FirstName_OnValidating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 40);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(79, 15);
            this.label2.TabIndex = 3;
            this.label2.Text = "Last Name";
            // 
            // _ctrlLastName
            // 
            this._ctrlLastName.Location = new System.Drawing.Point(104, 37);
            this._ctrlLastName.MaxLength = 29;
            this._ctrlLastName.Name = "_ctrlLastName";
            this._ctrlLastName.Size = new System.Drawing.Size(250, 25);
            this._ctrlLastName.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 15);
            this.label3.TabIndex = 5;
            this.label3.Text = "Title";
            // 
            // _ctrlTitle
            // 
            this._ctrlTitle.Location = new System.Drawing.Point(104, 65);
            this._ctrlTitle.MaxLength = 19;
            this._ctrlTitle.Name = "_ctrlTitle";
            this._ctrlTitle.Size = new System.Drawing.Size(250, 25);
            this._ctrlTitle.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 116);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 15);
            this.label4.TabIndex = 7;
            this.label4.Text = "Phone #1";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 143);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(71, 15);
            this.label5.TabIndex = 9;
            this.label5.Text = "Phone #2";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 200);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(71, 15);
            this.label6.TabIndex = 11;
            this.label6.Text = "Email #1";
            // 
            // _ctrlEmail1
            // 
            this._ctrlEmail1.Location = new System.Drawing.Point(104, 197);
            this._ctrlEmail1.MaxLength = 39;
            this._ctrlEmail1.Name = "_ctrlEmail1";
            this._ctrlEmail1.Size = new System.Drawing.Size(250, 25);
            this._ctrlEmail1.TabIndex = 8;
            this._ctrlEmail1.TextChanged += new System.EventHandler(this.Email1_OnTextChanged);
            this._ctrlEmail1.Validating += new System.ComponentModel.CancelEventHandler(this.Email1_OnValidating);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 228);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(71, 15);
            this.label7.TabIndex = 13;
            this.label7.Text = "Email #2";
            // 
            // _ctrlEmail2
            // 
            this._ctrlEmail2.Location = new System.Drawing.Point(104, 225);
            this._ctrlEmail2.MaxLength = 39;
            this._ctrlEmail2.Name = "_ctrlEmail2";
            this._ctrlEmail2.Size = new System.Drawing.Size(250, 25);
            this._ctrlEmail2.TabIndex = 9;
            this._ctrlEmail2.TextChanged += new System.EventHandler(this.Email2_OnTextChanged);
            this._ctrlEmail2.Validating += new System.ComponentModel.CancelEventHandler(this.Email2_OnValidating);
            // 
            // _btnAccept
            // 
            this._btnAccept.Location = new System.Drawing.Point(381, 13);
            this._btnAccept.Name = "_btnAccept";
            this._btnAccept.Size = new System.Drawing.Size(75, 23);
            this._btnAccept.TabIndex = 10;
            this._btnAccept.Text = "Add";
            this._btnAccept.UseVisualStyleBackColor = true;
            this._btnAccept.Click += new System.EventHandler(this.Accept_OnClick);
            // 
            // _btnCancel
            // 
            this._btnCancel.CausesValidation = false;
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(381, 42);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 11;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _ctrlPhone1
            // 
            this._ctrlPhone1.Location = new System.Drawing.Point(156, 113);
            this._ctrlPhone1.MaxLength = 14;
            this._ctrlPhone1.Name = "_ctrlPhone1";
            this._ctrlPhone1.Size = new System.Drawing.Size(198, 25);
            this._ctrlPhone1.TabIndex = 5;
            this._ctrlPhone1.TextChanged += new System.EventHandler(this.Phone1_OnTextChanged);
            this._ctrlPhone1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Phone_OnKeyPress);
            this._ctrlPhone1.Validating += new System.ComponentModel.CancelEventHandler(this.Phone1_OnValidating);
            // 
            // _ctrlPhone2
            // 
            this._ctrlPhone2.Location = new System.Drawing.Point(156, 140);
            this._ctrlPhone2.MaxLength = 14;
            this._ctrlPhone2.Name = "_ctrlPhone2";
            this._ctrlPhone2.Size = new System.Drawing.Size(198, 25);
            this._ctrlPhone2.TabIndex = 7;
            this._ctrlPhone2.TextChanged += new System.EventHandler(this.Phone2_OnTextChanged);
            this._ctrlPhone2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Phone_OnKeyPress);
            this._ctrlPhone2.Validating += new System.ComponentModel.CancelEventHandler(this.Phone2_OnValidating);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label8.Location = new System.Drawing.Point(93, 112);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(21, 24);
            this.label8.TabIndex = 15;
            this.label8.Text = "+";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label9.Location = new System.Drawing.Point(93, 139);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(21, 24);
            this.label9.TabIndex = 15;
            this.label9.Text = "+";
            // 
            // _ctrlCountryCode1
            // 
            this._ctrlCountryCode1.Location = new System.Drawing.Point(120, 113);
            this._ctrlCountryCode1.MaxLength = 3;
            this._ctrlCountryCode1.Name = "_ctrlCountryCode1";
            this._ctrlCountryCode1.Size = new System.Drawing.Size(30, 25);
            this._ctrlCountryCode1.TabIndex = 4;
            this._ctrlCountryCode1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._ctrlCountryCode1.TextChanged += new System.EventHandler(this.Phone1_OnTextChanged);
            this._ctrlCountryCode1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CountryCode_OnkeyPress);
            this._ctrlCountryCode1.Validating += new System.ComponentModel.CancelEventHandler(this.Phone1_OnValidating);
            // _ctrlCountryCode2
            // 
            this._ctrlCountryCode2.Location = new System.Drawing.Point(120, 140);
            this._ctrlCountryCode2.MaxLength = 3;
            this._ctrlCountryCode2.Name = "_ctrlCountryCode2";
            this._ctrlCountryCode2.Size = new System.Drawing.Size(30, 25);
            this._ctrlCountryCode2.TabIndex = 6;
            this._ctrlCountryCode2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._ctrlCountryCode2.TextChanged += new System.EventHandler(this.Phone2_OnTextChanged);
            this._ctrlCountryCode2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CountryCode_OnkeyPress);
            this._ctrlCountryCode2.Validating += new System.ComponentModel.CancelEventHandler(this.Phone2_OnValidating);
            // 
            // FormContactInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(468, 254);
            this.Controls.Add(this._ctrlCountryCode2);
            this.Controls.Add(this._ctrlCountryCode1);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this._ctrlPhone2);
            this.Controls.Add(this._ctrlPhone1);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnAccept);
            this.Controls.Add(this._ctrlEmail2);
            this.Controls.Add(this._ctrlEmail1);
            this.Controls.Add(this._ctrlTitle);
            this.Controls.Add(this._ctrlLastName);
            this.Controls.Add(this._ctrlFirstName);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormContactInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Contact Info";
            this.Load += new System.EventHandler(this.OnLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox _ctrlFirstName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox _ctrlLastName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox _ctrlTitle;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox _ctrlEmail1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox _ctrlEmail2;
        private System.Windows.Forms.Button _btnAccept;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.TextBox _ctrlPhone1;
        private System.Windows.Forms.TextBox _ctrlPhone2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox _ctrlCountryCode1;
        private System.Windows.Forms.TextBox _ctrlCountryCode2;
    }
}
