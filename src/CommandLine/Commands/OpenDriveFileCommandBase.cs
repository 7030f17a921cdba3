/*
 * Base for commands that open a file. Execute asks the subclass for the argument string and passes
 * it, with the required non-null file name, to the module runner, which chooses the module from
 * the name's extension.
 */
using MSAppNS.CommandLine;
using System;
using System.Threading.Tasks;

namespace OfficeSuite.ApplicationLauncher.CommandLine.Commands
{
    public abstract class OpenDriveFileCommandBase : ICommandLineCommand
    {
        public OpenDriveFileCommandBase(string fileName)
        {
            FileName = fileName ?? throw new ArgumentNullException("fileName");
        }

        public string FileName { get; }

        public Task Execute(IModuleRunner runner)
        {
            var arguments = GetArguments();
            return runner.Run(FileName, arguments);
        }

        protected abstract string GetArguments();
    }
}
