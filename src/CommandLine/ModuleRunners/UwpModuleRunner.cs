/*
 * Starts OfficeSuite modules from a packaged app by launching them through their URI protocol
 * rather than an executable path. The file-name overload maps the extension to a module and then
 * logs and launches it. Path.GetExtension returns the extension with its leading dot, for example
 * ".docx" for "a.docx".
 */
using MSAppNS.Utils.UriProtocols;
using OfficeSuite.ApplicationLauncher.Logging;
using System.IO;
using System.Threading.Tasks;

namespace OfficeSuite.ApplicationLauncher.CommandLine.ModuleRunners
{ 
    internal class UwpModuleRunner : IModuleRunner
    {
        private readonly ILogger logger;

        public UwpModuleRunner(ILogger logger)
        {
            this.logger = logger;
        }

        public async Task Run(MobiSystems.Modules.Modules module, string arguments)
        {
            logger.Log(LogType.Info, string.Format("Open '{0}' with arguments: {1}", module, arguments));
            await new ProtocolLauncher().Launch(module, arguments);
        }

        public Task Run(string fileName, string arguments)
        {
            var module = MSAppNS.InstanceRunner.OfficeSuiteApplications.GetModuleByExtension(Path.GetExtension(fileName));
            return Run(module, arguments);
        }
    }
}
