// Stand-ins for the maker's store, partner and analytics types that the launcher names.
using System.Collections.Generic;

namespace MSAppNS.WindowsStore
{
    public interface IProductId
    {
    }
}

namespace MSAppNS.MSConnect
{
    public class OfficeSuiteProductId : MSAppNS.WindowsStore.IProductId
    {
    }
}

namespace MSAppNS.Partners
{
    public interface IPartnerProvider
    {
    }
}

namespace MSAppNS.Utils.Analytics
{
    public abstract class DimensionChannel
    {
        protected DimensionChannel(MSAppNS.Partners.IPartnerProvider partnerProvider)
        {
        }

        public abstract string Get();
    }
}

namespace MSAppNS.WindowsStore.InApps
{
    public interface IUwpInAppIdsProvider
    {
        IEnumerable<string> SupportedInAppIds { get; }

        string OneOffStoreProductId { get; }

        string OneOffInAppId { get; }
    }
}
