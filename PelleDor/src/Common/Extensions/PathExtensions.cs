/*
 * Creates a new, randomly named directory under the system temp path and returns its full path.
 */
using System.IO;

namespace Common.Extensions
{
    public static class PathExtensions
    {
        public static string GetTempDirectoryPath()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()))?.FullName ?? string.Empty;
        }
    }
}
