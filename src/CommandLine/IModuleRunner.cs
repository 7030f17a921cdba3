/*
 * Starts either a module or a named file, each with an argument string, returning a task.
 */
using System.Threading.Tasks;

using MobiSystems.Modules;

namespace OfficeSuite.ApplicationLauncher.CommandLine
{
    public interface IModuleRunner
    {
        Task Run(Modules module, string arguments);

        Task Run(string fileName, string arguments);
    }
}
