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
