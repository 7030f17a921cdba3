/*
 * Opens a shared link by building shared-link arguments from the link's account and key plus the
 * file name kept by the base class.
 */
using System;

namespace OfficeSuite.ApplicationLauncher.CommandLine.Commands
{
    public class OpenSharedLinkCommand : OpenDriveFileCommandBase
    {
        private readonly string fileAccount;
        private readonly string fileKey;

        public OpenSharedLinkCommand(string fileAccount, string fileKey, string fileName)
            : base(fileName)
        {
            // A null account or key fails at construction instead of when the arguments are built.
            // Empty strings are still accepted.
            this.fileAccount = fileAccount ?? throw new ArgumentNullException(nameof(fileAccount));
            this.fileKey = fileKey ?? throw new ArgumentNullException(nameof(fileKey));
        }

        protected override string GetArguments()
        {
            return MSAppNS.CommandLine.ArgumentsBuilder.GetOpenSharedLinkArguments(this.fileAccount, this.fileKey, this.FileName);
        }
    }
}
