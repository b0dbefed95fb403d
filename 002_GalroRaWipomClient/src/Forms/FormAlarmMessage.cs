/*
 * Edits the text of the alarm message shown for one alarm condition. The caller passes the
 * condition to the constructor, may replace Message before showing the dialog, and reads
 * Message.Text after an OK result. OnLoad copies the message text into the text box, and the OK
 * handler copies it back. Six buttons each insert a brace-wrapped placeholder token at the caret,
 * and the text-changed handler keeps OK enabled only while the box holds text.
 */
using System;
using System.Windows.Forms;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Helpers;

namespace GalroRa.WipomClient.Forms
{
    public class FormAlarmMessage : Form
    {
        private readonly AlarmCondition _AlarmCondition;

        /// <summary>
        /// The constructor sets this to a fresh MessageInfo. If a caller sets it to null, the box
        /// starts empty and OK writes nothing back.
        /// </summary>
        private MessageInfo _Message;
        public MessageInfo Message
        {
            get { return _Message; }
            set { _Message = value; }
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Button _btnSave;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox _ctrMessage;
        private System.Windows.Forms.Button _btnTagName;
        private System.Windows.Forms.Button _btnRawValue;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button _btnConvertedValue;
        private System.Windows.Forms.Button _btnUnits;
        private Button _btnDevName;
        private Button _btnTimestamp;

        public FormAlarmMessage( AlarmCondition AlarmCondition )
        {
            InitializeComponent();
            _AlarmCondition = AlarmCondition;
            Message = new MessageInfo();
        }

        /// <summary>
        /// Runs once when the form loads. The condition's text name, upper-cased, goes into the
        /// title bar.
        /// </summary>
        private void OnLoad( object sender, EventArgs e )
        {
            string strAlarmCondName = Utils.AlarmConditionToText( _AlarmCondition );
            Text = "Message for " + strAlarmCondName.ToUpper() + " alarm";

            if( Message == null ) _ctrMessage.Text = "";
            else _ctrMessage.Text = Message.Text;
            // Calling the handler directly sets OK's initial state even when assigning Text raised
            // no TextChanged event, as with an empty message loaded into an already empty box.
            OnTextChangedMessage( _ctrMessage, new EventArgs() );
        }

        private void OnCloseClick( object sender, EventArgs e )
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void OnSaveClick( object sender, EventArgs e )
        {
            // Message.Text changes only on OK. Cancel leaves the message as it was.
            if( Message != null )
            {
                Message.Text = _ctrMessage.Text;
            }
            this.DialogResult=DialogResult.OK;
        }

        private void OnInsertTagNameClick( object sender, EventArgs e )
        {
            string strToInsert = "{TN}";
            // The token goes in at the caret without replacing any selected text. For example,
            // with "Alarm " and the caret at 6, the text becomes "Alarm {TN}".
            int selectionIndex = _ctrMessage.SelectionStart;
            _ctrMessage.Text = _ctrMessage.Text.Insert( selectionIndex, strToInsert );
            // Assigning Text moves the caret, so it is put back after the token, here at 6 + 4 =
            // 10. Focus then returns from the button to the box so typing can continue.
            _ctrMessage.SelectionStart = selectionIndex + strToInsert.Length;
            _ctrMessage.Focus();
        }

        private void OnInsertRawValueClick( object sender, EventArgs e )
        {
            // Same insertion steps as the tag-name button, with a different token.
            string strToInsert = "{RV}";
            int selectionIndex = _ctrMessage.SelectionStart;
            _ctrMessage.Text = _ctrMessage.Text.Insert( selectionIndex, strToInsert );
            _ctrMessage.SelectionStart = selectionIndex + strToInsert.Length;
            _ctrMessage.Focus();
        }

        private void OnInsertConveretdValueClick( object sender, EventArgs e )
        {
            string strToInsert = "{CV}";
            int selectionIndex = _ctrMessage.SelectionStart;
            _ctrMessage.Text = _ctrMessage.Text.Insert( selectionIndex, strToInsert );
            _ctrMessage.SelectionStart = selectionIndex + strToInsert.Length;
            _ctrMessage.Focus();
        }

        private void OnInsertUnitsClick( object sender, EventArgs e )
        {
            // This token is three characters long, so the caret moves by 3.
            string strToInsert = "{U}";
            int selectionIndex = _ctrMessage.SelectionStart;
            _ctrMessage.Text = _ctrMessage.Text.Insert( selectionIndex, strToInsert );
            _ctrMessage.SelectionStart = selectionIndex + strToInsert.Length;
            _ctrMessage.Focus();
        }

        private void OnInsertDeviceNameClick( object sender, EventArgs e )
        {
            string strToInsert = "{DN}";
            int selectionIndex = _ctrMessage.SelectionStart;
            _ctrMessage.Text = _ctrMessage.Text.Insert( selectionIndex, strToInsert );
            _ctrMessage.SelectionStart = selectionIndex + strToInsert.Length;
            _ctrMessage.Focus();
        }

        private void OnTextChangedMessage( object sender, EventArgs e )
        {
            // OK is disabled for an empty message. Whitespace-only text still counts as non-empty.
            _btnSave.Enabled = false;

            if( _ctrMessage.Text.Length > 0)
            {
                _btnSave.Enabled = true;
            }
        }

        private void OnInsertTimestampClick(object sender, EventArgs e)
        {
            // The timestamp token is inserted the same way as the others.
            string strToInsert = "{TS}";
            int selectionIndex = _ctrMessage.SelectionStart;
            _ctrMessage.Text = _ctrMessage.Text.Insert(selectionIndex, strToInsert);
            _ctrMessage.SelectionStart = selectionIndex + strToInsert.Length;
            _ctrMessage.Focus();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Also wires every Click and TextChanged handler. The OK button's DialogResult of OK
        /// closes the dialog once OnSaveClick has run.
        /// </summary>
        private void InitializeComponent()
        {
            _btnCancel = new Button();
            _btnSave = new Button();
            label1 = new Label();
            _ctrMessage = new TextBox();
            _btnTagName = new Button();
            _btnRawValue = new Button();
            label2 = new Label();
            _btnConvertedValue = new Button();
            _btnUnits = new Button();
            _btnDevName = new Button();
            _btnTimestamp = new Button();
            SuspendLayout();
            // 
            // _btnCancel
            // 
            _btnCancel.DialogResult = DialogResult.Cancel;
            _btnCancel.Location = new System.Drawing.Point( 520, 209 );
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Size = new System.Drawing.Size( 75, 23 );
            _btnCancel.TabIndex = 7;
            _btnCancel.Text = "Cancel";
            _btnCancel.UseVisualStyleBackColor = true;
            _btnCancel.Click += OnCloseClick;
            // 
            // _btnSave
            // 
            _btnSave.DialogResult = DialogResult.OK;
            _btnSave.Location = new System.Drawing.Point( 439, 209 );
            _btnSave.Name = "_btnSave";
            _btnSave.Size = new System.Drawing.Size( 75, 23 );
            _btnSave.TabIndex = 6;
            _btnSave.Text = "OK";
            _btnSave.UseVisualStyleBackColor = true;
            _btnSave.Click += OnSaveClick;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point( 141, 13 );
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size( 50, 13 );
            label1.TabIndex = 24;
            label1.Text = "Message";
            // 
            // _ctrMessage
            // 
            _ctrMessage.Font = new System.Drawing.Font( "Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
            _ctrMessage.Location = new System.Drawing.Point( 144, 39 );
            _ctrMessage.MaxLength = 159;
            _ctrMessage.Multiline = true;
            _ctrMessage.Name = "_ctrMessage";
            _ctrMessage.Size = new System.Drawing.Size( 451, 164 );
            _ctrMessage.TabIndex = 9;
            _ctrMessage.TextChanged += OnTextChangedMessage;
            // 
            // _btnTagName
            // 
            _btnTagName.Location = new System.Drawing.Point( 15, 39 );
            _btnTagName.Name = "_btnTagName";
            _btnTagName.Size = new System.Drawing.Size( 107, 23 );
            _btnTagName.TabIndex = 0;
            _btnTagName.Text = "Tag Name";
            _btnTagName.UseVisualStyleBackColor = true;
            _btnTagName.Click += OnInsertTagNameClick;
            // 
            // _btnRawValue
            // 
            _btnRawValue.Location = new System.Drawing.Point( 15, 68 );
            _btnRawValue.Name = "_btnRawValue";
            _btnRawValue.Size = new System.Drawing.Size( 107, 23 );
            _btnRawValue.TabIndex = 1;
            _btnRawValue.Text = "Raw Value";
            _btnRawValue.UseVisualStyleBackColor = true;
            _btnRawValue.Click += OnInsertRawValueClick;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point( 12, 13 );
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size( 94, 13 );
            label2.TabIndex = 24;
            label2.Text = "Insert to Message:";
            // 
            // _btnConvertedValue
            // 
            _btnConvertedValue.Location = new System.Drawing.Point( 15, 97 );
            _btnConvertedValue.Name = "_btnConvertedValue";
            _btnConvertedValue.Size = new System.Drawing.Size( 107, 23 );
            _btnConvertedValue.TabIndex = 2;
            _btnConvertedValue.Text = "Converted Value";
            _btnConvertedValue.UseVisualStyleBackColor = true;
            _btnConvertedValue.Click += OnInsertConveretdValueClick;
            // 
            // _btnUnits
            // 
            _btnUnits.Location = new System.Drawing.Point( 15, 126 );
            _btnUnits.Name = "_btnUnits";
            _btnUnits.Size = new System.Drawing.Size( 107, 23 );
            _btnUnits.TabIndex = 3;
            _btnUnits.Text = "Units";
            _btnUnits.UseVisualStyleBackColor = true;
            _btnUnits.Click += OnInsertUnitsClick;
            // 
            // _btnDevName
            // 
            _btnDevName.Location = new System.Drawing.Point( 15, 155 );
            _btnDevName.Name = "_btnDevName";
            _btnDevName.Size = new System.Drawing.Size( 107, 23 );
            _btnDevName.TabIndex = 4;
            _btnDevName.Text = "Device Name";
            _btnDevName.UseVisualStyleBackColor = true;
            _btnDevName.Click += OnInsertDeviceNameClick;
            // 
            // _btnTimestamp
            //
            _btnTimestamp.Location = new System.Drawing.Point(15, 184);
            _btnTimestamp.Name = "_btnTimestamp";
            _btnTimestamp.Size = new System.Drawing.Size(107, 23);
            _btnTimestamp.TabIndex = 5;
            _btnTimestamp.Text = "Timestamp";
            _btnTimestamp.UseVisualStyleBackColor = true;
            _btnTimestamp.Click += OnInsertTimestampClick;
            // 
            // FormAlarmMessage
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new System.Drawing.Size( 606, 242 );
            Controls.Add(_btnTimestamp);
            Controls.Add( _ctrMessage );
            Controls.Add( label2 );
            Controls.Add( label1 );
            Controls.Add( _btnCancel );
            Controls.Add( _btnDevName );
            Controls.Add( _btnUnits );
            Controls.Add( _btnConvertedValue );
            Controls.Add( _btnRawValue );
            Controls.Add( _btnTagName );
            Controls.Add( _btnSave );
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormAlarmMessage";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Alarm Messages";
            Load += OnLoad;
            ResumeLayout( false );
            PerformLayout();
        }
        #endregion
    }
}
