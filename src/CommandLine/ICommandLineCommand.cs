/*
 * A command that carries out its work through a supplied module runner.
 */
using System.Threading.Tasks;

namespace OfficeSuite.ApplicationLauncher.CommandLine
{
    public interface ICommandLineCommand
    {
        Task Execute(IModuleRunner runner);
    }
}
