/*
 * Columns of gamestore application list data: the same as the Google list, plus ApkUpdatedDate and
 * ModifiedDate.
 */
namespace Playstore.ServiceModel.Admin
{
    public enum GamestoreApplicationListDataType
    {
        Id,
        Title,
        Publisher,
        Rating,
        VersionName,
        InstallsCount,
        ApkUpdatedDate,
        ModifiedDate
    }
}
