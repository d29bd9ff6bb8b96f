/*
 * Tests for the electoral college and US Senate balance of power events, which the form builds
 * from the general election races after each Read Now. Totals reads one event's contest as polls
 * reported, polls total, votes percent and office name, and Choices lists each candidate's votes.
 * Each test reads once, edits the feed so one more race is called, then reads again and checks the
 * totals.
 */
using System;
using dummyReader;
using Newtonsoft.Json.Linq;
using Xunit;

namespace dummyReader.Tests
{
   /// <summary>
   /// The electoral college and balance of power events, totalled from the general election's
   /// races over two reads.
   /// </summary>
   public class TotalsTests : AppTest
   {
      /// <summary>
      /// {0} is the event name; CONCAT_WS joins the four values with spaces.
      /// </summary>
      const string Totals = "SELECT CONCAT_WS(' ', pollsReported, pollsTotal, votesPercent, O.name) FROM elc_contest C JOIN elc_office O ON O.id=C.officeID JOIN elc_event E ON E.ID=C.eventID WHERE E.name='{0}' AND E.date='2024-11-05'";
      const string Choices = "SELECT GROUP_CONCAT(CONCAT(lastName, ' ', votes) ORDER BY lastName) FROM elc_choice C JOIN elc_candidate CAND ON CAND.ID=C.candidateID";

      [Fact]
      public void ElectoralCollege()
      {
         Instance instance = Settings(String.Empty);
         instance.electoralCollege = true;
         FormMain form = Open(instance);

         Assert.EndsWith("Feed read successfully.", ReadNow(form));
         // 17 of 36 electoral votes are called: 17 / 36 = 47.22 percent.
         Assert.Equal("17 36 47.22 President", Sql(String.Format(Totals, "Electoral College 2024")));
         Assert.Equal("Hale 17,Morgan 0", Sql(Choices));

         // Calling candidate 1 in race 1 gives Morgan that race's 19 votes, so 36 of 36 are
         // called, 100 percent.
         FeedTests.EditRaces(races => races[1]["topline_results"]["called_candidates"] = new JArray(1));
         ReadNow(form);
         Assert.Equal("36 36 100 President", Sql(String.Format(Totals, "Electoral College 2024")));
         Assert.Equal("Hale 17,Morgan 19", Sql(Choices));
      }

      [Fact]
      public void SenateBalanceOfPower()
      {
         Instance instance = Settings(String.Empty);
         instance.USSenateBOP = true;
         FormMain form = Open(instance);

         Assert.EndsWith("Feed read successfully.", ReadNow(form));
         // One of the two Senate races is called, 50 percent, and it goes to the Republican.
         Assert.Equal("1 2 50 US Senate", Sql(String.Format(Totals, "US Senate Balance of Power 2024")));
         Assert.Equal("Democratic 0,Republican 1", Sql(Choices));

         FeedTests.EditRaces(races => races[2]["topline_results"]["called_candidates"] = new JArray(11));
         ReadNow(form);
         Assert.Equal("2 2 100 US Senate", Sql(String.Format(Totals, "US Senate Balance of Power 2024")));
         Assert.Equal("Democratic 1,Republican 1", Sql(Choices));
         // The second read updates the same balance event instead of adding another one.
         Assert.Equal(1, Count("elc_event"));
      }
   }
}
