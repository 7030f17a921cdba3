/*
 * Tests for the launcher that run on Linux. Each test points OFFICESUITE_INSTALL_LOCATION, PATH
 * and XDG_DATA_HOME at a fresh temporary folder, so the programs a test expects to be started are
 * shell scripts that Recorder writes there. Each script appends its arguments to a .args file, and
 * WaitForLines polls for that file because started processes run on their own. Link tests go
 * through Run, which turns a URL into a startup command and executes it on a module runner.
 * Dispose puts the environment back and resets log4net before deleting the folder.
 */
using log4net;
using MobiSystems.Modules;
using MSAppNS.MSConnect;
using OfficeSuite.ApplicationLauncher.CommandLine;
using OfficeSuite.ApplicationLauncher.CommandLine.ModuleRunners;
using OfficeSuite.ApplicationLauncher.Logging;
using OfficeSuite.ApplicationLauncher.ViewModels;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

// The tests change PATH and OFFICESUITE_INSTALL_LOCATION, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OfficeSuite.ApplicationLauncher.Tests
{
    /// <summary>
    /// Recorder writes /bin/sh scripts and sets Unix file modes, and on Linux .NET opens
    /// shell-executed links with xdg-open, which the protocol tests intercept.
    /// </summary>
    [SupportedOSPlatform("linux")]
    public sealed class LauncherTests : IDisposable
    {
        private const string InstallLocationVariable = "OFFICESUITE_INSTALL_LOCATION";
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder.
        /// </summary>
        private readonly string folder = Directory.CreateTempSubdirectory("launcher-tests").FullName;
        /// <summary>
        /// Saved here so that Dispose can restore PATH and XDG_DATA_HOME.
        /// </summary>
        private readonly string path = Environment.GetEnvironmentVariable("PATH");
        private readonly string dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");

        public LauncherTests()
        {
            Environment.SetEnvironmentVariable(InstallLocationVariable, folder);
            // The folder comes first on PATH, so a script named xdg-open shadows the system one.
            Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + path);
            // On Linux, LocalApplicationData resolves to XDG_DATA_HOME, so the shared settings
            // file and the log land in the test folder.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(InstallLocationVariable, null);
            Environment.SetEnvironmentVariable("PATH", path);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
            // Shutting down the logger assembly's repository releases the log file before the
            // folder is deleted, and it keeps appenders from carrying over into the next test.
            LogManager.ResetConfiguration(typeof(Log4NetLogger).Assembly);
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// The rows expect the account, the exchange code and the email only when all three are
        /// present and not blank: lower-case "excel" still finds Sheets.exe, but a missing email or
        /// an account of "%20" (one space) drops all three switches.
        /// </summary>
        [Theory]
        [InlineData("module=Excel&account=me%40mail.com&xchange=c0de&email=me%40mail.com", "-open-new-file", "-new-instance", "-account", "me@mail.com", "-xchange", "c0de", "-email", "me@mail.com")]
        [InlineData("module=excel&account=me&xchange=c0de", "-open-new-file", "-new-instance")]
        [InlineData("module=Excel&account=%20&xchange=c0de&email=me", "-open-new-file", "-new-instance")]
        public async Task OpenModuleLinkStartsTheModuleProgram(string query, params string[] expected)
        {
            string record = Recorder("Sheets.exe");

            await Run(new WpfModuleRunner(CreateLogger()), "OfficeSuiteProtocol:open-module?" + query);

            Assert.Equal(expected, WaitForLines(record));
        }

        [Fact]
        public async Task OpenDriveFileLinkStartsTheModuleOfItsExtension()
        {
            string record = Recorder("Slides.exe");

            // The path ends in a backslash and the name holds quotes. The test checks that both
            // arrive unchanged once the command line is split into arguments. The .pptx extension
            // picks Slides.exe.
            await Run(new WpfModuleRunner(CreateLogger()), "OfficeSuiteProtocol:open-drive-file?account=me&file-key=k%201&file-account=owner&file-path=%2FMy%20Files%5C&file-name=q3%20%22final%22%20report.pptx&xchange=c0de");

            Assert.Equal(new[] { "-open-cloud-file", "-file-key", "k 1", "-account", "me", "-file-name", "q3 \"final\" report.pptx", "-file-path", "/My Files\\", "-file-account", "owner", "-xchange", "c0de" }, WaitForLines(record));
        }

        [Fact]
        public async Task PackagedRunOpensTheModuleThroughItsProtocol()
        {
            string record = Recorder("xdg-open");

            // The upper-case extension .PDF still picks the PDF module.
            await Run(new UwpModuleRunner(CreateLogger()), "OfficeSuiteProtocol:open-shared-link?file-account=owner&file-key=k1&file-name=Deck.PDF");

            // xdg-open gets the whole link as a single argument, and the part after the colon is
            // percent-escaped.
            string link = Assert.Single(WaitForLines(record));
            Assert.StartsWith("officesuite-pdf:", link);
            Assert.Equal("-open-shared-link -file-account \"owner\" -file-key \"k1\" -file-name \"Deck.PDF\"", Uri.UnescapeDataString(link.Substring("officesuite-pdf:".Length)));
        }

        [Fact]
        public void PickerButtonOpensItsModule()
        {
            string record = Recorder("xdg-open");
            var command = new ApplicationLauncherViewModel(new OfficeSuiteProductId()).LaunchApplicationCommand;

            // Only one recorded line is expected, so a null parameter must start nothing.
            command.Execute(null);
            command.Execute(Modules.Outlook);

            Assert.Equal(new[] { "officesuite-mail:" }, WaitForLines(record));
        }

        [Fact]
        public void LogRecordsMessagesAndExceptionDumps()
        {
            var logger = CreateLogger();

            logger.Log(LogType.Info, "Start {0}", "Sheets.exe");
            logger.LogException(new InvalidOperationException("outer", new ArgumentException("inner")));

            string log = File.ReadAllText(new GlobalSettings().MainLogFilePath);
            Assert.Contains("INFO", log);
            Assert.Contains("Start Sheets.exe", log);
            // (.|\s)* lets the match run across the lines of the outer stack trace until the inner
            // exception's section.
            Assert.Matches("Exception: ---------- EXCEPTION -----------\\s+System.InvalidOperationException: outer(.|\\s)*----------------- InnerException -------------------\\s+System.ArgumentException: inner", log);
        }

        [Fact]
        public void LauncherApplicationsAnswerLookups()
        {
            // The rows expect surrounding spaces to be trimmed, the case to count and null to give
            // false.
            Assert.True(OfficeSuiteLauncherApplications.SupportsApplication(" Sheets.exe "));
            Assert.False(OfficeSuiteLauncherApplications.SupportsApplication("sheets.exe"));
            Assert.False(OfficeSuiteLauncherApplications.SupportsApplication(null));
            Assert.Equal("Sheets.exe", OfficeSuiteLauncherApplications.GetExeFileName(".xlsx"));
            Assert.Equal("MobiDrive", OfficeSuiteLauncherApplications.GetModuleName(Modules.Drive));
        }

        [Fact]
        public void ProcessStarterStartsAProgramThroughCmd()
        {
            // PATH now leads with the stubs folder beside this source file, and the temp folder is
            // no longer on it, so the program is reached only by its full path.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(SourceFolder(), "..", "stubs") + Path.PathSeparator + path);
            string record = Recorder("program.exe");

            // The arguments hold a quoted "a b" and the characters cmd gives meaning to, which are
            // %, parentheses and ^. Each one is expected to reach the program literally, and "a b"
            // as one argument.
            Assert.True(new ProcessStarter().StartUnparantedProcess(Path.Combine(folder, "program.exe"), "\"a b\" 100% (x) ^up"));

            Assert.Equal(new[] { "a b", "100%", "(x)", "^up" }, WaitForLines(record));
        }

        [Theory]
        [InlineData(null, typeof(ArgumentNullException))]
        [InlineData("", typeof(ArgumentNullException))]
        [InlineData("open-module", typeof(UriFormatException))]
        [InlineData("http://open-module?module=Word", typeof(ArgumentException))]
        [InlineData("OfficeSuiteProtocol:open-file?module=Word", typeof(ArgumentException))]
        [InlineData("OfficeSuiteProtocol:Open-Module?module=Word", typeof(ArgumentException))]
        [InlineData("OfficeSuiteProtocol:open-module?account=me", typeof(ArgumentNullException))]
        [InlineData("OfficeSuiteProtocol:open-module?module=Writer", typeof(ArgumentException))]
        [InlineData("OfficeSuiteProtocol:open-shared-link?file-account=owner&file-key=k1", typeof(ArgumentNullException))]
        [InlineData("OfficeSuiteProtocol:open-drive-file?account=me&file-key=k1&file-account=owner&file-path=p&file-name=a.pdf", typeof(ArgumentNullException))]
        public void StartupCommandFactoryRejectsBadLinks(string url, Type exception)
        {
            Assert.Throws(exception, () => new StartupCommandFactory().CreateStartupCommand(url));
        }

        [Fact]
        public async Task WpfModuleRunnerReportsMissingInstallLocationAndProgram()
        {
            var runner = new WpfModuleRunner(CreateLogger());

            // ThrowsAnyAsync also accepts derived types. An extension with no module, such as
            // .zip, fails before anything is started.
            await Assert.ThrowsAnyAsync<ArgumentException>(() => runner.Run("notes.zip", ""));
            // The install location is set, but no PDF.exe exists in the folder, so starting the
            // program is expected to fail.
            await Assert.ThrowsAnyAsync<Win32Exception>(() => runner.Run(Modules.PDF, ""));
            Environment.SetEnvironmentVariable(InstallLocationVariable, null);
            // With no install location, the runner is expected to log an error instead of
            // throwing.
            await runner.Run(Modules.PDF, "");

            string lastLine = File.ReadLines(new GlobalSettings().MainLogFilePath).Last();
            Assert.Contains("ERROR", lastLine);
            Assert.EndsWith("- Failed to get OfficeSuite install location", lastLine);
        }

        [Fact]
        public void LoggerFiltersByType()
        {
            string file = Path.Combine(folder, "filtered.log");
            var logger = new Log4NetLogger(new LoggerSettings { ShowLogTypes = LogType.Warning, LogFileName = file });

            logger.Log(LogType.Info, "dropped info");
            // A message with no type is expected to pass the Warning filter.
            logger.Log("plain message");
            // A malformed format string is expected to log a WARN line with an empty message, so
            // the line ends in "- ".
            logger.Log(LogType.Warning, "{0 malformed", 1);
            // The lines are read before the second logger writes, so the first assertions see only
            // the filtered logger's output.
            string[] lines = File.ReadAllLines(file);
            // This clears the first logger's configuration from the assembly's repository before
            // the second logger is made.
            LogManager.ResetConfiguration(typeof(Log4NetLogger).Assembly);
            // LogType.None is expected to keep even Debug lines.
            new Log4NetLogger(new LoggerSettings { ShowLogTypes = LogType.None, LogFileName = file }).Log(LogType.Debug, "debug kept");

            Assert.DoesNotContain(lines, line => line.Contains("dropped info") || line.Contains("malformed"));
            Assert.Contains(lines, line => line.EndsWith("- plain message"));
            Assert.Contains(lines, line => line.Contains("WARN") && line.EndsWith("- "));
            Assert.Matches("DEBUG .*- debug kept", File.ReadAllText(file));
        }

        /// <summary>
        /// As App.RunStartupCommand joins them: the factory makes the command, which runs on the runner.
        /// </summary>
        private static Task Run(IModuleRunner runner, string url)
        {
            // The factory runs before Execute, so a bad URL throws from Run itself rather than
            // from the returned task.
            return new StartupCommandFactory().CreateStartupCommand(url).Execute(runner);
        }

        /// <summary>
        /// As App.CreateLogger makes it; GlobalSettings puts the log under XDG_DATA_HOME, the test's folder.
        /// </summary>
        private static ILogger CreateLogger()
        {
            // Every logger made here writes to the same file, and tests read that file back
            // through GlobalSettings.
            return new Log4NetLogger(new LoggerSettings
            {
                ShowLogTypes = LogType.All,
                MaxLogFileSizeInMBytes = 1,
                LogFileName = new GlobalSettings().MainLogFilePath,
                AllowMultiProcessWrite = true,
            });
        }

        /// <summary>
        /// Writes an executable script into the test's folder that appends each argument it is given,
        /// a line each, to the file whose path it returns.
        /// </summary>
        private string Recorder(string name)
        {
            string script = Path.Combine(folder, name);
            // $0 is the script's own path, so the record file is the script's path plus .args,
            // which is what Recorder returns. Repeated runs append to it, and an argument holding
            // a newline would span two lines.
            File.WriteAllText(script, "#!/bin/sh\nprintf '%s\\n' \"$@\" >> \"$0.args\"\n");
            // Without the execute bit, starting the script would fail.
            File.SetUnixFileMode(script, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            return script + ".args";
        }

        private static string[] WaitForLines(string record)
        {
            // Polls up to 100 times at 100 ms, so about ten seconds. If the file never appears,
            // ReadAllLines throws FileNotFoundException and the test fails.
            for (int i = 0; i < 100 && !File.Exists(record); i++)
            {
                Thread.Sleep(100);
            }

            return File.ReadAllLines(record);
        }

        private static string SourceFolder([CallerFilePath] string file = null)
        {
            // CallerFilePath fills in this source file's path at compile time, so the stubs folder
            // is found from the source tree rather than from the build output.
            return Path.GetDirectoryName(file);
        }
    }
}
