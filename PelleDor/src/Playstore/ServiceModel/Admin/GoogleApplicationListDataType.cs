/*
 * Columns of a Google application list: id, title, publisher, rating, version name and installs
 * count.
 */
namespace Playstore.ServiceModel.Admin
{
    public enum GoogleApplicationListDataType
    {
        Id,
        Title,
        Publisher,
        Rating,
        VersionName,
        InstallsCount
    }
}
