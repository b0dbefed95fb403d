namespace GalroRa.WipomClient.Forms.PeripheralTab
{
    partial class WiPOMCloudgateMini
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
            this._grpDioChannel1 = new System.Windows.Forms.GroupBox();
            this._ctrlDioFunction_Ch1 = new System.Windows.Forms.ComboBox();
            this._ctrlDOMode_Ch1 = new System.Windows.Forms.ComboBox();
            this._ctrlDIPullUpDownMode_Ch1 = new System.Windows.Forms.ComboBox();
            this.label47 = new System.Windows.Forms.Label();
            this._ctrlS0Period_Ch1 = new System.Windows.Forms.NumericUpDown();
            this._ctrlS0Samples_Ch1 = new System.Windows.Forms.NumericUpDown();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._ctrlDioFunction_Ch2 = new System.Windows.Forms.ComboBox();
            this._ctrlDOMode_Ch2 = new System.Windows.Forms.ComboBox();
            this._ctrlDIPullUpDownMode_Ch2 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this._ctrlS0Period_Ch2 = new System.Windows.Forms.NumericUpDown();
            this._ctrlS0Samples_Ch2 = new System.Windows.Forms.NumericUpDown();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._ctrlDioFunction_Ch3 = new System.Windows.Forms.ComboBox();
            this._ctrlDOMode_Ch3 = new System.Windows.Forms.ComboBox();
            this._ctrlDIPullUpDownMode_Ch3 = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this._ctrlS0Period_Ch3 = new System.Windows.Forms.NumericUpDown();
            this._ctrlS0Samples_Ch3 = new System.Windows.Forms.NumericUpDown();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this._ctrlEnableTermination = new System.Windows.Forms.CheckBox();
            this._ctrlUartMode = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label61 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label56 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label63 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label60 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label9 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label10 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label11 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label12 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label13 = new System.Windows.Forms.Label();
            this._grpDioChannel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlS0Period_Ch1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlS0Samples_Ch1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlS0Period_Ch2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlS0Samples_Ch2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlS0Period_Ch3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlS0Samples_Ch3)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label61
            // 
            label61.ForeColor = System.Drawing.Color.Black;
            label61.Location = new System.Drawing.Point(3, 137);
            label61.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label61.Name = "label61";
            label61.Size = new System.Drawing.Size(138, 24);
            label61.TabIndex = 9;
            label61.Tag = "s0-counter";
            label61.Text = "Samples";
            label61.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label56
            // 
            label56.AutoSize = true;
            label56.ForeColor = System.Drawing.SystemColors.ControlText;
            label56.Location = new System.Drawing.Point(216, 113);
            label56.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label56.Name = "label56";
            label56.Size = new System.Drawing.Size(26, 16);
            label56.TabIndex = 8;
            label56.Tag = "s0-counter";
            label56.Text = "ms";
            // 
            // label63
            // 
            label63.ForeColor = System.Drawing.Color.Black;
            label63.Location = new System.Drawing.Point(4, 50);
            label63.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label63.Name = "label63";
            label63.Size = new System.Drawing.Size(138, 24);
            label63.TabIndex = 2;
            label63.Tag = "pull-up-down";
            label63.Text = "Pull Up/Down Mode";
            label63.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label60
            // 
            label60.ForeColor = System.Drawing.Color.Black;
            label60.Location = new System.Drawing.Point(3, 108);
            label60.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label60.Name = "label60";
            label60.Size = new System.Drawing.Size(138, 24);
            label60.TabIndex = 6;
            label60.Tag = "s0-counter";
            label60.Text = "Period";
            label60.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            label2.ForeColor = System.Drawing.Color.Black;
            label2.Location = new System.Drawing.Point(4, 50);
            label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(138, 24);
            label2.TabIndex = 2;
            label2.Tag = "pull-up-down";
            label2.Text = "Pull Up/Down Mode";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.ForeColor = System.Drawing.SystemColors.ControlText;
            label3.Location = new System.Drawing.Point(216, 113);
            label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(26, 16);
            label3.TabIndex = 8;
            label3.Tag = "s0-counter";
            label3.Text = "ms";
            // 
            // label4
            // 
            label4.ForeColor = System.Drawing.Color.Black;
            label4.Location = new System.Drawing.Point(3, 137);
            label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(138, 24);
            label4.TabIndex = 9;
            label4.Tag = "s0-counter";
            label4.Text = "Samples";
            label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            label5.ForeColor = System.Drawing.Color.Black;
            label5.Location = new System.Drawing.Point(3, 108);
            label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(138, 24);
            label5.TabIndex = 6;
            label5.Tag = "s0-counter";
            label5.Text = "Period";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            label7.ForeColor = System.Drawing.Color.Black;
            label7.Location = new System.Drawing.Point(4, 50);
            label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(138, 24);
            label7.TabIndex = 2;
            label7.Tag = "pull-up-down";
            label7.Text = "Pull Up/Down Mode";
            label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.ForeColor = System.Drawing.SystemColors.ControlText;
            label8.Location = new System.Drawing.Point(216, 113);
            label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(26, 16);
            label8.TabIndex = 8;
            label8.Tag = "s0-counter";
            label8.Text = "ms";
            // 
            // label9
            // 
            label9.ForeColor = System.Drawing.Color.Black;
            label9.Location = new System.Drawing.Point(3, 137);
            label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(138, 24);
            label9.TabIndex = 9;
            label9.Tag = "s0-counter";
            label9.Text = "Samples";
            label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label10
            // 
            label10.ForeColor = System.Drawing.Color.Black;
            label10.Location = new System.Drawing.Point(3, 108);
            label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(138, 24);
            label10.TabIndex = 6;
            label10.Tag = "s0-counter";
            label10.Text = "Period";
            label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label11
            // 
            label11.ForeColor = System.Drawing.Color.Black;
            label11.Location = new System.Drawing.Point(4, 80);
            label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(138, 24);
            label11.TabIndex = 4;
            label11.Tag = "do-mode";
            label11.Text = "DO Mode";
            label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label12
            // 
            label12.ForeColor = System.Drawing.Color.Black;
            label12.Location = new System.Drawing.Point(3, 80);
            label12.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(138, 24);
            label12.TabIndex = 4;
            label12.Tag = "do-mode";
            label12.Text = "DO Mode";
            label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label13
            // 
            label13.ForeColor = System.Drawing.Color.Black;
            label13.Location = new System.Drawing.Point(4, 80);
            label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(138, 24);
            label13.TabIndex = 4;
            label13.Tag = "do-mode";
            label13.Text = "DO Mode";
            label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _grpDioChannel1
            // 
            this._grpDioChannel1.Controls.Add(this._ctrlDioFunction_Ch1);
            this._grpDioChannel1.Controls.Add(this._ctrlDOMode_Ch1);
            this._grpDioChannel1.Controls.Add(this._ctrlDIPullUpDownMode_Ch1);
            this._grpDioChannel1.Controls.Add(label11);
            this._grpDioChannel1.Controls.Add(this.label47);
            this._grpDioChannel1.Controls.Add(label63);
            this._grpDioChannel1.Controls.Add(this._ctrlS0Period_Ch1);
            this._grpDioChannel1.Controls.Add(this._ctrlS0Samples_Ch1);
            this._grpDioChannel1.Controls.Add(label56);
            this._grpDioChannel1.Controls.Add(label61);
            this._grpDioChannel1.Controls.Add(label60);
            this._grpDioChannel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._grpDioChannel1.ForeColor = System.Drawing.Color.RoyalBlue;
            this._grpDioChannel1.Location = new System.Drawing.Point(2, 3);
            this._grpDioChannel1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._grpDioChannel1.Name = "_grpDioChannel1";
            this._grpDioChannel1.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._grpDioChannel1.Size = new System.Drawing.Size(319, 180);
            this._grpDioChannel1.TabIndex = 0;
            this._grpDioChannel1.TabStop = false;
            this._grpDioChannel1.Tag = "1";
            this._grpDioChannel1.Text = "IO #1";
            // 
            // _ctrlDioFunction_Ch1
            // 
            this._ctrlDioFunction_Ch1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ctrlDioFunction_Ch1.FormattingEnabled = true;
            this._ctrlDioFunction_Ch1.Items.AddRange(new object[] {
            "DI",
            "DO",
            "AI",
            "S0 Counter",
            "Current Loop"});
            this._ctrlDioFunction_Ch1.Location = new System.Drawing.Point(145, 21);
            this._ctrlDioFunction_Ch1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlDioFunction_Ch1.Name = "_ctrlDioFunction_Ch1";
            this._ctrlDioFunction_Ch1.Size = new System.Drawing.Size(160, 24);
            this._ctrlDioFunction_Ch1.TabIndex = 1;
            this._ctrlDioFunction_Ch1.Tag = "1";
            this._ctrlDioFunction_Ch1.SelectedIndexChanged += new System.EventHandler(this.Function_OnSelctedIndexChanged);
            // 
            // _ctrlDOMode_Ch1
            // 
            this._ctrlDOMode_Ch1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ctrlDOMode_Ch1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDOMode_Ch1.FormattingEnabled = true;
            this._ctrlDOMode_Ch1.Items.AddRange(new object[] {
            "Push Pull",
            "Open Drain"});
            this._ctrlDOMode_Ch1.Location = new System.Drawing.Point(145, 81);
            this._ctrlDOMode_Ch1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlDOMode_Ch1.Name = "_ctrlDOMode_Ch1";
            this._ctrlDOMode_Ch1.Size = new System.Drawing.Size(159, 24);
            this._ctrlDOMode_Ch1.TabIndex = 5;
            this._ctrlDOMode_Ch1.Tag = "do-mode";
            this._ctrlDOMode_Ch1.SelectedIndexChanged += new System.EventHandler(this.DOMode_OnSelctedIndexChanged);
            // 
            // _ctrlDIPullUpDownMode_Ch1
            // 
            this._ctrlDIPullUpDownMode_Ch1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ctrlDIPullUpDownMode_Ch1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDIPullUpDownMode_Ch1.FormattingEnabled = true;
            this._ctrlDIPullUpDownMode_Ch1.Items.AddRange(new object[] {
            "No Pull Up/Down",
            "Pull Up",
            "Pull Down"});
            this._ctrlDIPullUpDownMode_Ch1.Location = new System.Drawing.Point(145, 51);
            this._ctrlDIPullUpDownMode_Ch1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlDIPullUpDownMode_Ch1.Name = "_ctrlDIPullUpDownMode_Ch1";
            this._ctrlDIPullUpDownMode_Ch1.Size = new System.Drawing.Size(159, 24);
            this._ctrlDIPullUpDownMode_Ch1.TabIndex = 3;
            this._ctrlDIPullUpDownMode_Ch1.Tag = "pull-up-down";
            this._ctrlDIPullUpDownMode_Ch1.SelectedIndexChanged += new System.EventHandler(this.PullUpDown_OnSelctedIndexChanged);
            // 
            // label47
            // 
            this.label47.ForeColor = System.Drawing.Color.Black;
            this.label47.Location = new System.Drawing.Point(4, 21);
            this.label47.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(138, 24);
            this.label47.TabIndex = 0;
            this.label47.Text = "Function";
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ctrlS0Period_Ch1
            // 
            this._ctrlS0Period_Ch1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlS0Period_Ch1.Location = new System.Drawing.Point(145, 111);
            this._ctrlS0Period_Ch1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlS0Period_Ch1.Maximum = new decimal(new int[] {
            3600000,
            0,
            0,
            0});
            this._ctrlS0Period_Ch1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._ctrlS0Period_Ch1.Name = "_ctrlS0Period_Ch1";
            this._ctrlS0Period_Ch1.Size = new System.Drawing.Size(66, 22);
            this._ctrlS0Period_Ch1.TabIndex = 7;
            this._ctrlS0Period_Ch1.Tag = "s0-counter";
            this._ctrlS0Period_Ch1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._ctrlS0Period_Ch1.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._ctrlS0Period_Ch1.ValueChanged += new System.EventHandler(this.Period_OnValueChanged);
            // 
            // _ctrlS0Samples_Ch1
            // 
            this._ctrlS0Samples_Ch1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlS0Samples_Ch1.Location = new System.Drawing.Point(145, 139);
            this._ctrlS0Samples_Ch1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlS0Samples_Ch1.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this._ctrlS0Samples_Ch1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._ctrlS0Samples_Ch1.Name = "_ctrlS0Samples_Ch1";
            this._ctrlS0Samples_Ch1.Size = new System.Drawing.Size(66, 22);
            this._ctrlS0Samples_Ch1.TabIndex = 10;
            this._ctrlS0Samples_Ch1.Tag = "s0-counter";
            this._ctrlS0Samples_Ch1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._ctrlS0Samples_Ch1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._ctrlS0Samples_Ch1.ValueChanged += new System.EventHandler(this.Samples_OnValueChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._ctrlDioFunction_Ch2);
            this.groupBox1.Controls.Add(this._ctrlDOMode_Ch2);
            this.groupBox1.Controls.Add(this._ctrlDIPullUpDownMode_Ch2);
            this.groupBox1.Controls.Add(label12);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(label2);
            this.groupBox1.Controls.Add(this._ctrlS0Period_Ch2);
            this.groupBox1.Controls.Add(this._ctrlS0Samples_Ch2);
            this.groupBox1.Controls.Add(label3);
            this.groupBox1.Controls.Add(label4);
            this.groupBox1.Controls.Add(label5);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox1.ForeColor = System.Drawing.Color.RoyalBlue;
            this.groupBox1.Location = new System.Drawing.Point(2, 189);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.groupBox1.Size = new System.Drawing.Size(319, 180);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Tag = "2";
            this.groupBox1.Text = "IO #2";
            // 
            // _ctrlDioFunction_Ch2
            // 
            this._ctrlDioFunction_Ch2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ctrlDioFunction_Ch2.FormattingEnabled = true;
            this._ctrlDioFunction_Ch2.Items.AddRange(new object[] {
            "DI",
            "DO",
            "AI",
            "S0 Counter",
            "Current Loop"});
            this._ctrlDioFunction_Ch2.Location = new System.Drawing.Point(145, 21);
            this._ctrlDioFunction_Ch2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlDioFunction_Ch2.Name = "_ctrlDioFunction_Ch2";
            this._ctrlDioFunction_Ch2.Size = new System.Drawing.Size(160, 24);
            this._ctrlDioFunction_Ch2.TabIndex = 1;
            this._ctrlDioFunction_Ch2.Tag = "2";
            this._ctrlDioFunction_Ch2.SelectedIndexChanged += new System.EventHandler(this.Function_OnSelctedIndexChanged);
            // 
            // _ctrlDOMode_Ch2
            // 
            this._ctrlDOMode_Ch2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ctrlDOMode_Ch2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDOMode_Ch2.FormattingEnabled = true;
            this._ctrlDOMode_Ch2.Items.AddRange(new object[] {
            "Push Pull",
            "Open Drain"});
            this._ctrlDOMode_Ch2.Location = new System.Drawing.Point(145, 81);
            this._ctrlDOMode_Ch2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlDOMode_Ch2.Name = "_ctrlDOMode_Ch2";
            this._ctrlDOMode_Ch2.Size = new System.Drawing.Size(159, 24);
            this._ctrlDOMode_Ch2.TabIndex = 5;
            this._ctrlDOMode_Ch2.Tag = "do-mode";
            this._ctrlDOMode_Ch2.SelectedIndexChanged += new System.EventHandler(this.DOMode_OnSelctedIndexChanged);
            // 
            // _ctrlDIPullUpDownMode_Ch2
            // 
            this._ctrlDIPullUpDownMode_Ch2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ctrlDIPullUpDownMode_Ch2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDIPullUpDownMode_Ch2.FormattingEnabled = true;
            this._ctrlDIPullUpDownMode_Ch2.Items.AddRange(new object[] {
            "No Pull Up/Down",
            "Pull Up",
            "Pull Down"});
            this._ctrlDIPullUpDownMode_Ch2.Location = new System.Drawing.Point(145, 51);
            this._ctrlDIPullUpDownMode_Ch2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlDIPullUpDownMode_Ch2.Name = "_ctrlDIPullUpDownMode_Ch2";
            this._ctrlDIPullUpDownMode_Ch2.Size = new System.Drawing.Size(159, 24);
            this._ctrlDIPullUpDownMode_Ch2.TabIndex = 3;
            this._ctrlDIPullUpDownMode_Ch2.Tag = "pull-up-down";
            this._ctrlDIPullUpDownMode_Ch2.SelectedIndexChanged += new System.EventHandler(this.PullUpDown_OnSelctedIndexChanged);
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(4, 21);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(138, 24);
            this.label1.TabIndex = 0;
            this.label1.Text = "Function";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ctrlS0Period_Ch2
            // 
            this._ctrlS0Period_Ch2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlS0Period_Ch2.Location = new System.Drawing.Point(145, 111);
            this._ctrlS0Period_Ch2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlS0Period_Ch2.Maximum = new decimal(new int[] {
            3600000,
            0,
            0,
            0});
            this._ctrlS0Period_Ch2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._ctrlS0Period_Ch2.Name = "_ctrlS0Period_Ch2";
            this._ctrlS0Period_Ch2.Size = new System.Drawing.Size(66, 22);
            this._ctrlS0Period_Ch2.TabIndex = 7;
            this._ctrlS0Period_Ch2.Tag = "s0-counter";
            this._ctrlS0Period_Ch2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._ctrlS0Period_Ch2.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._ctrlS0Period_Ch2.ValueChanged += new System.EventHandler(this.Period_OnValueChanged);
            // 
            // _ctrlS0Samples_Ch2
            // 
            this._ctrlS0Samples_Ch2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlS0Samples_Ch2.Location = new System.Drawing.Point(145, 139);
            this._ctrlS0Samples_Ch2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlS0Samples_Ch2.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this._ctrlS0Samples_Ch2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._ctrlS0Samples_Ch2.Name = "_ctrlS0Samples_Ch2";
            this._ctrlS0Samples_Ch2.Size = new System.Drawing.Size(66, 22);
            this._ctrlS0Samples_Ch2.TabIndex = 10;
            this._ctrlS0Samples_Ch2.Tag = "s0-counter";
            this._ctrlS0Samples_Ch2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._ctrlS0Samples_Ch2.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._ctrlS0Samples_Ch2.ValueChanged += new System.EventHandler(this.Samples_OnValueChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this._ctrlDioFunction_Ch3);
            this.groupBox2.Controls.Add(this._ctrlDOMode_Ch3);
            this.groupBox2.Controls.Add(this._ctrlDIPullUpDownMode_Ch3);
            this.groupBox2.Controls.Add(label13);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(label7);
            this.groupBox2.Controls.Add(this._ctrlS0Period_Ch3);
            this.groupBox2.Controls.Add(this._ctrlS0Samples_Ch3);
            this.groupBox2.Controls.Add(label8);
            this.groupBox2.Controls.Add(label9);
            this.groupBox2.Controls.Add(label10);
            this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox2.ForeColor = System.Drawing.Color.RoyalBlue;
            this.groupBox2.Location = new System.Drawing.Point(2, 375);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.groupBox2.Size = new System.Drawing.Size(319, 180);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Tag = "3";
            this.groupBox2.Text = "IO #3";
            // 
            // _ctrlDioFunction_Ch3
            // 
            this._ctrlDioFunction_Ch3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ctrlDioFunction_Ch3.FormattingEnabled = true;
            this._ctrlDioFunction_Ch3.Items.AddRange(new object[] {
            "DI",
            "DO",
            "AI",
            "S0 Counter",
            "Current Loop"});
            this._ctrlDioFunction_Ch3.Location = new System.Drawing.Point(145, 21);
            this._ctrlDioFunction_Ch3.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlDioFunction_Ch3.Name = "_ctrlDioFunction_Ch3";
            this._ctrlDioFunction_Ch3.Size = new System.Drawing.Size(160, 24);
            this._ctrlDioFunction_Ch3.TabIndex = 1;
            this._ctrlDioFunction_Ch3.Tag = "3";
            this._ctrlDioFunction_Ch3.SelectedIndexChanged += new System.EventHandler(this.Function_OnSelctedIndexChanged);
            // 
            // _ctrlDOMode_Ch3
            // 
            this._ctrlDOMode_Ch3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ctrlDOMode_Ch3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDOMode_Ch3.FormattingEnabled = true;
            this._ctrlDOMode_Ch3.Items.AddRange(new object[] {
            "Push Pull",
            "Open Drain"});
            this._ctrlDOMode_Ch3.Location = new System.Drawing.Point(145, 81);
            this._ctrlDOMode_Ch3.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlDOMode_Ch3.Name = "_ctrlDOMode_Ch3";
            this._ctrlDOMode_Ch3.Size = new System.Drawing.Size(159, 24);
            this._ctrlDOMode_Ch3.TabIndex = 5;
            this._ctrlDOMode_Ch3.Tag = "do-mode";
            this._ctrlDOMode_Ch3.SelectedIndexChanged += new System.EventHandler(this.DOMode_OnSelctedIndexChanged);
            // 
            // _ctrlDIPullUpDownMode_Ch3
            // 
            this._ctrlDIPullUpDownMode_Ch3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ctrlDIPullUpDownMode_Ch3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDIPullUpDownMode_Ch3.FormattingEnabled = true;
            this._ctrlDIPullUpDownMode_Ch3.Items.AddRange(new object[] {
            "No Pull Up/Down",
            "Pull Up",
            "Pull Down"});
            this._ctrlDIPullUpDownMode_Ch3.Location = new System.Drawing.Point(145, 51);
            this._ctrlDIPullUpDownMode_Ch3.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlDIPullUpDownMode_Ch3.Name = "_ctrlDIPullUpDownMode_Ch3";
            this._ctrlDIPullUpDownMode_Ch3.Size = new System.Drawing.Size(159, 24);
            this._ctrlDIPullUpDownMode_Ch3.TabIndex = 3;
            this._ctrlDIPullUpDownMode_Ch3.Tag = "pull-up-down";
            this._ctrlDIPullUpDownMode_Ch3.SelectedIndexChanged += new System.EventHandler(this.PullUpDown_OnSelctedIndexChanged);
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(4, 21);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(138, 24);
            this.label6.TabIndex = 0;
            this.label6.Text = "Function";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ctrlS0Period_Ch3
            // 
            this._ctrlS0Period_Ch3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlS0Period_Ch3.Location = new System.Drawing.Point(145, 111);
            this._ctrlS0Period_Ch3.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlS0Period_Ch3.Maximum = new decimal(new int[] {
            3600000,
            0,
            0,
            0});
            this._ctrlS0Period_Ch3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._ctrlS0Period_Ch3.Name = "_ctrlS0Period_Ch3";
            this._ctrlS0Period_Ch3.Size = new System.Drawing.Size(66, 22);
            this._ctrlS0Period_Ch3.TabIndex = 7;
            this._ctrlS0Period_Ch3.Tag = "s0-counter";
            this._ctrlS0Period_Ch3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._ctrlS0Period_Ch3.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this._ctrlS0Period_Ch3.ValueChanged += new System.EventHandler(this.Period_OnValueChanged);
            // 
            // _ctrlS0Samples_Ch3
            // 
            this._ctrlS0Samples_Ch3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlS0Samples_Ch3.Location = new System.Drawing.Point(145, 139);
            this._ctrlS0Samples_Ch3.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlS0Samples_Ch3.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this._ctrlS0Samples_Ch3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._ctrlS0Samples_Ch3.Name = "_ctrlS0Samples_Ch3";
            this._ctrlS0Samples_Ch3.Size = new System.Drawing.Size(66, 22);
            this._ctrlS0Samples_Ch3.TabIndex = 10;
            this._ctrlS0Samples_Ch3.Tag = "s0-counter";
            this._ctrlS0Samples_Ch3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._ctrlS0Samples_Ch3.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._ctrlS0Samples_Ch3.ValueChanged += new System.EventHandler(this.Samples_OnValueChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this._ctrlEnableTermination);
            this.groupBox3.Controls.Add(this._ctrlUartMode);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBox3.ForeColor = System.Drawing.Color.RoyalBlue;
            this.groupBox3.Location = new System.Drawing.Point(325, 3);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.groupBox3.Size = new System.Drawing.Size(319, 180);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Tag = "3";
            this.groupBox3.Text = "UART Port";
            // 
            // _ctrlEnableTermination
            // 
            this._ctrlEnableTermination.AutoSize = true;
            this._ctrlEnableTermination.ForeColor = System.Drawing.Color.Black;
            this._ctrlEnableTermination.Location = new System.Drawing.Point(145, 53);
            this._ctrlEnableTermination.Name = "_ctrlEnableTermination";
            this._ctrlEnableTermination.Size = new System.Drawing.Size(144, 20);
            this._ctrlEnableTermination.TabIndex = 2;
            this._ctrlEnableTermination.Text = "Enable Termination";
            this._ctrlEnableTermination.UseVisualStyleBackColor = true;
            this._ctrlEnableTermination.CheckedChanged += new System.EventHandler(this.EnableTermination_CheckedChanged);
            // 
            // _ctrlUartMode
            // 
            this._ctrlUartMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ctrlUartMode.Items.AddRange(new object[] {
            "RS485",
            "RS232"});
            this._ctrlUartMode.Location = new System.Drawing.Point(145, 21);
            this._ctrlUartMode.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlUartMode.Name = "_ctrlUartMode";
            this._ctrlUartMode.Size = new System.Drawing.Size(160, 24);
            this._ctrlUartMode.TabIndex = 1;
            this._ctrlUartMode.Tag = "3";
            this._ctrlUartMode.SelectedIndexChanged += new System.EventHandler(this.UartMode_OnSelctedIndexChanged);
            // 
            // label15
            // 
            this.label15.ForeColor = System.Drawing.Color.Black;
            this.label15.Location = new System.Drawing.Point(4, 21);
            this.label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(138, 24);
            this.label15.TabIndex = 0;
            this.label15.Text = "Mode";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // WiPOMCloudgateMini
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this._grpDioChannel1);
            this.Name = "WiPOMCloudgateMini";
            this.Size = new System.Drawing.Size(936, 665);
            this.Load += new System.EventHandler(this.OnLoad);
            this._grpDioChannel1.ResumeLayout(false);
            this._grpDioChannel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlS0Period_Ch1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlS0Samples_Ch1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlS0Period_Ch2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlS0Samples_Ch2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlS0Period_Ch3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlS0Samples_Ch3)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox _grpDioChannel1;
        private System.Windows.Forms.ComboBox _ctrlDIPullUpDownMode_Ch1;
        private System.Windows.Forms.NumericUpDown _ctrlS0Samples_Ch1;
        private System.Windows.Forms.NumericUpDown _ctrlS0Period_Ch1;
        private System.Windows.Forms.ComboBox _ctrlDioFunction_Ch1;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox _ctrlDioFunction_Ch2;
        private System.Windows.Forms.ComboBox _ctrlDIPullUpDownMode_Ch2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown _ctrlS0Period_Ch2;
        private System.Windows.Forms.NumericUpDown _ctrlS0Samples_Ch2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox _ctrlDioFunction_Ch3;
        private System.Windows.Forms.ComboBox _ctrlDIPullUpDownMode_Ch3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown _ctrlS0Period_Ch3;
        private System.Windows.Forms.NumericUpDown _ctrlS0Samples_Ch3;
        private System.Windows.Forms.ComboBox _ctrlDOMode_Ch1;
        private System.Windows.Forms.ComboBox _ctrlDOMode_Ch2;
        private System.Windows.Forms.ComboBox _ctrlDOMode_Ch3;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox _ctrlEnableTermination;
        private System.Windows.Forms.ComboBox _ctrlUartMode;
        private System.Windows.Forms.Label label15;
    }
}
