// Stand-in for the ReaderUtils library that the readers share, which no registry serves: the
// heartbeat (AgentStatus), the source rows (SourceTracking) and the Flow server's preferences
// (FlowConnect). Their tables are in stubs/schema.sql.
using System;
using System.Collections.Generic;
using System.Net;
using BLSoft;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;

namespace ReaderUtils
{
   /// <summary>
   /// Writes a module's state into its own row of agent_status.
   /// </summary>
   public class AgentStatus
   {
      readonly string connectionString;

      public string ModuleName = String.Empty;

      public AgentStatus(string server, int port, string database, string userid, string password)
      {
         connectionString = String.Format("data source={0};user id={1};password={2};database={3};port={4}", server, userid, password, database, port);
      }

      public void HeartBeat(bool ok, string message, int minutes)
      {
         Write("INSERT INTO agent_status (module, ok, message, minutes, updated) VALUES (@module, @ok, @message, @minutes, NOW()) ON DUPLICATE KEY UPDATE ok=@ok, message=@message, minutes=@minutes, updated=NOW()", ok, message, minutes);
      }

      /// <summary>
      /// Keeps the minutes of the last heartbeat that gave them.
      /// </summary>
      public void HeartBeat(bool ok, string message)
      {
         Write("INSERT INTO agent_status (module, ok, message, updated) VALUES (@module, @ok, @message, NOW()) ON DUPLICATE KEY UPDATE ok=@ok, message=@message, updated=NOW()", ok, message, 0);
      }

      void Write(string sql, bool ok, string message, int minutes)
      {
         try
         {
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            {
               connection.Open();
               MySqlCommand command = new MySqlCommand(sql, connection);
               command.Parameters.AddWithValue("@module", ModuleName);
               command.Parameters.AddWithValue("@ok", ok);
               command.Parameters.AddWithValue("@message", message);
               command.Parameters.AddWithValue("@minutes", minutes);
               command.ExecuteNonQuery();
            }
         }
         catch (Exception e)
         {
            ErrorLog.Log(ErrorLogType.Error, String.Format("{0}: HeartBeat: {1}", ModuleName, e.Message));
         }
      }
   }

   /// <summary>
   /// Finds or adds the row of a data source in data_source.
   /// </summary>
   public class SourceTracking
   {
      public enum SourceType
      {
         Website
      }

      readonly MySqlConnection connection;
      readonly string table;

      /// <summary>
      /// An empty database means the connection's own.
      /// </summary>
      public SourceTracking(MySqlConnection connection, string database)
      {
         this.connection = connection;
         table = (database.Length > 0 ? database + ".data_source" : "data_source");
      }

      public int GetSourceId(string name, string shortName, SourceType type, string url, string description)
      {
         MySqlCommand command = new MySqlCommand(String.Format("SELECT id FROM {0} WHERE name=@name", table), connection);
         command.Parameters.AddWithValue("@name", name);
         object id = command.ExecuteScalar();
         if (id != null)
         {
            return Convert.ToInt32(id);
         }

         command.CommandText = String.Format("INSERT INTO {0} (name, shortName, type, url, description) VALUES (@name, @shortName, @type, @url, @description)", table);
         command.Parameters.AddWithValue("@shortName", shortName);
         command.Parameters.AddWithValue("@type", type.ToString());
         command.Parameters.AddWithValue("@url", url);
         command.Parameters.AddWithValue("@description", description);
         command.ExecuteNonQuery();
         return (int)command.LastInsertedId;
      }
   }

   public class FlowPreferenceItem
   {
      public string name = String.Empty;
      public string value = String.Empty;
   }

   /// <summary>
   /// Reads the preferences of a Flow server.
   /// </summary>
   public class FlowConnect
   {
      readonly string url;

      public FlowConnect(string url)
      {
         this.url = (url.Contains("://") ? url : "http://" + url).TrimEnd('/');
      }

      /// <summary>
      /// An unreachable server gives an empty collection.
      /// </summary>
      public ICollection<FlowPreferenceItem> GetPreferences()
      {
         try
         {
            using (WebClient client = new WebClient())
            {
               return JsonConvert.DeserializeObject<List<FlowPreferenceItem>>(client.DownloadString(url + "/preferences"));
            }
         }
         catch (Exception e)
         {
            ErrorLog.Log(ErrorLogType.Error, String.Format("FlowConnect {0}: {1}", url, e.Message));
            return new List<FlowPreferenceItem>();
         }
      }
   }

   public static class FlowPreferences
   {
      /// <summary>
      /// The value of the named preference, or an empty string when there is none.
      /// </summary>
      public static string GetValue(this ICollection<FlowPreferenceItem> preferences, string name)
      {
         foreach (FlowPreferenceItem item in preferences)
         {
            if (item.name == name)
            {
               return item.value ?? String.Empty;
            }
         }
         return String.Empty;
      }
   }
}
