/*
 * Polls an election results REST API on a countdown and writes races and candidates into a MySQL
 * election schema. A one-second timer counts clockSeconds down. At zero it copies the Events grid
 * into feeds and starts a background worker that opens dbConn, prepares the update commands and
 * runs ReadFeed: token, event lookup or creation, results, then national totals. Worker steps
 * report failure by setting errMsg, which the completion handler turns into a heartbeat and a
 * status line before restarting the countdown. Settings shared with the worker go through locked
 * properties; Settings and GetInstance copy them from and to an Instance.
 */
using BLSoft;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ReaderUtils;
using MySql.Data;
using MySql.Data.MySqlClient;
using RestSharp;

namespace dummyReader
{
   public partial class FormMain : System.Windows.Forms.Form
   {
      /// <summary>
      /// Host for every request: the environment variable named here when it is set, the built-in
      /// default otherwise. It serves as the RestClient base in GetToken and GetJSON and as the
      /// prefix stripped from absolute next_page_url links, so those links must begin with this
      /// exact text for paging to reach the right path.
      /// </summary>
      static readonly string URL_BASE = Environment.GetEnvironmentVariable("DDHQ_URL_BASE") ?? "https://resultsapi.decisiondeskhq.com";
      /// <summary>
      /// Relative path of the token endpoint, posted to by GetToken with the client credentials.
      /// </summary>
      const string URL_GET_TOKEN = "/oauth/token";
      /// <summary>
      /// Race query path: {0} receives "race_date=&lt;date&gt;&amp;" plus the feed's own
      /// parameters, so a feed with param "state=OH" asks for
      /// races?race_date=&lt;date&gt;&amp;state=OH&amp;limit=500. A page holds at most 500 races;
      /// further pages come from next_page_url.
      /// </summary>
      const string URL = "/api/v3/races?{0}&limit=500";
      /// <summary>
      /// Delegate endpoint path; {0} is the delegate count year as text.
      /// </summary>
      const string URL_DELEGATES = "/api/v3/delegates/{0}";
      /// <summary>
      /// Names of the aggregate events; {0} is the selected year. The formatted name, joined with
      /// the general election date, is the key ReadFeed looks up among stored events, so changing a
      /// format makes existing events unfindable and new ones get created.
      /// </summary>
      const string EVENT_SENATE_BOP = "US Senate Balance of Power {0}";
      const string EVENT_HOUSE_BOP = "US House Balance of Power {0}";
      const string EVENT_ELECTORAL_COLLEGE = "Electoral College {0}";
      /// <summary>
      /// Delegate count event name; its event is dated January 1 of the year rather than election
      /// day (see ReadDelegateCount).
      /// </summary>
      const string EVENT_DELEGATE_COUNT = "Delegate Count {0}";
      const string CHECK_FOR_MANUAL_COLUMN = "SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_SCHEMA = @schema AND TABLE_NAME='elc_contest' AND COLUMN_NAME='manual'";
      /// <summary>
      /// Same probe for a parentID column; a row sets countyResultsFlag, without which no county
      /// results are read from the feed.
      /// </summary>
      const string CHECK_FOR_COUNTY_COLUMN = "SELECT * FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_SCHEMA = @schema AND TABLE_NAME='elc_contest' AND COLUMN_NAME='parentID'";


      /// <summary>
      /// Race, county, state or national aggregate in memory. Built from the feed, id is the
      /// race_id or county id; rebuilt from database rows for comparison, id holds the elc_contest
      /// ID instead. ReadDelegateCount and WriteNationalContest reuse pollsTotal and pollsReported
      /// for delegates, electoral votes or seats.
      /// </summary>
      class Contest
      {
         public int id;
         public int pollsTotal;
         public int pollsReported;
         /// <summary>
         /// Expected vote share as a percentage rounded to two places. UpdateResults stores -1 here
         /// for a NULL database value, which differs from any rounded feed value of zero or more
         /// and so forces a write.
         /// </summary>
         public double EEVP;
         /// <summary>
         /// Copied from the manual column; a manual contest is skipped by UpdateResults and
         /// ReadDelegateCount.
         /// </summary>
         public bool manual;
         /// <summary>
         /// Seats to fill, from expected_winners, 1 when absent. CreateElectionEvent marks choices
         /// acclaimed when there are no more choices than seats, and UpdateBalanceOfPower adds it
         /// to the seats up.
         /// </summary>
         public int positions = 1;
         public string area = String.Empty;
         public string areaShort = String.Empty;
         public string areaCode = String.Empty;
         public string office = String.Empty;
         public string party = String.Empty;
         /// <summary>
         /// MinValue means no poll_close came from the feed; CreateElectionEvent writes pollsClose
         /// only when this differs.
         /// </summary>
         public DateTime pollsClose = DateTime.MinValue;
         /// <summary>
         /// Electoral votes of the race, 0 when the feed omits them; UpdateElectoralCollege sums
         /// these.
         /// </summary>
         public int electoralVotes;
         /// <summary>
         /// Maps a feed candidate id to the elc_candidate ID inserted or found for it, so child
         /// choices can point at the same candidate as the parent choice.
         /// </summary>
         public Dictionary<int, int> candidateIDs = new Dictionary<int, int>();
         /// <summary>
         /// Child contests: counties under a race, states under a delegate block.
         /// </summary>
         public List<Contest> counties = new List<Contest>();
         /// <summary>
         /// Candidates of the contest; county and state children carry only id and votes.
         /// </summary>
         public List<Choice> choices = new List<Choice>();
      }


      /// <summary>
      /// Candidate in a contest. id is the feed cand_id, except in maps read from the database,
      /// where it is the elc_choice ID, and in UpdateBalanceOfPower, where it is a party id.
      /// </summary>
      class Choice
      {
         public int id;
         public int votes;
         /// <summary>
         /// Feed party id; UpdateBalanceOfPower groups seats by it.
         /// </summary>
         public int partyID;
         /// <summary>
         /// elc_candidate ID, filled only by the audit's reads and inserts.
         /// </summary>
         public int candidateID;
         public string firstname = String.Empty;
         public string lastname = String.Empty;
         public bool incumbent;
         /// <summary>
         /// True when the feed lists the candidate in called_candidates.
         /// </summary>
         public bool elected;
         /// <summary>
         /// Set on a stored choice the feed still lists during one pass; ReadDelegateCount deletes
         /// the choices of a contest it leaves unset.
         /// </summary>
         public bool keep;
         public string party = String.Empty;
      }

      /// <summary>
      /// Content group name to hub ID, rebuilt by ToggleDBStatus from sr_users_hub; "Global" maps
      /// to null, which selects events with no hub.
      /// </summary>
      Dictionary<string, int?> contentGroups = new Dictionary<string, int?>();
      /// <summary>
      /// Saved content group name; selecting a group updates it and hubID together.
      /// </summary>
      string contentGroup = "Global";
      /// <summary>
      /// Name used in log lines and the window title; the instance setter and textBoxInstance keep
      /// them in step.
      /// </summary>
      string instanceName = String.Empty;

      /// <summary>
      /// Window title as it stands when the form loads.
      /// </summary>
      string originalInstanceName = String.Empty;

      /// <summary>
      /// While true, change handlers leave the fields alone; FormMain_Load sets it while copying
      /// fields into controls so the copy does not write back.
      /// </summary>
      bool ignoreEvents;
      /// <summary>
      /// Created by ToggleDBStatus(true) from the current credentials; every HeartBeat call in this
      /// class checks dbOK first.
      /// </summary>
      ReaderUtils.AgentStatus agentStatus;
      /// <summary>
      /// Hub of the selected content group, or null for Global; it filters ReadElectionEvents and
      /// is given as hubID when events are created.
      /// </summary>
      int? hubID = null;

      /// <summary>
      /// Set by the schema probes in ToggleDBStatus; a failing probe leaves its flag at the last
      /// value.
      /// </summary>
      bool manualFlag = false;
      bool countyResultsFlag = false;

      /// <summary>
      /// Connection defaults; Settings overwrites them and the Setup controls edit them. The worker
      /// reads them through the locked properties below.
      /// </summary>
      string _MySQLServer = "localhost";
      string _MySQLUserid = "Updater";
      string _MySQLPassword = "YOUR_DB_PASSWORD";
      string _DatabaseName = "superticker";
      int _MySQLPort = 3306;
      /// <summary>
      /// Whether the feed is running; toggled by Play/Pause through ToggleEnabledStatus.
      /// </summary>
      bool enabled = false;
      /// <summary>
      /// Address handed to FlowConnect by radButtonURL_Click to read the database location and
      /// name.
      /// </summary>
      string flowURL = "localhost/chameleon";
      /// <summary>
      /// Read interval, in minutes when clockMinutesResolution is true and in seconds otherwise; 5
      /// in minutes gives a countdown of 300 seconds.
      /// </summary>
      int clockInterval = 5;
      /// <summary>
      /// API credentials, kept trimmed by the text handlers and sent by GetToken.
      /// </summary>
      string _clientID = String.Empty;
      string _clientSecret = String.Empty;

      /// <summary>
      /// Years of the optional aggregates, held as the text of their combo boxes; GeneralElection
      /// and ReadDelegateCount parse them.
      /// </summary>
      string _delegateCountYear = "2024";
      string _electoralCollegeYear = "2024";
      string _USSenateBOPYear = "2024";
      string _USHouseBOPYear = "2024";

      /// <summary>
      /// Guards the settings and the feeds reference shared with the worker thread. Each property
      /// locks only for its own get or set, so reading several of them is not one atomic step.
      /// </summary>
      readonly object locker = new object();

      /// <summary>
      /// Locked accessor; DBInit, DBInitGUI, ToggleDBStatus and GetInstance read it, while the
      /// Setup box, the test button and Settings write it.
      /// </summary>
      private string MySQLServer
      {
         get
         {
            lock (locker)
            {
               return _MySQLServer;
            }
         }
         set
         {
            lock (locker)
            {
               _MySQLServer = value;
            }
         }
      }

      /// <summary>
      /// Locked accessor for the user, read whenever a connection string or an AgentStatus is
      /// built.
      /// </summary>
      private string MySQLUserid
      {
         get
         {
            lock (locker)
            {
               return _MySQLUserid;
            }
         }
         set
         {
            lock (locker)
            {
               _MySQLUserid = value;
            }
         }
      }

      /// <summary>
      /// Locked accessor for the password, read with the other credentials into each connection
      /// string.
      /// </summary>
      private string MySQLPassword
      {
         get
         {
            lock (locker)
            {
               return _MySQLPassword;
            }
         }
         set
         {
            lock (locker)
            {
               _MySQLPassword = value;
            }
         }
      }

      private string DatabaseName
      {
         get
         {
            lock (locker)
            {
               return _DatabaseName;
            }
         }
         set
         {
            lock (locker)
            {
               _DatabaseName = value;
            }
         }
      }

      /// <summary>
      /// Locked accessor for the port, set from numericUpDownMySQLPort, whose range is 0 to 65535.
      /// </summary>
      private int MySQLPort
      {
         get
         {
            lock (locker)
            {
               return _MySQLPort;
            }
         }
         set
         {
            lock (locker)
            {
               _MySQLPort = value;
            }
         }
      }

      /// <summary>
      /// Public locked accessor for the client id, sent by GetToken as client_id.
      /// </summary>
      public string clientID
      {
         get
         {
            lock (locker)
            {
               return _clientID;
            }
         }
         set
         {
            lock (locker)
            {
               _clientID = value;
            }
         }
      }
      /// <summary>
      /// Public locked accessor for the client secret, sent by GetToken as client_secret.
      /// </summary>
      public string clientSecret
      {
         get
         {
            lock (locker)
            {
               return _clientSecret;
            }
         }
         set
         {
            lock (locker)
            {
               _clientSecret = value;
            }
         }
      }

      /// <summary>
      /// Bearer token from the last GetToken, empty after a failed request; GetJSON sends it as it
      /// stands. Read and written without the lock.
      /// </summary>
      string token = String.Empty;

      /// <summary>
      /// Feeds to read, keyed "date|name|param|countyResults". ReadElections fills it from saved
      /// settings and each timer read rebuilds it from the grid; ReadFeed and the audit iterate it.
      /// </summary>
      Dictionary<string, DDHQFeed> _feeds = new Dictionary<string, DDHQFeed>();
      /// <summary>
      /// The lock covers only handing out the reference; Clear, Add and enumeration on the
      /// dictionary run outside it.
      /// </summary>
      private Dictionary<string, DDHQFeed> feeds
      {
         get
         {
            lock (locker)
            {
               return _feeds;
            }
         }
         set
         {
            lock (locker)
            {
               _feeds = value;
            }
         }
      }


      bool _updateOnlyIfGreater = false;
      public bool updateOnlyIfGreater
      {
         get
         {
            lock (locker)
            {
               return _updateOnlyIfGreater;
            }
         }
         set
         {
            lock (locker)
            {
               _updateOnlyIfGreater = value;
            }
         }
      }
      /// <summary>
      /// Whether ReadFeed also writes the delegate count event.
      /// </summary>
      bool _delegateCount = false;
      public bool delegateCount
      {
         get
         {
            lock (locker)
            {
               return _delegateCount;
            }
         }
         set
         {
            lock (locker)
            {
               _delegateCount = value;
            }
         }
      }

      /// <summary>
      /// Year of the delegate endpoint and of the delegate event's name and date.
      /// </summary>
      public string delegateCountYear
      {
         get
         {
            lock (locker)
            {
               return _delegateCountYear;
            }
         }
         set
         {
            lock (locker)
            {
               _delegateCountYear = value;
            }
         }
      }


      /// <summary>
      /// Whether ReadFeed also writes the electoral college totals.
      /// </summary>
      bool _electoralCollege = false;
      public bool electoralCollege
      {
         get
         {
            lock (locker)
            {
               return _electoralCollege;
            }
         }
         set
         {
            lock (locker)
            {
               _electoralCollege = value;
            }
         }
      }
      /// <summary>
      /// Year whose general election races feed the electoral college totals.
      /// </summary>
      public string electoralCollegeYear
      {
         get
         {
            lock (locker)
            {
               return _electoralCollegeYear;
            }
         }
         set
         {
            lock (locker)
            {
               _electoralCollegeYear = value;
            }
         }
      }

      /// <summary>
      /// Whether ReadFeed also writes the Senate balance of power.
      /// </summary>
      bool _USSenateBOP = false;
      public bool USSenateBOP
      {
         get
         {
            lock (locker)
            {
               return _USSenateBOP;
            }
         }
         set
         {
            lock (locker)
            {
               _USSenateBOP = value;
            }
         }
      }
      /// <summary>
      /// Year of the Senate races totalled.
      /// </summary>
      public string USSenateBOPYear
      {
         get
         {
            lock (locker)
            {
               return _USSenateBOPYear;
            }
         }
         set
         {
            lock (locker)
            {
               _USSenateBOPYear = value;
            }
         }
      }

      /// <summary>
      /// Whether ReadFeed also writes the House balance of power.
      /// </summary>
      bool _USHouseBOP = false;
      public bool USHouseBOP
      {
         get
         {
            lock (locker)
            {
               return _USHouseBOP;
            }
         }
         set
         {
            lock (locker)
            {
               _USHouseBOP = value;
            }
         }
      }
      /// <summary>
      /// Year of the House races totalled.
      /// </summary>
      public string USHouseBOPYear
      {
         get
         {
            lock (locker)
            {
               return _USHouseBOPYear;
            }
         }
         set
         {
            lock (locker)
            {
               _USHouseBOPYear = value;
            }
         }
      }

      /// <summary>
      /// Outcome of the current read or audit, where empty means success. Each failing step
      /// overwrites it, so only the last failure reaches the status line; the timer clears it
      /// before starting the worker.
      /// </summary>
      string errMsg = String.Empty;

      /// <summary>
      /// Result of the last connection check; gates heartbeats, the timer, Read Now, the audit
      /// button and the content group list.
      /// </summary>
      bool dbOK;

      /// <summary>
      /// Connection of the feed worker and the audit, rebuilt by each DBInit and closed by
      /// DBDisconnect.
      /// </summary>
      MySqlConnection dbConn;
      /// <summary>
      /// Connection of the UI-side checks: the loading probe, Test Connection and the lookups in
      /// ToggleDBStatus.
      /// </summary>
      MySqlConnection dbConnGUI;

      /// <summary>
      /// Shared commands whose CommandText each step replaces; a step that binds parameters clears
      /// the collection first.
      /// </summary>
      MySqlCommand dbCommand;
      MySqlCommand dbCommandGUI;

      /// <summary>
      /// Prepared once per worker run in DoWork and disposed in its finally; UpdateResults and
      /// ReadDelegateCount only set their parameter values by name.
      /// </summary>
      MySqlCommand dbCommandUpdateVotes;
      MySqlCommand dbCommandUpdatePolls;

      /// <summary>
      /// Unit of clockInterval: minutes when true, seconds when false.
      /// </summary>
      bool clockMinutesResolution = true;

      /// <summary>
      /// Seconds left before the next read; starts at 300, five minutes.
      /// </summary>
      int _clockSeconds = 5 * 60;
      /// <summary>
      /// Setting it also redraws textBoxClock as minutes and zero-padded seconds, so it is set only
      /// on the UI thread; 125 shows as 2:05.
      /// </summary>
      private int clockSeconds
      {
         get
         {
            return _clockSeconds;
         }
         set
         {
            _clockSeconds = value;
            this.textBoxClock.Text = string.Format("{0}:{1:00}", _clockSeconds / 60, _clockSeconds % 60);
         }
      }

      /// <summary>
      /// Source row ID from SourceTracking, 0 until found; events are read and created under it.
      /// </summary>
      int dataSourceID;
      /// <summary>
      /// elc_type ID of 'General Election', 0 until looked up or inserted; once set, every later
      /// event reuses it.
      /// </summary>
      int electionTypeID;

      /// <summary>
      /// Builds the controls; fields keep their defaults until Settings or Load change them.
      /// </summary>
      public FormMain()
      {
         InitializeComponent();
      }

      /// <summary>
      /// Copies the fields into the controls, creates placeholder connection and command objects,
      /// and starts the background connection check, whose completion sets the database and run
      /// states.
      /// </summary>
      private void FormMain_Load(object sender, EventArgs e)
      {
         originalInstanceName = Text;

         // Suppresses the handlers of the controls filled below so values do not write back as
         // they arrive.
         ignoreEvents = true;
         radRadioButtonMinutes.IsChecked = clockMinutesResolution;
         radRadioButtonSeconds.IsChecked = !clockMinutesResolution;

         // Seconds mode enforces a 20-second floor: a saved interval of 5 becomes 20 and the
         // countdown starts at 20.
         if (clockMinutesResolution)
         {
            clockSeconds = clockInterval * 60;
         }
         else
         {
            if (clockInterval < 20)
            {
               clockInterval = 20;
            }
            clockSeconds = clockInterval;
            // The minimum rises only after clockInterval is at least 20, so the Value set next
            // stays in range.
            numericUpDownDatafeedInterval.Minimum = 20;
         }
         // Raises ValueChanged, which returns at once because ignoreEvents is still set.
         numericUpDownDatafeedInterval.Value = clockInterval;

         textBoxClientID.Text = clientID;
         textBoxClientSecret.Text = clientSecret;

         checkBoxUpdateOnlyIfGreater.Checked = updateOnlyIfGreater;
         checkBoxDelegates.Checked = delegateCount;
         comboBoxDelegateYear.Text = delegateCountYear;

         checkBoxElectoralCollege.Checked = electoralCollege;
         comboBoxElectoralCollegeYear.Text = electoralCollegeYear;

         checkBoxUSSenateBOP.Checked = USSenateBOP;
         comboBoxUSSenateBOPYear.Text = USSenateBOPYear;

         checkBoxUSHouseBOP.Checked = USHouseBOP;
         comboBoxUSHouseBOPYear.Text = USHouseBOPYear;

         // Handlers run again from here, so the MySQL boxes filled below copy the same values back
         // into the fields.
         ignoreEvents = false;

         // Placeholder objects; DBInit and DBInitGUI replace the connections before use, while the
         // commands are kept and rebound.
         dbConn = new MySqlConnection();
         dbCommand = new MySqlCommand();

         dbConnGUI = new MySqlConnection();
         dbCommandGUI = new MySqlCommand();

         textBoxMysqlServer.Text = MySQLServer;
         textBoxMysqlDatabase.Text = DatabaseName;
         textBoxMysqlUserid.Text = MySQLUserid;
         textBoxMysqlPassword.Text = MySQLPassword;
         numericUpDownMySQLPort.Value = MySQLPort;

         textBoxFlowURL.Text = flowURL;
         // The designer checks this box, so clearing it raises CheckedChanged, which is not gated
         // by ignoreEvents and fills the available elections list with those dated today or later.
         checkBoxIncludeHistory.Checked = false;

         // Opens dbConnGUI off the UI thread; bgWorkerLoading_RunWorkerCompleted then reads its
         // state.
         bgWorkerLoading.RunWorkerAsync();
      }

      /// <summary>
      /// Sends a final heartbeat with the ok flag false when the database was reachable.
      /// </summary>
      private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
      {
         if (dbOK)
         {
            agentStatus.HeartBeat(false, "Application Closed");
         }
      }

      /// <summary>
      /// Snapshot of the settings for saving; the feed list comes from the grid through
      /// WriteElections, not from feeds.
      /// </summary>
      public Instance GetInstance()
      {
         Instance instance = new Instance();

         instance.name = instanceName;

         instance.MySQLServer = MySQLServer;
         instance.MySQLUserid = MySQLUserid;
         instance.MySQLPassword = MySQLPassword;
         instance.MySQLPort = MySQLPort;
         instance.DatabaseName = DatabaseName;

         instance.clockInterval = clockInterval;
         instance.enabled = enabled;

         instance.clientID = clientID;
         instance.clientSecret = clientSecret;

         instance.electionEvents = WriteElections();

         instance.flowURL = flowURL;

         instance.contentGroup = contentGroup;
         instance.clockInterval = clockInterval;
         instance.clockMinutesResolution = clockMinutesResolution;

         instance.updateOnlyIfGreater = updateOnlyIfGreater;

         instance.delegateCount = delegateCount;
         instance.delegateCountYear = delegateCountYear;

         instance.electoralCollege = electoralCollege;
         instance.electoralCollegeYear = electoralCollegeYear;

         instance.USSenateBOP = USSenateBOP;
         instance.USSenateBOPYear = USSenateBOPYear;

         instance.USHouseBOP = USHouseBOP;
         instance.USHouseBOPYear = USHouseBOPYear;

         return instance;
      }


      /// <summary>
      /// Loads a saved instance into the fields and the grid; the other controls are filled from
      /// these fields by FormMain_Load.
      /// </summary>
      public void Settings(Instance instance)
      {
         // Sets the title, the instance box and instanceName together through the write-only
         // property below.
         this.instance = instance.name;         

         MySQLServer = instance.MySQLServer;
         MySQLUserid = instance.MySQLUserid;
         MySQLPassword = instance.MySQLPassword;
         MySQLPort = instance.MySQLPort;
         DatabaseName = instance.DatabaseName;

         clockInterval = instance.clockInterval;
         enabled = instance.enabled;

         clientID = instance.clientID;
         clientSecret = instance.clientSecret;

         // Adds a grid row and a feeds entry for each saved line whose key is not present yet, so
         // loading the same text twice adds nothing new.
         ReadElections(instance.electionEvents);

         flowURL = instance.flowURL;

         contentGroup = instance.contentGroup;
         clockInterval = instance.clockInterval;
         clockMinutesResolution = instance.clockMinutesResolution;

         updateOnlyIfGreater = instance.updateOnlyIfGreater;

         delegateCount = instance.delegateCount;
         delegateCountYear = instance.delegateCountYear;

         electoralCollege = instance.electoralCollege;
         electoralCollegeYear = instance.electoralCollegeYear;

         USSenateBOP = instance.USSenateBOP;
         USSenateBOPYear = instance.USSenateBOPYear;

         USHouseBOP = instance.USHouseBOP;
         USHouseBOPYear = instance.USHouseBOPYear;
      }


      /// <summary>
      /// Write-only: assigning it updates the window title, the instance box and instanceName at
      /// once; the box's TextChanged then writes the same value again.
      /// </summary>
      public string instance
      {
         set
         {
            Text = textBoxInstance.Text = instanceName = value;
         }
      }

      /// <summary>
      /// Builds a fresh dbConn from the current settings with a 30-second connect timeout and a
      /// 60-second command timeout, and rebinds dbCommand to it. The previous connection object is
      /// replaced here, not closed.
      /// </summary>
      void DBInit()
      {
         string cnnStr = String.Format("data source={0};user id={1};password={2};database={3};port={4};Connect Timeout=30;Default Command Timeout=60", MySQLServer, MySQLUserid, MySQLPassword, DatabaseName, MySQLPort);

         dbConn = new MySqlConnection(cnnStr);
         dbCommand.CommandType = CommandType.Text;
         dbCommand.Connection = dbConn;
      }


      /// <summary>
      /// Opens dbConn unless it is already open; a failure is logged with the instance name and
      /// returns false.
      /// </summary>
      bool DBConnect()
      {
         try
         {
            if (dbConn.State != System.Data.ConnectionState.Open)
            {
               dbConn.Open();
            }
         }
         catch (Exception e)
         {
            ErrorLog.Log(ErrorLogType.Error, String.Format("{0}: Error connecting to the database: {1}", instanceName, e.Message));
            return false;
         }

         return true;
      }


      /// <summary>
      /// Closes dbConn; a failure is logged and returns false.
      /// </summary>
      public bool DBDisconnect()
      {
         try
         {
            dbConn.Close();
         }
         catch (Exception e)
         {
            ErrorLog.Log(ErrorLogType.Error, String.Format("{0}: Error disconnecting to the database: {1}", instanceName, e.Message));
            return false;
         }

         return true;
      }

      /// <summary>
      /// Same as DBInit for dbConnGUI and dbCommandGUI.
      /// </summary>
      void DBInitGUI()
      {
         string cnnStr = String.Format("data source={0};user id={1};password={2};database={3};port={4};Connect Timeout=30;Default Command Timeout=60", MySQLServer, MySQLUserid, MySQLPassword, DatabaseName, MySQLPort);

         dbConnGUI = new MySqlConnection(cnnStr);
         dbCommandGUI.CommandType = CommandType.Text;
         dbCommandGUI.Connection = dbConnGUI;
      }


      /// <summary>
      /// Opens dbConnGUI unless open, logging and returning false on failure.
      /// </summary>
      bool DBConnectGUI()
      {
         try
         {
            if (dbConnGUI.State != System.Data.ConnectionState.Open)
            {
               dbConnGUI.Open();
            }
         }
         catch (Exception e)
         {
            ErrorLog.Log(ErrorLogType.Error, String.Format("{0}: Error connecting to the database: {1}", instanceName, e.Message));
            return false;
         }

         return true;
      }


      /// <summary>
      /// Closes dbConnGUI, logging and returning false on failure.
      /// </summary>
      public bool DBDisconnectGUI()
      {
         try
         {
            dbConnGUI.Close();
         }
         catch (Exception e)
         {
            ErrorLog.Log(ErrorLogType.Error, String.Format("{0}: Error disconnecting to the database: {1}", instanceName, e.Message));
            return false;
         }

         return true;
      }

      /// <summary>
      /// Interval in whole minutes for heartbeats, rounded up in seconds mode: 90 seconds gives (90
      /// + 59) / 60 = 2, and 20 seconds gives 1.
      /// </summary>
      int HeartBeatMinutes()
      {
         if (clockMinutesResolution)
         {
            return clockInterval;
         }

         return (clockInterval + 59) / 60;
      }

      /// <summary>
      /// Applies a run state: swaps the Play/Pause image, sends a heartbeat when the database is
      /// reachable, writes the status line, and enables the timer and Read Now only when both the
      /// database and the run state allow it.
      /// </summary>
      void ToggleEnabledStatus(bool ok)
      {
         enabled = ok;
         if (ok)
         {
            radButtonPlayPause.ImageIndex = 3;
            if (dbOK)
            {
               agentStatus.HeartBeat(true, "Datafeed Active", HeartBeatMinutes());
               // Only this branch ties the status line to dbOK; the inactive branch writes it
               // regardless.
               textBoxStatus.Text = String.Format("{0}  {1}", DateTime.Now.ToLongTimeString(), "Datafeed Active");
            }
         }
         else
         {
            radButtonPlayPause.ImageIndex = 0;
            if (dbOK)
            {
               agentStatus.HeartBeat(true, "Datafeed Inactive", HeartBeatMinutes());
            }
            textBoxStatus.Text = String.Format("{0}  {1}", DateTime.Now.ToLongTimeString(), "Datafeed Inactive");
         }

         // Enabling the timer resumes the countdown from clockSeconds as it stands.
         timerDatafeed.Enabled = radButtonReadNow.Enabled = dbOK && enabled;
         // The audit button is enabled only while connected and paused, so it cannot be pressed
         // while the timer can launch a read.
         if (dbOK)
         {
            buttonAuditEvents.Enabled = !enabled;
         }
         else
         {
            buttonAuditEvents.Enabled = false;
         }
      }


      /// <summary>
      /// Records the database state. On success it builds AgentStatus, sends a heartbeat, resolves
      /// the source ID, reloads content groups and probes the schema, all through dbCommandGUI, so
      /// callers run it while dbConnGUI is open and close the connection afterwards.
      /// </summary>
      void ToggleDBStatus(bool ok)
      {
         dbOK = ok;
         if (ok)
         {
            agentStatus = new ReaderUtils.AgentStatus(MySQLServer, MySQLPort, DatabaseName, MySQLUserid, MySQLPassword);
            agentStatus.ModuleName = "Elections";
            pictureBoxDBStatus.Image = imageListStatus.Images[0];
            if (enabled)
            {
               agentStatus.HeartBeat(true, "Datafeed Active", HeartBeatMinutes());
            }
            else
            {
               agentStatus.HeartBeat(true, "Datafeed Inactive", HeartBeatMinutes());
            }

            // Reset first so a failed lookup leaves 0 rather than an earlier source.
            dataSourceID = 0;
            try
            {
               // SourceTracking works on dbConnGUI, which must still be open; an exception is
               // logged and leaves dataSourceID at 0.
               SourceTracking sourceTracking = new SourceTracking(dbConnGUI, String.Empty);
               dataSourceID = sourceTracking.GetSourceId("DDHQ", "DDHQ", SourceTracking.SourceType.Website, "https://decisiondeskhq.com/", null);
            }
            catch (Exception e)
            {
               ErrorLog.Log(ErrorLogType.Error, String.Format("{0}: {1}", instanceName, e.Message));
            }

            // Rebuilds the group list with Global first, mapped to a null hub.
            comboBoxContentGroup.Items.Clear();

            contentGroups.Clear();
            comboBoxContentGroup.Items.Add("Global");
            contentGroups.Add("Global", null);

            // Each hub row adds its name to both the list and the map, in the order the query
            // returns them.
            dbCommandGUI.CommandText = "SELECT ID, hub_name FROM sr_users_hub";
            using (MySqlDataReader dataReader = dbCommandGUI.ExecuteReader())
            {
               while (dataReader.Read())
               {
                  string hubName = dataReader.GetString(1);
                  contentGroups.Add(hubName, dataReader.GetInt32(0));
                  comboBoxContentGroup.Items.Add(hubName);
               }
            }

            // Selecting the saved group raises SelectedIndexChanged, which sets contentGroup and
            // hubID; when no item matches, Global is selected instead.
            comboBoxContentGroup.Text = contentGroup;
            if (comboBoxContentGroup.SelectedIndex < 0)
            {
               comboBoxContentGroup.Text = "Global";
            }

            // manual column
            try
            {
               // The parameter bound here stays for the second probe, which reuses it. An
               // exception in either probe is swallowed and leaves the flags not yet set as they
               // were.
               dbCommandGUI.CommandText = CHECK_FOR_MANUAL_COLUMN;
               dbCommandGUI.Parameters.Clear();
               dbCommandGUI.Parameters.AddWithValue("@schema", DatabaseName);
               using (MySqlDataReader dataReader = dbCommandGUI.ExecuteReader())
               {
                  manualFlag = dataReader.HasRows;
               }

               dbCommandGUI.CommandText = CHECK_FOR_COUNTY_COLUMN;
               using (MySqlDataReader dataReader = dbCommandGUI.ExecuteReader())
               {
                  countyResultsFlag = dataReader.HasRows;
               }
            }
            catch
            {
            }
         }
         else
         {
            // A failed check changes only the status image and dbOK; the old agentStatus stays but
            // no heartbeat uses it while dbOK is false.
            pictureBoxDBStatus.Image = imageListStatus.Images[1];
         }

         // The content group can be changed only with a working database.
         comboBoxContentGroup.Enabled = dbOK;

         // Timer and Read Now follow the combined state, as in ToggleEnabledStatus.
         timerDatafeed.Enabled = radButtonReadNow.Enabled = dbOK && enabled;
      }


      /// <summary>
      /// Copies the Setup fields into the settings, rebuilds and opens dbConnGUI on the UI thread,
      /// and reports the outcome in a message box.
      /// </summary>
      private void buttonTestDBConnect_Click(object sender, EventArgs e)
      {
         Cursor = Cursors.WaitCursor;

         MySQLServer = textBoxMysqlServer.Text;
         DatabaseName = textBoxMysqlDatabase.Text;
         MySQLUserid = textBoxMysqlUserid.Text;
         MySQLPassword = textBoxMysqlPassword.Text;
         MySQLPort = (int)numericUpDownMySQLPort.Value;

         DBInitGUI();

         if (!DBConnectGUI())
         { 
            ToggleDBStatus(false);

            MessageBox.Show("Could not connect to database.");
         }
         else
         {
            // Runs before DBDisconnectGUI because ToggleDBStatus queries through the open
            // connection.
            ToggleDBStatus(true);

            MessageBox.Show("Successful connection to database.");

            DBDisconnectGUI();
         }

         Cursor = Cursors.Default;
      }

      /// <summary>
      /// Runs every second on the UI thread, since the designer sets Interval to 1000. When the
      /// countdown reaches zero it stops the timer, disables the run buttons so no second read
      /// starts, snapshots the grid into feeds, and hands the read to bgWorkerDatafeed.
      /// </summary>
      private void timerDatafeed_Tick(object sender, EventArgs e)
      {
         clockSeconds--;
         if (clockSeconds == 0)
         {
            timerDatafeed.Stop();
            radButtonPlayPause.Enabled = radButtonReadNow.Enabled = false;
            // The message is shown at once, then cleared so the worker starts with an empty
            // errMsg, which the completion handler reads as success.
            errMsg = "Reading Feed";
            textBoxStatus.Text = String.Format("{0}  {1}", DateTime.Now.ToLongTimeString(), errMsg);
            errMsg = String.Empty;

            // Feeds are rebuilt from the grid each time, so grid edits apply from the next read
            // and the worker never touches the grid.
            feeds.Clear();

            for (int rowIndex = 0; rowIndex < gridDatafeed.Rows.Count; rowIndex++)
            {
               DDHQFeed feed = new DDHQFeed();
               feed.date = (string)gridDatafeed[0, rowIndex].Value;
               feed.name = (string)gridDatafeed[1, rowIndex].Value;
               feed.param = (string)gridDatafeed[2, rowIndex].Value;
               // Every row is added with a bool in this column, by the add handlers and by
               // ReadElections.
               feed.countyResults = (bool)gridDatafeed[3, rowIndex].Value;

               // Same key format as ReadElections; the add handlers refuse a second row with the
               // same name, which keeps the keys of rows added through them distinct.
               string key = String.Format("{0}|{1}|{2}|{3}", feed.date, feed.name, feed.param, feed.countyResults);
               feeds.Add(key, feed);
            }

            // DoWork runs on a pool thread; RunWorkerCompleted comes back on the UI thread.
            bgWorkerDatafeed.RunWorkerAsync();
         }
      }



      /// <summary>
      /// Runs on the UI thread after DoWork. Turns errMsg into a heartbeat and a status line, logs
      /// failures, then restarts the countdown only if the database is still reachable and the feed
      /// still enabled.
      /// </summary>
      private void backgroundWorkerDatafeed_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
         if (errMsg.Length == 0)
         {
            // Success is reported even when ReadContests returned null without setting errMsg, as
            // for a feed with no races yet.
            errMsg = "Feed read successfully.";
            if (dbOK)
            {
               agentStatus.HeartBeat(true, errMsg, HeartBeatMinutes());
            }
         }
         else
         {
            if (dbOK)
            {
               agentStatus.HeartBeat(false, errMsg, HeartBeatMinutes());
            }
            ErrorLog.Log(ErrorLogType.Error, String.Format("{0}: {1}", instanceName, errMsg));
         }
         textBoxStatus.Text = String.Format("{0}  {1}", DateTime.Now.ToLongTimeString(), errMsg);

         // Otherwise the timer stays stopped and only Play/Pause comes back.
         if (dbOK && enabled)
         {
            // The countdown restarts from the full interval: 5 minutes gives 300 ticks, 30 seconds
            // gives 30.
            if (clockMinutesResolution)
            {
               clockSeconds = clockInterval * 60;
            }
            else
            {
               clockSeconds = clockInterval;
            }

            timerDatafeed.Start();
            radButtonReadNow.Enabled = true;
         }

         radButtonPlayPause.Enabled = true;
      }


      /// <summary>
      /// Runs on a pool thread: builds and opens a new dbConn, prepares the vote and polls update
      /// commands, and runs ReadFeed. A connection failure or any exception ends in errMsg, and the
      /// commands and the connection are released in the finally.
      /// </summary>
      private void backgroundWorkerDatafeed_DoWork(object sender, DoWorkEventArgs e)
      {
         DBInit();
         if (!DBConnect())
         {
            // This return comes before the try, so the finally below does not run.
            errMsg = "Could not connect to database.";
            return;
         }

         // An exception from the commands or the feed is reported like any other failure, and the
         // commands and the connection are released either way.
         try
         {
            // prepare the vote update command
            if (updateOnlyIfGreater)
            {
               // With only-if-greater, votes<@votes lets the update match only a higher count: a
               // stored 1200 with a feed 1100 leaves the row, elected flag included, unchanged.
               dbCommandUpdateVotes = new MySqlCommand("UPDATE elc_choice SET elected=@elected,votes=@votes WHERE id=@id AND votes<@votes", dbConn);
            }
            else
            {
               dbCommandUpdateVotes = new MySqlCommand("UPDATE elc_choice SET elected=@elected,votes=@votes WHERE id=@id", dbConn);
            }
            // Placeholder values give the parameters their types before Prepare; each use sets
            // them by name.
            dbCommandUpdateVotes.Parameters.AddWithValue("@elected", false);
            dbCommandUpdateVotes.Parameters.AddWithValue("@votes", 0);
            dbCommandUpdateVotes.Parameters.AddWithValue("@id", 0);

            // Prepared once and reused for every row this run.
            dbCommandUpdateVotes.Prepare();

            // prepare the polls update command
            dbCommandUpdatePolls = new MySqlCommand("UPDATE elc_contest SET pollsReported=@pollsReported, pollsTotal=@totalPolls, votesPercent=@votesPercent WHERE ID=@id", dbConn);
            dbCommandUpdatePolls.Parameters.AddWithValue("@pollsReported", 0);

            dbCommandUpdatePolls.Parameters.AddWithValue("@totalPolls", 0);
            dbCommandUpdatePolls.Parameters.AddWithValue("@votesPercent", 0.0);
            dbCommandUpdatePolls.Parameters.AddWithValue("@id", 0);

            dbCommandUpdatePolls.Prepare();

            // Everything the feed writes happens inside this call, on dbConn and dbCommand.
            ReadFeed();
         }
         catch (Exception exc)
         {
            // An exception escaping ReadFeed replaces whatever errMsg held.
            errMsg = exc.Message;
         }
         finally
         {
            // Runs on success and failure alike: both commands are disposed and dbConn is closed
            // before the run ends.
            if (dbCommandUpdatePolls != null)
            {
               dbCommandUpdatePolls.Dispose();
            }
            dbCommandUpdateVotes.Dispose();

            DBDisconnect();
         }
      }


      /// <summary>
      /// Reads every feed: an event the database lacks is created first, then its results are
      /// written. The delegate count, the electoral college and the balances of power follow when
      /// they are set.
      /// </summary>
      void ReadFeed()
      {
         // A failed token request leaves token empty; the reads below still go out and
         // ReadContests judges their replies.
         GetToken();

         // Events of this source and hub, keyed "name|yyyy-MM-dd".
         Dictionary<string, int> electionEvents = ReadElectionEvents();

         foreach (DDHQFeed feed in feeds.Values)
         {
            try
            {
               // Null means nothing to write, and the feed is skipped.
               List<Contest> contests = ReadContests(feed);
               if (contests == null)
               {
                  continue;
               }

               int eventID = 0;
               // The key joins the feed name and its date text, so the grid date must be in
               // yyyy-MM-dd form to match the key built from the database.
               if (!electionEvents.TryGetValue(feed.name + "|" + feed.date, out eventID))
               {
                  // A failed creation returns 0, and no results are written for this feed this
                  // time.
                  eventID = CreateElectionEvent(feed.name, feed.date, contests);
               }
               if (eventID != 0)
               {
                  // Also runs right after creation, since CreateElectionEvent writes contests and
                  // choices without counts.
                  UpdateResults(eventID, contests);
               }
            }
            catch (Exception e)
            {
               // Per-feed catch: one failing feed is logged and the others are still read.
               errMsg = e.Message;
               ErrorLog.Log(ErrorLogType.Error, instanceName + ": " + errMsg);
            }
         }

         // The aggregates run after all feeds, each reading its own races from the API.
         if (delegateCount)
         {
            ReadDelegateCount(electionEvents);
         }

         if (electoralCollege)
         {
            // Feed for the year's presidential races on the general election date; the event name
            // carries the year.
            DDHQFeed feed = GeneralElection(EVENT_ELECTORAL_COLLEGE, electoralCollegeYear, "office=President");
            int eventID = 0;
            // resultsOnly is true when the event already exists, with eventID set; otherwise
            // eventID is 0 and WriteNationalContest creates the event.
            bool resultsOnly = electionEvents.TryGetValue(feed.name + "|" + feed.date, out eventID);
            UpdateElectoralCollege(eventID, feed, feed.name, resultsOnly, false);
         }

         if (USSenateBOP)
         {
            // Same pattern for the Senate races.
            DDHQFeed feed = GeneralElection(EVENT_SENATE_BOP, USSenateBOPYear, "office=Senate");
            int eventID = 0;
            bool resultsOnly = electionEvents.TryGetValue(feed.name + "|" + feed.date, out eventID);
            UpdateSenateBalanceOfPower(eventID, feed, feed.name, resultsOnly);
         }

         if (USHouseBOP)
         {
            // Same pattern for the House races.
            DDHQFeed feed = GeneralElection(EVENT_HOUSE_BOP, USHouseBOPYear, "office=House");
            int eventID = 0;
            bool resultsOnly = electionEvents.TryGetValue(feed.name + "|" + feed.date, out eventID);
            UpdateHouseBalanceOfPower(eventID, feed, feed.name, resultsOnly);
         }
      }

      /// <summary>
      /// The general election of a year, on the Tuesday after the first Monday of November, named
      /// after the event it totals.
      /// </summary>
      DDHQFeed GeneralElection(string eventFormat, string year, string param)
      {
         int yr = 2024;
         Int32.TryParse(year, out yr);
         // Walking from the 2nd to the first Tuesday gives that day: if the 2nd is a Tuesday, the
         // 1st was the first Monday and the 2nd is kept; if the 2nd is a Monday, the result is the
         // 3rd.
         DateTime date = new DateTime(yr, 11, 2);
         while (date.DayOfWeek != DayOfWeek.Tuesday)
         {
            date = date.AddDays(1);
         }

         DDHQFeed feed = new DDHQFeed();
         // Formatted as yyyy-MM-dd so the event key matches the one built in ReadElectionEvents.
         feed.date = String.Format("{0}-{1:00}-{2:00}", date.Year, date.Month, date.Day);
         // Name from the format and the year text, such as "Electoral College <year>".
         feed.name = String.Format(eventFormat, year);
         feed.param = param;
         return feed;
      }

      /// <summary>
      /// Reads every page of a feed's races with their results. Returns null when there is nothing
      /// to write: errMsg then says why, unless the feed has no races yet.
      /// </summary>
      List<Contest> ReadContests(DDHQFeed feed)
      {
         // Races accumulate across all pages into this one list.
         List<Contest> contests = new List<Contest>();

         // First page; the query string joins the date with the feed's parameters.
         string result = GetJSON(String.Format(URL, "race_date=" + feed.date + "&" + feed.param));

         JObject json = null;
         try
         {
            // An empty body from GetJSON fails here too and is reported as a feed problem.
            json = JObject.Parse(result);
         }
         catch
         {
            errMsg = feed.name + ": A likely problem with the feed";
            return null;
         }

         // A string message field marks an error reply rather than a race page.
         if (json["message"] != null && json["message"].Type == JTokenType.String)
         {
            errMsg = feed.name + ": Election data not available yet or API Token is incorrect or not set";
            return null;
         }

         // The key must be present, null or not; without it the reply is treated like the error
         // reply.
         if (json["next_page_url"] == null)
         {
            errMsg = feed.name + ": Election data not available yet or API Token is incorrect or not set";
            return null;
         }

         // An empty first page is logged but leaves errMsg alone, so the read still counts as a
         // success.
         if (((JArray)json["data"]).Count == 0)
         {
            ErrorLog.Log(instanceName + ": No data available yet for election event: " + feed.name);
            return null;
         }

         // Each pass handles one page, then follows next_page_url.
         while (true)
         {
            foreach (JToken dataNode in (JArray)json["data"])
            {
               JObject jsonContest = (JObject)dataNode;

               Contest contest = new Contest();

               // race_id is required; a missing or non-numeric value throws to the caller's
               // handler.
               contest.id = (int)jsonContest["race_id"];
               // Optional fields are read only when present and non-null, so the defaults of
               // Contest stay otherwise.
               if (jsonContest["expected_winners"] != null && jsonContest["expected_winners"].Type != JTokenType.Null)
               {
                  contest.positions = (int)jsonContest["expected_winners"];
               }
               if (jsonContest["electoral_votes"] != null && jsonContest["electoral_votes"].Type != JTokenType.Null)
               {
                  contest.electoralVotes = (int)jsonContest["electoral_votes"];
               }
               if (jsonContest["poll_close"] != null && jsonContest["poll_close"].Type != JTokenType.Null)
               {
                  // Converted to DateTime by Json.NET and later stored as pollsClose.
                  contest.pollsClose = (DateTime)jsonContest["poll_close"];
               }

               string party = String.Empty;
               // A party is read only when it is a string; null or other types leave it empty.
               if (jsonContest["party"].Type == JTokenType.String)
               {
                  party = (string)jsonContest["party"];
               }

               // The office and area are built as the audit builds them.
               contest.office = (string)jsonContest["office"];
               // A trailing dash is dropped before the party is appended: "Senate-" with party
               // "DEM" becomes "Senate-DEM", and "Governor" with no party stays as is. The result
               // is the elc_office name CreateElectionEvent looks up.
               if (contest.office.EndsWith("-"))
               {
                  contest.office = contest.office.Remove(contest.office.Length - 1);
               }
               if (party.Length > 0)
               {
                  contest.office = contest.office + "-" + party;
               }

               // Full state name and its abbreviation; the name is used unguarded below, while a
               // null abbreviation becomes empty.
               string state = (string)jsonContest["state_name"];
               string stateShort = (string)jsonContest["state"];

               string district = String.Empty;
               // The district counts only when it is a string.
               if (jsonContest["district"].Type == JTokenType.String)
               {
                  district = (string)jsonContest["district"];
               }

               contest.area = state;
               contest.areaShort = stateShort ?? "";
               // State FIPS code, stored as the area code.
               contest.areaCode = (string)jsonContest["state_fips"];

               // Area naming: "Ohio" with district "3" becomes "Ohio - 3" and "OH - 3"; no state
               // but a district uses the district for both; a state without a district keeps the
               // state name. Areas are matched by this full name.
               if (state.Length > 0)
               {
                  if (district.Length > 0)
                  {
                     contest.area = state + " - " + district;
                     contest.areaShort = stateShort + " - " + district;
                  }
               }
               else
               {
                  if (district.Length > 0)
                  {
                     contest.area = contest.areaShort = district;
                  }
               }

               // Precincts and EEVP of the race come from topline_results.
               JObject topline = (JObject)jsonContest["topline_results"];
               ReadResults(contest, topline);

               // Called candidate ids in a set, so each choice's elected flag is one lookup.
               HashSet<int> called = new HashSet<int>();
               foreach (JToken candID in (JArray)topline["called_candidates"])
               {
                  called.Add((int)candID);
               }

               foreach (JToken resultNode in (JArray)jsonContest["candidates"])
               {
                  JObject jsonResult = (JObject)resultNode;

                  Choice choice = new Choice();

                  choice.id = (int)jsonResult["cand_id"];
                  choice.partyID = (int)jsonResult["party_id"];
                  choice.party = (string)jsonResult["party_name"];
                  choice.firstname = (string)jsonResult["first_name"];
                  choice.lastname = (string)jsonResult["last_name"];
                  choice.incumbent = (bool)jsonResult["incumbent"];
                  // Votes are keyed by the candidate id as text; a missing or null entry counts as
                  // 0.
                  choice.votes = (int?)topline["votes"][choice.id.ToString()] ?? 0;
                  choice.elected = called.Contains(choice.id);

                  contest.choices.Add(choice);
               }

               contests.Add(contest);

               // Counties are read only when the schema has parentID and the feed row asks for
               // them.
               if (countyResultsFlag && feed.countyResults)
               {
                  // A race without a counties array is left with no children.
                  JArray counties = (JArray)jsonContest["counties"];
                  if (counties != null)
                  {
                     foreach (JToken countyNode in counties)
                     {
                        JObject jsonCounty = (JObject)countyNode;

                        Contest county = new Contest();

                        // County id, stored as the child's datafeedChar, which UpdateResults joins
                        // to the race id as "race-county".
                        county.id = (int)jsonCounty["id"];
                        county.areaShort = (string)jsonCounty["county"];
                        county.areaCode = (string)jsonCounty["fips"];
                        // Full county area name, the race area plus " - " and the county, used to
                        // find or create its elc_area row.
                        county.area = contest.area + " - " + county.areaShort;
                        ReadResults(county, jsonCounty);

                        // A county's choices are the race's candidates with the county's votes.
                        foreach (Choice raceChoice in contest.choices)
                        {
                           Choice choice = new Choice();
                           choice.id = raceChoice.id;
                           // Same text-keyed lookup as the race, against the county's own votes,
                           // with 0 when missing.
                           choice.votes = (int?)jsonCounty["votes"][choice.id.ToString()] ?? 0;
                           county.choices.Add(choice);
                        }

                        contest.counties.Add(county);
                     }
                  }
               }
            }

            // A null next_page_url marks the last page.
            if (json["next_page_url"].Type == JTokenType.Null)
            {
               break;
            }

            // The next page link is absolute, and the RestClient already carries URL_BASE.
            json = JObject.Parse(GetJSON(((string)json["next_page_url"]).Replace(URL_BASE, String.Empty)));
         }

         return contests;
      }

      /// <summary>
      /// Copies the precincts and the EEVP of a race or a county into its contest.
      /// </summary>
      void ReadResults(Contest contest, JObject results)
      {
         // precincts.total and precincts.reporting are required; eevp is optional, counts as 0
         // when missing, and is rounded to two places, so 63.456 becomes 63.46.
         JObject precincts = (JObject)results["precincts"];
         contest.pollsTotal = (int)precincts["total"];
         contest.pollsReported = (int)precincts["reporting"];

         contest.EEVP = Math.Round((double?)results["eevp"] ?? 0, 2);
      }

      /// <summary>
      /// Writes the delegate count event: one national contest per party block from the delegates
      /// endpoint, with a child contest per state. Rows are matched by datafeedChar keys: "party"
      /// for a block, "party-candidate" for its choices, "party-fips" for a state and
      /// "party-fips-candidate" for a state's choices. Existing rows are updated, missing ones
      /// inserted and dropped choices deleted, all in one transaction.
      /// </summary>
      void ReadDelegateCount(Dictionary<string, int> electionEvents)
      {
         JObject json = null;

         List<Contest> eventContests = new List<Contest>();

         // The year text fills the endpoint path.
         string result = GetJSON(String.Format(URL_DELEGATES, delegateCountYear));

         try
         {
            json = JObject.Parse(result);
         }
         catch
         {
            // Parse failures, including an empty body, stop the method with this message.
            errMsg = "Delegate Count: A likely problem with the feed";
            return;
         }

         if (json["message"] != null && json["message"].Type == JTokenType.String)
         {
            errMsg = "Delegate Count: Election data not available yet or API Token is incorrect or not set";
            return;
         }

         // Candidates are split by party name: "Democratic" goes to dems and every other name,
         // third parties included, to reps.
         Dictionary<int, Choice> dems = new Dictionary<int, Choice>();
         Dictionary<int, Choice> reps = new Dictionary<int, Choice>();

         foreach (JToken candidate in (JArray)json["candidates"])
         {
            JObject jsonCandidate = (JObject)candidate;

            Choice choice = new Choice();
            choice.id = (int)jsonCandidate["cand_id"];
            choice.partyID = (int)jsonCandidate["party_id"];
            choice.party = (string)jsonCandidate["party_name"];
            choice.firstname = (string)jsonCandidate["first_name"];
            choice.lastname = (string)jsonCandidate["last_name"];
            choice.incumbent = (bool)jsonCandidate["incumbent"];

            if (choice.party == "Democratic")
            {
               dems.Add(choice.id, choice);
            }
            else
            {
               reps.Add(choice.id, choice);
            }
         }

         try
         {
            // Each delegates entry is one party block; a missing field throws, and the catch below
            // ends the method before any database work.
            foreach (JToken delegates in (JArray)json["delegates"])
            {
               JObject jsonContest = (JObject)delegates;

               Contest contest = new Contest();

               // The block's party id doubles as its contest id and its datafeedChar key.
               contest.id = (int)jsonContest["party_id"];
               contest.party = (string)jsonContest["name"];
               contest.office = "President";
               contest.area = "United States";
               contest.areaShort = "USA";
               contest.areaCode = "00";

               // Total delegates of the block; pollsReported becomes the sum of the allocated
               // counts below.
               contest.pollsTotal = (int)jsonContest["total"];

               // Each descendant is printed and split at the colon. A property prints like "1234":
               // 56, so stripping the quotes gives candidate 1234 and parsing, which allows the
               // leading space, gives 56 delegates; the bare value 56 has no colon and is skipped.
               foreach (JToken node in ((JObject)jsonContest["national"]).Descendants())
               {
                  var fields = node.ToString().Split(':');
                  if (fields.Length == 2)
                  {
                     int candID = 0;

                     if (Int32.TryParse(fields[0].Replace("\"", String.Empty), out candID))
                     {
                        int votes = 0;
                        Int32.TryParse(fields[1], out votes);

                        // Every parsed count adds to the block total, but only candidates in the
                        // matching list receive a vote count.
                        if (contest.party == "Democratic")
                        {
                           if (dems.ContainsKey(candID))
                           {
                              dems[candID].votes = votes;
                           }
                           contest.pollsReported += votes;
                        }
                        else
                        {
                           if (reps.ContainsKey(candID))
                           {
                              reps[candID].votes = votes;
                           }
                           contest.pollsReported += votes;
                        }
                     }
                  }
               }

               // Share of delegates allocated: 1500 of 3979 gives 37.698..., stored as 37.70; a
               // zero total leaves 0.
               if (contest.pollsTotal > 0)
               {
                  contest.EEVP = ((double)contest.pollsReported / contest.pollsTotal) * 100;
               }

               contest.EEVP = Math.Round(contest.EEVP, 2);

               List<Contest> stateContests = new List<Contest>();

               // Each state becomes a child contest with its own allocated total and EEVP.
               foreach (JToken state in (JArray)jsonContest["states"])
               {
                  JObject jsonState = (JObject)state;

                  Contest contest2 = new Contest();

                  contest2.area = (string)jsonState["state_name"];
                  contest2.areaShort = (string)jsonState["state"];
                  contest2.areaCode = (string)jsonState["state_fips"];

                  contest2.pollsTotal = (int)jsonState["total"];

                  // Parsed the same way; a state choice gets only the candidate id and its count.
                  foreach (JToken node in ((JObject)jsonState["candidates"]).Descendants())
                  {
                     var fields = node.ToString().Split(':');
                     if (fields.Length == 2)
                     {
                        int candID = 0;

                        if (Int32.TryParse(fields[0].Replace("\"", String.Empty), out candID))
                        {
                           int votes = 0;
                           Int32.TryParse(fields[1], out votes);

                           Choice choice = new Choice();
                           choice.id = candID;
                           choice.votes = votes;

                           contest2.choices.Add(choice);

                           contest2.pollsReported += votes;
                        }
                     }
                  }

                  if (contest2.pollsTotal > 0)
                  {
                     contest2.EEVP = ((double)contest2.pollsReported / contest2.pollsTotal) * 100;
                  }

                  contest2.EEVP = Math.Round(contest2.EEVP, 2);

                  stateContests.Add(contest2);
               }

               //Populating Candidates
               if (contest.party == "Democratic")
               {
                  // The Democratic block takes all of dems and every other block all of reps.
                  foreach (Choice choice in dems.Values)
                  {
                     contest.choices.Add(choice);
                  }
               }
               else
               {
                  foreach (Choice choice in reps.Values)
                  {
                     contest.choices.Add(choice);
                  }
               }

               // States ride in counties so the writes below treat them as children.
               contest.counties = stateContests;

               eventContests.Add(contest);
            }
         }
         catch (Exception exc)
         {
            // Any parse failure ends the method before the database is touched.
            errMsg = exc.Message;
            ErrorLog.Log(ErrorLogType.Error, instanceName + ": ReadDelegateCount(): " + errMsg);
            return;
         }

         try
         {
            int officeID = 0;
            int areaID = 0;

            Dictionary<string, int> parties = new Dictionary<string, int>();

            Dictionary<string, Contest> contestsMap = new Dictionary<string, Contest>();
            Dictionary<string, Choice> choicesMap = new Dictionary<string, Choice>();

            // The delegate event is dated January 1 of the year, so its key is the name, a bar,
            // and that date in yyyy-MM-dd form.
            string eventName = String.Format(EVENT_DELEGATE_COUNT, delegateCountYear);
            int yr = 2024;
            Int32.TryParse(delegateCountYear, out yr);
            DateTime eventDate = new DateTime(yr, 1, 1);
            string eventKey = String.Format("{0}|{1}-{2:00}-{3:00}", eventName, eventDate.Year, eventDate.Month, eventDate.Day);
            int ecEventID = 0;

            // create the election event
            if (!electionEvents.TryGetValue(eventKey, out ecEventID))
            {
               // Looks up or inserts the General Election type once, as CreateElectionEvent does,
               // caching it in electionTypeID.
               if (electionTypeID == 0)
               {
                  dbCommand.CommandText = "SELECT id FROM elc_type WHERE name = 'General Election'";
                  using (MySqlDataReader dataReader = dbCommand.ExecuteReader())
                  {
                     if (dataReader.Read())
                     {
                        electionTypeID = dataReader.GetInt32(0);
                     }
                  }

                  // create it, if we couldn't find it
                  if (electionTypeID == 0)
                  {
                     dbCommand.CommandText = "INSERT INTO elc_type (name, useParties, useOffices, useAreas, usePosition, areaLabel) VALUES('General Election', 1, 1, 1, 1, 'National')";
                     dbCommand.ExecuteNonQuery();
                     electionTypeID = (int)dbCommand.LastInsertedId;
                  }
               }

               // A new event gets no contests here; with contestsMap and choicesMap left empty,
               // every block below takes the insert path.
               dbCommand.CommandText = "INSERT INTO elc_event (name, nameShort, date, typeID, sourceID, hubID) VALUES (@eventName, @eventName, @date, @typeID, @sourceID, @hubID)";
               dbCommand.Parameters.Clear();
               dbCommand.Parameters.AddWithValue("@eventName", eventName);
               dbCommand.Parameters.AddWithValue("@date", eventDate);
               dbCommand.Parameters.AddWithValue("@typeID", electionTypeID);
               dbCommand.Parameters.AddWithValue("@sourceID", dataSourceID);
               dbCommand.Parameters.AddWithValue("@hubId", hubID);
               dbCommand.ExecuteNonQuery();

               ecEventID = (int)dbCommand.LastInsertedId;
            }
            else
            {
               // read all the contests    
               if (manualFlag)
               {
                  // Only rows with a datafeedChar belong to this method's keys; manual is read
                  // when the schema has it.
                  dbCommand.CommandText = String.Format("SELECT ID, datafeedChar, pollsTotal, pollsReported, manual FROM elc_contest WHERE eventID={0} AND datafeedChar IS NOT NULL", ecEventID);
               }
               else
               {
                  dbCommand.CommandText = String.Format("SELECT ID, datafeedChar, pollsTotal, pollsReported FROM elc_contest WHERE eventID={0} AND datafeedChar IS NOT NULL", ecEventID);
               }
               using (MySqlDataReader dataReader = dbCommand.ExecuteReader())
               {
                  while (dataReader.Read())
                  {
                     int id = dataReader.GetInt32(0);
                     string key = dataReader.GetString(1);
                     int contestTotalPolls = dataReader.GetInt32(2);
                     int contestPollsReported = dataReader.GetInt32(3);
                     bool manual = (manualFlag ? dataReader.GetBoolean(4) : false);
                     // The first row read for a key wins; later duplicates are ignored.
                     if (!contestsMap.ContainsKey(key))
                     {
                        Contest contest = new Contest();

                        contest.id = id;
                        contest.pollsTotal = contestTotalPolls;
                        contest.pollsReported = contestPollsReported;
                        contest.manual = manual;

                        contestsMap.Add(key, contest);
                     }
                  }
               }

               // read all the choices     
               dbCommand.CommandText = String.Format("SELECT CHOICE.ID, CHOICE.datafeedChar, CHOICE.elected, CHOICE.votes FROM elc_choice CHOICE JOIN elc_contest CONTEST ON CHOICE.contestID=CONTEST.ID WHERE CONTEST.eventID={0} AND CHOICE.datafeedChar IS NOT NULL ", ecEventID);
               // Choices of the event keyed by datafeedChar; as with contests, the first row per
               // key is kept.
               using (MySqlDataReader dataReader = dbCommand.ExecuteReader())
               {
                  while (dataReader.Read())
                  {
                     int id = dataReader.GetInt32(0);
                     string key = dataReader.GetString(1);
                     bool elected = dataReader.GetBoolean(2);
                     int votes = dataReader.GetInt32(3);

                     if (!choicesMap.ContainsKey(key))
                     {
                        Choice choice = new Choice();
                        choice.id = id;
                        choice.elected = elected;
                        choice.votes = votes;

                        choicesMap.Add(key, choice);
                     }
                  }
               }
            }

            // Party IDs are looked up by their exact names; a missing one is inserted only on the
            // path that creates a parent contest.
            dbCommand.CommandText = "SELECT id FROM elc_party WHERE name = 'Democratic'";
            using (MySqlDataReader dataReader = dbCommand.ExecuteReader())
            {
               if (dataReader.Read())
               {
                  int partyID = dataReader.GetInt32(0);
                  parties.Add("Democratic", partyID);
               }
            }

            dbCommand.CommandText = "SELECT id FROM elc_party WHERE name = 'Republican'";
            using (MySqlDataReader dataReader = dbCommand.ExecuteReader())
            {
               if (dataReader.Read())
               {
                  int partyID = dataReader.GetInt32(0);
                  parties.Add("Republican", partyID);
               }
            }

            // All writes of the delegate event share one transaction; an exception skips Commit,
            // and disposing the transaction rolls back the uncommitted work.
            using (MySqlTransaction transaction = dbConn.BeginTransaction())
            {
               //Parent
               foreach (Contest eventContest in eventContests)
               {
                  // The block's key is its party id as text.
                  string contestKey = eventContest.id.ToString();
                  Contest contest;
                  if (contestsMap.TryGetValue(contestKey, out contest))
                  {
                     // A manual block keeps its totals and national choices, but its states below
                     // are still processed.
                     if (!contest.manual)
                     {
                        // The rows read above carry no votesPercent, so contest.EEVP is 0 here and
                        // any non-zero share is written again on each run.
                        if (contest.pollsReported != eventContest.pollsReported || contest.pollsTotal != eventContest.pollsTotal || contest.EEVP != eventContest.EEVP)
                        {
                           dbCommandUpdatePolls.Parameters["@pollsReported"].Value = eventContest.pollsReported;
                           dbCommandUpdatePolls.Parameters["@totalPolls"].Value = eventContest.pollsTotal;
                           dbCommandUpdatePolls.Parameters["@votesPercent"].Value = eventContest.EEVP;
                           dbCommandUpdatePolls.Parameters["@id"].Value = contest.id;
                           dbCommandUpdatePolls.ExecuteNonQuery();
                        }
                        foreach (Choice choice in eventContest.choices)
                        {
                           Choice choice2;
                           // National choice key "party-candidate", such as "3-1234".
                           string choiceKey = String.Format("{0}-{1}", eventContest.id, choice.id);
                           if (choicesMap.TryGetValue(choiceKey, out choice2))
                           {
                              //Update
                              if (choice.votes != choice2.votes)
                              {
                                 dbCommandUpdateVotes.Parameters["@votes"].Value = choice.votes;
                                 // The stored elected flag is written back unchanged; this method
                                 // only moves counts.
                                 dbCommandUpdateVotes.Parameters["@elected"].Value = choice2.elected;
                                 dbCommandUpdateVotes.Parameters["@id"].Value = choice2.id;

                                 dbCommandUpdateVotes.ExecuteNonQuery();
                              }
                              // Marks the stored choice as still listed, so the delete pass below
                              // keeps it.
                              choicesMap[choiceKey].keep = true;
                           }
                           else
                           {
                              //Insert

                              try
                              {
                                 int candidateID = 0;
                                 // A block name missing from parties throws here; the catch
                                 // records the message and this choice is skipped.
                                 int partyID = parties[eventContest.party];

                                 // Reuses a candidate of the same name and party already attached
                                 // to a choice in this event; only when none exists is a new
                                 // candidate inserted.
                                 dbCommand.CommandText = "SELECT DISTINCT CAND.ID FROM elc_candidate CAND JOIN elc_choice CHOICE ON CHOICE.candidateID = CAND.ID JOIN elc_contest CONTEST ON CHOICE.contestID = CONTEST.ID WHERE CONTEST.eventID=@eventID AND CAND.firstname=@firstname AND CAND.lastname=@lastname AND partyID=@partyID";
                                 dbCommand.Parameters.Clear();

                                 dbCommand.Parameters.AddWithValue("@eventID", ecEventID);
                                 dbCommand.Parameters.AddWithValue("@firstname", choice.firstname);
                                 dbCommand.Parameters.AddWithValue("@lastname", choice.lastname);
                                 dbCommand.Parameters.AddWithValue("@partyID", partyID);

                                 using (MySqlDataReader dataReader = dbCommand.ExecuteReader())
                                 {
                                    if (dataReader.Read())
                                    {
                                       candidateID = dataReader.GetInt32(0);
                                    }
                                 }

                                 if (candidateID == 0)
                                 {
                                    dbCommand.CommandText = "INSERT INTO elc_candidate (firstName, lastName, partyID) VALUES (@firstname, @lastname, @partyID)";
                                    dbCommand.Parameters.Clear();

                                    dbCommand.Parameters.AddWithValue("@firstname", choice.firstname);
                                    dbCommand.Parameters.AddWithValue("@lastname", choice.lastname);
                                    dbCommand.Parameters.AddWithValue("@partyID", partyID);

                                    dbCommand.ExecuteNonQuery();

                                    candidateID = (int)dbCommand.LastInsertedId;

                                    // Records the new candidate for the state choices inserted
                                    // later.
                                    if (!eventContest.candidateIDs.ContainsKey(choice.id))
                                    {
                                       eventContest.candidateIDs.Add(choice.id, candidateID);
                                    }
                                 }

                                 // The new choice stores the feed key and count; elected is left
                                 // to the column default.
                                 dbCommand.CommandText = "INSERT INTO elc_choice (incumbent, datafeedChar, contestID, candidateID, votes) VALUES (@incumbent, @datafeedChar, @contestID, @candidateID, @votes)";
                                 dbCommand.Parameters.Clear();

                                 dbCommand.Parameters.AddWithValue("@incumbent", choice.incumbent);
                                 dbCommand.Parameters.AddWithValue("@datafeedChar", choiceKey);
                                 dbCommand.Parameters.AddWithValue("@contestID", contest.id);
                                 dbCommand.Parameters.AddWithValue("@candidateID", candidateID);
                                 dbCommand.Parameters.AddWithValue("@votes", choice.votes);

                                 dbCommand.ExecuteNonQuery();
                              }
                              catch (Exception exc)
                              {
                                 errMsg = exc.Message;
                              }
                           }
                        }

                        // Deletes this block's national choices the feed dropped. With block 3,
                        // "3-1234" is checked, "3-39-1234" is passed over for having three parts,
                        // and "31-1234" for not starting with "3-".
                        foreach (String choiceKey in choicesMap.Keys)
                        {
                           Choice choice2 = choicesMap[choiceKey];
                           if (choiceKey.Split('-').Length == 2 && choiceKey.StartsWith(eventContest.id + "-") && !choice2.keep)
                           {
                              //Delete
                              dbCommand.CommandText = String.Format("DELETE FROM elc_choice WHERE ID={0}", choice2.id);
                              dbCommand.ExecuteNonQuery();
                           }
                        }
                     }

                     // Saved before the loop because TryGetValue below reuses contest for the
                     // state rows.
                     int parentContestID = contest.id;

                     foreach (Contest contest2 in eventContest.counties)
                     {
                        // State key "party-fips", such as "3-39".
                        String contest2Key = String.Format("{0}-{1}", eventContest.id, contest2.areaCode);
                        if (contestsMap.TryGetValue(contest2Key, out contest))
                        {
                           if (!contest.manual)
                           {
                              // As for the block, the stored EEVP read here is 0, so a non-zero
                              // state share is written on every run.
                              if (contest2.pollsTotal != contest.pollsTotal || contest2.pollsReported != contest.pollsReported || contest2.EEVP != contest.EEVP)
                              {
                                 dbCommandUpdatePolls.Parameters["@pollsReported"].Value = contest2.pollsReported;
                                 dbCommandUpdatePolls.Parameters["@totalPolls"].Value = contest2.pollsTotal;
                                 dbCommandUpdatePolls.Parameters["@votesPercent"].Value = contest2.EEVP;
                                 dbCommandUpdatePolls.Parameters["@id"].Value = contest.id;
                                 dbCommandUpdatePolls.ExecuteNonQuery();
                              }

                              foreach (Choice choice in contest2.choices)
                              {
                                 // Key "party-fips-candidate"; the variable is reused, which is
                                 // why it is rebuilt before the state insert further down.
                                 contest2Key = String.Format("{0}-{1}-{2}", eventContest.id, contest2.areaCode, choice.id);
                                 Choice choice2;
                                 if (choicesMap.TryGetValue(contest2Key, out choice2))
                                 {
                                    //Update
                                    if (choice.votes != choice2.votes)
                                    {
                                       dbCommandUpdateVotes.Parameters["@votes"].Value = choice.votes;
                                       dbCommandUpdateVotes.Parameters["@elected"].Value = choice2.elected;
                                       dbCommandUpdateVotes.Parameters["@id"].Value = choice2.id;
                                       dbCommandUpdateVotes.ExecuteNonQuery();
                                    }
                                    choicesMap[contest2Key].keep = true;
                                 }
                                 else
                                 {
                                    //Insert
                                    try
                                    {
                                       int candidateID = 0;

                                       Choice candidate = null;
                                       // A state choice carries only a feed candidate id. The name
                                       // is recovered from the national candidate list, first
                                       // checking Democrats, then Republicans; the party is the
                                       // block's, as for the national choices.
                                       if (!dems.TryGetValue(choice.id, out candidate))
                                       {
                                          reps.TryGetValue(choice.id, out candidate);
                                       }

                                       if (candidate != null)
                                       {
                                          // The choice takes the block's party, as the national
                                          // ones do.
                                          int partyID = parties[eventContest.party];

                                          // Only a candidate already attached to this event can
                                          // back a new state choice.
                                          dbCommand.CommandText = "SELECT DISTINCT CAND.ID FROM elc_candidate CAND JOIN elc_choice CHOICE ON CHOICE.candidateID = CAND.ID JOIN elc_contest CONTEST ON CHOICE.contestID = CONTEST.ID WHERE CONTEST.eventID=@eventID AND CAND.firstname=@firstname AND CAND.lastname=@lastname AND partyID=@partyID";
                                          dbCommand.Parameters.Clear();

                                          dbCommand.Parameters.AddWithValue("@eventID", ecEventID);
                                          dbCommand.Parameters.AddWithValue("@firstname", candidate.firstname);
                                          dbCommand.Parameters.AddWithValue("@lastname", candidate.lastname);
                                          dbCommand.Parameters.AddWithValue("@partyID", partyID);

                                          using (MySqlDataReader dataReader = dbCommand.ExecuteReader())
                                          {
                                             if (dataReader.Read())
                                             {
                                                candidateID = dataReader.GetInt32(0);
                                             }
                                          }



                                          // No candidate found means no state choice this run.
                                          if (candidateID != 0)
                                          {
                                             dbCommand.CommandText = "INSERT INTO elc_choice (incumbent, datafeedChar, contestID, candidateID, votes) VALUES (@incumbent, @datafeedChar, @contestID, @candidateID, @votes)";
                                             dbCommand.Parameters.Clear();

                                             // State choices are built with only id and votes, so
                                             // incumbent is false.
                                             dbCommand.Parameters.AddWithValue("@incumbent", choice.incumbent);
                                             dbCommand.Parameters.AddWithValue("@datafeedChar", contest2Key);
                                             dbCommand.Parameters.AddWithValue("@contestID", contest.id);
                                             dbCommand.Parameters.AddWithValue("@candidateID", candidateID);
                                             dbCommand.Parameters.AddWithValue("@votes", choice.votes);

                                             dbCommand.ExecuteNonQuery();
                                          }
                                       }
                                    }
                                    catch (Exception exc)
                                    {
                                       errMsg = exc.Message;
                                    }
                                 }

                              }

                              // Deletes the state's choices the feed dropped, found by the
                              // "party-fips-" prefix.
                              foreach (String choiceKey in choicesMap.Keys)
                              {
                                 Choice choice2 = choicesMap[choiceKey];
                                 if (choiceKey.StartsWith(String.Format("{0}-{1}-", eventContest.id, contest2.areaCode)) && !choice2.keep)
                                 {
                                    //Delete
                                    dbCommand.CommandText = String.Format("DELETE FROM elc_choice WHERE ID={0}", choice2.id);
                                    dbCommand.ExecuteNonQuery();
                                 }
                              }
                           }
                        }
                        else
                        {
                           // Insert Child

                           #region Insert Child

                           areaID = 0;
                           // Finds the state's area by full name, inserting it with its short name
                           // and FIPS code when absent.
                           dbCommand.CommandText = "SELECT id FROM elc_area WHERE name=@area";
                           dbCommand.Parameters.Clear();
                           dbCommand.Parameters.AddWithValue("@area", contest2.area);
                           using (MySqlDataReader dataReader = dbCommand.ExecuteReader())
                           {
                              if (dataReader.Read())
                              {
                                 areaID = dataReader.GetInt32(0);
                              }
                           }
                           if (areaID == 0)
                           {
                              dbCommand.CommandText = "INSERT INTO elc_area (name, nameShort, code) VALUES (@area, @areaShort, @areaCode)";
                              dbCommand.Parameters.Clear();
                              dbCommand.Parameters.AddWithValue("@area", contest2.area);
                              dbCommand.Parameters.AddWithValue("@areaShort", contest2.areaShort);
                              dbCommand.Parameters.AddWithValue("@areaCode", contest2.areaCode);
                              dbCommand.ExecuteNonQuery();
                              areaID = (int)dbCommand.LastInsertedId;
                           }

                           // Office name of the block, "President-" plus the block's party name.
                           string office = "President-" + eventContest.party;

                           officeID = 0;
                           dbCommand.CommandText = "SELECT id FROM elc_office WHERE name=@office";
                           dbCommand.Parameters.Clear();
                           dbCommand.Parameters.AddWithValue("@office", office);
                           using (MySqlDataReader dataReader = dbCommand.ExecuteReader())
                           {
                              if (dataReader.Read())
                              {
                                 officeID = dataReader.GetInt32(0);
                              }
                           }

                           if (officeID == 0)
                           {
                              dbCommand.CommandText = "INSERT INTO elc_office (name, nameShort) VALUES (@office, @office)";
                              dbCommand.Parameters.Clear();
                              dbCommand.Parameters.AddWithValue("@office", office);
                              dbCommand.ExecuteNonQuery();
                              officeID = (int)dbCommand.LastInsertedId;
                           }

                           // Consults the parent's stored choices only when some state candidate
                           // has no mapping yet.
                           if (contest2.choices.Exists(choice => !eventContest.candidateIDs.ContainsKey(choice.id)))
                           {
                              dbCommand.CommandText = String.Format("SELECT CAND.ID, CHOICE.datafeedChar FROM elc_candidate CAND JOIN elc_choice CHOICE ON CHOICE.candidateID=CAND.ID JOIN elc_contest CONTEST ON CONTEST.ID=CHOICE.contestID WHERE CONTEST.ID={0}", parentContestID);
                              using (MySqlDataReader dataReader = dbCommand.ExecuteReader())
                              {
                                 while (dataReader.Read())
                                 {
                                    int candidateID = dataReader.GetInt32(0);
                                    if (!dataReader.IsDBNull(1))
                                    {
                                       // Parent choice keys have the form "party-candidate", so
                                       // the second field is the feed candidate id. For example,
                                       // "3-1234" maps candidate 1234 to the database candidate
                                       // id. This fills candidateIDs when it lacks a state
                                       // candidate, as when the parent was created in an earlier
                                       // run.
                                       string[] keyFields = dataReader.GetString(1).Split('-');
                                       int datafeedChoiceID = 0;
                                       if (Int32.TryParse(keyFields[1], out datafeedChoiceID))
                                       {
                                          if (!eventContest.candidateIDs.ContainsKey(datafeedChoiceID))
                                          {
                                             eventContest.candidateIDs.Add(datafeedChoiceID, candidateID);
                                          }
                                       }
                                    }
                                 }
                              }
                           }

                           // Rebuilt because the choice loop above may have left the three-part
                           // key in this variable.
                           contest2Key = String.Format("{0}-{1}", eventContest.id, contest2.areaCode);

                           // New state contest under the parent, keyed by party and FIPS.
                           dbCommand.CommandText = "INSERT INTO elc_contest (datafeedChar, eventID, officeID, areaID, pollsTotal, pollsReported, parentID) VALUES (@datafeedChar, @eventID, @officeID, @areaID, @pollsTotal, @pollsReported, @parentID)";
                           dbCommand.Parameters.Clear();
                           dbCommand.Parameters.AddWithValue("@datafeedChar", contest2Key);
                           dbCommand.Parameters.AddWithValue("@eventID", ecEventID);
                           dbCommand.Parameters.AddWithValue("@officeID", officeID);
                           dbCommand.Parameters.AddWithValue("@areaID", areaID);
                           dbCommand.Parameters.AddWithValue("@pollsTotal", contest2.pollsTotal);
                           dbCommand.Parameters.AddWithValue("@pollsReported", contest2.pollsReported);
                           dbCommand.Parameters.AddWithValue("@parentID", parentContestID);

                           dbCommand.ExecuteNonQuery();
                           int contestID = (int)dbCommand.LastInsertedId;

                           foreach (Choice choice in contest2.choices)
                           {
                              // A state candidate still missing from candidateIDs makes this
                              // indexer throw; the outer catch then ends the method and nothing of
                              // this run is committed.
                              int candidateID = eventContest.candidateIDs[choice.id];

                              dbCommand.CommandText = "INSERT INTO elc_choice (incumbent, datafeedChar, contestID, candidateID, votes) VALUES (@incumbent, @datafeedChar, @contestID, @candidateID, @votes)";
                              dbCommand.Parameters.Clear();

                              dbCommand.Parameters.AddWithValue("@incumbent", choice.incumbent);
                              // State choice key "party-fips-candidate".
                              dbCommand.Parameters.AddWithValue("@datafeedChar", String.Format("{0}-{1}", contest2Key, choice.id));
                              dbCommand.Parameters.AddWithValue("@contestID", contestID);
                              dbCommand.Parameters.AddWithValue("@candidateID", candidateID);
                              dbCommand.Parameters.AddWithValue("@votes", choice.votes);

                              dbCommand.ExecuteNonQuery();
                           }
                           #endregion
                        }
                     }
                  }
                  else
                  {
                     //Insert
                     #region Insert Parent
                     string office = "President-" + eventContest.party;

                     // Looks up or inserts the block's office.
                     officeID = 0;
                     dbCommand.CommandText = "SELECT id FROM elc_office WHERE name=@office";
                     dbCommand.Parameters.Clear();
                     dbCommand.Parameters.AddWithValue("@office", office);
                     using (MySqlDataReader dataReader = dbCommand.ExecuteReader())
                     {
                        if (dataReader.Read())
                        {
                           officeID = dataReader.GetInt32(0);
                        }
                     }

                     if (officeID == 0)
                     {
                        dbCommand.CommandText = "INSERT INTO elc_office (name, nameShort) VALUES (@office, @office)";
                        dbCommand.Parameters.Clear();
                        dbCommand.Parameters.AddWithValue("@office", office);
                        dbCommand.ExecuteNonQuery();
                        officeID = (int)dbCommand.LastInsertedId;
                     }

                     // The national area is found by name or inserted with code 00.
                     areaID = 0;
                     dbCommand.CommandText = "SELECT id FROM elc_area WHERE name='United States'";
                     using (MySqlDataReader dataReader = dbCommand.ExecuteReader())
                     {
                        if (dataReader.Read())
                        {
                           areaID = dataReader.GetInt32(0);
                        }
                     }
                     if (areaID == 0)
                     {
                        dbCommand.CommandText = "INSERT INTO elc_area (name, nameShort, code) VALUES ('United States', 'United States', '00')";
                        dbCommand.ExecuteNonQuery();
                        areaID = (int)dbCommand.LastInsertedId;
                     }

                     // Both parties are ensured here so the lookups by block name that follow
                     // succeed for those two names.
                     if (!parties.ContainsKey("Democratic"))
                     {
                        dbCommand.CommandText = "INSERT INTO elc_party (name, nameShort) VALUES ('Democratic', 'DEM')";
                        dbCommand.ExecuteNonQuery();
                        parties.Add("Democratic", (int)dbCommand.LastInsertedId);
                     }

                     if (!parties.ContainsKey("Republican"))
                     {
                        dbCommand.CommandText = "INSERT INTO elc_party (name, nameShort) VALUES ('Republican', 'GOP')";
                        dbCommand.ExecuteNonQuery();
                        parties.Add("Republican", (int)dbCommand.LastInsertedId);
                     }

                     {
                        // Parent contest of the block, keyed by its party id, with delegate totals
                        // in the polls columns.
                        dbCommand.CommandText = "INSERT INTO elc_contest (datafeedChar, eventID, officeID, areaID, pollsTotal, pollsReported) VALUES (@datafeedChar, @eventID, @officeID, @areaID, @pollsTotal, @pollsReported)";
                        dbCommand.Parameters.Clear();
                        dbCommand.Parameters.AddWithValue("@datafeedChar", contestKey);
                        dbCommand.Parameters.AddWithValue("@eventID", ecEventID);
                        dbCommand.Parameters.AddWithValue("@officeID", officeID);
                        dbCommand.Parameters.AddWithValue("@areaID", areaID);
                        dbCommand.Parameters.AddWithValue("@pollsTotal", eventContest.pollsTotal);
                        dbCommand.Parameters.AddWithValue("@pollsReported", eventContest.pollsReported);

                        dbCommand.ExecuteNonQuery();
                        int contestID = (int)dbCommand.LastInsertedId;

                        foreach (Choice choice in eventContest.choices)
                        {
                           // Third-party candidates are grouped with their block, so the
                           // block's party is used, as for a choice added later.
                           int partyID = parties[eventContest.party];

                           // This path inserts a new candidate for each choice, with no lookup,
                           // and records it for the states.
                           int candidateID = 0;

                           dbCommand.CommandText = "INSERT INTO elc_candidate (firstName, lastName, partyID) VALUES (@firstname, @lastname, @partyID)";
                           dbCommand.Parameters.Clear();

                           dbCommand.Parameters.AddWithValue("@firstname", choice.firstname);
                           dbCommand.Parameters.AddWithValue("@lastname", choice.lastname);
                           dbCommand.Parameters.AddWithValue("@partyID", partyID);

                           dbCommand.ExecuteNonQuery();

                           candidateID = (int)dbCommand.LastInsertedId;

                           if (!eventContest.candidateIDs.ContainsKey(choice.id))
                           {
                              eventContest.candidateIDs.Add(choice.id, candidateID);
                           }

                           dbCommand.CommandText = "INSERT INTO elc_choice (incumbent, datafeedChar, contestID, candidateID, votes) VALUES (@incumbent, @datafeedChar, @contestID, @candidateID, @votes)";
                           dbCommand.Parameters.Clear();

                           dbCommand.Parameters.AddWithValue("@incumbent", choice.incumbent);
                           // Choice key "party-candidate".
                           dbCommand.Parameters.AddWithValue("@datafeedChar", String.Format("{0}-{1}", eventContest.id, choice.id));
                           dbCommand.Parameters.AddWithValue("@contestID", contestID);
                           dbCommand.Parameters.AddWithValue("@candidateID", candidateID);
                           dbCommand.Parameters.AddWithValue("@votes", choice.votes);

                           dbCommand.ExecuteNonQuery();
                        }

                        // Each state goes in as a child with its own area and choices.
                        foreach (Contest contest2 in eventContest.counties)
                        {
                           areaID = 0;
                           dbCommand.CommandText = "SELECT id FROM elc_area WHERE name=@area";
                           dbCommand.Parameters.Clear();
                           dbCommand.Parameters.AddWithValue("@area", contest2.area);
                           using (MySqlDataReader dataReader = dbCommand.ExecuteReader())
                           {
                              if (dataReader.Read())
                              {
                                 areaID = dataReader.GetInt32(0);
                              }
                           }
                           if (areaID == 0)
                           {
                              dbCommand.CommandText = "INSERT INTO elc_area (name, nameShort, code) VALUES (@area, @areaShort, @areaCode)";
                              dbCommand.Parameters.Clear();
                              dbCommand.Parameters.AddWithValue("@area", contest2.area);
                              dbCommand.Parameters.AddWithValue("@areaShort", contest2.areaShort);
                              dbCommand.Parameters.AddWithValue("@areaCode", contest2.areaCode);
                              dbCommand.ExecuteNonQuery();
                              areaID = (int)dbCommand.LastInsertedId;
                           }

                           // State key "party-fips".
                           String contest2key = String.Format("{0}-{1}", eventContest.id, contest2.areaCode);

                           dbCommand.CommandText = "INSERT INTO elc_contest (datafeedChar, eventID, officeID, areaID, pollsTotal, pollsReported, parentID) VALUES (@datafeedChar, @eventID, @officeID, @areaID, @pollsTotal, @pollsReported, @parentID)";
                           dbCommand.Parameters.Clear();
                           dbCommand.Parameters.AddWithValue("@datafeedChar", contest2key);
                           dbCommand.Parameters.AddWithValue("@eventID", ecEventID);
                           dbCommand.Parameters.AddWithValue("@officeID", officeID);
                           dbCommand.Parameters.AddWithValue("@areaID", areaID);
                           dbCommand.Parameters.AddWithValue("@pollsTotal", contest2.pollsTotal);
                           dbCommand.Parameters.AddWithValue("@pollsReported", contest2.pollsReported);
                           dbCommand.Parameters.AddWithValue("@parentID", contestID);

                           dbCommand.ExecuteNonQuery();
                           int contestID2 = (int)dbCommand.LastInsertedId;

                           foreach (Choice choice in contest2.choices)
                           {
                              // Every state candidate must be among the block's choices, or the
                              // indexer throws and the transaction is not committed.
                              int candidateID = eventContest.candidateIDs[choice.id];

                              dbCommand.CommandText = "INSERT INTO elc_choice (incumbent, datafeedChar, contestID, candidateID, votes) VALUES (@incumbent, @datafeedChar, @contestID, @candidateID, @votes)";
                              dbCommand.Parameters.Clear();

                              dbCommand.Parameters.AddWithValue("@incumbent", choice.incumbent);
                              dbCommand.Parameters.AddWithValue("@datafeedChar", String.Format("{0}-{1}", contest2key, choice.id));
                              dbCommand.Parameters.AddWithValue("@contestID", contestID2);
                              dbCommand.Parameters.AddWithValue("@candidateID", candidateID);
                              dbCommand.Parameters.AddWithValue("@votes", choice.votes);

                              dbCommand.ExecuteNonQuery();
                           }
                        }
                     }
                     #endregion
                  }
               }

               // Commits the delegate writes together.
               transaction.Commit();
            }
         }
         catch (Exception exc)
         {
            // Logged with the method name; the transaction was already rolled back on disposal.
            errMsg = exc.Message;
            ErrorLog.Log(ErrorLogType.Error, instanceName + ": ReadDelegateCount(): " + errMsg);
            return;
         }
      }

      /// <summary>
      /// Totals and per-choice values for one national contest, keyed by candidate id for the
      /// electoral college and by party id for balance of power.
      /// </summary>
      class EC
      {
         /// <summary>
         /// Seats or electoral votes at stake.
         /// </summary>
         public int pollsTotal;
         /// <summary>
         /// Seats or electoral votes already called.
         /// </summary>
         public int pollsReported;
         /// <summary>
         /// Per candidate or party id, the seats or electoral votes credited.
         /// </summary>
         public Dictionary<int, int> candidates = new Dictionary<int, int>();
      }

      /// <summary>
      /// Totals the electoral votes of the year's presidential races into one national contest:
      /// a race counts as reported once a candidate is called, and its votes go to that candidate.
      /// </summary>
      void UpdateElectoralCollege(int eventID, DDHQFeed feed, string eventName, bool resultsOnly, bool isTest)
      {
         // Reads the year's presidential races; null means nothing to write.
         List<Contest> races = ReadContests(feed);
         if (races == null)
         {
            return;
         }

         EC ec = new EC();
         Dictionary<int, Choice> choices = new Dictionary<int, Choice>();
         foreach (Contest race in races)
         {
            // Each race's electoral votes count toward the total whether or not it is called.
            ec.pollsTotal += race.electoralVotes;
            foreach (Choice choice in race.choices)
            {
               // The first race a candidate appears in supplies the name, party and incumbency.
               if (!choices.ContainsKey(choice.id))
               {
                  Choice candidate = new Choice();
                  candidate.id = choice.id;
                  candidate.firstname = choice.firstname;
                  candidate.lastname = choice.lastname;
                  candidate.party = choice.party;
                  candidate.incumbent = choice.incumbent;
                  choices.Add(choice.id, candidate);
                  ec.candidates.Add(choice.id, 0);
               }
               // A called race credits its votes: a race worth 10 with a called candidate adds 10
               // to that candidate and 10 to pollsReported.
               if (choice.elected)
               {
                  ec.candidates[choice.id] += race.electoralVotes;
                  ec.pollsReported += race.electoralVotes;
               }
            }
         }

         WriteNationalContest(eventID, feed, eventName, resultsOnly, "President", ec, choices);
      }


      /// <summary>
      /// Senate totals, under the office "US Senate".
      /// </summary>
      void UpdateSenateBalanceOfPower(int eventID, DDHQFeed feed, string eventName, bool resultsOnly)
      {
         UpdateBalanceOfPower(eventID, feed, eventName, resultsOnly, "US Senate");
      }


      /// <summary>
      /// House totals, under the office "US House".
      /// </summary>
      void UpdateHouseBalanceOfPower(int eventID, DDHQFeed feed, string eventName, bool resultsOnly)
      {
         UpdateBalanceOfPower(eventID, feed, eventName, resultsOnly, "US House");
      }

      /// <summary>
      /// Totals the year's races into one national contest, keyed by party: the seats up, the seats
      /// called, and for each party the seats its called candidates won.
      /// </summary>
      void UpdateBalanceOfPower(int eventID, DDHQFeed feed, string eventName, bool resultsOnly, string office)
      {
         // Reads the year's races for the office; null means nothing to write.
         List<Contest> races = ReadContests(feed);
         if (races == null)
         {
            return;
         }

         EC ec = new EC();
         Dictionary<int, Choice> choices = new Dictionary<int, Choice>();
         foreach (Contest race in races)
         {
            // Seats up add each race's positions, 1 unless expected_winners says otherwise.
            ec.pollsTotal += race.positions;
            foreach (Choice choice in race.choices)
            {
               if (!choices.ContainsKey(choice.partyID))
               {
                  // A party stands in as a choice: its name goes into the last name, so the
                  // candidate row created for it carries that name.
                  Choice party = new Choice();
                  party.id = choice.partyID;
                  party.lastname = choice.party;
                  party.party = choice.party;
                  choices.Add(choice.partyID, party);
                  ec.candidates.Add(choice.partyID, 0);
               }
               if (choice.elected)
               {
                  // Each called candidate is one seat for the party: 20 called races, 12 for one
                  // party and 8 for another, give 12, 8 and a pollsReported of 20.
                  ec.candidates[choice.partyID]++;
                  ec.pollsReported++;
               }
            }
         }

         WriteNationalContest(eventID, feed, eventName, resultsOnly, office, ec, choices);
      }

      /// <summary>
      /// Writes totals as the one national contest of their event, creating the event first unless
      /// resultsOnly.
      /// </summary>
      void WriteNationalContest(int eventID, DDHQFeed feed, string eventName, bool resultsOnly, string office, EC ec, Dictionary<int, Choice> choices)
      {
         // Builds the single national contest: area United States, short USA, code 00, with the
         // contest id left at 0.
         Contest contest = new Contest();
         contest.office = office;
         contest.area = "United States";
         contest.areaShort = "USA";
         contest.areaCode = "00";
         contest.pollsTotal = ec.pollsTotal;
         contest.pollsReported = ec.pollsReported;
         // Percentage called: 270 of 538 gives 50.19; with no total it stays 0.
         if (contest.pollsTotal > 0)
         {
            contest.EEVP = ((double)contest.pollsReported / contest.pollsTotal) * 100;
         }
         contest.EEVP = Math.Round(contest.EEVP, 2);

         // Each choice gets its credited count; ec.candidates has an entry for every key of
         // choices.
         foreach (Choice choice in choices.Values)
         {
            choice.votes = ec.candidates[choice.id];
            contest.choices.Add(choice);
         }

         List<Contest> contests = new List<Contest>();
         contests.Add(contest);

         // Creating the event inserts the contest with datafeedID 0 and choices keyed "0-<id>",
         // which UpdateResults then matches through the key "0".
         if (!resultsOnly)
         {
            eventID = CreateElectionEvent(eventName, feed.date, contests);
         }
         // Counts are written only when there is an event; a failed creation returns 0.
         if (eventID != 0)
         {
            UpdateResults(eventID, contests);
         }
      }

      /// <summary>
      /// Groups a parent contest ID, office ID, seat count, area name and a candidate map.
      /// </summary>
      class CountyData
      {
         public int parentID;
         public int officeID;
         public int positions = 1;
         public string area = String.Empty;
         public Dictionary<int, int> candidateIDs = new Dictionary<int, int>();
      }

      /// <summary>
      /// Writes counts into an existing event: reads its contests and choices, then updates polls,
      /// EEVP, votes and elected where they differ, in one transaction. It inserts and deletes
      /// nothing, so contests and choices the event lacks are skipped.
      /// </summary>
      void UpdateResults(int eventID, List<Contest> contests)
      {
         try
         {
            Dictionary<string, Contest> contestsMap = new Dictionary<string, Contest>();

            // read all the contests    
            if (manualFlag)
            {
               // Rows come back with datafeedID, the stored polls and share, and datafeedChar;
               // manual is read when the schema has it.
               dbCommand.CommandText = String.Format("SELECT ID, datafeedID, pollsTotal, pollsReported, votesPercent, datafeedChar, manual FROM elc_contest WHERE eventID={0}", eventID);
            }
            else
            {
               dbCommand.CommandText = String.Format("SELECT ID, datafeedID, pollsTotal, pollsReported, votesPercent, datafeedChar FROM elc_contest WHERE eventID={0}", eventID);
            }
            using (MySqlDataReader dataReader = dbCommand.ExecuteReader())
            {
               while (dataReader.Read())
               {
                  int id = dataReader.GetInt32(0);
                  // Rows without datafeedID are left out of the map; ReadDelegateCount inserts its
                  // rows without one.
                  if (!dataReader.IsDBNull(1))
                  {
                     int datafeedID = dataReader.GetInt32(1);
                     int contestTotalPolls = dataReader.GetInt32(2);
                     int contestPollsReported = dataReader.GetInt32(3);
                     double votesPercent = 0;
                     if (!dataReader.IsDBNull(4))
                     {
                        votesPercent = dataReader.GetDouble(4);
                     }
                     else
                     {
                        // -1 marks a NULL share so the comparison below differs and the share gets
                        // written.
                        votesPercent = -1;
                     }
                     string datafeedChar = String.Empty;
                     if (!dataReader.IsDBNull(5))
                     {
                        datafeedChar = dataReader.GetString(5);
                     }
                     bool manual = (manualFlag ? dataReader.GetBoolean(6) : false);

                     // Key: the race id, plus "-" and datafeedChar for a county, so race 12345
                     // maps to "12345" and its county 678 to "12345-678".
                     string key = datafeedID.ToString();
                     if (datafeedChar.Length > 0)
                     {
                        key += "-" + datafeedChar;
                     }

                     if (!contestsMap.ContainsKey(key))
                     {
                        Contest contest = new Contest();

                        contest.id = id;
                        contest.pollsTotal = contestTotalPolls;
                        contest.pollsReported = contestPollsReported;
                        contest.EEVP = votesPercent;
                        contest.manual = manual;

                        contestsMap.Add(key, contest);
                     }
                  }
               }
            }

            // read all the choices     
            Dictionary<string, Choice> choicesMap = new Dictionary<string, Choice>();
            // All choices of the event keyed by datafeedChar, as "race-candidate" or
            // "race-county-candidate".
            dbCommand.CommandText = String.Format("SELECT CHOICE.ID, CHOICE.datafeedChar, CHOICE.elected, CHOICE.votes FROM elc_choice CHOICE JOIN elc_contest CONTEST ON CHOICE.contestID=CONTEST.ID WHERE CONTEST.eventID={0}", eventID);
            using (MySqlDataReader dataReader = dbCommand.ExecuteReader())
            {
               while (dataReader.Read())
               {
                  int id = dataReader.GetInt32(0);
                  if (!dataReader.IsDBNull(1))
                  {
                     string key = dataReader.GetString(1);
                     bool elected = dataReader.GetBoolean(2);
                     int votes = dataReader.GetInt32(3);
                     if (!choicesMap.ContainsKey(key))
                     {
                        Choice choice = new Choice();
                        choice.id = id;
                        choice.elected = elected;
                        choice.votes = votes;
                        choicesMap.Add(key, choice);
                     }
                  }
               }
            }

            // One transaction per event; an exception before Commit rolls back every update of
            // this call.
            using (MySqlTransaction transaction = dbConn.BeginTransaction())
            {
               foreach (Contest contest in contests)
               {
                  Contest contestInfo;
                  // A manual race is skipped entirely, its counties included.
                  if (contestsMap.TryGetValue(contest.id.ToString(), out contestInfo))
                  {
                     if (contestInfo.manual)
                     {
                        continue;
                     }
                     // Polls are written only when a total, count or share changed.
                     if (contest.pollsTotal != contestInfo.pollsTotal || contest.pollsReported != contestInfo.pollsReported || contest.EEVP != contestInfo.EEVP)
                     {
                        dbCommandUpdatePolls.Parameters["@pollsReported"].Value = contest.pollsReported;
                        dbCommandUpdatePolls.Parameters["@totalPolls"].Value = contest.pollsTotal;
                        dbCommandUpdatePolls.Parameters["@votesPercent"].Value = contest.EEVP;
                        dbCommandUpdatePolls.Parameters["@id"].Value = contestInfo.id;
                        dbCommandUpdatePolls.ExecuteNonQuery();
                     }
                     foreach (Choice choice in contest.choices)
                     {
                        Choice choice2;
                        if (choicesMap.TryGetValue(String.Format("{0}-{1}", contest.id, choice.id), out choice2))
                        {
                           // Written when the count or the called state changed. If the prepared
                           // statement carries votes<@votes, a row whose count did not rise stays
                           // as it was, elected included.
                           if ((choice.elected != choice2.elected) || (choice.votes != choice2.votes))
                           {
                              dbCommandUpdateVotes.Parameters["@votes"].Value = choice.votes;
                              dbCommandUpdateVotes.Parameters["@elected"].Value = choice.elected;
                              dbCommandUpdateVotes.Parameters["@id"].Value = choice2.id;

                              dbCommandUpdateVotes.ExecuteNonQuery();
                           }
                        }
                     }
                  }


                  // Counties are looked up by "race-county" and skipped one by one when absent or
                  // manual.
                  foreach (Contest contest2 in contest.counties)
                  {
                     string key = String.Format("{0}-{1}", contest.id, contest2.id);
                     if (contestsMap.TryGetValue(key, out contestInfo) && !contestInfo.manual)
                     {
                        if (contest2.pollsTotal != contestInfo.pollsTotal || contest2.pollsReported != contestInfo.pollsReported || contest2.EEVP != contestInfo.EEVP)
                        {
                           dbCommandUpdatePolls.Parameters["@pollsReported"].Value = contest2.pollsReported;
                           dbCommandUpdatePolls.Parameters["@totalPolls"].Value = contest2.pollsTotal;
                           dbCommandUpdatePolls.Parameters["@votesPercent"].Value = contest2.EEVP;
                           dbCommandUpdatePolls.Parameters["@id"].Value = contestInfo.id;
                           dbCommandUpdatePolls.ExecuteNonQuery();
                        }
                        foreach (Choice choice in contest2.choices)
                        {
                           // County choice key "race-county-candidate".
                           key = String.Format("{0}-{1}-{2}", contest.id, contest2.id, choice.id);
                           Choice choice2;
                           if (choicesMap.TryGetValue(key, out choice2))
                           {
                              if ((choice.elected != choice2.elected) || (choice.votes != choice2.votes))
                              {
                                 dbCommandUpdateVotes.Parameters["@votes"].Value = choice.votes;
                                 dbCommandUpdateVotes.Parameters["@elected"].Value = choice.elected;
                                 dbCommandUpdateVotes.Parameters["@id"].Value = choice2.id;
                                 dbCommandUpdateVotes.ExecuteNonQuery();
                              }
                           }
                        }
                     }
                  }
               }

               transaction.Commit();
            }
         }
         catch (Exception e)
         {
            // The message reaches the status line through errMsg.
            errMsg = e.Message;
            ErrorLog.Log(ErrorLogType.Error, instanceName + ": " + errMsg);
         }
      }

      /// <summary>
      /// Creates an event with its contests, choices and counties in one transaction and returns
      /// the event ID set by the insert, or 0 when that insert was not reached. Offices, areas and
      /// parties are loaded into maps first, and missing ones are inserted as they are met.
      /// </summary>
      int CreateElectionEvent(string eventName, string eventDate, List<Contest> contests)
      {
         int eventID = 0;
         try
         {
            // General Election type, looked up or inserted once and cached.
            if (electionTypeID == 0)
            {
               dbCommand.CommandText = "SELECT id FROM elc_type WHERE name = 'General Election'";
               using (MySqlDataReader dataReader = dbCommand.ExecuteReader())
               {
                  if (dataReader.Read())
                  {
                     electionTypeID = dataReader.GetInt32(0);
                  }
               }

               // create it, if we couldn't find it
               if (electionTypeID == 0)
               {
                  dbCommand.CommandText = "INSERT INTO elc_type (name, useParties, useOffices, useAreas, usePosition, areaLabel) VALUES('General Election', 1, 1, 1, 1, 'National')";
                  dbCommand.ExecuteNonQuery();
                  electionTypeID = (int)dbCommand.LastInsertedId;
               }
            }

            // Office, area and party names to IDs; the first ID per name wins, and new rows join
            // the maps so later contests reuse them.
            Dictionary<string, int> offices = new Dictionary<string, int>();
            dbCommand.CommandText = "SELECT id, name FROM elc_office";
            using (MySqlDataReader dataReader = dbCommand.ExecuteReader())
            {
               while (dataReader.Read())
               {
                  int id = dataReader.GetInt32(0);
                  string office = dataReader.GetString(1);
                  if (!offices.ContainsKey(office))
                  {
                     offices.Add(office, id);
                  }
               }
            }

            Dictionary<string, int> areas = new Dictionary<string, int>();
            dbCommand.CommandText = "SELECT id, name FROM elc_area";
            using (MySqlDataReader dataReader = dbCommand.ExecuteReader())
            {
               while (dataReader.Read())
               {
                  int id = dataReader.GetInt32(0);
                  string area = dataReader.GetString(1);
                  if (!areas.ContainsKey(area))
                  {
                     areas.Add(area, id);
                  }
               }
            }

            Dictionary<string, int> parties = new Dictionary<string, int>();
            dbCommand.CommandText = "SELECT id, name FROM elc_party";
            using (MySqlDataReader dataReader = dbCommand.ExecuteReader())
            {
               while (dataReader.Read())
               {
                  int id = dataReader.GetInt32(0);
                  string party = dataReader.GetString(1);
                  if (!parties.ContainsKey(party))
                  {
                     parties.Add(party, id);
                  }
               }
            }

            using (MySqlTransaction transaction = dbConn.BeginTransaction())
            {
               // Event row with this source and the selected hub; the date parameter is the
               // yyyy-MM-dd text.
               dbCommand.CommandText = "INSERT INTO elc_event (name, nameShort, date, typeID, sourceID, hubID) VALUES (@eventName, @eventName, @date, @typeID, @sourceID, @hubID)";
               dbCommand.Parameters.Clear();
               dbCommand.Parameters.AddWithValue("@eventName", eventName);
               dbCommand.Parameters.AddWithValue("@date", eventDate);
               dbCommand.Parameters.AddWithValue("@typeID", electionTypeID);
               dbCommand.Parameters.AddWithValue("@sourceID", dataSourceID);
               dbCommand.Parameters.AddWithValue("@hubId", hubID);
               dbCommand.ExecuteNonQuery();
               eventID = (int)dbCommand.LastInsertedId;

               foreach (Contest contest in contests)
               {
                  int officeID = 0;
                  int areaID = 0;

                  if (!offices.TryGetValue(contest.office, out officeID))
                  {
                     dbCommand.CommandText = "INSERT INTO elc_office (name, nameShort) VALUES (@office, @office)";
                     dbCommand.Parameters.Clear();
                     dbCommand.Parameters.AddWithValue("@office", contest.office);
                     dbCommand.ExecuteNonQuery();
                     officeID = (int)dbCommand.LastInsertedId;
                     offices.Add(contest.office, officeID);
                  }

                  if (!areas.TryGetValue(contest.area, out areaID))
                  {
                     dbCommand.CommandText = "INSERT INTO elc_area (name, nameShort, code) VALUES (@area, @areaShort, @areaCode)";
                     dbCommand.Parameters.Clear();
                     dbCommand.Parameters.AddWithValue("@area", contest.area);
                     dbCommand.Parameters.AddWithValue("@areaShort", contest.areaShort);
                     dbCommand.Parameters.AddWithValue("@areaCode", contest.areaCode);
                     dbCommand.ExecuteNonQuery();
                     areaID = (int)dbCommand.LastInsertedId;
                     areas.Add(contest.area, areaID);
                  }

                  int contestID = 0;

                  // Contest keyed by the race id in datafeedID; polls and shares are left for
                  // UpdateResults.
                  dbCommand.CommandText = "INSERT INTO elc_contest (datafeedID, eventID, officeID, areaID, positions) VALUES (@datafeedID, @eventID, @officeID, @areaID, @positions)";
                  dbCommand.Parameters.Clear();
                  dbCommand.Parameters.AddWithValue("@datafeedID", contest.id);
                  dbCommand.Parameters.AddWithValue("@eventID", eventID);
                  dbCommand.Parameters.AddWithValue("@officeID", officeID);
                  dbCommand.Parameters.AddWithValue("@areaID", areaID);
                  dbCommand.Parameters.AddWithValue("@positions", contest.positions);

                  dbCommand.ExecuteNonQuery();
                  contestID = (int)dbCommand.LastInsertedId;

                  // Written only when the feed gave poll_close.
                  if (contest.pollsClose != DateTime.MinValue)
                  {
                     // expected time to poll closing
                     dbCommand.CommandText = "UPDATE elc_contest SET pollsClose=@pollsClose WHERE ID=@ID";
                     dbCommand.Parameters.Clear();
                     dbCommand.Parameters.AddWithValue("@pollsClose", contest.pollsClose);
                     dbCommand.Parameters.AddWithValue("@ID", contestID);
                     dbCommand.ExecuteNonQuery();
                  }

                  // Acclaimed when there are no more choices than seats: 1 seat and 1 candidate is
                  // acclaimed, 2 seats and 3 candidates is not.
                  bool acclaimed = (contest.positions >= contest.choices.Count);

                  foreach (Choice choice in contest.choices)
                  {
                     int partyID = 0;

                     // A new party gets its short name from Globals.dictParties, or its full name
                     // when that has no entry.
                     if (!parties.TryGetValue(choice.party, out partyID))
                     {
                        string nameShort = String.Empty;
                        if (!Globals.dictParties.TryGetValue(choice.party, out nameShort))
                        {
                           nameShort = choice.party;
                        }

                        dbCommand.CommandText = "INSERT INTO elc_party (name, nameShort) VALUES (@name, @nameShort)";
                        dbCommand.Parameters.Clear();
                        dbCommand.Parameters.AddWithValue("@name", choice.party);
                        dbCommand.Parameters.AddWithValue("@nameShort", nameShort);
                        dbCommand.ExecuteNonQuery();
                        partyID = (int)dbCommand.LastInsertedId;
                        parties.Add(choice.party, partyID);
                     }

                     int candidateID = 0;

                     // A new candidate row for every choice, with no lookup.
                     dbCommand.CommandText = "INSERT INTO elc_candidate (firstName, lastName, partyID) VALUES (@firstname, @lastname, @partyID)";
                     dbCommand.Parameters.Clear();

                     dbCommand.Parameters.AddWithValue("@firstname", choice.firstname);
                     dbCommand.Parameters.AddWithValue("@lastname", choice.lastname);
                     dbCommand.Parameters.AddWithValue("@partyID", partyID);

                     dbCommand.ExecuteNonQuery();

                     candidateID = (int)dbCommand.LastInsertedId;

                     // Kept so the county choices below point at the same candidate.
                     if (!contest.candidateIDs.ContainsKey(choice.id))
                     {
                        contest.candidateIDs.Add(choice.id, candidateID);
                     }

                     // Choice keyed "race-candidate"; votes stay at the column default until
                     // UpdateResults writes them.
                     dbCommand.CommandText = "INSERT INTO elc_choice (incumbent, datafeedChar, contestID, candidateID, acclaimed) VALUES (@incumbent, @datafeedChar, @contestID, @candidateID, @acclaimed)";
                     dbCommand.Parameters.Clear();

                     dbCommand.Parameters.AddWithValue("@incumbent", choice.incumbent);
                     dbCommand.Parameters.AddWithValue("@datafeedChar", String.Format("{0}-{1}", contest.id, choice.id));
                     dbCommand.Parameters.AddWithValue("@contestID", contestID);
                     dbCommand.Parameters.AddWithValue("@candidateID", candidateID);
                     dbCommand.Parameters.AddWithValue("@acclaimed", acclaimed);

                     dbCommand.ExecuteNonQuery();
                  }

                  if (contest.counties.Count > 0)
                  {
                     foreach (Contest county in contest.counties)
                     {
                        // County areas by full name, inserted when missing.
                        if (!areas.TryGetValue(county.area, out areaID))
                        {
                           dbCommand.CommandText = "INSERT INTO elc_area (name, nameShort, code) VALUES (@area, @areaShort, @areaCode)";
                           dbCommand.Parameters.Clear();
                           dbCommand.Parameters.AddWithValue("@area", county.area);
                           dbCommand.Parameters.AddWithValue("@areaShort", county.areaShort);
                           dbCommand.Parameters.AddWithValue("@areaCode", county.areaCode);
                           dbCommand.ExecuteNonQuery();
                           areaID = (int)dbCommand.LastInsertedId;
                           areas.Add(county.area, areaID);
                        }

                        int contestID2 = 0;

                        // County contest: same race id and office as the parent, parentID set, and
                        // the county id as datafeedChar.
                        dbCommand.CommandText = "INSERT INTO elc_contest (datafeedID, eventID, officeID, areaID, positions, parentID, datafeedChar) VALUES (@datafeedID, @eventID, @officeID, @areaID, @positions, @parentID, @datafeedChar)";
                        dbCommand.Parameters.Clear();
                        dbCommand.Parameters.AddWithValue("@datafeedID", contest.id);
                        dbCommand.Parameters.AddWithValue("@eventID", eventID);
                        dbCommand.Parameters.AddWithValue("@officeID", officeID);
                        dbCommand.Parameters.AddWithValue("@areaID", areaID);
                        dbCommand.Parameters.AddWithValue("@positions", contest.positions);
                        dbCommand.Parameters.AddWithValue("@parentID", contestID);
                        dbCommand.Parameters.AddWithValue("@datafeedChar", county.id);

                        dbCommand.ExecuteNonQuery();
                        contestID2 = (int)dbCommand.LastInsertedId;

                        // County choices mirror the parent's candidates, keyed
                        // "race-county-candidate".
                        foreach (Choice choice in contest.choices)
                        {
                           int candidateID = 0;
                           if (contest.candidateIDs.TryGetValue(choice.id, out candidateID))
                           {
                              dbCommand.CommandText = "INSERT INTO elc_choice (incumbent, datafeedChar, contestID, candidateID, acclaimed) VALUES (@incumbent, @datafeedChar, @contestID, @candidateID, @acclaimed)";
                              dbCommand.Parameters.Clear();

                              dbCommand.Parameters.AddWithValue("@incumbent", choice.incumbent);
                              dbCommand.Parameters.AddWithValue("@datafeedChar", String.Format("{0}-{1}-{2}", contest.id, county.id, choice.id));
                              dbCommand.Parameters.AddWithValue("@contestID", contestID2);
                              dbCommand.Parameters.AddWithValue("@candidateID", candidateID);
                              dbCommand.Parameters.AddWithValue("@acclaimed", acclaimed);

                              dbCommand.ExecuteNonQuery();
                           }
                        }
                     }
                  }
               }
               transaction.Commit();
            }
         }
         catch (Exception e)
         {
            // Logged; a begun transaction was rolled back on disposal.
            errMsg = e.Message;
            ErrorLog.Log(ErrorLogType.Error, instanceName + ": " + errMsg);
         }

         return eventID;
      }

      /// <summary>
      /// Skips the rest of the countdown: the tick brings 1 down to 0 and starts a read at once.
      /// </summary>
      private void buttonReadNow_Click(object sender, EventArgs e)
      {
         clockSeconds = 1;
         timerDatafeed_Tick(null, null);
      }

      /// <summary>
      /// Opens dbConnGUI off the UI thread; success is judged afterwards from the connection state.
      /// </summary>
      private void bgWorkerLoading_DoWork(object sender, DoWorkEventArgs e)
      {
         DBInitGUI();
         DBConnectGUI();
      }

      /// <summary>
      /// Runs on the UI thread. ToggleDBStatus comes before DBDisconnectGUI because it queries
      /// through the open connection; ToggleEnabledStatus then applies the saved run state.
      /// </summary>
      private void bgWorkerLoading_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
      {
         if (dbConnGUI.State == System.Data.ConnectionState.Open)
         {
            ToggleDBStatus(true);
            DBDisconnectGUI();
         }
         else
         {
            ToggleDBStatus(false);
         }

         ToggleEnabledStatus(enabled);
      }

      /// <summary>
      /// Takes the new interval in the current unit and restarts the countdown from it: 3 in
      /// minutes shows 3:00.
      /// </summary>
      private void numericUpDownDatafeedInterval_ValueChanged(object sender, EventArgs e)
      {
         if (ignoreEvents)
         {
            return;
         }

         clockInterval = (int)numericUpDownDatafeedInterval.Value;

         if (clockMinutesResolution)
         {
            clockSeconds = clockInterval * 60;
         }
         else
         {
            clockSeconds = clockInterval;
         }
      }

      /// <summary>
      /// Flips the run state, as Play/Pause does.
      /// </summary>
      private void pictureBoxEnabled_Click(object sender, EventArgs e)
      {
         ToggleEnabledStatus(!enabled);
      }

      /// <summary>
      /// Not gated by ignoreEvents, so the title follows the box.
      /// </summary>
      private void textBoxInstance_TextChanged(object sender, EventArgs e)
      {
         Text = instanceName = textBoxInstance.Text;
      }

      /// <summary>
      /// Stored trimmed.
      /// </summary>
      private void textBoxClientID_TextChanged(object sender, EventArgs e)
      {
         if (!ignoreEvents)
         {
            clientID = textBoxClientID.Text.Trim();
         }
      }

      /// <summary>
      /// Rebuilds the available elections as "date  name" from Globals.availableElections; unless
      /// history is included, only those dated today or later are kept. The first item is then
      /// selected.
      /// </summary>
      private void checkBoxIncludeHistory_CheckedChanged(object sender, EventArgs e)
      {
         comboBoxAvailableElections.Items.Clear();
         foreach (string key in Globals.availableElections)
         {
            DDHQFeed feed = Globals.dictAvailableElections[key];

            if (checkBoxIncludeHistory.Checked)
            {
               comboBoxAvailableElections.Items.Add(String.Format("{0}  {1}", feed.date, feed.name));
            }
            else
            {
               // Compares dates only, so an election today still counts.
               if (feed.Date().Date >= DateTime.Now.Date)
               {
                  comboBoxAvailableElections.Items.Add(String.Format("{0}  {1}", feed.date, feed.name));
               }
            }
         }
         if (comboBoxAvailableElections.Items.Count > 0)
         {
            comboBoxAvailableElections.SelectedIndex = 0;
         }
      }

      /// <summary>
      /// Adds the selected available election as a grid row unless a row already has its name.
      /// </summary>
      private void buttonAddElection_Click(object sender, EventArgs e)
      {
         if (comboBoxAvailableElections.SelectedIndex < 0)
         {
            return;
         }
         HashSet<string> elections = new HashSet<string>();
         for (int i = 0; i < gridDatafeed.RowCount; i++)
         {
            string name = (string)gridDatafeed[1, i].Value;
            if (!elections.Contains(name))
            {
               elections.Add(name);
            }
         }
         // The selected text is the lookup key into Globals.dictAvailableElections2.
         DDHQFeed existing = Globals.dictAvailableElections2[comboBoxAvailableElections.Text];
         if (!elections.Contains(existing.name))
         {
            // The county box sets the fourth column.
            gridDatafeed.Rows.Add(existing.date, existing.name, existing.param, checkBoxAddCountyLevel.Checked);
         }
         else
         {
            MessageBox.Show("That event has already been added.");
         }
      }

      /// <summary>
      /// Removes the current grid row; the change reaches feeds at the next read or save.
      /// </summary>
      private void pictureBoxDelete_Click(object sender, EventArgs e)
      {
         if (gridDatafeed.CurrentRow == null)
         {
            return;
         }

         int rowIndex = gridDatafeed.CurrentRow.Index;
         if (rowIndex >= 0)
         {
            gridDatafeed.Rows.RemoveAt(rowIndex);
         }
      }

      /// <summary>
      /// Checks a custom event on the UI thread: a token, the first race page for the picked date
      /// and parameters, and a total above zero. Any exception, including a missing total, reports
      /// the event as invalid.
      /// </summary>
      private void buttonTestEvent_Click(object sender, EventArgs e)
      {
         string date = String.Format("{0}-{1:00}-{2:00}", dateTimePickerEvent.Value.Year, dateTimePickerEvent.Value.Month, dateTimePickerEvent.Value.Day);
         string param = textBoxEventParams.Text.Trim();
         Cursor = Cursors.WaitCursor;
         try
         {
            GetToken();
            string url = String.Format(URL, "race_date=" + date + "&" + param);
            string result = GetJSON(url);
            JObject json = JObject.Parse(result);
            int total = (int)json["total"];
            Cursor = Cursors.Default;
            if (total > 0)
            {
               MessageBox.Show("Election event is fine");
            }
            else
            {
               MessageBox.Show("Election event is invalid");
            }
         }
         catch
         {
            Cursor = Cursors.Default;
            MessageBox.Show("Election event is invalid or there is a problem with the feed");
         }
      }

      /// <summary>
      /// Adds a custom event row when its name is non-empty and not yet in the grid, then clears
      /// the name and parameter boxes.
      /// </summary>
      private void buttonAddEvent_Click(object sender, EventArgs e)
      {
         if (textBoxEventName.Text.Length > 0)
         {
            HashSet<string> elections = new HashSet<string>();
            for (int i = 0; i < gridDatafeed.RowCount; i++)
            {
               string name = (string)gridDatafeed[1, i].Value;
               if (!elections.Contains(name))
               {
                  elections.Add(name);
               }
            }

            string eventName = textBoxEventName.Text.Trim();
            // Date from the picker as yyyy-MM-dd, the form used in event keys.
            string date = String.Format("{0}-{1:00}-{2:00}", dateTimePickerEvent.Value.Year, dateTimePickerEvent.Value.Month, dateTimePickerEvent.Value.Day);
            string param = textBoxEventParams.Text.Trim();
            bool countyLevel = checkBoxCountyLevelResults.Checked;

            if (!elections.Contains(eventName))
            {
               gridDatafeed.Rows.Add(date, eventName, param, countyLevel);
               textBoxEventName.Text = textBoxEventParams.Text = String.Empty;
               MessageBox.Show("Election event has been added");
            }
            else
            {
               MessageBox.Show("Please enter a unique election event name");
            }
         }
         else
         {
            MessageBox.Show("Please enter a name for the election event");
         }
      }

      /// <summary>
      /// Skips the prompt when Globals.exit is set; otherwise closing asks for confirmation and No
      /// cancels it.
      /// </summary>
      private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
      {
         if (Globals.exit)
         {
            return;
         }

         if (MessageBox.Show("Are you sure you want to delete this instance?", "Delete Instance", MessageBoxButtons.YesNo) == DialogResult.No)
         {
            e.Cancel = true;
         }
      }

      /// <summary>
      /// The image, heartbeat and timer follow in ToggleEnabledStatus.
      /// </summary>
      private void radButtonPlayPause_Click(object sender, EventArgs e)
      {
         ToggleEnabledStatus(!enabled);
      }

      /// <summary>
      /// The MySQL box handlers copy text into the settings unless ignoreEvents is set; the
      /// connection changes only at the next DBInit or DBInitGUI.
      /// </summary>
      private void textBoxMysqlServer_TextChanged(object sender, EventArgs e)
      {
         if (!ignoreEvents)
         {
            MySQLServer = textBoxMysqlServer.Text;
         }
      }

      private void textBoxMysqlDatabase_TextChanged(object sender, EventArgs e)
      {
         if (!ignoreEvents)
         {
            DatabaseName = textBoxMysqlDatabase.Text;
         }
      }

      private void textBoxMysqlUserid_TextChanged(object sender, EventArgs e)
      {
         if (!ignoreEvents)
         {
            MySQLUserid = textBoxMysqlUserid.Text;
         }
      }

      private void textBoxMysqlPassword_TextChanged(object sender, EventArgs e)
      {
         if (!ignoreEvents)
         {
            MySQLPassword = textBoxMysqlPassword.Text;
         }
      }

      private void numericUpDownMySQLPort_ValueChanged(object sender, EventArgs e)
      {
         if (!ignoreEvents)
         {
            MySQLPort = (int)numericUpDownMySQLPort.Value;
         }
      }

      /// <summary>
      /// Reloads the available elections, then rebuilds the list as
      /// checkBoxIncludeHistory_CheckedChanged does.
      /// </summary>
      private void buttonRefreshEvents_Click(object sender, EventArgs e)
      {
         Globals.ReadAvailableElections();

         comboBoxAvailableElections.Items.Clear();
         foreach (string key in Globals.availableElections)
         {
            DDHQFeed feed = Globals.dictAvailableElections[key];

            if (checkBoxIncludeHistory.Checked)
            {
               comboBoxAvailableElections.Items.Add(String.Format("{0}  {1}", feed.date, feed.name));
            }
            else
            {
               if (feed.Date().Date >= DateTime.Now.Date)
               {
                  comboBoxAvailableElections.Items.Add(String.Format("{0}  {1}", feed.date, feed.name));
               }
            }
         }
         if (comboBoxAvailableElections.Items.Count > 0)
         {
            comboBoxAvailableElections.SelectedIndex = 0;
         }
      }

      /// <summary>
      /// Adds choices for candidates the feed lists but the event lacks, at race and county level,
      /// in one transaction. Existing choices are only marked; counts are not touched and nothing
      /// is deleted.
      /// </summary>
      void AuditElectionEvent(int eventID, List<Contest> contests)
      {
         try
         {
            // Party names to IDs, first ID per name.
            Dictionary<string, int> parties = new Dictionary<string, int>();

            dbCommand.CommandText = "SELECT id, name FROM elc_party";
            using (MySqlDataReader dataReader = dbCommand.ExecuteReader())
            {
               while (dataReader.Read())
               {
                  int id = dataReader.GetInt32(0);
                  string party = dataReader.GetString(1);
                  if (!parties.ContainsKey(party))
                  {
                     parties.Add(party, id);
                  }
               }
            }

            // read all the contests    
            Dictionary<int, Contest> contestsMap = new Dictionary<int, Contest>();
            // Contests keyed by datafeedID; county rows share their race's datafeedID, and the
            // first row read for each is kept.
            dbCommand.CommandText = String.Format("SELECT ID, datafeedID FROM elc_contest WHERE eventID={0}", eventID);
            using (MySqlDataReader dataReader = dbCommand.ExecuteReader())
            {
               while (dataReader.Read())
               {
                  int id = dataReader.GetInt32(0);
                  if (!dataReader.IsDBNull(1))
                  {
                     int datafeedID = dataReader.GetInt32(1);
                     if (!contestsMap.ContainsKey(datafeedID))
                     {
                        Contest contest = new Contest();
                        contest.id = id;
                        contestsMap.Add(datafeedID, contest);
                     }
                  }
               }
            }

            using (MySqlTransaction transaction = dbConn.BeginTransaction())
            {
               foreach (Contest contest in contests)
               {
                  // Races not stored for this event are skipped.
                  if (!contestsMap.ContainsKey(contest.id))
                  {
                     continue;
                  }

                  // read all the choices     
                  Dictionary<string, Choice> choicesMap = new Dictionary<string, Choice>();
                  // Choices of the mapped contest that have both a key and a candidate.
                  dbCommand.CommandText = String.Format("SELECT ID, datafeedChar, candidateID FROM elc_choice WHERE contestID={0} AND datafeedChar IS NOT NULL AND candidateID IS NOT NULL", contestsMap[contest.id].id);
                  using (MySqlDataReader dataReader = dbCommand.ExecuteReader())
                  {
                     while (dataReader.Read())
                     {
                        int id = dataReader.GetInt32(0);
                        string key = dataReader.GetString(1);
                        int candidateID = dataReader.GetInt32(2);
                        if (!choicesMap.ContainsKey(key))
                        {
                           Choice choice = new Choice();
                           choice.id = id;
                           choice.candidateID = candidateID;

                           choicesMap.Add(key, choice);
                        }
                     }
                  }

                  foreach (Choice choice in contest.choices)
                  {
                     String key = String.Format("{0}-{1}", contest.id, choice.id);
                     // A listed choice is marked; a new one gets a party if needed, a new
                     // candidate and a new choice.
                     if (choicesMap.ContainsKey(key))
                     {
                        choicesMap[key].keep = true;
                     }
                     else
                     {
                        int partyID = 0;

                        if (!parties.TryGetValue(choice.party, out partyID))
                        {
                           string nameShort = String.Empty;
                           if (!Globals.dictParties.TryGetValue(choice.party, out nameShort))
                           {
                              nameShort = choice.party;
                           }

                           dbCommand.CommandText = "INSERT INTO elc_party (name, nameShort) VALUES (@name, @nameShort)";
                           dbCommand.Parameters.Clear();
                           dbCommand.Parameters.AddWithValue("@name", choice.party);
                           dbCommand.Parameters.AddWithValue("@nameShort", nameShort);
                           dbCommand.ExecuteNonQuery();
                           partyID = (int)dbCommand.LastInsertedId;
                           parties.Add(choice.party, partyID);
                        }

                        int candidateID = 0;

                        dbCommand.CommandText = "INSERT INTO elc_candidate (firstName, lastName, partyID) VALUES (@firstname, @lastname, @partyID)";
                        dbCommand.Parameters.Clear();

                        dbCommand.Parameters.AddWithValue("@firstname", choice.firstname);
                        dbCommand.Parameters.AddWithValue("@lastname", choice.lastname);
                        dbCommand.Parameters.AddWithValue("@partyID", partyID);

                        dbCommand.ExecuteNonQuery();

                        candidateID = (int)dbCommand.LastInsertedId;

                        int choiceDBID = 0;

                        dbCommand.CommandText = "INSERT INTO elc_choice (incumbent, datafeedChar, contestID, candidateID) VALUES (@incumbent, @datafeedChar, @contestID, @candidateID)";
                        dbCommand.Parameters.Clear();

                        dbCommand.Parameters.AddWithValue("@incumbent", choice.incumbent);
                        dbCommand.Parameters.AddWithValue("@datafeedChar", key);
                        dbCommand.Parameters.AddWithValue("@contestID", contestsMap[contest.id].id);
                        dbCommand.Parameters.AddWithValue("@candidateID", candidateID);

                        dbCommand.ExecuteNonQuery();
                        // The new choice joins the map so the county step below can copy its
                        // candidate.
                        choiceDBID = (int)dbCommand.LastInsertedId;

                        Choice choice2 = new Choice();
                        choice2.id = choiceDBID;
                        choice2.candidateID = candidateID;

                        choicesMap.Add(key, choice2);
                     }
                  }

                  if (contest.counties.Count > 0)
                  {
                     foreach (Contest county in contest.counties)
                     {
                        int contestID = 0;
                        // County contest by race id, county id and event; none found skips the
                        // county.
                        dbCommand.CommandText = String.Format("SELECT ID FROM elc_contest WHERE datafeedID={0} AND datafeedChar={1} AND eventID={2}", contest.id, county.id, eventID);
                        using (MySqlDataReader dataReader = dbCommand.ExecuteReader())
                        {
                           if (dataReader.Read())
                           {
                              contestID = dataReader.GetInt32(0);
                           }
                        }
                        if (contestID == 0)
                        {
                           continue;
                        }

                        // read all the choices     
                        Dictionary<string, Choice> choicesMap2 = new Dictionary<string, Choice>();
                        // County choices keyed by datafeedChar, skipping null keys.
                        dbCommand.CommandText = String.Format("SELECT ID, datafeedChar FROM elc_choice WHERE contestID={0}", contestID);
                        using (MySqlDataReader dataReader = dbCommand.ExecuteReader())
                        {
                           while (dataReader.Read())
                           {
                              int id = dataReader.GetInt32(0);
                              if (!dataReader.IsDBNull(1))
                              {
                                 string key = dataReader.GetString(1);
                                 if (!choicesMap2.ContainsKey(key))
                                 {
                                    Choice choice = new Choice();
                                    choice.id = id;

                                    choicesMap2.Add(key, choice);
                                 }
                              }
                           }
                        }

                        foreach (Choice choice in contest.choices)
                        {
                           String countyKey = String.Format("{0}-{1}-{2}", contest.id, county.id, choice.id);
                           if (choicesMap2.ContainsKey(countyKey))
                           {
                              choicesMap2[countyKey].keep = true;
                           }
                           else
                           {
                              String parentKey = String.Format("{0}-{1}", contest.id, choice.id);
                              // Needs the parent choice for the same candidate; without it the
                              // county choice is not added.
                              if (choicesMap.ContainsKey(parentKey))
                              {
                                 // The county choice takes incumbent from the feed's statewide
                                 // choice and candidateID from the parent choice with the same feed
                                 // candidate. This way a county row points at the same candidate as
                                 // its statewide row.
                                 dbCommand.CommandText = String.Format("INSERT INTO elc_choice (incumbent, datafeedChar, contestID, candidateID) VALUES ({0}, '{1}', {2}, {3})", choice.incumbent, countyKey, contestID, choicesMap[parentKey].candidateID);
                                 // choice.incumbent formats as True or False, which MySQL reads as
                                 // its TRUE and FALSE literals.
                                 dbCommand.ExecuteNonQuery();
                              }
                           }
                        }
                     }
                  }
               }

               transaction.Commit();
            }
         }
         catch (Exception e)
         {
            errMsg = e.Message;
            ErrorLog.Log(ErrorLogType.Error, instanceName + ": " + e.Message);
         }
      }

      /// <summary>
      /// Reads the events of this source and content group, keyed "name|yyyy-MM-dd".
      /// </summary>
      Dictionary<string, int> ReadElectionEvents()
      {
         // Only events with a date are read; the first ID per key wins, and on a failure the
         // entries read so far, possibly none, are returned.
         Dictionary<string, int> electionEvents = new Dictionary<string, int>();
         try
         {
            // Global means hubID IS NULL; any other group matches its hub.
            if (hubID == null)
            {
               dbCommand.CommandText = String.Format("SELECT ID, name, date FROM elc_event WHERE sourceID={0} AND hubID IS NULL AND date IS NOT NULL", dataSourceID);
            }
            else
            {
               dbCommand.CommandText = String.Format("SELECT ID, name, date FROM elc_event WHERE sourceID={0} AND hubID={1} AND date IS NOT NULL", dataSourceID, hubID);
            }
            using (MySqlDataReader dataReader = dbCommand.ExecuteReader())
            {
               while (dataReader.Read())
               {
                  int id = dataReader.GetInt32(0);
                  string name = dataReader.GetString(1);
                  DateTime date = dataReader.GetDateTime(2);
                  // Key built as in GeneralElection and the delegate event, with the date as
                  // yyyy-MM-dd.
                  string key = String.Format("{0}|{1}-{2:00}-{3:00}", name, date.Year, date.Month, date.Day);
                  if (!electionEvents.ContainsKey(key))
                  {
                     electionEvents.Add(key, id);
                  }
               }
            }
         }
         catch (Exception exc)
         {
            ErrorLog.Log(ErrorLogType.Error, instanceName + ": " + exc.Message);
         }

         return electionEvents;
      }

      /// <summary>
      /// Runs on the UI thread: for each feed whose event exists, reads all race pages without
      /// results and passes the races to AuditElectionEvent. It uses feeds as last built by a read
      /// or by ReadElections.
      /// </summary>
      private void buttonAuditEvents_Click(object sender, EventArgs e)
      {
         ErrorLog.Log("Starting Audit");

         MessageBox.Show("This make take a few seconds");

         Cursor = Cursors.WaitCursor;
         // Any step that sets errMsg turns the closing message into that failure.
         errMsg = String.Empty;

         GetToken();

         // Replaces dbConn; the button is enabled only while paused and Play/Pause is disabled
         // during a read, so no read holds dbConn here.
         DBInit();

         if (DBConnect())
         {
            Dictionary<string, int> electionEvents = ReadElectionEvents();

            foreach (DDHQFeed feed in feeds.Values)
            {
               string key = feed.name + "|" + feed.date;
               // Only feeds that already have an event are audited.
               if (electionEvents.ContainsKey(key))
               {
                  try
                  {
                     List<Contest> contests = new List<Contest>();

                     string url = String.Format(URL, "race_date=" + feed.date + "&" + feed.param);
                     ErrorLog.Log(url);
                     string result = GetJSON(url);

                     JObject json = null;

                     try
                     {
                        json = JObject.Parse(result);
                     }
                     catch
                     {
                        errMsg = feed.name + ": A likely problem with the feed";
                        // continue moves on to the next feed.
                        continue;
                     }

                     if (json["message"] != null && json["message"].Type == JTokenType.String)    // this query returns a null message but returns data
                     {
                        errMsg = feed.name + ": Election data not available yet or API Token is incorrect or not set";
                        continue;
                     }

                     // Unlike ReadContests, the next page link is taken before the loop and left
                     // empty when null.
                     string nextPageURL = String.Empty;
                     if (json["next_page_url"] == null)
                     {
                        errMsg = feed.name + ": Election data not available yet or API Token is incorrect or not set";
                        continue;
                     }
                     if (json["next_page_url"].Type != JTokenType.Null)
                     {
                        nextPageURL = (string)json["next_page_url"];
                        nextPageURL = nextPageURL.Replace(URL_BASE, String.Empty);
                     }

                     if (((JArray)json["data"]).Count == 0)
                     {
                        ErrorLog.Log(instanceName + ": No data available yet for election event: " + feed.name);
                        continue;
                     }

                     while (true)
                     {
                        foreach (JToken dataNode in (JArray)json["data"])
                        {
                           JObject jsonContest = (JObject)dataNode;

                           Contest contest = new Contest();

                           contest.id = (int)jsonContest["race_id"];
                           if (jsonContest["expected_winners"] != null && jsonContest["expected_winners"].Type != JTokenType.Null)
                           {
                              contest.positions = (int)jsonContest["expected_winners"];
                           }

                           string party = String.Empty;
                           if (jsonContest["party"].Type == JTokenType.String)
                           {
                              party = (string)jsonContest["party"];
                           }

                           // Same office naming as ReadContests: a trailing dash dropped, then
                           // "-party" appended.
                           contest.office = (string)jsonContest["office"];
                           if (contest.office.EndsWith("-"))
                           {
                              contest.office = contest.office.Remove(contest.office.Length - 1);
                           }
                           if (party.Length > 0)
                           {
                              contest.office = contest.office + "-" + party;
                           }

                           string state = (string)jsonContest["state_name"];
                           string stateShort = (string)jsonContest["state"];
                           string stateFips = (string)jsonContest["state_fips"];

                           string district = String.Empty;
                           if (jsonContest["district"].Type == JTokenType.String)
                           {
                              district = (string)jsonContest["district"];
                           }

                           contest.area = state;
                           contest.areaShort = stateShort ?? "";
                           contest.areaCode = stateFips;

                           if (state.Length > 0)
                           {
                              if (district.Length > 0)
                              {
                                 contest.area = state + " - " + district;
                                 contest.areaShort = stateShort + " - " + district;
                              }
                           }
                           else
                           {
                              if (district.Length > 0)
                              {
                                 contest.area = contest.areaShort = district;
                              }
                           }

                           // Candidates without votes; the audit needs only ids, names, party and
                           // incumbency.
                           foreach (JToken resultNode in (JArray)jsonContest["candidates"])
                           {
                              JObject jsonResult = (JObject)resultNode;

                              Choice choice = new Choice();

                              choice.id = (int)jsonResult["cand_id"];
                              choice.party = (string)jsonResult["party_name"];
                              choice.firstname = (string)jsonResult["first_name"];
                              choice.lastname = (string)jsonResult["last_name"];
                              choice.incumbent = (bool)jsonResult["incumbent"];

                              contest.choices.Add(choice);
                           }

                           contests.Add(contest);

                           // County ids only, under the same two conditions as ReadContests.
                           if (countyResultsFlag && feed.countyResults)
                           {
                              JArray counties = (JArray)jsonContest["counties"];
                              if (counties != null)
                              {
                                 foreach (JToken countyNode in counties)
                                 {
                                    JObject jsonCounty = (JObject)countyNode;

                                    Contest county = new Contest();

                                    county.id = (int)jsonCounty["id"];
                                    county.areaShort = (string)jsonCounty["county"];
                                    county.areaCode = (string)jsonCounty["fips"];
                                    county.area = contest.area + " - " + county.areaShort;

                                    contest.counties.Add(county);
                                 }
                              }
                           }
                        }

                        if (nextPageURL.Length == 0)
                        {
                           break;
                        }

                        result = GetJSON(nextPageURL);
                        json = JObject.Parse(result);

                        nextPageURL = String.Empty;
                        if (json["next_page_url"].Type != JTokenType.Null)
                        {
                           nextPageURL = (string)json["next_page_url"];
                           nextPageURL = nextPageURL.Replace(URL_BASE, String.Empty);
                        }
                     }

                     // electionEvents[key] is the event ID found above.
                     AuditElectionEvent(electionEvents[key], contests);
                  }
                  catch (Exception exc)
                  {
                     errMsg = exc.Message;
                     ErrorLog.Log(ErrorLogType.Error, instanceName + ": " + exc.Message);
                  }
               }
            }

            DBDisconnect();
         }
         else
         {
            errMsg = "Could not connect to database.";
         }

         Cursor = Cursors.Default;
         // Any errMsg from any feed replaces the success message.
         if (errMsg.Length == 0)
         {
            ErrorLog.Log("Audit completed successfully");
            MessageBox.Show("Audit completed successfully");
         }
         else
         {
            MessageBox.Show(errMsg);
         }
      }


      /// <summary>
      /// Switching to minutes rounds the interval up: 90 seconds becomes 2 minutes and a 2:00
      /// countdown. The minimum drops to 1 before Value is set so small values fit.
      /// </summary>
      private void radRadioButtonMinutes_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
      {
         if (ignoreEvents)
         {
            return;
         }

         // Checking one radio button unchecks the other and both handlers run; only the one now
         // checked acts.
         if (radRadioButtonMinutes.IsChecked)
         {
            clockMinutesResolution = true;
            clockInterval = (clockInterval + 59) / 60;
            clockSeconds = clockInterval * 60;

            numericUpDownDatafeedInterval.Minimum = 1;
            numericUpDownDatafeedInterval.Value = clockInterval;
         }
      }

      /// <summary>
      /// Switching to seconds multiplies: 5 minutes becomes 300 seconds and a 5:00 countdown. Value
      /// is set before the minimum rises to 20; a whole minute is already 60 or more.
      /// </summary>
      private void radRadioButtonSeconds_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
      {
         if (ignoreEvents)
         {
            return;
         }

         if (radRadioButtonSeconds.IsChecked)
         {
            clockMinutesResolution = false;
            clockInterval = clockInterval * 60;
            clockSeconds = clockInterval;

            numericUpDownDatafeedInterval.Value = clockInterval;
            numericUpDownDatafeedInterval.Minimum = 20;
         }
      }

      /// <summary>
      /// Stored trimmed.
      /// </summary>
      private void textBoxClientSecret_TextChanged(object sender, EventArgs e)
      {
         if (!ignoreEvents)
         {
            clientSecret = textBoxClientSecret.Text.Trim();
         }
      }

      /// <summary>
      /// Parses saved lines "date|name|param" with an optional fourth field, where "1" turns county
      /// results on. Lines with other field counts, such as the empty one after the final newline,
      /// are skipped; each new key adds both a feeds entry and a grid row.
      /// </summary>
      void ReadElections(string elections)
      {
         foreach (string electionLine in elections.Split('\n'))
         {
            string[] fields = electionLine.Split('|');
            if (fields.Length == 3 || fields.Length == 4)
            {
               DDHQFeed feed = new DDHQFeed();

               feed.date = fields[0];
               feed.name = fields[1];
               feed.param = fields[2];
               if (fields.Length == 4)
               {
                  feed.countyResults = (fields[3] == "1");
               }

               string key = String.Format("{0}|{1}|{2}|{3}", feed.date, feed.name, feed.param, feed.countyResults);
               if (!feeds.ContainsKey(key))
               {
                  feeds.Add(key, feed);
                  gridDatafeed.Rows.Add(feed.date, feed.name, feed.param, feed.countyResults);
               }
            }
         }
      }

      /// <summary>
      /// Inverse of ReadElections: one line per grid row, with "|1" appended only for county rows;
      /// an empty grid gives an empty string.
      /// </summary>
      string WriteElections()
      {
         string result = String.Empty;
         for (int i = 0; i < gridDatafeed.Rows.Count; i++)
         {
            if ((bool)gridDatafeed[3, i].Value)
            {
               result += String.Format("{0}|{1}|{2}|{3}\n", gridDatafeed[0, i].Value, gridDatafeed[1, i].Value, gridDatafeed[2, i].Value, "1");
            }
            else
            {
               result += String.Format("{0}|{1}|{2}\n", gridDatafeed[0, i].Value, gridDatafeed[1, i].Value, gridDatafeed[2, i].Value);
            }
         }

         return result;
      }

      /// <summary>
      /// These handlers copy the Events page checkboxes and year boxes into the locked settings
      /// unless ignoreEvents is set; the next read picks them up.
      /// </summary>
      private void checkBoxUpdateOnlyIfGreater_CheckedChanged(object sender, EventArgs e)
      {
         if (!ignoreEvents)
         {
            updateOnlyIfGreater = checkBoxUpdateOnlyIfGreater.Checked;
         }
      }

      private void checkBoxDelegates_CheckedChanged(object sender, EventArgs e)
      {
         if (!ignoreEvents)
         {
            delegateCount = checkBoxDelegates.Checked;
         }
      }

      private void comboBoxDelegateYear_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (!ignoreEvents)
         {
            delegateCountYear = comboBoxDelegateYear.Text;
         }
      }

      /// <summary>
      /// Same check as buttonTestEvent_Click for the selected available election; a selection
      /// missing from Globals.dictAvailableElections2 does nothing.
      /// </summary>
      private void buttonTestEvent2_Click(object sender, EventArgs e)
      {
         if (comboBoxAvailableElections.SelectedIndex < 0)
         {
            return;
         }

         DDHQFeed existing;
         if (Globals.dictAvailableElections2.TryGetValue(comboBoxAvailableElections.Text, out existing))
         {
            Cursor = Cursors.WaitCursor;
            try
            {
               GetToken();
               string url = String.Format(URL, "race_date=" + existing.date + "&" + existing.param);
               string result = GetJSON(url);
               JObject json = JObject.Parse(result);
               int total = (int)json["total"];
               Cursor = Cursors.Default;
               if (total > 0)
               {
                  MessageBox.Show("Election event is fine");
               }
               else
               {
                  MessageBox.Show("Election event is invalid");
               }
            }
            catch
            {
               Cursor = Cursors.Default;
               MessageBox.Show("Election event is invalid or there is a problem with the feed");
            }
         }
      }

      private void checkBoxElectoralCollege_CheckedChanged(object sender, EventArgs e)
      {
         if (!ignoreEvents)
         {
            electoralCollege = checkBoxElectoralCollege.Checked;
         }
      }

      private void comboBoxElectoralCollegeYear_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (!ignoreEvents)
         {
            electoralCollegeYear = comboBoxElectoralCollegeYear.Text;
         }
      }

      private void checkBoxUSSenateBOP_CheckedChanged(object sender, EventArgs e)
      {
         if (!ignoreEvents)
         {
            USSenateBOP = checkBoxUSSenateBOP.Checked;
         }
      }

      private void comboBoxUSSenateYear_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (!ignoreEvents)
         {
            USSenateBOPYear = comboBoxUSSenateBOPYear.Text;
         }
      }

      private void checkBoxUSHouseBOP_CheckedChanged(object sender, EventArgs e)
      {
         if (!ignoreEvents)
         {
            USHouseBOP = checkBoxUSHouseBOP.Checked;
         }
      }

      private void comboBoxUSHouseYear_SelectedIndexChanged(object sender, EventArgs e)
      {
         if (!ignoreEvents)
         {
            USHouseBOPYear = comboBoxUSHouseBOPYear.Text;
         }
      }

      /// <summary>
      /// Reads the database location and name from the preferences at the entered address, fills
      /// the server and database boxes, and runs Test Connection.
      /// </summary>
      private void radButtonURL_Click(object sender, EventArgs e)
      {
         if (textBoxFlowURL.Text.Length == 0)
         {
            MessageBox.Show("Please enter a Flow URL");
            return;
         }

         flowURL = textBoxFlowURL.Text;

         FlowConnect fc = new FlowConnect(flowURL);
         if (fc != null)
         {
            ICollection<FlowPreferenceItem> preferences = fc.GetPreferences();

            string dbLocation = preferences.GetValue("DBLocation");
            string dbName = preferences.GetValue("DBName");

            if (dbLocation.Length > 0 && dbName.Length > 0)
            {
               // Filling the boxes raises their handlers, which copy the values into the settings.
               textBoxMysqlServer.Text = dbLocation;
               textBoxMysqlDatabase.Text = dbName;

               // PerformClick runs buttonTestDBConnect_Click with the new values.
               radButtonTestDBConnect.PerformClick();
            }
            else
            {
               MessageBox.Show("Couldn't get attributes from that url");
            }
         }
         else
         {
            MessageBox.Show("Couldn't get attributes from that url");
         }
      }

      /// <summary>
      /// Not gated by ignoreEvents. An unknown name sets hubID to null through TryGetValue, the
      /// same as Global; the next ReadElectionEvents and event creation use it.
      /// </summary>
      private void comboBoxContentGroup_SelectedIndexChanged(object sender, EventArgs e)
      {
         contentGroup = comboBoxContentGroup.Text;

         contentGroups.TryGetValue(contentGroup, out hubID);
      }

      /// <summary>
      /// Posts a form-encoded client credentials request and stores access_token. A new RestClient
      /// is built per call and the fixed oauth_ fields are sent as they stand; any exception is
      /// logged and leaves token empty.
      /// </summary>
      void GetToken()
      {
         try
         {
            var options = new RestClientOptions(URL_BASE)
            {
               MaxTimeout = -1,
            };

            var client = new RestClient(options);

            var request = new RestRequest(URL_GET_TOKEN, Method.Post);
            request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
            request.AddParameter("grant_type", "client_credentials");
            request.AddParameter("client_id", clientID);
            request.AddParameter("client_secret", clientSecret);
            request.AddParameter("oauth_consumer_key", "YOUR_OAUTH_CONSUMER_KEY");
            request.AddParameter("oauth_signature_method", "HMAC-SHA512");
            request.AddParameter("oauth_timestamp", "1697210416");
            request.AddParameter("oauth_nonce", "hTuUtW8DqBS");
            request.AddParameter("oauth_version", "1.0");
            request.AddParameter("oauth_signature", "YOUR_OAUTH_SIGNATURE");

            var response = client.Execute(request);

            JObject json = JObject.Parse(response.Content);
            // A reply without access_token leaves token null, which GetJSON sends as an empty
            // bearer value.
            token = (string)json["access_token"];
         }
         catch (Exception e)
         {
            ErrorLog.Log(ErrorLogType.Error, instanceName + ": GetToken: " + e.Message);
            token = String.Empty;
         }
      }

      /// <summary>
      /// GETs a path relative to URL_BASE with the bearer token and returns the body; an exception
      /// returns an empty string, which the callers' JObject.Parse rejects.
      /// </summary>
      string GetJSON(string url)
      {
         string result = String.Empty;
         try
         {
            var options = new RestClientOptions(URL_BASE)
            {
               MaxTimeout = -1,
            };

            var client = new RestClient(options);

            var request = new RestRequest(url, Method.Get);
            request.AddHeader("Authorization", "Bearer " + token);

            var response = client.Execute(request);

            result = response.Content;
         }
         catch
         {
         }

         return result;
      }
   }
}
