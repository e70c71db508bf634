/*
 * Columns of product version info data: id, version, enabled flag and mandatory flag.
 */
namespace Playstore.ServiceModel.Admin
{
    public enum ProductVersionInfoListDataType
    {
        Id,
        Version,
        Enabled,
        Mandatory
    }
}
