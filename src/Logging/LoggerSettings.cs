/*
 * Options for Log4NetLogger. Unless set, every log type is shown and files roll at 5 MB; the file
 * name has no default.
 */
namespace OfficeSuite.ApplicationLauncher.Logging
{
    public class LoggerSettings
    {
        public LogType ShowLogTypes { get; set; } = LogType.All;

        public int MaxLogFileSizeInMBytes { get; set; } = 5;

        public string LogFileName { get; set; }

        public bool AllowMultiProcessWrite { get; set; }
    }
}
