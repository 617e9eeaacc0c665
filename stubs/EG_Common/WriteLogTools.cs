// Stand-in for the EG_Common logging library: WriteMessage appends a dated line to a daily log
// file in the Log folder beside the assemblies.
using System;
using System.IO;

namespace EG_Common
{
    public static class WriteLogTools
    {
        private static readonly object _lock = new object();

        public static void WriteMessage(string message)
        {
            lock (_lock)
            {
                string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
                Directory.CreateDirectory(dir);
                File.AppendAllText(Path.Combine(dir, DateTime.Now.ToString("yyyyMMdd") + ".log"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message + Environment.NewLine);
            }
        }
    }
}
