using System;
using System.IO;
using System.Threading;
using DorlaTor.Net.Wordpress;

namespace DorlaTor.Droid.Util
{
    /// <summary>
    /// Keeps crash traces in a file in the app's data folder until they have been sent.
    /// </summary>
    public class CustomExceptionHandler
    {
        private static string GetFilePath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "crash_report.txt");
        }

        public void WriteToFile(string trace)
        {
            File.AppendAllText(GetFilePath(), trace + Environment.NewLine);
        }

        /// <summary>
        /// Sends the kept traces off the UI thread; the file goes once the server has them.
        /// </summary>
        public void SendReport()
        {
            string path = GetFilePath();
            if (!File.Exists(path)) return;
            string trace = File.ReadAllText(path);

            new Thread(() =>
            {
                if (WebClientWP.GetInstance().SendCrashReport("Android crash report", trace) != null)
                {
                    File.Delete(path);
                }
            }).Start();
        }
    }
}
