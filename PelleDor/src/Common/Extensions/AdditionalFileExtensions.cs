/*
 * Builds an OBB file name as "type.versionCode.appId.obb" and reads the type back as the text
 * before the first dot.
 */
using Common.Objects;

namespace Common.Extensions
{
    public static class AdditionalFileExtensions
    {
        public static string GetFilename(this AdditionalFile file, string appId)
        {
            return $"{file.ObbType}.{file.VersionCode}.{appId}.obb";
        }

        public static string GetObbFileType(this string filename)
        {
            return filename.Split('.')[0];
        }
    }
}
