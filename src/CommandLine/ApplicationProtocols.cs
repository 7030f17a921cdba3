/*
 * Holds a shared constant naming the suite's protocol.
 */
namespace OfficeSuite.ApplicationLauncher.CommandLine
{
    public static class ApplicationProtocols
    {
        public const string OfficeSuiteProtocol = "OfficeSuiteProtocol";
    }
}
