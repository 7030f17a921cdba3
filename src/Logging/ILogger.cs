using System;

namespace OfficeSuite.ApplicationLauncher.Logging
{
    public interface ILogger
    {
        /// <summary>
        /// Logs a formatted message
        /// 
        /// string.Format(message, details)
        /// </summary>
        /// <param name="logtype">Type of message, generally categorised as Debug, Info, Warning, Error and Exception</param>
        /// <param name="message">Formatted message</param>
        /// <param name="details">Parameters that will be formated in message</param>
        void Log(LogType logtype, string message, params object[] details);

        /// <summary>
        /// Use this overload when the message holds literal braces, since the params overload
        /// formats its text.
        /// </summary>
        void Log(LogType logtype, string message);

        void Log(string message);

        /// <summary>
        /// Records an exception; the exception level is separate from error.
        /// </summary>
        void LogException(Exception ex);
    }
}
