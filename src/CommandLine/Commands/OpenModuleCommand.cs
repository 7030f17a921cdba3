/*
 * Starts an application module through an IModuleRunner with arguments for opening a new file.
 * Execute builds the argument string first, then hands the module and that string to the runner.
 * Account details go into the arguments only when both account and exchange code are non-blank.
 */
using System.Threading.Tasks;

using MobiSystems.Modules;

namespace OfficeSuite.ApplicationLauncher.CommandLine.Commands
{
    public class OpenModuleCommand : ICommandLineCommand
    {
        private readonly Modules module;
        private readonly string account;
        private readonly string exchangeCode;
        private readonly string email;

        public OpenModuleCommand(Modules module, string account, string exchangeCode, string email)
        {
            this.module = module;
            this.account = account;
            this.exchangeCode = exchangeCode;
            this.email = email;
        }

        /// <summary>
        /// Leaves all account data null, so GetArguments always takes the plain new-file branch.
        /// </summary>
        public OpenModuleCommand(Modules module)
            : this(module, null, null, null)
        {
        }

        public Task Execute(IModuleRunner runner)
        {
            string arguments = this.GetArguments();

            return runner.Run(this.module, arguments);
        }

        private string GetArguments()
        {
            string arguments;

            // Email is not checked here, so a command with account and exchange code but no email
            // still takes the account branch.
            if (this.HasAccount(account, exchangeCode))
            {
                arguments = MSAppNS.CommandLine.ArgumentsBuilder.GetOpenNewFileArguments(true, account, exchangeCode, email);
            }
            else
            {
                arguments = MSAppNS.CommandLine.ArgumentsBuilder.GetOpenNewFileArguments(true);
            }

            return arguments;
        }

        /// <summary>
        /// Whitespace counts as missing, so account "a" with exchange code " " gives false.
        /// </summary>
        private bool HasAccount(string account, string exchangeCode)
        {
            return !string.IsNullOrWhiteSpace(account) && !string.IsNullOrWhiteSpace(exchangeCode);
        }
    }
}
