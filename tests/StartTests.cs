/*
 * Tests starting the app and setting up one window: instances saved to Instances.xml, settings
 * carried through the form, the database connection and schema flags, the election events grid and
 * the interval control. SavedInstancesOpenAndSaveBack runs the whole path through Program.Start,
 * the tray Exit item and the saved file. The other tests open a single FormMain from an Instance
 * and read its controls and private fields by name. Several tests also check rows in the test
 * database through Sql.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using dummyReader;
using Telerik.WinControls.UI;
using Xunit;

namespace dummyReader.Tests
{
   /// <summary>
   /// The jobs of the build and start: instances, settings, the database, the events grid and
   /// the interval.
   /// </summary>
   public class StartTests : AppTest
   {
      [Fact]
      public void SavedInstancesOpenAndSaveBack()
      {
         // The file is written beside the running assembly, where the test expects Program.Start
         // to find it.
         string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Instances.xml");
         XmlSerializer serializer = new XmlSerializer(typeof(List<Instance>));
         Instance first = Settings();
         first.name = "First";
         Instance second = Settings();
         second.name = "Second";
         using (StreamWriter writer = new StreamWriter(file))
         {
            serializer.Serialize(writer, new List<Instance>() { first, second });
         }

         Program.Start();
         forms.AddRange(Program.forms);
         Assert.Equal(new[] { "First", "Second" }, Program.forms.ConvertAll(form => form.Text));
         // Wait until every window's loading worker is idle, so the closing below does not run
         // while a window is still loading.
         Until(() => Program.forms.TrueForAll(form => !Field<System.ComponentModel.BackgroundWorker>(form, "bgWorkerLoading").IsBusy));

         // Closing a window, confirmed, deletes its instance; Exit saves the others and closes
         // them, which tells the heartbeat.
         Assert.Equal(new[] { "Are you sure you want to delete this instance?" }, Dialogs(() => Program.forms[1].Close(), DialogResult.Yes));
         Click(Program.forms[0], "radButtonPlayPause");
         // Item 1 of the tray menu is Exit; disposing the icon afterwards removes it from the
         // tray.
         Program.notifyIcon.ContextMenuStrip.Items[1].PerformClick();
         Program.notifyIcon.Dispose();
         // The heartbeat row with ok=0 is the one Exit is expected to write.
         Assert.Equal("Application Closed", Sql("SELECT message FROM agent_status WHERE module='Elections' AND ok=0"));

         List<Instance> saved;
         using (StreamReader reader = new StreamReader(file))
         {
            saved = (List<Instance>)serializer.Deserialize(reader);
         }
         // Delete the file so the instances do not carry over into later tests.
         File.Delete(file);
         Assert.Equal("First", saved[0].name);
         Assert.Single(saved);
         // Each event is one line of '|' separated fields ending in a newline; this is the line
         // Settings() gives by default.
         Assert.Equal("2024-11-05|General||1\n", saved[0].electionEvents);
      }

      [Fact]
      public void SettingsRoundTrip()
      {
         // The second event has only three fields and still becomes a grid row, giving two rows.
         Instance instance = Settings("2024-11-05|General|office=Senate|1\n2024-03-05|Primary|party=DEM\n");
         instance.clockMinutesResolution = false;
         instance.clockInterval = 45;
         instance.contentGroup = "Sports";
         instance.flowURL = "flow.example/chameleon";
         instance.updateOnlyIfGreater = true;
         instance.delegateCount = true;
         instance.delegateCountYear = "2028";
         instance.USHouseBOP = true;
         instance.USHouseBOPYear = "2022";
         FormMain form = Open(instance);

         Assert.Equal(2, Get<DataGridView>(form, "gridDatafeed").Rows.Count);
         Assert.Equal("Sports", Get<ComboBox>(form, "comboBoxContentGroup").Text);
         Instance saved = form.GetInstance();
         // Compare every public field through reflection, so any Instance field the form does not
         // carry back to GetInstance fails here.
         foreach (System.Reflection.FieldInfo field in typeof(Instance).GetFields())
         {
            Assert.Equal(field.GetValue(instance), field.GetValue(saved));
         }
      }

      [Fact]
      public void DatabaseConnection()
      {
         FormMain form = Open(Settings());

         Assert.True(Get<RadButton>(form, "radButtonReadNow").Enabled);
         // The content groups in the combo box come from the database.
         Assert.Equal(new object[] { "Global", "Newsroom", "Sports" }, Get<ComboBox>(form, "comboBoxContentGroup").Items.Cast<object>().ToArray());
         Assert.Equal("DDHQ", Sql("SELECT name FROM data_source"));
         Assert.Equal("Datafeed Active", Sql("SELECT message FROM agent_status WHERE module='Elections' AND ok=1 AND minutes=5"));
         // Both flags are true when elc_contest has its manual and parentID columns; the next test
         // drops them.
         Assert.True(Field<bool>(form, "manualFlag") && Field<bool>(form, "countyResultsFlag"));

         // A content group chosen is the hub the events go to.
         Get<ComboBox>(form, "comboBoxContentGroup").Text = "Sports";
         Assert.Equal(Convert.ToInt32(Sql("SELECT ID FROM sr_users_hub WHERE hub_name='Sports'")), Field<int?>(form, "hubID"));
      }

      [Fact]
      public void SchemaWithoutManualAndParentColumns()
      {
         // Drop the columns the form checks for; the finally block adds them back so later tests
         // see the usual schema.
         Sql("ALTER TABLE elc_contest DROP COLUMN manual, DROP COLUMN parentID");
         try
         {
            FormMain form = Open(Settings());
            Assert.False(Field<bool>(form, "manualFlag") || Field<bool>(form, "countyResultsFlag"));
         }
         finally
         {
            Sql("ALTER TABLE elc_contest ADD COLUMN manual TINYINT(1) NOT NULL DEFAULT 0, ADD COLUMN parentID INT NULL");
         }
      }

      [Fact]
      public void RefusedConnectionKeepsTheSavedPort()
      {
         Instance instance = Settings();
         // Nothing is expected to accept a connection on port 1, so the connection fails and Read
         // Now stays disabled.
         instance.MySQLPort = 1;
         FormMain form = Open(instance);
         Assert.False(Get<RadButton>(form, "radButtonReadNow").Enabled);

         Assert.Equal(new[] { "Could not connect to database." }, Dialogs(() => Click(form, "radButtonTestDBConnect")));
         // The failed test keeps the saved port instead of clearing it.
         Assert.Equal(1, form.GetInstance().MySQLPort);
         Assert.False(Get<RadButton>(form, "radButtonReadNow").Enabled);
      }

      [Fact]
      public void AddingAndDeletingEvents()
      {
         FormMain form = Open(Settings(String.Empty));
         DataGridView grid = Get<DataGridView>(form, "gridDatafeed");
         CheckBox history = Get<CheckBox>(form, "checkBoxIncludeHistory");
         ComboBox available = Get<ComboBox>(form, "comboBoxAvailableElections");

         // Without history only upcoming elections are offered.
         Assert.All(available.Items.Cast<object>(), item => Assert.True(String.Compare((string)item, DateTime.Now.ToString("yyyy-MM-dd")) >= 0));
         history.Checked = true;
         // The date and the election name are separated by two spaces.
         available.Text = "2024-11-05  2024 Presidential Election";
         Get<CheckBox>(form, "checkBoxAddCountyLevel").Checked = true;
         Click(form, "buttonAddElection");
         // Adding the same election a second time is refused.
         Assert.Equal(new[] { "That event has already been added." }, Dialogs(() => Click(form, "buttonAddElection")));

         // The spaces are trimmed when the event is saved: the saved line below reads Custom.
         Get<TextBox>(form, "textBoxEventName").Text = " Custom ";
         Get<DateTimePicker>(form, "dateTimePickerEvent").Value = new DateTime(2026, 11, 3);
         Get<TextBox>(form, "textBoxEventParams").Text = "state=OH";
         Assert.Equal(new[] { "Election event has been added" }, Dialogs(() => Click(form, "buttonAddEvent")));
         // After an event is added the name box is empty, so a second click asks for a name.
         Assert.Equal(new[] { "Please enter a name for the election event" }, Dialogs(() => Click(form, "buttonAddEvent")));
         Get<TextBox>(form, "textBoxEventName").Text = "Custom";
         Assert.Equal(new[] { "Please enter a unique election event name" }, Dialogs(() => Click(form, "buttonAddEvent")));
         // The county level box adds a fourth field, 1, to the election line; the custom event has
         // only three.
         Assert.Equal("2024-11-05|2024 Presidential Election|office=President|1\n2026-11-03|Custom|state=OH\n", form.GetInstance().electionEvents);

         // Selecting row 0 and clicking delete removes the first event line.
         grid.CurrentCell = grid[0, 0];
         Click(form, "pictureBoxDelete");
         Assert.Equal("2026-11-03|Custom|state=OH\n", form.GetInstance().electionEvents);
      }

      [Fact]
      public void IntervalSwitchesBetweenMinutesAndSeconds()
      {
         Instance instance = Settings();
         instance.clockInterval = 2;
         FormMain form = Open(instance);
         NumericUpDown interval = Get<NumericUpDown>(form, "numericUpDownDatafeedInterval");

         Get<RadRadioButton>(form, "radRadioButtonSeconds").IsChecked = true;
         // Switching to seconds converts 2 minutes to 120 and raises the minimum to 20 seconds.
         Assert.Equal(120, interval.Value);
         Assert.Equal(20, interval.Minimum);
         Assert.Equal("2:00", Get<TextBox>(form, "textBoxClock").Text);

         interval.Value = 90;
         Get<RadRadioButton>(form, "radRadioButtonMinutes").IsChecked = true;
         // Switching back to minutes gives 90 seconds, 1.5 minutes, as 2, with a minimum of 1.
         Assert.Equal(2, interval.Value);
         Assert.Equal(1, interval.Minimum);
         Assert.True(form.GetInstance().clockMinutesResolution);
      }
   }
}
