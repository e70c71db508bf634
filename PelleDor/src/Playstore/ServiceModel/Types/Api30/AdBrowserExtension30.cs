/*
 * Declares AdBrowserExtension30, an empty class with no members or data.
 */
namespace Playstore.ServiceModel.Types.Api30
{
    public class AdBrowserExtension30
    {
    }
}
