/*
 * Launches an executable through a hidden cmd.exe running start, so cmd starts the program rather
 * than this process starting it directly.
 */
using System.Diagnostics;
using System.Text;

namespace OfficeSuite.ApplicationLauncher.CommandLine
{
    public class ProcessStarter
    {

        public bool StartUnparantedProcess(string exe)
        {
            return StartUnparantedProcess(exe, null);
        }

        public bool StartUnparantedProcess(string exe, string arguments)
        {
            var startInfo = new ProcessStartInfo
            {
                WindowStyle = ProcessWindowStyle.Hidden,
                CreateNoWindow = true,
                FileName = "cmd.exe"
            };

            // start treats its first quoted argument as a window title, hence the empty "" before
            // the executable; null and empty arguments take the same branch. For the executable
            // C:\A&B\x.exe the string passed is /C start ^"^" ^"C:\A^&B\x.exe^".
            startInfo.Arguments = string.IsNullOrEmpty(arguments)
                ? "/C start " + EscapeForCmd("\"\" \"" + exe + "\"")
                : "/C start " + EscapeForCmd("\"\" \"" + exe + "\" " + arguments);

            using (var commandStart = new Process
            {
                StartInfo = startInfo
            })
            {
                // Returns whether cmd itself started, not whether the target program ran;
                // disposing the Process object here does not end cmd.
                return commandStart.Start();
            }
        }

        private static string EscapeForCmd(string command)
        {
            var escaped = new StringBuilder();
            foreach (char character in command)
            {
                // Each cmd metacharacter (caret, ampersand, pipe, angle brackets, parentheses,
                // quote, percent) gets a caret in front so cmd passes it through literally.
                if ("^&|<>()\"%".IndexOf(character) >= 0)
                {
                    escaped.Append('^');
                }

                escaped.Append(character);
            }

            return escaped.ToString();
        }
    }
}
