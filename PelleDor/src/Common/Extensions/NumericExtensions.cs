/*
 * Formats a byte count in 1024-based units, dropping the sign through Math.Abs.
 */
using System;

namespace Common.Extensions
{
    public static class NumericExtensions
    {
        public static string BytesToReadableSizeString(this long bytes)
        {
            const double scale = 1024d;
            var orgSize = Math.Abs(bytes);
            // Dividing a long by a double keeps fractions. For example, 1536 bytes gives kbSize
            // 1.5 and mbSize under 1, so the result is "1.5 KB", while exactly 1024 gives "1 KB".
            var kbSize = orgSize / scale;
            var mbSize = kbSize / scale;
            var gbSize = mbSize / scale;

            if (kbSize < 1) return string.Format("{0} BYTES", orgSize);

            if (mbSize < 1) return string.Format("{0:.##} KB", kbSize);

            if (gbSize < 1) return string.Format("{0:.##} MB", mbSize);

            return string.Format("{0:.##} GB", gbSize);
        }
    }
}
