/*
 * Opens a cloud drive file. The constructor requires all six values to be non-null, with the file
 * name checked by the base class. GetArguments hands these values to ArgumentsBuilder to form the
 * command line the module starts with, and the runner picks the module from the file name's
 * extension.
 */
using MSAppNS.CommandLine;
using System;

namespace OfficeSuite.ApplicationLauncher.CommandLine.Commands
{
    public class OpenDriveFileCommand : OpenDriveFileCommandBase
    {
        private readonly string account;
        private readonly string fileKey;
        private readonly string filePath;
        private readonly string fileAccount;
        private readonly string xchangeCode;

        public OpenDriveFileCommand(string account, string fileName, string fileKey, string filePath, string fileAccount, string xchangeCode)
            : base(fileName)
        {
            this.account = account ?? throw new ArgumentNullException("account");
            this.fileKey = fileKey ?? throw new ArgumentNullException("fileKey");
            this.filePath = filePath ?? throw new ArgumentNullException("filePath");
            this.fileAccount = fileAccount ?? throw new ArgumentNullException("fileAccount");
            this.xchangeCode = xchangeCode ?? throw new ArgumentNullException("xchangeCode");
        }

        protected override string GetArguments()
        {
            // ArgumentsBuilder takes the key before the account, unlike the constructor, so keep
            // this order when adding parameters.
            return ArgumentsBuilder.GetOpenCloudFileArguments(fileKey, account, FileName, filePath, fileAccount, xchangeCode);
        }
    }
}
