/*
 * Runs the reader's feed jobs end to end against the local HTTP server that StandIn starts and the
 * test database that AppTest empties. Each test opens a FormMain with AppTest.Settings and starts
 * a read, either by its clock or by ReadNow. It then checks the status text, the dialogs and the
 * elc_* and agent_status rows with Sql and Count. EditRaces rewrites the server's races file
 * between two reads, so the second read sees changed results.
 */
using System;
using System.IO;
using System.Windows.Forms;
using dummyReader;
using Newtonsoft.Json.Linq;
using Xunit;

namespace dummyReader.Tests
{
   /// <summary>
   /// The feed jobs, run through the stand-in results service and Flow server.
   /// </summary>
   public class FeedTests : AppTest
   {
      /// <summary>
      /// Changes the stand-in's races between two reads.
      /// </summary>
      public static void EditRaces(Action<JArray> edit)
      {
         // The file sits in StandIn.Data, which the AppTest constructor overwrites from tests/data
         // before each test, so an edit lasts only for the current test.
         string file = Path.Combine(StandIn.Data, "races.json");
         JObject data = JObject.Parse(File.ReadAllText(file));
         // The callback edits the array in place inside data, so serializing data afterwards
         // writes the edit back.
         edit((JArray)data["races"]);
         File.WriteAllText(file, data.ToString());
      }

      [Fact]
      public void TimerReadCreatesTheEvent()
      {
         // No Read Now click here: the window's own clock must start the read within the 40-second
         // wait below.
         Instance instance = Settings();
         // Newsroom is one of the two hubs the AppTest constructor inserts, and the first
         // assertion checks that the event took that hub's ID.
         instance.contentGroup = "Newsroom";
         instance.clockMinutesResolution = false;
         instance.clockInterval = 20;
         FormMain form = Open(instance);

         Until(() => Get<TextBox>(form, "textBoxStatus").Text.EndsWith("Feed read successfully."), 40);

         Assert.Equal(Sql("SELECT ID FROM sr_users_hub WHERE hub_name='Newsroom'"), Sql("SELECT hubID FROM elc_event WHERE name='General' AND date='2024-11-05'"));
         // The default events line ends in "|1", so county results are read: five top-level
         // contests plus one county child contest.
         Assert.Equal(5, Count("elc_contest WHERE parentID IS NULL"));
         Assert.Equal("Ohio - Franklin", Sql("SELECT A.name FROM elc_contest C JOIN elc_area A ON A.id=C.areaID WHERE C.parentID IS NOT NULL"));
         Assert.Equal(1, Count("elc_office WHERE name='State House-DEM'"));
         Assert.Equal("GOP", Sql("SELECT nameShort FROM elc_party WHERE name='Republican'"));
         Assert.Equal("4 10 40.12 2024-11-05 19:30:00", Sql("SELECT CONCAT_WS(' ', pollsReported, pollsTotal, votesPercent, pollsClose) FROM elc_contest WHERE datafeedID=101 AND parentID IS NULL"));
         Assert.Equal("Hale 200 1", Sql("SELECT CONCAT_WS(' ', lastName, votes, elected) FROM elc_choice C JOIN elc_candidate CAND ON CAND.ID=C.candidateID WHERE datafeedChar='101-2'"));
         Assert.Equal(60, Sql("SELECT votes FROM elc_choice WHERE datafeedChar='101-3901-1'"));
         // The heartbeat row is the only agent_status row after truncation, so a count of 1 shows
         // the success was recorded once.
         Assert.Equal(1, Count("agent_status WHERE ok=1 AND message='Feed read successfully.'"));
      }

      [Fact]
      public void LaterReadWritesOnlyWhatChanged()
      {
         FormMain form = Open(Settings());
         // The first read fills the tables, so the second read below can only update them.
         ReadNow(form);
         // Kept so the test can show that the second read adds no choice rows.
         long choices = Count("elc_choice");
         Sql("UPDATE elc_contest SET manual=1 WHERE datafeedID=202");
         EditRaces(races =>
         {
            races[1]["topline_results"]["votes"]["1"] = 350;
            races[1]["topline_results"]["precincts"]["reporting"] = 9;
            // Replacing the whole votes object lowers candidate 11 from its earlier count to 100
            // and sets 12 to 300; the assertions read races[2] as contest 201.
            races[2]["topline_results"]["votes"] = new JObject(new JProperty("11", 100), new JProperty("12", 300));
            // Calling candidate 12 is what the later "300 1" check reads back as elected.
            races[2]["topline_results"]["called_candidates"] = new JArray(12);
            races[3]["topline_results"]["votes"]["14"] = 999;
         });
         // Set on the control after the first read, so only the second read runs with
         // update-only-if-greater.
         Get<CheckBox>(form, "checkBoxUpdateOnlyIfGreater").Checked = true;

         Assert.EndsWith("Feed read successfully.", ReadNow(form));

         // The second read reuses the event rather than adding another one.
         Assert.Equal(1, Count("elc_event"));
         Assert.Equal(choices, Count("elc_choice"));
         Assert.Equal(9, Sql("SELECT pollsReported FROM elc_contest WHERE datafeedID=102"));
         Assert.Equal(350, Sql("SELECT votes FROM elc_choice WHERE datafeedChar='102-1'"));
         Assert.Equal("300 1", Sql("SELECT CONCAT_WS(' ', votes, elected) FROM elc_choice WHERE datafeedChar='201-12'"));
         // update-only-if-greater keeps a lowered count, and the manual contest is left alone.
         Assert.Equal(250, Sql("SELECT votes FROM elc_choice WHERE datafeedChar='201-11'"));
         Assert.Equal(340, Sql("SELECT votes FROM elc_choice WHERE datafeedChar='202-14'"));
      }

      [Fact]
      public void WrongSecretIsReportedNotThrown()
      {
         Instance instance = Settings();
         // The client ID stays valid; only the secret is wrong, so the failure comes from the feed
         // and not from settings validation.
         instance.clientSecret = "wrong";
         FormMain form = Open(instance);

         // The message begins with the event's name, General, and it is also the heartbeat text
         // checked next.
         Assert.EndsWith("General: Election data not available yet or API Token is incorrect or not set", ReadNow(form));
         Assert.Equal(1, Count("agent_status WHERE ok=0 AND message LIKE 'General: Election data not available%'"));
         // The failed read writes no event.
         Assert.Equal(0, Count("elc_event"));
      }

      [Fact]
      public void ReadWithoutTheDatabaseFails()
      {
         FormMain form = Open(Settings());
         // The port is changed on the control after Open, so the read takes its connection
         // settings from the window; nothing on port 1 answers as MySQL.
         Get<NumericUpDown>(form, "numericUpDownMySQLPort").Value = 1;

         Assert.EndsWith("Could not connect to database.", ReadNow(form));
         Assert.Equal(1, Count("agent_status WHERE ok=0 AND message='Could not connect to database.'"));
      }

      [Fact]
      public void DelegateCountForItsYear()
      {
         // The parties exist before the delegate event, as in a database that other events filled.
         Sql("INSERT INTO elc_party (name, nameShort) VALUES ('Democratic', 'DEM'), ('Republican', 'GOP')");
         // An empty events grid leaves the delegate count as the only job of the read.
         Instance instance = Settings(String.Empty);
         instance.delegateCount = true;
         FormMain form = Open(instance);

         Assert.EndsWith("Feed read successfully.", ReadNow(form));
         // The delegate event is dated the first of January of the chosen year, here the default
         // 2024.
         Assert.Equal("2024-01-01", Sql("SELECT CAST(date AS CHAR) FROM elc_event WHERE name='Delegate Count 2024'"));
         Assert.Equal("50 200", Sql("SELECT CONCAT_WS(' ', pollsReported, pollsTotal) FROM elc_contest WHERE datafeedChar='1'"));
         Assert.Equal("Ohio", Sql("SELECT A.name FROM elc_contest C JOIN elc_area A ON A.id=C.areaID WHERE datafeedChar='2-39'"));
         Assert.Equal(3, Sql("SELECT votes FROM elc_choice WHERE datafeedChar='2-39-2'"));
         Assert.Equal("Ray 1 Republican", Sql("SELECT CONCAT_WS(' ', lastName, votes, P.name) FROM elc_choice C JOIN elc_candidate CAND ON CAND.ID=C.candidateID JOIN elc_party P ON P.id=CAND.partyID WHERE datafeedChar='2-3'"));

         // A new candidate and a new state in one read, and Ohio gains the third-party candidate.
         string file = Path.Combine(StandIn.Data, "delegates_2024.json");
         JObject data = JObject.Parse(File.ReadAllText(file));
         ((JArray)data["candidates"]).Add(JObject.Parse("{'cand_id': 4, 'party_id': 2, 'party_name': 'Republican', 'first_name': '', 'last_name': 'Cole', 'incumbent': false}"));
         data["delegates"][1]["national"]["4"] = 2;
         data["delegates"][1]["states"][0]["candidates"]["3"] = 1;
         ((JArray)data["delegates"][1]["states"]).Add(JObject.Parse("{'state_name': 'Texas', 'state': 'TX', 'state_fips': '48', 'total': 5, 'candidates': {'2': 4, '4': 1}}"));
         File.WriteAllText(file, data.ToString());
         Assert.EndsWith("Feed read successfully.", ReadNow(form));
         // Trace: the new state has state_fips 48 and gives candidate 2 a count of 4, which is
         // stored under '2-48-2'.
         Assert.Equal(4, Sql("SELECT votes FROM elc_choice WHERE datafeedChar='2-48-2'"));
         // states[0] is the state stored under fips 39, so its new candidate 3 with 1 delegate
         // becomes '2-39-3'.
         Assert.Equal(1, Sql("SELECT votes FROM elc_choice WHERE datafeedChar='2-39-3'"));

         // A response without its candidates is a failure, not a successful read.
         File.WriteAllText(file, "{\"delegates\": []}");
         // Without a candidates array the read fails, and the exception message ends the status.
         Assert.EndsWith("Object reference not set to an instance of an object", ReadNow(form));

         Get<ComboBox>(form, "comboBoxDelegateYear").Text = "2020";
         // The year is taken from the combo text, and a year with no data gives the not-available
         // message.
         Assert.EndsWith("Delegate Count: Election data not available yet or API Token is incorrect or not set", ReadNow(form));
      }

      [Fact]
      public void AuditAddsTheCandidateTheFeedGained()
      {
         FormMain form = Open(Settings());
         // The first read fills the tables, so the audit must find a candidate that the feed
         // gained after it.
         ReadNow(form);
         // Candidate 15 is added to races[2], the race read as contest 201, with party Green.
         EditRaces(races => ((JArray)races[2]["candidates"]).Add(JObject.Parse("{'cand_id': 15, 'party_id': 3, 'party_name': 'Green', 'first_name': 'Lou', 'last_name': 'Lee', 'incumbent': false}")));

         Click(form, "radButtonPlayPause");
         Assert.Equal(new[] { "This make take a few seconds", "Audit completed successfully" }, Dialogs(() => Click(form, "buttonAuditEvents")));

         // A new Green party row gets its short name GRN from Globals.dictParties.
         Assert.Equal("Lee GRN", Sql("SELECT CONCAT_WS(' ', lastName, nameShort) FROM elc_choice C JOIN elc_candidate CAND ON CAND.ID=C.candidateID JOIN elc_party P ON P.id=CAND.partyID WHERE datafeedChar='201-15'"));

         Get<NumericUpDown>(form, "numericUpDownMySQLPort").Value = 1;
         // Both dialogs still appear; the second one reports the connection failure instead of
         // success.
         Assert.Equal(new[] { "This make take a few seconds", "Could not connect to database." }, Dialogs(() => Click(form, "buttonAuditEvents")));
      }

      [Fact]
      public void TestButtons()
      {
         FormMain form = Open(Settings());
         DateTimePicker date = Get<DateTimePicker>(form, "dateTimePickerEvent");

         // buttonTestEvent checks the date picker's date.
         date.Value = new DateTime(2024, 11, 5);
         Assert.Equal(new[] { "Election event is fine" }, Dialogs(() => Click(form, "buttonTestEvent")));
         date.Value = new DateTime(2019, 1, 1);
         Assert.Equal(new[] { "Election event is invalid" }, Dialogs(() => Click(form, "buttonTestEvent")));

         Get<CheckBox>(form, "checkBoxIncludeHistory").Checked = true;
         ComboBox available = Get<ComboBox>(form, "comboBoxAvailableElections");
         // The combo text uses the "date  name" form, with two spaces, the same form as the keys
         // of Globals.dictAvailableElections2.
         available.Text = "2024-11-05  2024 Presidential Election";
         Assert.Equal(new[] { "Election event is fine" }, Dialogs(() => Click(form, "buttonTestEvent2")));
         available.Text = "2026-11-03  2026 General Election";
         Assert.Equal(new[] { "Election event is invalid" }, Dialogs(() => Click(form, "buttonTestEvent2")));

         Get<TextBox>(form, "textBoxClientSecret").Text = "wrong";
         // With a bad secret the same date gives a different message from the invalid-date case,
         // so a feed failure can be told apart.
         Assert.Equal(new[] { "Election event is invalid or there is a problem with the feed" }, Dialogs(() => Click(form, "buttonTestEvent")));
      }

      [Fact]
      public void FlowURLFillsTheDatabase()
      {
         FormMain form = Open(Settings());
         TextBox url = Get<TextBox>(form, "textBoxFlowURL");
         // Set to a wrong name first, so the later check shows the database name came from the
         // Flow server's preferences.
         Get<TextBox>(form, "textBoxMysqlDatabase").Text = "elsewhere";

         url.Text = "127.0.0.1:" + StandIn.Port + "/flow";
         Assert.Equal(new[] { "Successful connection to database." }, Dialogs(() => Click(form, "radButtonURL")));
         Assert.Equal(Database, form.GetInstance().DatabaseName);

         url.Text = String.Empty;
         Assert.Equal(new[] { "Please enter a Flow URL" }, Dialogs(() => Click(form, "radButtonURL")));
         url.Text = "127.0.0.1:1/flow";
         // Nothing answers on port 1; FlowConnect logs the error and returns an empty collection,
         // which brings up this message.
         Assert.Equal(new[] { "Couldn't get attributes from that url" }, Dialogs(() => Click(form, "radButtonURL")));
      }
   }
}
