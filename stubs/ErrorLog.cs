// Stand-in for BLSoft's error log library, which no registry serves: appends a timestamped line
// with its type to ErrorLog.txt beside the program.
using System;
using System.IO;

namespace BLSoft
{
   public enum ErrorLogType
   {
      Information,
      Error
   }

   public static class ErrorLog
   {
      static readonly object locker = new object();

      public static void Log(string message)
      {
         Log(ErrorLogType.Information, message);
      }

      public static void Log(ErrorLogType type, string message)
      {
         lock (locker)
         {
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ErrorLog.txt"), String.Format("{0:yyyy-MM-dd HH:mm:ss}  {1}  {2}{3}", DateTime.Now, type, message, Environment.NewLine));
         }
      }
   }
}
