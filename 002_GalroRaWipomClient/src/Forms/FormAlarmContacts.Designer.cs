namespace GalroRa.WipomClient.Forms
{
  partial class FormAlarmContacts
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
      this._ctrlAddedContacts = new System.Windows.Forms.ListBox();
      this._ctrlAvailableContacts = new System.Windows.Forms.ListBox();
      this._btnRemoveAllContacts = new System.Windows.Forms.Button();
      this._btnRemoveContact = new System.Windows.Forms.Button();
      this._btnAddAllContacts = new System.Windows.Forms.Button();
      this._btnAddContact = new System.Windows.Forms.Button();
      this._btnCancel = new System.Windows.Forms.Button();
      this._btnSave = new System.Windows.Forms.Button();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // _ctrlAddedContacts
      // 
      this._ctrlAddedContacts.FormattingEnabled = true;
      this._ctrlAddedContacts.Location = new System.Drawing.Point(357, 36);
      this._ctrlAddedContacts.Name = "_ctrlAddedContacts";
      this._ctrlAddedContacts.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
      this._ctrlAddedContacts.Size = new System.Drawing.Size(246, 199);
      this._ctrlAddedContacts.Sorted = true;
      this._ctrlAddedContacts.TabIndex = 29;
      this._ctrlAddedContacts.SelectedIndexChanged += new System.EventHandler(this.OnAddedContactsSelectedIndexChanged);
      // 
      // _ctrlAvailableContacts
      // 
      this._ctrlAvailableContacts.FormattingEnabled = true;
      this._ctrlAvailableContacts.Location = new System.Drawing.Point(13, 36);
      this._ctrlAvailableContacts.Name = "_ctrlAvailableContacts";
      this._ctrlAvailableContacts.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
      this._ctrlAvailableContacts.Size = new System.Drawing.Size(246, 199);
      this._ctrlAvailableContacts.Sorted = true;
      this._ctrlAvailableContacts.TabIndex = 30;
      this._ctrlAvailableContacts.SelectedIndexChanged += new System.EventHandler(this.OnAvailableContactsSelectedIndexChanged);
      // 
      // _btnRemoveAllContacts
      // 
      this._btnRemoveAllContacts.Location = new System.Drawing.Point(276, 167);
      this._btnRemoveAllContacts.Name = "_btnRemoveAllContacts";
      this._btnRemoveAllContacts.Size = new System.Drawing.Size(64, 23);
      this._btnRemoveAllContacts.TabIndex = 25;
      this._btnRemoveAllContacts.Text = "<<";
      this._btnRemoveAllContacts.UseVisualStyleBackColor = true;
      this._btnRemoveAllContacts.Click += new System.EventHandler(this.OnRemoveAllContactsClick);
      //
      // _btnRemoveContact
      // 
      this._btnRemoveContact.Location = new System.Drawing.Point(276, 138);
      this._btnRemoveContact.Name = "_btnRemoveContact";
      this._btnRemoveContact.Size = new System.Drawing.Size(64, 23);
      this._btnRemoveContact.TabIndex = 26;
      this._btnRemoveContact.Text = "<";
      this._btnRemoveContact.UseVisualStyleBackColor = true;
      this._btnRemoveContact.Click += new System.EventHandler(this.OnRemoveContactClick);
      // 
      // _btnAddAllContacts
      // 
      this._btnAddAllContacts.Location = new System.Drawing.Point(276, 109);
      this._btnAddAllContacts.Name = "_btnAddAllContacts";
      this._btnAddAllContacts.Size = new System.Drawing.Size(64, 23);
      this._btnAddAllContacts.TabIndex = 27;
      this._btnAddAllContacts.Text = ">>";
      this._btnAddAllContacts.UseVisualStyleBackColor = true;
      this._btnAddAllContacts.Click += new System.EventHandler(this.OnAddAllContactsClick);
      // 
      // _btnAddContact
      // 
      this._btnAddContact.Location = new System.Drawing.Point(276, 80);
      this._btnAddContact.Name = "_btnAddContact";
      this._btnAddContact.Size = new System.Drawing.Size(64, 23);
      this._btnAddContact.TabIndex = 28;
      this._btnAddContact.Text = ">";
      this._btnAddContact.UseVisualStyleBackColor = true;
      this._btnAddContact.Click += new System.EventHandler(this.OnAddContactClick);
      // 
      // _btnCancel
      // 
      this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this._btnCancel.Location = new System.Drawing.Point(609, 36);
      this._btnCancel.Name = "_btnCancel";
      this._btnCancel.Size = new System.Drawing.Size(75, 23);
      this._btnCancel.TabIndex = 32;
      this._btnCancel.Text = "Cancel";
      this._btnCancel.UseVisualStyleBackColor = true;
      this._btnCancel.Click += new System.EventHandler(this.OnCloseClick);
      // 
      // _btnSave
      // 
      this._btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
      this._btnSave.Location = new System.Drawing.Point(609, 7);
      this._btnSave.Name = "_btnSave";
      this._btnSave.Size = new System.Drawing.Size(75, 23);
      this._btnSave.TabIndex = 31;
      this._btnSave.Text = "OK";
      this._btnSave.UseVisualStyleBackColor = true;
      this._btnSave.Click += new System.EventHandler(this.OnSaveClick);
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(12, 12);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(98, 13);
      this.label2.TabIndex = 33;
      this.label2.Text = "Available Contacts:";
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(354, 12);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(98, 13);
      this.label1.TabIndex = 33;
      this.label1.Text = "Assigned Contacts:";
      // 
      // FormAlarmContacts
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size(692, 248);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.label2);
      this.Controls.Add(this._btnCancel);
      this.Controls.Add(this._btnSave);
      this.Controls.Add(this._ctrlAddedContacts);
      this.Controls.Add(this._ctrlAvailableContacts);
      this.Controls.Add(this._btnRemoveAllContacts);
      this.Controls.Add(this._btnRemoveContact);
      this.Controls.Add(this._btnAddAllContacts);
      this.Controls.Add(this._btnAddContact);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormAlarmContacts";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Alarm Contacts";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.ListBox _ctrlAddedContacts;
    private System.Windows.Forms.ListBox _ctrlAvailableContacts;
    private System.Windows.Forms.Button _btnRemoveAllContacts;
    private System.Windows.Forms.Button _btnRemoveContact;
    private System.Windows.Forms.Button _btnAddAllContacts;
    private System.Windows.Forms.Button _btnAddContact;
    private System.Windows.Forms.Button _btnCancel;
    private System.Windows.Forms.Button _btnSave;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
  }
}
