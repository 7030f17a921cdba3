/*
 * Extends the shared module table with the launcher's own lookups: which executable names the
 * launcher accepts, the executable for a file extension, and the display name of each module.
 */
using System.Collections.Generic;

namespace OfficeSuite.ApplicationLauncher.CommandLine
{
    public class OfficeSuiteLauncherApplications : MSAppNS.InstanceRunner.OfficeSuiteApplications
    {
        private const string DocumentsApplicationName = "OfficeSuite Documents";
        private const string PDFApplicationName = "OfficeSuite PDF";
        private const string SheetsApplicationName = "OfficeSuite Sheets";
        private const string SlidesApplicationName = "OfficeSuite Slides";
        private const string MailApplicationName = "OfficeSuite Mail";
        private const string DriveApplicationName = "MobiDrive";

        /// <summary>
        /// Entries are matched with the default case-sensitive comparer, so "documents.exe" is not
        /// supported; there is no entry for the drive module.
        /// </summary>
        private static HashSet<string> supportedApplications = new HashSet<string>
        {
            "Documents.exe",
            "PDF.exe",
            "Sheets.exe",
            "Slides.exe",
            "Mail.exe",
        };

        public static bool SupportsApplication(string executableName)
        {
            // Surrounding whitespace is trimmed first, so " PDF.exe " matches; a null name becomes
            // a null lookup, which returns false.
            return supportedApplications.Contains(executableName?.Trim());
        }

        public static string GetExeFileName(string fileExtension)
        {
            // Resolves the extension to a module through the base table, then to that module's
            // executable through the module overload.
            return GetExeFileName(MSAppNS.InstanceRunner.OfficeSuiteApplications.GetModuleByExtension(fileExtension));
        }

        public static string GetModuleName(MobiSystems.Modules.Modules module)
        {
            switch (module)
            {
                case MobiSystems.Modules.Modules.Word:
                    return DocumentsApplicationName;
                case MobiSystems.Modules.Modules.Excel:
                    return SheetsApplicationName;
                case MobiSystems.Modules.Modules.Power_Point:
                    return SlidesApplicationName;
                case MobiSystems.Modules.Modules.PDF:
                    return PDFApplicationName;
                case MobiSystems.Modules.Modules.Outlook:
                    return MailApplicationName;
                case MobiSystems.Modules.Modules.Drive:
                    return DriveApplicationName;
                default:
                    // Any module without a display name here throws, so a new module value needs a
                    // case here before it is passed in.
                    throw new System.InvalidOperationException("Unsuported module type.");
            }
        }
    }
}
