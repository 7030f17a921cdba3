/*
 * Writes the launcher's log through log4net to a size-rolling file. The constructor builds and
 * activates a rolling file appender from LoggerSettings and attaches it to the root configuration.
 * Log filters each message by the configured log types before handing it to the matching log4net
 * level. LogException flattens an exception and its inner-exception chain into one message logged
 * as an exception entry.
 */
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;
using System;
using System.Text;

namespace OfficeSuite.ApplicationLauncher.Logging
{
    public class Log4NetLogger : ILogger
    {
        /// <summary>
        /// log4net pattern: date and time, thread, level padded to five characters, identity,
        /// message and newline.
        /// </summary>
        private const string LogFormat = "%d{dd MMM yyyy  HH:mm:ss} %t %-5p %u - %m%n";
        /// <summary>
        /// Up to five rolled files are kept beside the current one.
        /// </summary>
        private const int LogBackupCount = 5;

        private readonly string maxFileSize;
        private readonly bool allowMultiProcessWrite;
        private readonly LogType showTypes;
        private readonly ILog logger = LogManager.GetLogger(typeof(Log4NetLogger));

        public Log4NetLogger(LoggerSettings settings)
        {
            showTypes = settings.ShowLogTypes;
            // log4net reads sizes as strings with a unit, so 1 becomes "1MB".
            maxFileSize = string.Format("{0}MB", settings.MaxLogFileSizeInMBytes);
            allowMultiProcessWrite = settings.AllowMultiProcessWrite;

            RollingFileAppender myAppender = new RollingFileAppender();
            myAppender.Name = "RollingFileAppender";
            // With size rolling, a file that passes MaximumFileSize is renamed with a numeric
            // suffix and a new file starts.
            myAppender.RollingStyle = RollingFileAppender.RollingMode.Size;
            myAppender.File = settings.LogFileName;
            myAppender.AppendToFile = true;

            if (allowMultiProcessWrite)
            {
                // MinimalLock holds the file only while writing, so other processes can append
                // between writes.
                myAppender.LockingModel = new FileAppender.MinimalLock();
            }

            myAppender.MaximumFileSize = maxFileSize;
            myAppender.MaxSizeRollBackups = LogBackupCount;
            myAppender.Layout = new PatternLayout(LogFormat);
            // Configure attaches the appender to the root logger, so the static ILog above writes
            // through it.
            BasicConfigurator.Configure(myAppender);
            myAppender.ActivateOptions();

            // None is treated as All, so settings that list no types still log everything.
            if (showTypes == LogType.None)
            {
                showTypes = LogType.All;
            }
        }

        public void Log(LogType logtype, string message, params object[] details)
        {
            string fullMessage = string.Empty;

            // The two-argument overload passes null here, so messages without details are used
            // verbatim and braces in them are not treated as format items.
            if (details != null)
            {
                try
                {
                    fullMessage = string.Format(message, details);
                }
                catch (FormatException fe)
                {
                    fe.ToString();
                }
            }
            else
            {
                fullMessage = message;
            }

            // Each case logs only when its flag is set in showTypes; an Info message with
            // showTypes = Debug | Warning is dropped.
            switch (logtype)
            {
                case LogType.Debug:
                    if (((showTypes & LogType.Debug) == LogType.Debug))
                    {
                        logger.Debug(fullMessage);
                    }
                    break;
                case LogType.Warning:
                    if (((showTypes & LogType.Warning) == LogType.Warning))
                    {
                        logger.Warn(fullMessage);
                    }
                    break;
                case LogType.Info:
                    if (((showTypes & LogType.Info) == LogType.Info))
                    {
                        logger.Info(fullMessage);
                    }
                    break;
                case LogType.Exception:
                    if (((showTypes & LogType.Exception) == LogType.Exception))
                    {
                        // Exception entries go to log4net's Error level and are told apart from
                        // plain errors by this prefix.
                        fullMessage = "Exception: " + fullMessage;
                        logger.Error(fullMessage);
                    }
                    break;
                case LogType.Error:
                    if (((showTypes & LogType.Error) == LogType.Error))
                    {
                        logger.Error(fullMessage);
                    }
                    break;
                // An unrecognised type is logged as an error regardless of showTypes.
                default:
                    fullMessage = "Unknown Message Type: " + fullMessage;
                    logger.Error(fullMessage);
                    break;
            }
        }

        public void Log(LogType logtype, string message)
        {
            Log(logtype, message, null);
        }

        public void Log(string message)
        {
            // Skips the type filter and always logs at Info.
            logger.Info(message);
        }

        public void LogException(Exception ex)
        {
            Log(LogType.Exception, RecursiveMessageDump(ex));
        }

        private static string RecursiveMessageDump(Exception ex)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("---------- EXCEPTION -----------");
            stringBuilder.AppendLine(ex.ToString());

            // Walks the InnerException chain to its end, writing each level after its own
            // separator line.
            var inner = ex.InnerException;

            if (inner != null)
            {
                while (inner != null)
                {
                    stringBuilder.AppendLine("----------------- InnerException -------------------");
                    stringBuilder.AppendLine(inner.ToString());

                    inner = inner.InnerException;
                }
            }

            return stringBuilder.ToString();
        }
    }
}
