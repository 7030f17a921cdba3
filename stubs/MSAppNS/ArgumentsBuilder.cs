// Stand-in for the maker's ArgumentsBuilder: the command lines that the module programs take.
using System.Text;

namespace MSAppNS.CommandLine
{
    public static class ArgumentsBuilder
    {
        public static string GetOpenNewFileArguments(bool newInstance)
        {
            return GetOpenNewFileArguments(newInstance, null, null, null);
        }

        public static string GetOpenNewFileArguments(bool newInstance, string account, string exchangeCode, string email)
        {
            return Build(newInstance ? "-open-new-file -new-instance" : "-open-new-file", "-account", account, "-xchange", exchangeCode, "-email", email);
        }

        public static string GetOpenCloudFileArguments(string fileKey, string account, string fileName, string filePath, string fileAccount, string xchangeCode)
        {
            return Build("-open-cloud-file", "-file-key", fileKey, "-account", account, "-file-name", fileName, "-file-path", filePath, "-file-account", fileAccount, "-xchange", xchangeCode);
        }

        public static string GetOpenSharedLinkArguments(string fileAccount, string fileKey, string fileName)
        {
            return Build("-open-shared-link", "-file-account", fileAccount, "-file-key", fileKey, "-file-name", fileName);
        }

        /// <summary>
        /// The action's switches, then each switch followed by its quoted value; a null value leaves its
        /// switch out.
        /// </summary>
        private static string Build(string action, params string[] switchesAndValues)
        {
            var arguments = new StringBuilder(action);

            for (int i = 0; i < switchesAndValues.Length; i += 2)
            {
                if (switchesAndValues[i + 1] != null)
                {
                    arguments.Append(' ').Append(switchesAndValues[i]).Append(' ').Append(Quote(switchesAndValues[i + 1]));
                }
            }

            return arguments.ToString();
        }

        /// <summary>
        /// Quotes a value by the rule Windows programs split their command line with: quotes inside
        /// are escaped, and the backslashes before a quote are doubled.
        /// </summary>
        private static string Quote(string value)
        {
            var quoted = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char character in value)
            {
                if (character == '\\')
                {
                    backslashes++;
                    continue;
                }

                quoted.Append('\\', character == '"' ? backslashes * 2 + 1 : backslashes).Append(character);
                backslashes = 0;
            }

            return quoted.Append('\\', backslashes * 2).Append('"').ToString();
        }
    }
}
