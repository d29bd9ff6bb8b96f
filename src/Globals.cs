using System;
using System.Collections.Generic;
using System.IO;

namespace dummyReader
{
   /// <summary>
   /// State shared by every instance window.
   /// </summary>
   public static class Globals
   {
      /// <summary>
      /// Set while the whole program exits, so that closing a window does not delete its instance.
      /// </summary>
      public static bool exit = false;

      /// <summary>
      /// Party name to the short name a new elc_party row gets.
      /// </summary>
      public static Dictionary<string, string> dictParties = new Dictionary<string, string>()
      {
         { "Democratic", "DEM" },
         { "Republican", "GOP" },
         { "Libertarian", "LIB" },
         { "Green", "GRN" },
         { "Independent", "IND" }
      };

      /// <summary>
      /// The keys of the available elections, in file order.
      /// </summary>
      public static List<string> availableElections = new List<string>();
      public static Dictionary<string, DDHQFeed> dictAvailableElections = new Dictionary<string, DDHQFeed>();

      /// <summary>
      /// The same elections by the text the Add Event combo shows, "date  name".
      /// </summary>
      public static Dictionary<string, DDHQFeed> dictAvailableElections2 = new Dictionary<string, DDHQFeed>();

      /// <summary>
      /// Reads AvailableElections.txt beside the program: one election a line, "date|name|params".
      /// </summary>
      public static void ReadAvailableElections()
      {
         availableElections.Clear();
         dictAvailableElections.Clear();
         dictAvailableElections2.Clear();

         foreach (string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AvailableElections.txt")))
         {
            string[] fields = line.Split('|');
            if (fields.Length == 3)
            {
               DDHQFeed feed = new DDHQFeed();
               feed.date = fields[0];
               feed.name = fields[1];
               feed.param = fields[2];

               string key = String.Format("{0}|{1}", feed.date, feed.name);
               if (!dictAvailableElections.ContainsKey(key))
               {
                  availableElections.Add(key);
                  dictAvailableElections.Add(key, feed);
                  dictAvailableElections2[String.Format("{0}  {1}", feed.date, feed.name)] = feed;
               }
            }
         }
      }
   }
}
