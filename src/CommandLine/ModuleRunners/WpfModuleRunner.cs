/*
 * Starts OfficeSuite modules on a desktop install by running the module's executable from the
 * OfficeSuite install folder. The file-name overload picks the module from the file's extension
 * and defers to the module overload.
 */
using MSAppNS.Utils;
using OfficeSuite.ApplicationLauncher.Logging;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

namespace OfficeSuite.ApplicationLauncher.CommandLine.ModuleRunners
{
    internal class WpfModuleRunner : IModuleRunner
    {
        private readonly ILogger logger;

        public WpfModuleRunner(ILogger logger)
        {
            this.logger = logger;
        }

        public Task Run(MobiSystems.Modules.Modules module, string arguments)
        {
            var mobisystemsRegistries = new MobisystemsRegistries();
            // If the install location can't be read, nothing starts and only an error is logged.
            // Callers get a completed task either way, so they can't tell success from failure.
            if (mobisystemsRegistries.TryReadOfficeSuiteInstallLocation(out string installLocation))
            {
                var applicationExeName = MSAppNS.InstanceRunner.OfficeSuiteApplications.GetExeFileName(module);
                var host = Path.Combine(installLocation, applicationExeName);

                logger.Log(LogType.Info, "Start " + host + " with arguments: " + arguments);
                // Process.Start does not wait for the module, so the returned task is already
                // complete once the process has merely been started.
                Process.Start(host, arguments);
            }
            else
            {
                logger.Log(LogType.Error, "Failed to get OfficeSuite install location");
            }
            return Task.CompletedTask;
        }

        public Task Run(string fileName, string arguments)
        {
            var module = MSAppNS.InstanceRunner.OfficeSuiteApplications.GetModuleByExtension(Path.GetExtension(fileName));
            return Run(module, arguments);
        }
    }
}
