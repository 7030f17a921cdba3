/*
 * Computes the launcher's folder and log file paths under the user's local application data,
 * recomputing them on each access.
 */
using System;
using System.IO;

namespace OfficeSuite.ApplicationLauncher
{
    public sealed class GlobalSettings
    {
        public string RootDirectory
        {
            get
            {
                return OfficeSuiteLocalAppDataDirectory + @"\ApplicationLauncher";
            }
        }

        public string RootLogsDirectory
        {
            get
            {
                return RootDirectory + "/Logs";
            }
        }

        public string MainLogFile
        {
            get
            {
                return "Application Launcher.log";
            }
        }

        public string MainLogFilePath
        {
            get
            {
                // Backslash and forward-slash separators are mixed, which Windows paths accept;
                // the result looks like <local app data>\…\ApplicationLauncher/Logs/Application
                // Launcher.log.
                return RootLogsDirectory + "/" + MainLogFile;
            }
        }

        private string OfficeSuiteLocalAppDataDirectory
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Mobisystems\OfficeSuite");
            }
        }
    }
}
