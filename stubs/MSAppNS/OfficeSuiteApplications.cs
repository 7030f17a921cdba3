// Stand-in for the maker's OfficeSuiteApplications: which program serves each module and file extension.
using MobiSystems.Modules;
using System;

namespace MSAppNS.InstanceRunner
{
    public class OfficeSuiteApplications
    {
        public static string GetExeFileName(Modules module)
        {
            switch (module)
            {
                case Modules.Word:
                    return "Documents.exe";
                case Modules.Excel:
                    return "Sheets.exe";
                case Modules.Power_Point:
                    return "Slides.exe";
                case Modules.PDF:
                    return "PDF.exe";
                case Modules.Outlook:
                    return "Mail.exe";
                default:
                    throw new ArgumentException("No program for module " + module, nameof(module));
            }
        }

        /// <summary>
        /// The extension is taken with its dot, and its case is ignored.
        /// </summary>
        public static Modules GetModuleByExtension(string extension)
        {
            switch (extension?.ToLowerInvariant())
            {
                case ".docx":
                case ".doc":
                case ".rtf":
                case ".txt":
                case ".odt":
                    return Modules.Word;
                case ".xlsx":
                case ".xls":
                case ".csv":
                case ".ods":
                    return Modules.Excel;
                case ".pptx":
                case ".ppt":
                case ".odp":
                    return Modules.Power_Point;
                case ".pdf":
                    return Modules.PDF;
                case ".eml":
                case ".msg":
                    return Modules.Outlook;
                default:
                    throw new ArgumentException("No module for extension " + extension, nameof(extension));
            }
        }

        public Modules GetModule(string moduleName)
        {
            if (Enum.TryParse(moduleName, true, out Modules module) && Enum.IsDefined(typeof(Modules), module))
            {
                return module;
            }

            throw new ArgumentException("Unknown module " + moduleName, nameof(moduleName));
        }
    }
}
