/*
 * Starts the Windows Forms UI on MainForm and builds an NLog configuration that sends logging to a
 * daily-archived text file.
 */
using System;
using System.Windows.Forms;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace SongLoader
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created, so it precedes Application.Run.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }

        public static LoggingConfiguration GetNLogConfiguration(string logFileName)
        {
            var simpleLayout = "${longdate} | ${level} | ${logger} | ${message} ${exception:format=tostring}${newline}";

            var config = new LoggingConfiguration();
            // With logFileName "app", live output goes to app.current.txt; daily archives put the
            // date in place of {#}, keeping at most 180.
            var logFile = new FileTarget()
            {
                FileName = logFileName + ".current.txt",
                Layout = simpleLayout,
                ArchiveFileName = logFileName + ".{#}.txt",
                ArchiveEvery = FileArchivePeriod.Day,
                ArchiveNumbering = ArchiveNumberingMode.Date,
                MaxArchiveFiles = 180,
            };
            config.AddTarget("logFile", logFile);
            // "*" matches every logger name, and only Info and higher levels reach the file.
            var rule = new LoggingRule("*", LogLevel.Info, logFile);

            config.LoggingRules.Add(rule);
            return config;
        }
    }
}
