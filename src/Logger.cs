using System;
using System.IO;

namespace DorriRel
{
    /// <summary>
    /// Appends one line a call to the log of its LogTypes value, in the Log folder beside the program.
    /// </summary>
    internal static class Logger
    {
        public static void Error(LogTypes type, string text)
        {
            Write(type, LogLevels.Error, text);
        }

        public static void Error(LogTypes type, string format, params object[] args)
        {
            Write(type, LogLevels.Error, string.Format(format, args));
        }

        public static void Exception(LogTypes type, Exception ex)
        {
            Write(type, LogLevels.Error, ex.ToString());
        }

        private static void Write(LogTypes type, LogLevels level, string text)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            Directory.CreateDirectory(folder);
            File.AppendAllText(Path.Combine(folder, type + ".log"),
                string.Format("{0:yyyy-MM-dd HH:mm:ss} [{1}] {2}{3}", DateTime.Now, level, text, Environment.NewLine));
        }
    }
}
