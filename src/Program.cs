using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace dummyReader
{
   static class Program
   {
      static readonly string instancesFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Instances.xml");

      /// <summary>
      /// The open instance windows.
      /// </summary>
      internal static List<FormMain> forms = new List<FormMain>();
      internal static NotifyIcon notifyIcon;

      [STAThread]
      static void Main()
      {
         Application.EnableVisualStyles();
         Application.SetCompatibleTextRenderingDefault(false);
         Start();
         Application.Run();
      }

      /// <summary>
      /// Opens a window for each saved instance, or one with the defaults when none is saved, and
      /// the tray icon.
      /// </summary>
      internal static void Start()
      {
         Globals.ReadAvailableElections();

         List<Instance> instances = new List<Instance>();
         if (File.Exists(instancesFile))
         {
            using (StreamReader reader = new StreamReader(instancesFile))
            {
               instances = (List<Instance>)new XmlSerializer(typeof(List<Instance>)).Deserialize(reader);
            }
         }
         if (instances.Count == 0)
         {
            Open(null);
         }
         foreach (Instance instance in instances)
         {
            Open(instance);
         }

         notifyIcon = new NotifyIcon();
         notifyIcon.Icon = SystemIcons.Application;
         notifyIcon.Text = "dummyReader";
         notifyIcon.ContextMenuStrip = new ContextMenuStrip();
         notifyIcon.ContextMenuStrip.Items.Add("New Instance", null, (sender, e) => Open(null));
         notifyIcon.ContextMenuStrip.Items.Add("Exit", null, Exit);
         notifyIcon.Visible = true;
      }

      static void Open(Instance instance)
      {
         FormMain form = new FormMain();
         // Settings must come before Show, whose Load copies them into the controls.
         if (instance != null)
         {
            form.Settings(instance);
         }
         form.FormClosed += Form_FormClosed;
         forms.Add(form);
         form.Show();
      }

      /// <summary>
      /// A window closed while not exiting is a deleted instance: the others are saved without it.
      /// </summary>
      static void Form_FormClosed(object sender, FormClosedEventArgs e)
      {
         forms.Remove((FormMain)sender);
         if (!Globals.exit)
         {
            Save();
            if (forms.Count == 0)
            {
               notifyIcon.Visible = false;
               Application.Exit();
            }
         }
      }

      static void Save()
      {
         List<Instance> instances = new List<Instance>();
         foreach (FormMain form in forms)
         {
            instances.Add(form.GetInstance());
         }
         using (StreamWriter writer = new StreamWriter(instancesFile))
         {
            new XmlSerializer(typeof(List<Instance>)).Serialize(writer, instances);
         }
      }

      static void Exit(object sender, EventArgs e)
      {
         Globals.exit = true;
         Save();
         // Under Mono Application.Exit raises FormClosing but not FormClosed, whose heartbeat
         // tells that the application closed, so each window is closed first.
         foreach (FormMain form in forms.ToArray())
         {
            form.Close();
         }
         notifyIcon.Visible = false;
         Application.Exit();
      }
   }
}
