namespace dummyReader
{
   partial class FormMain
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
         this.components = new System.ComponentModel.Container();
         this.radPageViewMain = new Telerik.WinControls.UI.RadPageView();
         this.radPageRun = new Telerik.WinControls.UI.RadPageViewPage();
         this.radPageSetup = new Telerik.WinControls.UI.RadPageViewPage();
         this.radPageEvents = new Telerik.WinControls.UI.RadPageViewPage();
         this.radPageAddEvent = new Telerik.WinControls.UI.RadPageViewPage();
         this.radPageDD = new Telerik.WinControls.UI.RadPageViewPage();
         this.radButtonPlayPause = new Telerik.WinControls.UI.RadButton();
         this.radButtonReadNow = new Telerik.WinControls.UI.RadButton();
         this.textBoxClock = new System.Windows.Forms.TextBox();
         this.pictureBoxDBStatus = new System.Windows.Forms.PictureBox();
         this.textBoxStatus = new System.Windows.Forms.TextBox();
         this.radGroupBox1 = new Telerik.WinControls.UI.RadGroupBox();
         this.label15 = new System.Windows.Forms.Label();
         this.numericUpDownDatafeedInterval = new System.Windows.Forms.NumericUpDown();
         this.radRadioButtonMinutes = new Telerik.WinControls.UI.RadRadioButton();
         this.radRadioButtonSeconds = new Telerik.WinControls.UI.RadRadioButton();
         this.buttonAuditEvents = new System.Windows.Forms.Button();
         this.label21 = new System.Windows.Forms.Label();
         this.groupBox5 = new System.Windows.Forms.GroupBox();
         this.label1 = new System.Windows.Forms.Label();
         this.textBoxInstance = new System.Windows.Forms.TextBox();
         this.groupBox3 = new System.Windows.Forms.GroupBox();
         this.label4 = new System.Windows.Forms.Label();
         this.textBoxMysqlServer = new System.Windows.Forms.TextBox();
         this.label8 = new System.Windows.Forms.Label();
         this.textBoxMysqlDatabase = new System.Windows.Forms.TextBox();
         this.label6 = new System.Windows.Forms.Label();
         this.textBoxMysqlUserid = new System.Windows.Forms.TextBox();
         this.label7 = new System.Windows.Forms.Label();
         this.textBoxMysqlPassword = new System.Windows.Forms.TextBox();
         this.label10 = new System.Windows.Forms.Label();
         this.numericUpDownMySQLPort = new System.Windows.Forms.NumericUpDown();
         this.radButtonTestDBConnect = new Telerik.WinControls.UI.RadButton();
         this.radGroupBox2 = new Telerik.WinControls.UI.RadGroupBox();
         this.label2 = new System.Windows.Forms.Label();
         this.textBoxClientID = new System.Windows.Forms.TextBox();
         this.label16 = new System.Windows.Forms.Label();
         this.textBoxClientSecret = new System.Windows.Forms.TextBox();
         this.label14 = new System.Windows.Forms.Label();
         this.textBoxFlowURL = new System.Windows.Forms.TextBox();
         this.radButtonURL = new Telerik.WinControls.UI.RadButton();
         this.gridDatafeed = new System.Windows.Forms.DataGridView();
         this.ColumnElectionDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnParams = new System.Windows.Forms.DataGridViewTextBoxColumn();
         this.ColumnCounty = new System.Windows.Forms.DataGridViewCheckBoxColumn();
         this.pictureBoxDelete = new System.Windows.Forms.PictureBox();
         this.checkBoxUpdateOnlyIfGreater = new System.Windows.Forms.CheckBox();
         this.checkBoxDelegates = new System.Windows.Forms.CheckBox();
         this.comboBoxDelegateYear = new System.Windows.Forms.ComboBox();
         this.checkBoxElectoralCollege = new System.Windows.Forms.CheckBox();
         this.comboBoxElectoralCollegeYear = new System.Windows.Forms.ComboBox();
         this.checkBoxUSSenateBOP = new System.Windows.Forms.CheckBox();
         this.comboBoxUSSenateBOPYear = new System.Windows.Forms.ComboBox();
         this.checkBoxUSHouseBOP = new System.Windows.Forms.CheckBox();
         this.comboBoxUSHouseBOPYear = new System.Windows.Forms.ComboBox();
         this.label3 = new System.Windows.Forms.Label();
         this.comboBoxAvailableElections = new System.Windows.Forms.ComboBox();
         this.checkBoxIncludeHistory = new System.Windows.Forms.CheckBox();
         this.checkBoxAddCountyLevel = new System.Windows.Forms.CheckBox();
         this.buttonAddElection = new System.Windows.Forms.Button();
         this.buttonTestEvent2 = new System.Windows.Forms.Button();
         this.buttonRefreshEvents = new System.Windows.Forms.Button();
         this.groupBox1 = new System.Windows.Forms.GroupBox();
         this.label9 = new System.Windows.Forms.Label();
         this.textBoxEventName = new System.Windows.Forms.TextBox();
         this.label11 = new System.Windows.Forms.Label();
         this.dateTimePickerEvent = new System.Windows.Forms.DateTimePicker();
         this.label12 = new System.Windows.Forms.Label();
         this.textBoxEventParams = new System.Windows.Forms.TextBox();
         this.label13 = new System.Windows.Forms.Label();
         this.checkBoxCountyLevelResults = new System.Windows.Forms.CheckBox();
         this.buttonTestEvent = new System.Windows.Forms.Button();
         this.buttonAddEvent = new System.Windows.Forms.Button();
         this.label17 = new System.Windows.Forms.Label();
         this.comboBoxContentGroup = new System.Windows.Forms.ComboBox();
         this.label19 = new System.Windows.Forms.Label();
         this.textBox1 = new System.Windows.Forms.TextBox();
         this.label18 = new System.Windows.Forms.Label();
         this.listBox1 = new System.Windows.Forms.ListBox();
         this.label5 = new System.Windows.Forms.Label();
         this.listBox2 = new System.Windows.Forms.ListBox();
         this.label20 = new System.Windows.Forms.Label();
         this.timerDatafeed = new System.Windows.Forms.Timer(this.components);
         this.imageListControls = new System.Windows.Forms.ImageList(this.components);
         this.imageListStatus = new System.Windows.Forms.ImageList(this.components);
         this.toolTip = new System.Windows.Forms.ToolTip(this.components);
         this.bgWorkerDatafeed = new System.ComponentModel.BackgroundWorker();
         this.bgWorkerLoading = new System.ComponentModel.BackgroundWorker();
         this.radPageViewMain.SuspendLayout();
         this.radPageRun.SuspendLayout();
         this.radPageSetup.SuspendLayout();
         this.radPageEvents.SuspendLayout();
         this.radPageAddEvent.SuspendLayout();
         this.radPageDD.SuspendLayout();
         this.radGroupBox1.SuspendLayout();
         this.groupBox5.SuspendLayout();
         this.groupBox3.SuspendLayout();
         this.radGroupBox2.SuspendLayout();
         this.groupBox1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDBStatus)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDatafeedInterval)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMySQLPort)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.gridDatafeed)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDelete)).BeginInit();
         this.SuspendLayout();
         // 
         // radPageViewMain
         // 
         this.radPageViewMain.Controls.Add(this.radPageRun);
         this.radPageViewMain.Controls.Add(this.radPageSetup);
         this.radPageViewMain.Controls.Add(this.radPageEvents);
         this.radPageViewMain.Controls.Add(this.radPageAddEvent);
         this.radPageViewMain.Controls.Add(this.radPageDD);
         this.radPageViewMain.Dock = System.Windows.Forms.DockStyle.Fill;
         this.radPageViewMain.Location = new System.Drawing.Point(0, 0);
         this.radPageViewMain.Name = "radPageViewMain";
         // 
         // radPageRun
         // 
         this.radPageRun.Controls.Add(this.radButtonPlayPause);
         this.radPageRun.Controls.Add(this.radButtonReadNow);
         this.radPageRun.Controls.Add(this.textBoxClock);
         this.radPageRun.Controls.Add(this.pictureBoxDBStatus);
         this.radPageRun.Controls.Add(this.textBoxStatus);
         this.radPageRun.Controls.Add(this.radGroupBox1);
         this.radPageRun.Controls.Add(this.buttonAuditEvents);
         this.radPageRun.Controls.Add(this.label21);
         this.radPageRun.Location = new System.Drawing.Point(4, 22);
         this.radPageRun.Name = "radPageRun";
         this.radPageRun.Size = new System.Drawing.Size(552, 394);
         this.radPageRun.TabIndex = 0;
         this.radPageRun.Text = "Run";
         // 
         // radPageSetup
         // 
         this.radPageSetup.Controls.Add(this.groupBox5);
         this.radPageSetup.Controls.Add(this.groupBox3);
         this.radPageSetup.Controls.Add(this.radGroupBox2);
         this.radPageSetup.Controls.Add(this.label14);
         this.radPageSetup.Controls.Add(this.textBoxFlowURL);
         this.radPageSetup.Controls.Add(this.radButtonURL);
         this.radPageSetup.Location = new System.Drawing.Point(4, 22);
         this.radPageSetup.Name = "radPageSetup";
         this.radPageSetup.Size = new System.Drawing.Size(552, 394);
         this.radPageSetup.TabIndex = 1;
         this.radPageSetup.Text = "Setup";
         // 
         // radPageEvents
         // 
         this.radPageEvents.Controls.Add(this.gridDatafeed);
         this.radPageEvents.Controls.Add(this.pictureBoxDelete);
         this.radPageEvents.Controls.Add(this.checkBoxUpdateOnlyIfGreater);
         this.radPageEvents.Controls.Add(this.checkBoxDelegates);
         this.radPageEvents.Controls.Add(this.comboBoxDelegateYear);
         this.radPageEvents.Controls.Add(this.checkBoxElectoralCollege);
         this.radPageEvents.Controls.Add(this.comboBoxElectoralCollegeYear);
         this.radPageEvents.Controls.Add(this.checkBoxUSSenateBOP);
         this.radPageEvents.Controls.Add(this.comboBoxUSSenateBOPYear);
         this.radPageEvents.Controls.Add(this.checkBoxUSHouseBOP);
         this.radPageEvents.Controls.Add(this.comboBoxUSHouseBOPYear);
         this.radPageEvents.Location = new System.Drawing.Point(4, 22);
         this.radPageEvents.Name = "radPageEvents";
         this.radPageEvents.Size = new System.Drawing.Size(552, 394);
         this.radPageEvents.TabIndex = 2;
         this.radPageEvents.Text = "Events";
         // 
         // radPageAddEvent
         // 
         this.radPageAddEvent.Controls.Add(this.label3);
         this.radPageAddEvent.Controls.Add(this.comboBoxAvailableElections);
         this.radPageAddEvent.Controls.Add(this.checkBoxIncludeHistory);
         this.radPageAddEvent.Controls.Add(this.checkBoxAddCountyLevel);
         this.radPageAddEvent.Controls.Add(this.buttonAddElection);
         this.radPageAddEvent.Controls.Add(this.buttonTestEvent2);
         this.radPageAddEvent.Controls.Add(this.buttonRefreshEvents);
         this.radPageAddEvent.Controls.Add(this.groupBox1);
         this.radPageAddEvent.Location = new System.Drawing.Point(4, 22);
         this.radPageAddEvent.Name = "radPageAddEvent";
         this.radPageAddEvent.Size = new System.Drawing.Size(552, 394);
         this.radPageAddEvent.TabIndex = 3;
         this.radPageAddEvent.Text = "Add Event";
         // 
         // radPageDD
         // 
         this.radPageDD.Controls.Add(this.label17);
         this.radPageDD.Controls.Add(this.comboBoxContentGroup);
         this.radPageDD.Controls.Add(this.label19);
         this.radPageDD.Controls.Add(this.textBox1);
         this.radPageDD.Controls.Add(this.label18);
         this.radPageDD.Controls.Add(this.listBox1);
         this.radPageDD.Controls.Add(this.label5);
         this.radPageDD.Controls.Add(this.listBox2);
         this.radPageDD.Controls.Add(this.label20);
         this.radPageDD.Location = new System.Drawing.Point(4, 22);
         this.radPageDD.Name = "radPageDD";
         this.radPageDD.Size = new System.Drawing.Size(552, 394);
         this.radPageDD.TabIndex = 4;
         this.radPageDD.Text = "Content Group";
         // 
         // radButtonPlayPause
         // 
         this.radButtonPlayPause.ImageIndex = 0;
         this.radButtonPlayPause.ImageList = this.imageListControls;
         this.radButtonPlayPause.Location = new System.Drawing.Point(12, 12);
         this.radButtonPlayPause.Name = "radButtonPlayPause";
         this.radButtonPlayPause.Size = new System.Drawing.Size(110, 40);
         this.radButtonPlayPause.TabIndex = 0;
         this.radButtonPlayPause.Text = "Play/Pause";
         this.radButtonPlayPause.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
         this.radButtonPlayPause.Click += new System.EventHandler(this.radButtonPlayPause_Click);
         // 
         // radButtonReadNow
         // 
         this.radButtonReadNow.Location = new System.Drawing.Point(130, 12);
         this.radButtonReadNow.Name = "radButtonReadNow";
         this.radButtonReadNow.Size = new System.Drawing.Size(110, 40);
         this.radButtonReadNow.TabIndex = 1;
         this.radButtonReadNow.Text = "Read Now";
         this.radButtonReadNow.Click += new System.EventHandler(this.buttonReadNow_Click);
         // 
         // textBoxClock
         // 
         this.textBoxClock.Location = new System.Drawing.Point(250, 22);
         this.textBoxClock.Name = "textBoxClock";
         this.textBoxClock.ReadOnly = true;
         this.textBoxClock.Size = new System.Drawing.Size(70, 20);
         this.textBoxClock.TabIndex = 2;
         this.textBoxClock.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
         // 
         // pictureBoxDBStatus
         // 
         this.pictureBoxDBStatus.Location = new System.Drawing.Point(330, 20);
         this.pictureBoxDBStatus.Name = "pictureBoxDBStatus";
         this.pictureBoxDBStatus.Size = new System.Drawing.Size(24, 24);
         this.pictureBoxDBStatus.TabIndex = 3;
         this.pictureBoxDBStatus.TabStop = false;
         this.toolTip.SetToolTip(this.pictureBoxDBStatus, "Database status");
         // 
         // textBoxStatus
         // 
         this.textBoxStatus.Location = new System.Drawing.Point(12, 62);
         this.textBoxStatus.Name = "textBoxStatus";
         this.textBoxStatus.ReadOnly = true;
         this.textBoxStatus.Size = new System.Drawing.Size(520, 20);
         this.textBoxStatus.TabIndex = 4;
         // 
         // radGroupBox1
         // 
         this.radGroupBox1.Controls.Add(this.label15);
         this.radGroupBox1.Controls.Add(this.numericUpDownDatafeedInterval);
         this.radGroupBox1.Controls.Add(this.radRadioButtonMinutes);
         this.radGroupBox1.Controls.Add(this.radRadioButtonSeconds);
         this.radGroupBox1.Location = new System.Drawing.Point(12, 95);
         this.radGroupBox1.Name = "radGroupBox1";
         this.radGroupBox1.Size = new System.Drawing.Size(300, 75);
         this.radGroupBox1.TabIndex = 5;
         this.radGroupBox1.TabStop = false;
         this.radGroupBox1.Text = "Read Interval";
         // 
         // label15
         // 
         this.label15.AutoSize = true;
         this.label15.Location = new System.Drawing.Point(10, 30);
         this.label15.Name = "label15";
         this.label15.Size = new System.Drawing.Size(34, 13);
         this.label15.TabIndex = 0;
         this.label15.Text = "Every";
         // 
         // numericUpDownDatafeedInterval
         // 
         this.numericUpDownDatafeedInterval.Location = new System.Drawing.Point(60, 28);
         this.numericUpDownDatafeedInterval.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
         this.numericUpDownDatafeedInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
         this.numericUpDownDatafeedInterval.Name = "numericUpDownDatafeedInterval";
         this.numericUpDownDatafeedInterval.Size = new System.Drawing.Size(60, 20);
         this.numericUpDownDatafeedInterval.TabIndex = 1;
         this.numericUpDownDatafeedInterval.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
         this.numericUpDownDatafeedInterval.ValueChanged += new System.EventHandler(this.numericUpDownDatafeedInterval_ValueChanged);
         // 
         // radRadioButtonMinutes
         // 
         this.radRadioButtonMinutes.Checked = true;
         this.radRadioButtonMinutes.Location = new System.Drawing.Point(140, 18);
         this.radRadioButtonMinutes.Name = "radRadioButtonMinutes";
         this.radRadioButtonMinutes.Size = new System.Drawing.Size(80, 20);
         this.radRadioButtonMinutes.TabIndex = 2;
         this.radRadioButtonMinutes.TabStop = true;
         this.radRadioButtonMinutes.Text = "Minutes";
         this.radRadioButtonMinutes.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radRadioButtonMinutes_ToggleStateChanged);
         // 
         // radRadioButtonSeconds
         // 
         this.radRadioButtonSeconds.Location = new System.Drawing.Point(140, 42);
         this.radRadioButtonSeconds.Name = "radRadioButtonSeconds";
         this.radRadioButtonSeconds.Size = new System.Drawing.Size(80, 20);
         this.radRadioButtonSeconds.TabIndex = 3;
         this.radRadioButtonSeconds.Text = "Seconds";
         this.radRadioButtonSeconds.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(this.radRadioButtonSeconds_ToggleStateChanged);
         // 
         // buttonAuditEvents
         // 
         this.buttonAuditEvents.Location = new System.Drawing.Point(12, 185);
         this.buttonAuditEvents.Name = "buttonAuditEvents";
         this.buttonAuditEvents.Size = new System.Drawing.Size(110, 30);
         this.buttonAuditEvents.TabIndex = 6;
         this.buttonAuditEvents.Text = "Audit Events";
         this.buttonAuditEvents.Click += new System.EventHandler(this.buttonAuditEvents_Click);
         // 
         // label21
         // 
         this.label21.AutoSize = true;
         this.label21.Location = new System.Drawing.Point(130, 194);
         this.label21.Name = "label21";
         this.label21.Size = new System.Drawing.Size(300, 13);
         this.label21.TabIndex = 7;
         this.label21.Text = "Adds the candidates the feed gained; only while paused.";
         // 
         // groupBox5
         // 
         this.groupBox5.Controls.Add(this.label1);
         this.groupBox5.Controls.Add(this.textBoxInstance);
         this.groupBox5.Location = new System.Drawing.Point(6, 6);
         this.groupBox5.Name = "groupBox5";
         this.groupBox5.Size = new System.Drawing.Size(530, 50);
         this.groupBox5.TabIndex = 0;
         this.groupBox5.TabStop = false;
         this.groupBox5.Text = "Instance";
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Location = new System.Drawing.Point(10, 22);
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size(35, 13);
         this.label1.TabIndex = 0;
         this.label1.Text = "Name";
         // 
         // textBoxInstance
         // 
         this.textBoxInstance.Location = new System.Drawing.Point(110, 19);
         this.textBoxInstance.Name = "textBoxInstance";
         this.textBoxInstance.Size = new System.Drawing.Size(300, 20);
         this.textBoxInstance.TabIndex = 1;
         this.textBoxInstance.TextChanged += new System.EventHandler(this.textBoxInstance_TextChanged);
         // 
         // groupBox3
         // 
         this.groupBox3.Controls.Add(this.label4);
         this.groupBox3.Controls.Add(this.textBoxMysqlServer);
         this.groupBox3.Controls.Add(this.label8);
         this.groupBox3.Controls.Add(this.textBoxMysqlDatabase);
         this.groupBox3.Controls.Add(this.label6);
         this.groupBox3.Controls.Add(this.textBoxMysqlUserid);
         this.groupBox3.Controls.Add(this.label7);
         this.groupBox3.Controls.Add(this.textBoxMysqlPassword);
         this.groupBox3.Controls.Add(this.label10);
         this.groupBox3.Controls.Add(this.numericUpDownMySQLPort);
         this.groupBox3.Controls.Add(this.radButtonTestDBConnect);
         this.groupBox3.Location = new System.Drawing.Point(6, 60);
         this.groupBox3.Name = "groupBox3";
         this.groupBox3.Size = new System.Drawing.Size(530, 150);
         this.groupBox3.TabIndex = 1;
         this.groupBox3.TabStop = false;
         this.groupBox3.Text = "MySQL";
         // 
         // label4
         // 
         this.label4.AutoSize = true;
         this.label4.Location = new System.Drawing.Point(10, 22);
         this.label4.Name = "label4";
         this.label4.Size = new System.Drawing.Size(38, 13);
         this.label4.TabIndex = 0;
         this.label4.Text = "Server";
         // 
         // textBoxMysqlServer
         // 
         this.textBoxMysqlServer.Location = new System.Drawing.Point(110, 19);
         this.textBoxMysqlServer.Name = "textBoxMysqlServer";
         this.textBoxMysqlServer.Size = new System.Drawing.Size(200, 20);
         this.textBoxMysqlServer.TabIndex = 1;
         this.textBoxMysqlServer.TextChanged += new System.EventHandler(this.textBoxMysqlServer_TextChanged);
         // 
         // label8
         // 
         this.label8.AutoSize = true;
         this.label8.Location = new System.Drawing.Point(10, 47);
         this.label8.Name = "label8";
         this.label8.Size = new System.Drawing.Size(53, 13);
         this.label8.TabIndex = 2;
         this.label8.Text = "Database";
         // 
         // textBoxMysqlDatabase
         // 
         this.textBoxMysqlDatabase.Location = new System.Drawing.Point(110, 44);
         this.textBoxMysqlDatabase.Name = "textBoxMysqlDatabase";
         this.textBoxMysqlDatabase.Size = new System.Drawing.Size(200, 20);
         this.textBoxMysqlDatabase.TabIndex = 3;
         this.textBoxMysqlDatabase.TextChanged += new System.EventHandler(this.textBoxMysqlDatabase_TextChanged);
         // 
         // label6
         // 
         this.label6.AutoSize = true;
         this.label6.Location = new System.Drawing.Point(10, 72);
         this.label6.Name = "label6";
         this.label6.Size = new System.Drawing.Size(29, 13);
         this.label6.TabIndex = 4;
         this.label6.Text = "User";
         // 
         // textBoxMysqlUserid
         // 
         this.textBoxMysqlUserid.Location = new System.Drawing.Point(110, 69);
         this.textBoxMysqlUserid.Name = "textBoxMysqlUserid";
         this.textBoxMysqlUserid.Size = new System.Drawing.Size(200, 20);
         this.textBoxMysqlUserid.TabIndex = 5;
         this.textBoxMysqlUserid.TextChanged += new System.EventHandler(this.textBoxMysqlUserid_TextChanged);
         // 
         // label7
         // 
         this.label7.AutoSize = true;
         this.label7.Location = new System.Drawing.Point(10, 97);
         this.label7.Name = "label7";
         this.label7.Size = new System.Drawing.Size(53, 13);
         this.label7.TabIndex = 6;
         this.label7.Text = "Password";
         // 
         // textBoxMysqlPassword
         // 
         this.textBoxMysqlPassword.Location = new System.Drawing.Point(110, 94);
         this.textBoxMysqlPassword.Name = "textBoxMysqlPassword";
         this.textBoxMysqlPassword.PasswordChar = '*';
         this.textBoxMysqlPassword.Size = new System.Drawing.Size(200, 20);
         this.textBoxMysqlPassword.TabIndex = 7;
         this.textBoxMysqlPassword.TextChanged += new System.EventHandler(this.textBoxMysqlPassword_TextChanged);
         // 
         // label10
         // 
         this.label10.AutoSize = true;
         this.label10.Location = new System.Drawing.Point(10, 122);
         this.label10.Name = "label10";
         this.label10.Size = new System.Drawing.Size(26, 13);
         this.label10.TabIndex = 8;
         this.label10.Text = "Port";
         // 
         // numericUpDownMySQLPort
         // 
         this.numericUpDownMySQLPort.Location = new System.Drawing.Point(110, 119);
         this.numericUpDownMySQLPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
         this.numericUpDownMySQLPort.Name = "numericUpDownMySQLPort";
         this.numericUpDownMySQLPort.Size = new System.Drawing.Size(80, 20);
         this.numericUpDownMySQLPort.TabIndex = 9;
         this.numericUpDownMySQLPort.Value = new decimal(new int[] {
            3306,
            0,
            0,
            0});
         this.numericUpDownMySQLPort.ValueChanged += new System.EventHandler(this.numericUpDownMySQLPort_ValueChanged);
         // 
         // radButtonTestDBConnect
         // 
         this.radButtonTestDBConnect.Location = new System.Drawing.Point(330, 17);
         this.radButtonTestDBConnect.Name = "radButtonTestDBConnect";
         this.radButtonTestDBConnect.Size = new System.Drawing.Size(150, 30);
         this.radButtonTestDBConnect.TabIndex = 10;
         this.radButtonTestDBConnect.Text = "Test Connection";
         this.radButtonTestDBConnect.Click += new System.EventHandler(this.buttonTestDBConnect_Click);
         // 
         // radGroupBox2
         // 
         this.radGroupBox2.Controls.Add(this.label2);
         this.radGroupBox2.Controls.Add(this.textBoxClientID);
         this.radGroupBox2.Controls.Add(this.label16);
         this.radGroupBox2.Controls.Add(this.textBoxClientSecret);
         this.radGroupBox2.Location = new System.Drawing.Point(6, 215);
         this.radGroupBox2.Name = "radGroupBox2";
         this.radGroupBox2.Size = new System.Drawing.Size(530, 75);
         this.radGroupBox2.TabIndex = 2;
         this.radGroupBox2.TabStop = false;
         this.radGroupBox2.Text = "Results Feed";
         // 
         // label2
         // 
         this.label2.AutoSize = true;
         this.label2.Location = new System.Drawing.Point(10, 22);
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size(47, 13);
         this.label2.TabIndex = 0;
         this.label2.Text = "Client ID";
         // 
         // textBoxClientID
         // 
         this.textBoxClientID.Location = new System.Drawing.Point(110, 19);
         this.textBoxClientID.Name = "textBoxClientID";
         this.textBoxClientID.Size = new System.Drawing.Size(300, 20);
         this.textBoxClientID.TabIndex = 1;
         this.textBoxClientID.TextChanged += new System.EventHandler(this.textBoxClientID_TextChanged);
         // 
         // label16
         // 
         this.label16.AutoSize = true;
         this.label16.Location = new System.Drawing.Point(10, 47);
         this.label16.Name = "label16";
         this.label16.Size = new System.Drawing.Size(67, 13);
         this.label16.TabIndex = 2;
         this.label16.Text = "Client Secret";
         // 
         // textBoxClientSecret
         // 
         this.textBoxClientSecret.Location = new System.Drawing.Point(110, 44);
         this.textBoxClientSecret.Name = "textBoxClientSecret";
         this.textBoxClientSecret.PasswordChar = '*';
         this.textBoxClientSecret.Size = new System.Drawing.Size(300, 20);
         this.textBoxClientSecret.TabIndex = 3;
         this.textBoxClientSecret.TextChanged += new System.EventHandler(this.textBoxClientSecret_TextChanged);
         // 
         // label14
         // 
         this.label14.AutoSize = true;
         this.label14.Location = new System.Drawing.Point(16, 302);
         this.label14.Name = "label14";
         this.label14.Size = new System.Drawing.Size(54, 13);
         this.label14.TabIndex = 3;
         this.label14.Text = "Flow URL";
         // 
         // textBoxFlowURL
         // 
         this.textBoxFlowURL.Location = new System.Drawing.Point(116, 299);
         this.textBoxFlowURL.Name = "textBoxFlowURL";
         this.textBoxFlowURL.Size = new System.Drawing.Size(250, 20);
         this.textBoxFlowURL.TabIndex = 4;
         // 
         // radButtonURL
         // 
         this.radButtonURL.Location = new System.Drawing.Point(376, 294);
         this.radButtonURL.Name = "radButtonURL";
         this.radButtonURL.Size = new System.Drawing.Size(150, 30);
         this.radButtonURL.TabIndex = 5;
         this.radButtonURL.Text = "Get Database";
         this.radButtonURL.Click += new System.EventHandler(this.radButtonURL_Click);
         // 
         // gridDatafeed
         // 
         this.gridDatafeed.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnElectionDate,
            this.ColumnName,
            this.ColumnParams,
            this.ColumnCounty});
         this.gridDatafeed.AllowUserToAddRows = false;
         this.gridDatafeed.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.gridDatafeed.Location = new System.Drawing.Point(6, 6);
         this.gridDatafeed.Name = "gridDatafeed";
         this.gridDatafeed.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
         this.gridDatafeed.Size = new System.Drawing.Size(500, 200);
         this.gridDatafeed.TabIndex = 0;
         // 
         // ColumnElectionDate
         // 
         this.ColumnElectionDate.HeaderText = "Date";
         this.ColumnElectionDate.Name = "ColumnElectionDate";
         // 
         // ColumnName
         // 
         this.ColumnName.HeaderText = "Name";
         this.ColumnName.Name = "ColumnName";
         this.ColumnName.Width = 180;
         // 
         // ColumnParams
         // 
         this.ColumnParams.HeaderText = "Params";
         this.ColumnParams.Name = "ColumnParams";
         // 
         // ColumnCounty
         // 
         this.ColumnCounty.HeaderText = "County";
         this.ColumnCounty.Name = "ColumnCounty";
         this.ColumnCounty.Width = 60;
         // 
         // pictureBoxDelete
         // 
         this.pictureBoxDelete.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.pictureBoxDelete.Cursor = System.Windows.Forms.Cursors.Hand;
         this.pictureBoxDelete.Location = new System.Drawing.Point(512, 6);
         this.pictureBoxDelete.Name = "pictureBoxDelete";
         this.pictureBoxDelete.Size = new System.Drawing.Size(24, 24);
         this.pictureBoxDelete.TabIndex = 1;
         this.pictureBoxDelete.TabStop = false;
         this.toolTip.SetToolTip(this.pictureBoxDelete, "Delete the selected event");
         this.pictureBoxDelete.Click += new System.EventHandler(this.pictureBoxDelete_Click);
         // 
         // checkBoxUpdateOnlyIfGreater
         // 
         this.checkBoxUpdateOnlyIfGreater.AutoSize = true;
         this.checkBoxUpdateOnlyIfGreater.Location = new System.Drawing.Point(6, 215);
         this.checkBoxUpdateOnlyIfGreater.Name = "checkBoxUpdateOnlyIfGreater";
         this.checkBoxUpdateOnlyIfGreater.Size = new System.Drawing.Size(250, 17);
         this.checkBoxUpdateOnlyIfGreater.TabIndex = 2;
         this.checkBoxUpdateOnlyIfGreater.Text = "Update votes only if greater";
         this.checkBoxUpdateOnlyIfGreater.CheckedChanged += new System.EventHandler(this.checkBoxUpdateOnlyIfGreater_CheckedChanged);
         // 
         // checkBoxDelegates
         // 
         this.checkBoxDelegates.AutoSize = true;
         this.checkBoxDelegates.Location = new System.Drawing.Point(6, 245);
         this.checkBoxDelegates.Name = "checkBoxDelegates";
         this.checkBoxDelegates.Size = new System.Drawing.Size(180, 17);
         this.checkBoxDelegates.TabIndex = 3;
         this.checkBoxDelegates.Text = "Delegate Count";
         this.checkBoxDelegates.CheckedChanged += new System.EventHandler(this.checkBoxDelegates_CheckedChanged);
         // 
         // comboBoxDelegateYear
         // 
         this.comboBoxDelegateYear.Items.AddRange(new object[] {
            "2020", "2021", "2022", "2023", "2024", "2025", "2026", "2027", "2028"});
         this.comboBoxDelegateYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.comboBoxDelegateYear.FormattingEnabled = true;
         this.comboBoxDelegateYear.Location = new System.Drawing.Point(200, 243);
         this.comboBoxDelegateYear.Name = "comboBoxDelegateYear";
         this.comboBoxDelegateYear.Size = new System.Drawing.Size(80, 21);
         this.comboBoxDelegateYear.TabIndex = 4;
         this.comboBoxDelegateYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxDelegateYear_SelectedIndexChanged);
         // 
         // checkBoxElectoralCollege
         // 
         this.checkBoxElectoralCollege.AutoSize = true;
         this.checkBoxElectoralCollege.Location = new System.Drawing.Point(6, 272);
         this.checkBoxElectoralCollege.Name = "checkBoxElectoralCollege";
         this.checkBoxElectoralCollege.Size = new System.Drawing.Size(180, 17);
         this.checkBoxElectoralCollege.TabIndex = 5;
         this.checkBoxElectoralCollege.Text = "Electoral College";
         this.checkBoxElectoralCollege.CheckedChanged += new System.EventHandler(this.checkBoxElectoralCollege_CheckedChanged);
         // 
         // comboBoxElectoralCollegeYear
         // 
         this.comboBoxElectoralCollegeYear.Items.AddRange(new object[] {
            "2020", "2021", "2022", "2023", "2024", "2025", "2026", "2027", "2028"});
         this.comboBoxElectoralCollegeYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.comboBoxElectoralCollegeYear.FormattingEnabled = true;
         this.comboBoxElectoralCollegeYear.Location = new System.Drawing.Point(200, 270);
         this.comboBoxElectoralCollegeYear.Name = "comboBoxElectoralCollegeYear";
         this.comboBoxElectoralCollegeYear.Size = new System.Drawing.Size(80, 21);
         this.comboBoxElectoralCollegeYear.TabIndex = 6;
         this.comboBoxElectoralCollegeYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxElectoralCollegeYear_SelectedIndexChanged);
         // 
         // checkBoxUSSenateBOP
         // 
         this.checkBoxUSSenateBOP.AutoSize = true;
         this.checkBoxUSSenateBOP.Location = new System.Drawing.Point(6, 299);
         this.checkBoxUSSenateBOP.Name = "checkBoxUSSenateBOP";
         this.checkBoxUSSenateBOP.Size = new System.Drawing.Size(180, 17);
         this.checkBoxUSSenateBOP.TabIndex = 7;
         this.checkBoxUSSenateBOP.Text = "US Senate Balance of Power";
         this.checkBoxUSSenateBOP.CheckedChanged += new System.EventHandler(this.checkBoxUSSenateBOP_CheckedChanged);
         // 
         // comboBoxUSSenateBOPYear
         // 
         this.comboBoxUSSenateBOPYear.Items.AddRange(new object[] {
            "2020", "2022", "2024", "2026", "2028"});
         this.comboBoxUSSenateBOPYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.comboBoxUSSenateBOPYear.FormattingEnabled = true;
         this.comboBoxUSSenateBOPYear.Location = new System.Drawing.Point(200, 297);
         this.comboBoxUSSenateBOPYear.Name = "comboBoxUSSenateBOPYear";
         this.comboBoxUSSenateBOPYear.Size = new System.Drawing.Size(80, 21);
         this.comboBoxUSSenateBOPYear.TabIndex = 8;
         this.comboBoxUSSenateBOPYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxUSSenateYear_SelectedIndexChanged);
         // 
         // checkBoxUSHouseBOP
         // 
         this.checkBoxUSHouseBOP.AutoSize = true;
         this.checkBoxUSHouseBOP.Location = new System.Drawing.Point(6, 326);
         this.checkBoxUSHouseBOP.Name = "checkBoxUSHouseBOP";
         this.checkBoxUSHouseBOP.Size = new System.Drawing.Size(180, 17);
         this.checkBoxUSHouseBOP.TabIndex = 9;
         this.checkBoxUSHouseBOP.Text = "US House Balance of Power";
         this.checkBoxUSHouseBOP.CheckedChanged += new System.EventHandler(this.checkBoxUSHouseBOP_CheckedChanged);
         // 
         // comboBoxUSHouseBOPYear
         // 
         this.comboBoxUSHouseBOPYear.Items.AddRange(new object[] {
            "2020", "2022", "2024", "2026", "2028"});
         this.comboBoxUSHouseBOPYear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.comboBoxUSHouseBOPYear.FormattingEnabled = true;
         this.comboBoxUSHouseBOPYear.Location = new System.Drawing.Point(200, 324);
         this.comboBoxUSHouseBOPYear.Name = "comboBoxUSHouseBOPYear";
         this.comboBoxUSHouseBOPYear.Size = new System.Drawing.Size(80, 21);
         this.comboBoxUSHouseBOPYear.TabIndex = 10;
         this.comboBoxUSHouseBOPYear.SelectedIndexChanged += new System.EventHandler(this.comboBoxUSHouseYear_SelectedIndexChanged);
         // 
         // label3
         // 
         this.label3.AutoSize = true;
         this.label3.Location = new System.Drawing.Point(6, 12);
         this.label3.Name = "label3";
         this.label3.Size = new System.Drawing.Size(98, 13);
         this.label3.TabIndex = 0;
         this.label3.Text = "Available Elections";
         // 
         // comboBoxAvailableElections
         // 
         this.comboBoxAvailableElections.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.comboBoxAvailableElections.FormattingEnabled = true;
         this.comboBoxAvailableElections.Location = new System.Drawing.Point(120, 9);
         this.comboBoxAvailableElections.Name = "comboBoxAvailableElections";
         this.comboBoxAvailableElections.Size = new System.Drawing.Size(300, 21);
         this.comboBoxAvailableElections.TabIndex = 1;
         // 
         // checkBoxIncludeHistory
         // 
         this.checkBoxIncludeHistory.AutoSize = true;
         this.checkBoxIncludeHistory.CheckState = System.Windows.Forms.CheckState.Checked;
         this.checkBoxIncludeHistory.Checked = true;
         this.checkBoxIncludeHistory.Location = new System.Drawing.Point(430, 11);
         this.checkBoxIncludeHistory.Name = "checkBoxIncludeHistory";
         this.checkBoxIncludeHistory.Size = new System.Drawing.Size(97, 17);
         this.checkBoxIncludeHistory.TabIndex = 2;
         this.checkBoxIncludeHistory.Text = "Include History";
         this.checkBoxIncludeHistory.CheckedChanged += new System.EventHandler(this.checkBoxIncludeHistory_CheckedChanged);
         // 
         // checkBoxAddCountyLevel
         // 
         this.checkBoxAddCountyLevel.AutoSize = true;
         this.checkBoxAddCountyLevel.Location = new System.Drawing.Point(120, 36);
         this.checkBoxAddCountyLevel.Name = "checkBoxAddCountyLevel";
         this.checkBoxAddCountyLevel.Size = new System.Drawing.Size(130, 17);
         this.checkBoxAddCountyLevel.TabIndex = 3;
         this.checkBoxAddCountyLevel.Text = "County Level Results";
         // 
         // buttonAddElection
         // 
         this.buttonAddElection.Location = new System.Drawing.Point(120, 60);
         this.buttonAddElection.Name = "buttonAddElection";
         this.buttonAddElection.Size = new System.Drawing.Size(80, 25);
         this.buttonAddElection.TabIndex = 4;
         this.buttonAddElection.Text = "Add";
         this.buttonAddElection.Click += new System.EventHandler(this.buttonAddElection_Click);
         // 
         // buttonTestEvent2
         // 
         this.buttonTestEvent2.Location = new System.Drawing.Point(206, 60);
         this.buttonTestEvent2.Name = "buttonTestEvent2";
         this.buttonTestEvent2.Size = new System.Drawing.Size(80, 25);
         this.buttonTestEvent2.TabIndex = 5;
         this.buttonTestEvent2.Text = "Test";
         this.buttonTestEvent2.Click += new System.EventHandler(this.buttonTestEvent2_Click);
         // 
         // buttonRefreshEvents
         // 
         this.buttonRefreshEvents.Location = new System.Drawing.Point(292, 60);
         this.buttonRefreshEvents.Name = "buttonRefreshEvents";
         this.buttonRefreshEvents.Size = new System.Drawing.Size(80, 25);
         this.buttonRefreshEvents.TabIndex = 6;
         this.buttonRefreshEvents.Text = "Refresh";
         this.buttonRefreshEvents.Click += new System.EventHandler(this.buttonRefreshEvents_Click);
         // 
         // groupBox1
         // 
         this.groupBox1.Controls.Add(this.label9);
         this.groupBox1.Controls.Add(this.textBoxEventName);
         this.groupBox1.Controls.Add(this.label11);
         this.groupBox1.Controls.Add(this.dateTimePickerEvent);
         this.groupBox1.Controls.Add(this.label12);
         this.groupBox1.Controls.Add(this.textBoxEventParams);
         this.groupBox1.Controls.Add(this.label13);
         this.groupBox1.Controls.Add(this.checkBoxCountyLevelResults);
         this.groupBox1.Controls.Add(this.buttonTestEvent);
         this.groupBox1.Controls.Add(this.buttonAddEvent);
         this.groupBox1.Location = new System.Drawing.Point(6, 95);
         this.groupBox1.Name = "groupBox1";
         this.groupBox1.Size = new System.Drawing.Size(530, 170);
         this.groupBox1.TabIndex = 7;
         this.groupBox1.TabStop = false;
         this.groupBox1.Text = "Custom Event";
         // 
         // label9
         // 
         this.label9.AutoSize = true;
         this.label9.Location = new System.Drawing.Point(10, 22);
         this.label9.Name = "label9";
         this.label9.Size = new System.Drawing.Size(35, 13);
         this.label9.TabIndex = 0;
         this.label9.Text = "Name";
         // 
         // textBoxEventName
         // 
         this.textBoxEventName.Location = new System.Drawing.Point(110, 19);
         this.textBoxEventName.Name = "textBoxEventName";
         this.textBoxEventName.Size = new System.Drawing.Size(300, 20);
         this.textBoxEventName.TabIndex = 1;
         // 
         // label11
         // 
         this.label11.AutoSize = true;
         this.label11.Location = new System.Drawing.Point(10, 47);
         this.label11.Name = "label11";
         this.label11.Size = new System.Drawing.Size(30, 13);
         this.label11.TabIndex = 2;
         this.label11.Text = "Date";
         // 
         // dateTimePickerEvent
         // 
         this.dateTimePickerEvent.Location = new System.Drawing.Point(110, 44);
         this.dateTimePickerEvent.Name = "dateTimePickerEvent";
         this.dateTimePickerEvent.Size = new System.Drawing.Size(200, 20);
         this.dateTimePickerEvent.TabIndex = 3;
         // 
         // label12
         // 
         this.label12.AutoSize = true;
         this.label12.Location = new System.Drawing.Point(10, 72);
         this.label12.Name = "label12";
         this.label12.Size = new System.Drawing.Size(42, 13);
         this.label12.TabIndex = 4;
         this.label12.Text = "Params";
         // 
         // textBoxEventParams
         // 
         this.textBoxEventParams.Location = new System.Drawing.Point(110, 69);
         this.textBoxEventParams.Name = "textBoxEventParams";
         this.textBoxEventParams.Size = new System.Drawing.Size(300, 20);
         this.textBoxEventParams.TabIndex = 5;
         // 
         // label13
         // 
         this.label13.AutoSize = true;
         this.label13.Location = new System.Drawing.Point(110, 92);
         this.label13.Name = "label13";
         this.label13.Size = new System.Drawing.Size(200, 13);
         this.label13.TabIndex = 6;
         this.label13.Text = "e.g. state=OH&&party=DEM";
         // 
         // checkBoxCountyLevelResults
         // 
         this.checkBoxCountyLevelResults.AutoSize = true;
         this.checkBoxCountyLevelResults.Location = new System.Drawing.Point(110, 110);
         this.checkBoxCountyLevelResults.Name = "checkBoxCountyLevelResults";
         this.checkBoxCountyLevelResults.Size = new System.Drawing.Size(130, 17);
         this.checkBoxCountyLevelResults.TabIndex = 7;
         this.checkBoxCountyLevelResults.Text = "County Level Results";
         // 
         // buttonTestEvent
         // 
         this.buttonTestEvent.Location = new System.Drawing.Point(110, 135);
         this.buttonTestEvent.Name = "buttonTestEvent";
         this.buttonTestEvent.Size = new System.Drawing.Size(80, 25);
         this.buttonTestEvent.TabIndex = 8;
         this.buttonTestEvent.Text = "Test";
         this.buttonTestEvent.Click += new System.EventHandler(this.buttonTestEvent_Click);
         // 
         // buttonAddEvent
         // 
         this.buttonAddEvent.Location = new System.Drawing.Point(196, 135);
         this.buttonAddEvent.Name = "buttonAddEvent";
         this.buttonAddEvent.Size = new System.Drawing.Size(80, 25);
         this.buttonAddEvent.TabIndex = 9;
         this.buttonAddEvent.Text = "Add";
         this.buttonAddEvent.Click += new System.EventHandler(this.buttonAddEvent_Click);
         // 
         // label17
         // 
         this.label17.AutoSize = true;
         this.label17.Location = new System.Drawing.Point(10, 12);
         this.label17.Name = "label17";
         this.label17.Size = new System.Drawing.Size(79, 13);
         this.label17.TabIndex = 0;
         this.label17.Text = "Content Group";
         // 
         // comboBoxContentGroup
         // 
         this.comboBoxContentGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.comboBoxContentGroup.FormattingEnabled = true;
         this.comboBoxContentGroup.Location = new System.Drawing.Point(110, 9);
         this.comboBoxContentGroup.Name = "comboBoxContentGroup";
         this.comboBoxContentGroup.Size = new System.Drawing.Size(200, 21);
         this.comboBoxContentGroup.TabIndex = 1;
         this.comboBoxContentGroup.SelectedIndexChanged += new System.EventHandler(this.comboBoxContentGroup_SelectedIndexChanged);
         // 
         // label19
         // 
         this.label19.AutoSize = true;
         this.label19.Location = new System.Drawing.Point(10, 42);
         this.label19.Name = "label19";
         this.label19.Size = new System.Drawing.Size(29, 13);
         this.label19.TabIndex = 2;
         this.label19.Text = "Filter";
         // 
         // textBox1
         // 
         this.textBox1.Location = new System.Drawing.Point(110, 39);
         this.textBox1.Name = "textBox1";
         this.textBox1.Size = new System.Drawing.Size(200, 20);
         this.textBox1.TabIndex = 3;
         // 
         // label18
         // 
         this.label18.AutoSize = true;
         this.label18.Location = new System.Drawing.Point(10, 70);
         this.label18.Name = "label18";
         this.label18.Size = new System.Drawing.Size(50, 13);
         this.label18.TabIndex = 4;
         this.label18.Text = "Events";
         // 
         // listBox1
         // 
         this.listBox1.FormattingEnabled = true;
         this.listBox1.Location = new System.Drawing.Point(110, 70);
         this.listBox1.Name = "listBox1";
         this.listBox1.Size = new System.Drawing.Size(200, 95);
         this.listBox1.TabIndex = 5;
         // 
         // label5
         // 
         this.label5.AutoSize = true;
         this.label5.Location = new System.Drawing.Point(10, 175);
         this.label5.Name = "label5";
         this.label5.Size = new System.Drawing.Size(50, 13);
         this.label5.TabIndex = 6;
         this.label5.Text = "Races";
         // 
         // listBox2
         // 
         this.listBox2.FormattingEnabled = true;
         this.listBox2.Location = new System.Drawing.Point(110, 175);
         this.listBox2.Name = "listBox2";
         this.listBox2.Size = new System.Drawing.Size(200, 95);
         this.listBox2.TabIndex = 7;
         // 
         // label20
         // 
         this.label20.AutoSize = true;
         this.label20.Location = new System.Drawing.Point(320, 70);
         this.label20.Name = "label20";
         this.label20.Size = new System.Drawing.Size(50, 13);
         this.label20.TabIndex = 8;
         this.label20.Text = "";
         // 
         // timerDatafeed
         // 
         this.timerDatafeed.Interval = 1000;
         this.timerDatafeed.Tick += new System.EventHandler(this.timerDatafeed_Tick);
         // 
         // imageListControls
         // 
         this.imageListControls.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
         this.imageListControls.ImageSize = new System.Drawing.Size(24, 24);
         this.imageListControls.TransparentColor = System.Drawing.Color.Transparent;
         this.imageListControls.Images.Add(new System.Drawing.Bitmap(24, 24));
         this.imageListControls.Images.Add(new System.Drawing.Bitmap(24, 24));
         this.imageListControls.Images.Add(new System.Drawing.Bitmap(24, 24));
         this.imageListControls.Images.Add(new System.Drawing.Bitmap(24, 24));
         // 
         // imageListStatus
         // 
         this.imageListStatus.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
         this.imageListStatus.ImageSize = new System.Drawing.Size(24, 24);
         this.imageListStatus.TransparentColor = System.Drawing.Color.Transparent;
         this.imageListStatus.Images.Add(new System.Drawing.Bitmap(24, 24));
         this.imageListStatus.Images.Add(new System.Drawing.Bitmap(24, 24));
         // 
         // bgWorkerDatafeed
         // 
         this.bgWorkerDatafeed.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerDatafeed_DoWork);
         this.bgWorkerDatafeed.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerDatafeed_RunWorkerCompleted);
         // 
         // bgWorkerLoading
         // 
         this.bgWorkerLoading.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerLoading_DoWork);
         this.bgWorkerLoading.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerLoading_RunWorkerCompleted);
         // 
         // FormMain
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(560, 420);
         this.Controls.Add(this.radPageViewMain);
         this.Name = "FormMain";
         this.Text = "dummyReader";
         this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
         this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
         this.Load += new System.EventHandler(this.FormMain_Load);
         ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDBStatus)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDatafeedInterval)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMySQLPort)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.gridDatafeed)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDelete)).EndInit();
         this.groupBox1.ResumeLayout(false);
         this.groupBox1.PerformLayout();
         this.radGroupBox2.ResumeLayout(false);
         this.radGroupBox2.PerformLayout();
         this.groupBox3.ResumeLayout(false);
         this.groupBox3.PerformLayout();
         this.groupBox5.ResumeLayout(false);
         this.groupBox5.PerformLayout();
         this.radGroupBox1.ResumeLayout(false);
         this.radGroupBox1.PerformLayout();
         this.radPageDD.ResumeLayout(false);
         this.radPageDD.PerformLayout();
         this.radPageAddEvent.ResumeLayout(false);
         this.radPageAddEvent.PerformLayout();
         this.radPageEvents.ResumeLayout(false);
         this.radPageEvents.PerformLayout();
         this.radPageSetup.ResumeLayout(false);
         this.radPageSetup.PerformLayout();
         this.radPageRun.ResumeLayout(false);
         this.radPageRun.PerformLayout();
         this.radPageViewMain.ResumeLayout(false);
         this.ResumeLayout(false);

      }

      #endregion

      private System.Windows.Forms.GroupBox groupBox3;
      private System.Windows.Forms.TextBox textBoxMysqlDatabase;
      private System.Windows.Forms.Label label8;
      public System.Windows.Forms.TextBox textBoxMysqlPassword;
      public System.Windows.Forms.TextBox textBoxMysqlUserid;
      private System.Windows.Forms.TextBox textBoxMysqlServer;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.Label label6;
      private System.Windows.Forms.Label label7;
      private System.Windows.Forms.Label label10;
      private System.Windows.Forms.PictureBox pictureBoxDBStatus;
      private System.Windows.Forms.Timer timerDatafeed;
      private System.Windows.Forms.NumericUpDown numericUpDownDatafeedInterval;
      private System.Windows.Forms.Label label15;
      private System.Windows.Forms.TextBox textBoxStatus;
      private System.Windows.Forms.TextBox textBoxClock;
      private System.ComponentModel.BackgroundWorker bgWorkerDatafeed;
      private System.ComponentModel.BackgroundWorker bgWorkerLoading;
      private System.Windows.Forms.ToolTip toolTip;
      private System.Windows.Forms.GroupBox groupBox5;
      private System.Windows.Forms.TextBox textBoxInstance;
      private System.Windows.Forms.Label label1;
      private Telerik.WinControls.UI.RadPageView radPageViewMain;
      private Telerik.WinControls.UI.RadPageViewPage radPageRun;
      private Telerik.WinControls.UI.RadPageViewPage radPageSetup;
      private Telerik.WinControls.UI.RadButton radButtonTestDBConnect;
      private Telerik.WinControls.UI.RadButton radButtonReadNow;
      private Telerik.WinControls.UI.RadButton radButtonPlayPause;
      private System.Windows.Forms.ImageList imageListControls;
      private System.Windows.Forms.ImageList imageListStatus;
      private Telerik.WinControls.UI.RadGroupBox radGroupBox2;
      private Telerik.WinControls.UI.RadGroupBox radGroupBox1;
      public System.Windows.Forms.TextBox textBoxClientID;
      private System.Windows.Forms.Label label2;
      private Telerik.WinControls.UI.RadPageViewPage radPageEvents;
      private Telerik.WinControls.UI.RadPageViewPage radPageAddEvent;
      private System.Windows.Forms.CheckBox checkBoxIncludeHistory;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.Label label9;
      private System.Windows.Forms.Button buttonAddElection;
      private System.Windows.Forms.ComboBox comboBoxAvailableElections;
      private System.Windows.Forms.PictureBox pictureBoxDelete;
      private System.Windows.Forms.DataGridView gridDatafeed;
      private System.Windows.Forms.DateTimePicker dateTimePickerEvent;
      private System.Windows.Forms.TextBox textBoxEventParams;
      private System.Windows.Forms.TextBox textBoxEventName;
      private System.Windows.Forms.Label label12;
      private System.Windows.Forms.Label label11;
      private System.Windows.Forms.Label label13;
      private System.Windows.Forms.Button buttonTestEvent;
      private System.Windows.Forms.Button buttonAddEvent;
      private Telerik.WinControls.UI.RadButton radButtonURL;
      private System.Windows.Forms.Label label5;
      private Telerik.WinControls.UI.RadPageViewPage radPageDD;
      private System.Windows.Forms.TextBox textBoxFlowURL;
      private System.Windows.Forms.Label label14;
      private System.Windows.Forms.GroupBox groupBox1;
      private System.Windows.Forms.ComboBox comboBoxContentGroup;
      private System.Windows.Forms.Label label17;
      private System.Windows.Forms.TextBox textBox1;
      private System.Windows.Forms.Label label19;
      private System.Windows.Forms.ListBox listBox2;
      private System.Windows.Forms.Label label18;
      private System.Windows.Forms.ListBox listBox1;
      private System.Windows.Forms.NumericUpDown numericUpDownMySQLPort;
      private System.Windows.Forms.Label label20;
      private System.Windows.Forms.Button buttonRefreshEvents;
      private System.Windows.Forms.Label label21;
      private System.Windows.Forms.Button buttonAuditEvents;
      private System.Windows.Forms.CheckBox checkBoxCountyLevelResults;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnElectionDate;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
      private System.Windows.Forms.DataGridViewTextBoxColumn ColumnParams;
      private System.Windows.Forms.DataGridViewCheckBoxColumn ColumnCounty;
      private Telerik.WinControls.UI.RadRadioButton radRadioButtonSeconds;
      private Telerik.WinControls.UI.RadRadioButton radRadioButtonMinutes;
      private System.Windows.Forms.Label label16;
      public System.Windows.Forms.TextBox textBoxClientSecret;
      private System.Windows.Forms.CheckBox checkBoxAddCountyLevel;
      private System.Windows.Forms.CheckBox checkBoxUpdateOnlyIfGreater;
      private System.Windows.Forms.ComboBox comboBoxDelegateYear;
      private System.Windows.Forms.CheckBox checkBoxDelegates;
      private System.Windows.Forms.Button buttonTestEvent2;
      private System.Windows.Forms.ComboBox comboBoxUSHouseBOPYear;
      private System.Windows.Forms.CheckBox checkBoxUSHouseBOP;
      private System.Windows.Forms.ComboBox comboBoxUSSenateBOPYear;
      private System.Windows.Forms.CheckBox checkBoxUSSenateBOP;
      private System.Windows.Forms.ComboBox comboBoxElectoralCollegeYear;
      private System.Windows.Forms.CheckBox checkBoxElectoralCollege;
   }
}
