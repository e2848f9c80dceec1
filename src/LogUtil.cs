using System;
using System.IO;

namespace LogLib
{
    public static class LogUtil
    {
        /// <summary>
        /// Appends one time-stamped line to MultiPlayer.log in the program's folder.
        /// </summary>
        public static void WriteLog(string message)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MultiPlayer.log");
            File.AppendAllText(file, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
        }
    }
}
