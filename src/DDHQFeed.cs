using System;
using System.Globalization;

namespace dummyReader
{
   /// <summary>
   /// One election event to read: its date as the grid holds it (yyyy-MM-dd), its name, the extra
   /// race query parameters and whether county results are read.
   /// </summary>
   public class DDHQFeed
   {
      public string date = String.Empty;
      public string name = String.Empty;
      public string param = String.Empty;
      public bool countyResults;

      public DateTime Date()
      {
         return DateTime.ParseExact(date, "yyyy-MM-dd", CultureInfo.InvariantCulture);
      }
   }
}
