using System;

namespace dummyReader
{
   /// <summary>
   /// The saved settings of one reader window, as FormMain.GetInstance and Settings exchange them.
   /// Each default is the one FormMain starts with.
   /// </summary>
   public class Instance
   {
      public string name = String.Empty;

      public string MySQLServer = "localhost";
      public string MySQLUserid = "Updater";
      public string MySQLPassword = "YOUR_DB_PASSWORD";
      public int MySQLPort = 3306;
      public string DatabaseName = "superticker";

      public int clockInterval = 5;
      public bool clockMinutesResolution = true;
      public bool enabled = false;

      public string clientID = String.Empty;
      public string clientSecret = String.Empty;

      /// <summary>
      /// The events grid, one "date|name|params" line each, with "|1" for county results.
      /// </summary>
      public string electionEvents = String.Empty;

      public string flowURL = "localhost/chameleon";
      public string contentGroup = "Global";

      public bool updateOnlyIfGreater = false;

      public bool delegateCount = false;
      public string delegateCountYear = "2024";

      public bool electoralCollege = false;
      public string electoralCollegeYear = "2024";

      public bool USSenateBOP = false;
      public string USSenateBOPYear = "2024";

      public bool USHouseBOP = false;
      public string USHouseBOPYear = "2024";
   }
}
