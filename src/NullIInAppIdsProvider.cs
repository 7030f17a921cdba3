/*
 * Supplies no in-app ids: the supported-id list is an empty array, and both single ids are empty
 * strings fixed at construction.
 */
using MSAppNS.WindowsStore.InApps;
using System.Collections.Generic;

namespace OfficeSuite.ApplicationLauncher
{
    internal class NullIInAppIdsProvider : IUwpInAppIdsProvider
    {
        public IEnumerable<string> SupportedInAppIds { get; } = new string[0];

        public string OneOffStoreProductId { get; } = string.Empty;

        public string OneOffInAppId { get; } = string.Empty;
    }
}
