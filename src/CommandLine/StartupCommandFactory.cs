/*
 * Turns the launcher's protocol URL into a command object. The URL must use the OfficeSuite
 * protocol scheme; its first path segment names the action, and its query string carries the
 * action's parameters. Three actions are known: opening a drive file, opening a shared link and
 * opening a module. Each is built through a protected virtual method that a subclass can override
 * to supply other command types.
 */
using OfficeSuite.ApplicationLauncher.CommandLine.Commands;
using OfficeSuite.ApplicationLauncher.Logging;
using System;
using System.Linq;
using System.Web;

namespace OfficeSuite.ApplicationLauncher.CommandLine
{
    public class StartupCommandFactory
    {
        private const string AccountParamName = "account";
        private const string ExchangeCodeParamName = "xchange";
        private const string EmailParamName = "email";
        /// <summary>
        /// Optional; the parameterless constructor leaves this null.
        /// </summary>
        private readonly ILogger logger;

        public StartupCommandFactory()
            : this(null)
        {
        }

        public StartupCommandFactory(ILogger logger)
        {
            this.logger = logger;
        }

        public ICommandLineCommand CreateStartupCommand(string url)
        {
            // Null and empty strings are both rejected with ArgumentNullException; a string that
            // isn't an absolute URI makes the Uri constructor throw instead.
            if (string.IsNullOrEmpty(url))
            {
                throw new ArgumentNullException("url");
            }

            var appUri = new Uri(url);

            // The scheme comparison ignores case.
            if (!string.Equals(ApplicationProtocols.OfficeSuiteProtocol, appUri.Scheme, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException(string.Format("Invalid Uri scheme:{0}", appUri.Scheme));
            }

            // The switch compares this segment exactly and case-sensitively, so the action must
            // match one of the labels character for character.
            string protocolCommand = appUri.Segments[0];

            switch (protocolCommand)
            {
                case "open-drive-file":
                    var openDriveFileArgs = HttpUtility.ParseQueryString(appUri.Query);

                    // Every parameter read here is required, and comes decoded. A missing one yields
                    // null, which the command rejects with ArgumentNullException.
                    string account = openDriveFileArgs[AccountParamName];
                    string fileKey = openDriveFileArgs["file-key"];
                    string fileAccount = openDriveFileArgs["file-account"];
                    string filePath = openDriveFileArgs["file-path"];
                    string fileName = openDriveFileArgs["file-name"];
                    string xchangeCode = openDriveFileArgs[ExchangeCodeParamName];

                    return CreateOpenDriveFileCommand(account, fileName, fileKey, filePath, fileAccount, xchangeCode);
                case "open-shared-link":
                    var openSharedLinkArgs = HttpUtility.ParseQueryString(appUri.Query);

                    // Unlike open-drive-file, these values are passed on without being checked
                    // here, so a missing one arrives as null.
                    string fileAccountForSharedLink = openSharedLinkArgs["file-account"];
                    string fileKeyForSharedLink = openSharedLinkArgs["file-key"];
                    string fileNameForSharedLink = openSharedLinkArgs["file-name"];

                    return CreateOpenSharedLinkCommand(fileAccountForSharedLink, fileKeyForSharedLink, fileNameForSharedLink);
                case "open-module":
                    var openModuleArgs = HttpUtility.ParseQueryString(appUri.Query);

                    string moduleName = openModuleArgs["module"] ?? throw new ArgumentNullException("module");

                    // The account form is chosen only when all three keys are present. With, say,
                    // module and account but no xchange, the account is dropped and the plain form
                    // is used. A key given with an empty value still counts as present.
                    if (openModuleArgs.AllKeys.Contains(AccountParamName)
                        && openModuleArgs.AllKeys.Contains(ExchangeCodeParamName)
                        && openModuleArgs.AllKeys.Contains(EmailParamName))
                    {
                        string accountForModule = openModuleArgs[AccountParamName];
                        string xchangeCodeForModule = openModuleArgs[ExchangeCodeParamName];
                        string emailToModule = openModuleArgs[EmailParamName];

                        return CreateOpenModuleCommand(moduleName, accountForModule, xchangeCodeForModule, emailToModule);
                    }

                    return CreateOpenModuleCommand(moduleName);
                default:
                    throw new ArgumentException("Unknown arguments");
            }
        }

        /// <summary>
        /// Overriding these factories changes what each action produces without touching the URL
        /// parsing.
        /// </summary>
        protected virtual ICommandLineCommand CreateOpenDriveFileCommand(string account, string fileName, string fileKey, string filePath, string fileAccount, string xchangeCode)
        {
            return new OpenDriveFileCommand(account, fileName, fileKey, filePath, fileAccount, xchangeCode);
        }

        protected virtual ICommandLineCommand CreateOpenSharedLinkCommand(string fileAccount, string fileKey, string fileName)
        {
            return new OpenSharedLinkCommand(fileAccount, fileKey, fileName);
        }

        protected virtual ICommandLineCommand CreateOpenModuleCommand(string module, string account, string xchangeCode, string email)
        {
            // The shared applications table resolves the module name from the query to a module
            // before the command is built.
            return new OpenModuleCommand(new MSAppNS.InstanceRunner.OfficeSuiteApplications().GetModule(module), account, xchangeCode, email);
        }

        protected virtual ICommandLineCommand CreateOpenModuleCommand(string module)
        {
            return new OpenModuleCommand(new MSAppNS.InstanceRunner.OfficeSuiteApplications().GetModule(module));
        }
    }
}
