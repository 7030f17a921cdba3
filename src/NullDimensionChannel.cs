/*
 * A DimensionChannel constructed with a null partner provider; its Get always returns an empty
 * string.
 */
using MSAppNS.Partners;
using MSAppNS.Utils.Analytics;

namespace OfficeSuite.ApplicationLauncher
{
    internal class NullDimensionChannel : DimensionChannel
    {
        public NullDimensionChannel() : base((IPartnerProvider)null)
        {
        }

        public override string Get()
        {
            return string.Empty;
        }
    }
}
