/*
 * String helpers: pick the first non-empty string, test for the "{AppId}" placeholder ignoring
 * case, and turn a path into a string safe to use as a file name.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Common.Extensions
{
    public static class StringExtensions
    {
        public static string Coalesce(params string[] strings)
        {
            // Returns an empty string when every argument is null or empty, or when none is given.
            return strings.FirstOrDefault(s => !string.IsNullOrEmpty(s)) ?? string.Empty;
        }

        public static bool IsUrlContainAppIdTemplate(this string url)
        {
            return url.IndexOf("{AppId}", StringComparison.OrdinalIgnoreCase) > -1;
        }

        public static string NormalizePath(this string path)
        {
            if (string.IsNullOrEmpty(path))
                throw new ArgumentNullException(nameof(path));

            // Each character that is invalid in file names becomes a space, including directory
            // separators. For example, "a/b:c" becomes "a b c".
            string regexInvalidChars = new string(Path.GetInvalidFileNameChars());
            var r = new Regex($"[{Regex.Escape(regexInvalidChars)}]");
            return r.Replace(path, " ");
        }
    }
}
