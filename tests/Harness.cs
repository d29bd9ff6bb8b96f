/*
 * Provides the shared test scaffolding. StandIn is an xUnit collection fixture: it starts
 * stubs/server.py once for all tests on a free loopback port and a temporary data folder, and it
 * exports DDHQ_URL_BASE before any window opens. AppTest then resets that data and the test
 * database before every test, and it closes every window it opened when the test ends. Tests act
 * on windows through Open, Click, Dialogs and ReadNow, and these helpers use reflection to reach
 * private fields and OnClick. Until pumps the message loop so that background workers finish on
 * the test thread. Tests run one at a time because they share the server, its files and the
 * database.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using dummyReader;
using MySql.Data.MySqlClient;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dummyReader.Tests
{
   [CollectionDefinition("app")]
   public class AppCollection : ICollectionFixture<StandIn>
   {
   }

   /// <summary>
   /// Starts stubs/server.py on a copy of tests/data and points the program at it.
   /// </summary>
   public class StandIn : IDisposable
   {
      public static string Data;
      public static int Port;
      readonly Process server;

      public StandIn()
      {
         string root = AppDomain.CurrentDomain.BaseDirectory;
         // Walks up from the output folder until it finds the folder holding stubs/server.py.
         while (!File.Exists(Path.Combine(root, "stubs", "server.py")))
         {
            root = Path.GetDirectoryName(root.TrimEnd('/'));
         }
         Data = Path.Combine(Path.GetTempPath(), "dummyreader-" + Guid.NewGuid().ToString("N"));
         Directory.CreateDirectory(Data);
         // Binding to port 0 makes the system pick a free port, which is read and then released
         // for the server to take.
         TcpListener listener = new TcpListener(System.Net.IPAddress.Loopback, 0);
         listener.Start();
         Port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
         listener.Stop();
         server = Process.Start(new ProcessStartInfo("python3", String.Format("\"{0}\" {1} \"{2}\"", Path.Combine(root, "stubs", "server.py"), Port, Data)) { UseShellExecute = false });
         // Set in this process's environment before any FormMain is created.
         Environment.SetEnvironmentVariable("DDHQ_URL_BASE", "http://127.0.0.1:" + Port);
         // Waits until the server accepts connections, checking up to 100 times at 100 ms, about
         // ten seconds in all.
         for (int i = 0; i < 100; i++)
         {
            try
            {
               new TcpClient("127.0.0.1", Port).Close();
               break;
            }
            catch (SocketException)
            {
               Thread.Sleep(100);
            }
         }
      }

      public void Dispose()
      {
         server.Kill();
         Directory.Delete(Data, true);
      }
   }

   /// <summary>
   /// Each test starts on fresh data and an empty database with two content groups, on a thread
   /// whose posted work (the workers' completions) Application.DoEvents runs.
   /// </summary>
   [Collection("app")]
   public abstract class AppTest : IDisposable
   {
      public const string Database = "dummyreader_test";
      protected readonly List<Form> forms = new List<Form>();

      protected AppTest()
      {
         // BackgroundWorker completions are posted to this context, so the Application.DoEvents
         // calls in Until run them on the test thread.
         SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
         foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data")))
         {
            // Overwrites the previous test's edited files, so each test starts from the unedited
            // data.
            File.Copy(file, Path.Combine(StandIn.Data, Path.GetFileName(file)), true);
         }
         foreach (string table in new[] { "elc_type", "elc_event", "elc_contest", "elc_choice", "elc_candidate", "elc_party", "elc_area", "elc_office", "sr_users_hub", "agent_status", "data_source" })
         {
            Sql("TRUNCATE TABLE " + table);
         }
         // Truncation restarts the IDs, so Newsroom and Sports get the first two hub IDs in each
         // test.
         Sql("INSERT INTO sr_users_hub (hub_name) VALUES ('Newsroom'), ('Sports')");
      }

      public void Dispose()
      {
         // Kept true while the windows close, the same flag Program.Exit sets, then reset to false
         // for the next test.
         Globals.exit = true;
         foreach (Form form in forms)
         {
            form.Close();
            form.Dispose();
         }
         Globals.exit = false;
      }

      public static object Sql(string sql)
      {
         using (MySqlConnection connection = new MySqlConnection(String.Format("server=localhost;user id=Updater;password=YOUR_DB_PASSWORD;database={0}", Database)))
         {
            connection.Open();
            // ExecuteScalar returns only the first column of the first row, or null when there is
            // none.
            return new MySqlCommand(sql, connection).ExecuteScalar();
         }
      }

      public static long Count(string sql)
      {
         // The argument is a table name with an optional WHERE clause, for example "elc_event
         // WHERE name='General'".
         return Convert.ToInt64(Sql("SELECT COUNT(*) FROM " + sql));
      }

      /// <summary>
      /// Settings on the test database and the stand-in, as a user would have saved them.
      /// </summary>
      public static Instance Settings(string electionEvents = "2024-11-05|General||1\n")
      {
         // The default events line "2024-11-05|General||1" has empty params and "|1" for county
         // results.
         Instance instance = new Instance();
         instance.name = "Test";
         instance.DatabaseName = Database;
         instance.clientID = "demo-client";
         instance.clientSecret = "demo-secret";
         instance.electionEvents = electionEvents;
         instance.enabled = true;
         return instance;
      }

      /// <summary>
      /// Opens a window as Program does and waits for its first database check.
      /// </summary>
      protected FormMain Open(Instance instance)
      {
         // Program.Start reads the elections before any window opens, so this helper does the
         // same.
         Globals.ReadAvailableElections();
         FormMain form = new FormMain();
         forms.Add(form);
         // Settings is applied before Show, in the same order Program.Open uses.
         form.Settings(instance);
         form.Show();
         // bgWorkerLoading is private, so it is read through Field.
         Until(() => !Field<System.ComponentModel.BackgroundWorker>(form, "bgWorkerLoading").IsBusy);
         return form;
      }

      public static void Until(Func<bool> done, int seconds = 30)
      {
         Stopwatch watch = Stopwatch.StartNew();
         // done is checked before each wait, so a condition that is already true returns at once.
         while (!done())
         {
            Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out");
            Application.DoEvents();
            Thread.Sleep(20);
         }
      }

      public static T Get<T>(Form form, string name) where T : Control
      {
         // The search covers nested controls; a missing name throws when [0] is indexed.
         return (T)form.Controls.Find(name, true)[0];
      }

      public static T Field<T>(object form, string name)
      {
         return (T)typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
      }

      /// <summary>
      /// Shows the page of the control, as a user does before clicking it, and clicks it.
      /// </summary>
      public static void Click(Form form, string name)
      {
         Control control = form.Controls.Find(name, true)[0];
         for (Control parent = control; parent != null; parent = parent.Parent)
         {
            // Selecting each enclosing tab page in turn makes the control's page visible, even
            // inside nested tab controls.
            if (parent is TabPage)
            {
               ((TabControl)parent.Parent).SelectedTab = (TabPage)parent;
            }
         }
         // The protected OnClick is invoked directly, so the Click handlers run synchronously
         // inside this call.
         typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
      }

      /// <summary>
      /// Runs an action, answering each message box it shows with the given result, and returns
      /// their texts.
      /// </summary>
      public static List<string> Dialogs(Action action, DialogResult answer = DialogResult.OK)
      {
         List<string> texts = new List<string>();
         // A Windows Forms timer ticks on this thread, even inside the modal loop of a message box
         // that action opens.
         System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
         timer.Interval = 50;
         timer.Tick += (sender, e) =>
         {
            foreach (Form open in OpenForms())
            {
               // A form is taken as a message box only if it has a private msgbox_text field and
               // is visible.
               FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
               if (text != null && open.Visible)
               {
                  texts.Add((string)text.GetValue(open));
                  // Setting DialogResult closes the modal box, so action can go on to show the
                  // next box.
                  open.DialogResult = answer;
               }
            }
         };
         timer.Start();
         // Texts are gathered in the order the boxes appear; an action that shows no box gives an
         // empty list.
         action();
         timer.Stop();
         timer.Dispose();
         return texts;
      }

      static List<Form> OpenForms()
      {
         List<Form> list = new List<Form>();
         // Copied into a list because closing a box during the tick changes Application.OpenForms.
         foreach (Form form in Application.OpenForms)
         {
            list.Add(form);
         }
         return list;
      }

      /// <summary>
      /// Clicks Read Now and waits for the read to end; returns the status it leaves.
      /// </summary>
      public static string ReadNow(FormMain form)
      {
         Assert.True(Get<Button>(form, "radButtonReadNow").Enabled);
         Click(form, "radButtonReadNow");
         // Play/Pause being enabled again is taken as the end of the read.
         Until(() => Get<Button>(form, "radButtonPlayPause").Enabled);
         return Get<TextBox>(form, "textBoxStatus").Text;
      }
   }
}
