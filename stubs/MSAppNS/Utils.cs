// Stand-ins for the maker's system helpers: the install location, protocol links and package identity.
using MobiSystems.Modules;
using MSAppNS.InstanceRunner;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;

namespace MSAppNS.Utils
{
    public class MobisystemsRegistries
    {
        /// <summary>
        /// Stands in for the suite's registry value: the environment variable OFFICESUITE_INSTALL_LOCATION.
        /// </summary>
        public bool TryReadOfficeSuiteInstallLocation(out string installLocation)
        {
            installLocation = Environment.GetEnvironmentVariable("OFFICESUITE_INSTALL_LOCATION");
            return !string.IsNullOrEmpty(installLocation);
        }
    }
}

namespace MSAppNS.Utils.UriProtocols
{
    public class ProtocolLauncher
    {
        public Task Launch(Modules module)
        {
            return Launch(module, string.Empty);
        }

        /// <summary>
        /// Hands officesuite-&lt;program&gt;:&lt;arguments&gt; to the system's protocol handler.
        /// </summary>
        public Task Launch(Modules module, string arguments)
        {
            string exeFileName = OfficeSuiteApplications.GetExeFileName(module);
            string protocol = "officesuite-" + exeFileName.Substring(0, exeFileName.Length - ".exe".Length).ToLowerInvariant();
            var startInfo = new ProcessStartInfo(protocol + ":" + Uri.EscapeDataString(arguments)) { UseShellExecute = true };
            return Task.Run(() => Process.Start(startInfo)?.Dispose());
        }
    }
}

namespace MSAppNS.Utils.UWP
{
    public class UwpIdentifier
    {
        private const int AppModelErrorNoPackage = 15700;

        /// <summary>
        /// True when the process has package identity, which only Windows gives.
        /// </summary>
        public bool IsRunningAsUwp()
        {
            if (!RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                return false;
            }

            int length = 0;
            return GetCurrentPackageFullName(ref length, null) != AppModelErrorNoPackage;
        }

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern int GetCurrentPackageFullName(ref int packageFullNameLength, StringBuilder packageFullName);
    }
}
