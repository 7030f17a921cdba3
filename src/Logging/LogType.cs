/*
 * Log categories as bit flags, so several can be combined. None sets no bit.
 */
using System;

namespace OfficeSuite.ApplicationLauncher.Logging
{
    [Flags]
    public enum LogType
    {
        None = 0,

        Debug = 1,

        Info = 2,

        Warning = 4,

        Error = 8,

        Exception = 16,

        /// <summary>
        /// Covers all five category bits, 1+2+4+8+16 = 31.
        /// </summary>
        All = Debug | Info | Warning | Error | Exception
    }
}
