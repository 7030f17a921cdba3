/*
 * Starts the launcher. It builds a logger whose file path comes from GlobalSettings, opens a
 * process registry and the shared settings repository for the whole run, and then branches on
 * whether the process runs as a packaged (UWP) app. A packaged start with no arguments shows the
 * launcher window. Any other start treats the first argument as a protocol URL, turns it into a
 * command through StartupCommandFactory and runs it with a module runner that matches the
 * packaging. Failures in those paths are logged and shown in a message box, and the application
 * shuts down once the chosen path has finished.
 */
using MSAppNS;
using MSAppNS.CommandLine;
using MSAppNS.InstanceRunner;
using MSAppNS.Localization;
using MSAppNS.MSConnect;
using MSAppNS.Utils.Products;
using MSAppNS.Utils.UWP;
using OfficeSuite.ApplicationLauncher.CommandLine;
using OfficeSuite.ApplicationLauncher.CommandLine.ModuleRunners;
using OfficeSuite.ApplicationLauncher.Controls;
using OfficeSuite.ApplicationLauncher.Logging;
using OfficeSuite.ApplicationLauncher.Properties;
using OfficeSuite.ApplicationLauncher.ViewModels;
using OfficeSuite.Settings;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace OfficeSuite.ApplicationLauncher
{
    public sealed partial class App
    {
        /// <summary>
        /// Assigned only inside RunApp's using block and disposed when that block ends;
        /// MergeDictionaries reads it, so MergeDictionaries must run inside that block.
        /// </summary>
        private SharedSettingsRepository officeSuiteSettingsRepository;

        /// <summary>
        /// Every log type is written to the main log file, which rolls at 1 MB; allowing
        /// multi-process writes lets several launcher processes append to the same file.
        /// </summary>
        public ILogger CreateLogger(GlobalSettings settings)
        {
            var loggerSettings = new LoggerSettings
            {
                ShowLogTypes = LogType.All,
                MaxLogFileSizeInMBytes = 1,
                LogFileName = settings.MainLogFilePath,
                AllowMultiProcessWrite = true,
            };

            return new Log4NetLogger(loggerSettings);
        }

        /// <summary>
        /// Shutdown runs only after RunApp's task completes, so the modal launcher window has
        /// closed or the command has been handed off before the application exits.
        /// </summary>
        protected override async void OnStartup(System.Windows.StartupEventArgs e)
        {
            base.OnStartup(e);

            await RunApp(e);
            Shutdown();
        }

        private async Task RunApp(System.Windows.StartupEventArgs e)
        {
            var globalSettings = new GlobalSettings();
            ILogger logger = CreateLogger(globalSettings);
            var processIdentification = ProcessIdentificationFactory.CreateProcessIdentification(ProductType.OfficeSuite);

            // Both objects are disposed once the chosen path finishes, meaning after the dialog
            // closes or after the command completes.
            using (var processRegistry = ProcessRegistryFactory.CreateProcessRegistry(processIdentification))
            using (officeSuiteSettingsRepository = new SharedSettingsRepository(PathConstants.SharedSettingsFile, null, processRegistry))
            {
                var uwpIdentifier = new UwpIdentifier();
                if (uwpIdentifier.IsRunningAsUwp())
                {
                    await RunAsUniversalApp(logger, e);
                }
                else
                {
                    await RunAsWpfApp(logger, e);
                }
            }
        }

        private Task RunAsWpfApp(ILogger logger, System.Windows.StartupEventArgs e)
        {
            var moduleRunner = new WpfModuleRunner(logger);
            return RunStartupCommand(moduleRunner, logger, e);
        }

        private async Task RunStartupCommand(IModuleRunner moduleRunner, ILogger logger, System.Windows.StartupEventArgs e)
        {
            try
            {
                // With no arguments this indexing throws, and the catch below reports it like any
                // other startup failure; arguments after the first are ignored here.
                string url = e.Args[0];
                logger.Log("Started with command line argument: " + url);
                var commandLineParser = new StartupCommandFactory();
                var command = commandLineParser.CreateStartupCommand(url);
                await command.Execute(moduleRunner);
            }
            catch (Exception ex)
            {
                // All arguments are joined by new lines so the log shows the whole command line,
                // not just the URL that was parsed.
                string message = string.Format("Open OfficeSuite failed! Command line arguments: '{0}'", string.Join(Environment.NewLine, e.Args));
                logger.Log(message);
                logger.LogException(ex);
                System.Windows.MessageBox.Show("OfficeSuite cannot be started", "OfficeSuite", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
        }

        private async Task RunAsUniversalApp(ILogger logger, System.Windows.StartupEventArgs e)
        {
            // A packaged start without arguments opens the launcher UI; with arguments it follows
            // the desktop path but launches modules through protocols.
            if (!e.Args.Any())
            {
                try
                {
                    // This runs before the window is created, so the dictionaries it selects are
                    // already merged when the window's XAML looks up its resources.
                    MergeDictionaries();
                    // ShowDialog blocks until the window closes, so RunApp, and then Shutdown,
                    // wait for the user.
                    new OfficeSuiteLauncherWindow
                    {
                        DataContext = new ApplicationLauncherViewModel(new OfficeSuiteProductId())
                    }.ShowDialog();
                }
                catch (Exception ex)
                {
                    logger.Log("OfficeSuite Launcher failed.");
                    logger.LogException(ex);
                    System.Windows.MessageBox.Show("OfficeSuite Launcher failed.", "OfficeSuite Launcher", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                }
            }
            else
            {
                var moduleRunner = new UwpModuleRunner(logger);
                await RunStartupCommand(moduleRunner, logger, e);
            }


        }

        private void MergeDictionaries()
        {
            // Builds the language chain from the shared settings: the stored language settings and
            // the known UI languages feed a store, and CultureSelector picks the matching
            // resources into the application's merged dictionaries.
            var languageSettings = new LanguageSettings(officeSuiteSettingsRepository);
            var uiLanguageDefinitions = new UILanguageDefinitions();
            var uiLanguageStore = new UILanguageStore(uiLanguageDefinitions, languageSettings);
            var cultureSelector = new CultureSelector(uiLanguageStore, uiLanguageDefinitions);
            cultureSelector.Select(System.Windows.Application.Current.Resources.MergedDictionaries);
        }
    }
}
