/*
 * Declares AdUnit as a public class with no members.
 */
namespace Playstore.ServiceModel.Types.Ads
{
    public class AdUnit
    {
    }
}
