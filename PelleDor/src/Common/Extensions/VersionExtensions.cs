/*
 * Formats a Version as four parts, printing 0 for an undefined Build or Revision, which Version
 * stores as -1.
 */
using System;

namespace Common.Extensions
{
    public static class VersionExtensions
    {
        public static string ToStringSafe(this Version v)
        {
            return $"{v.Major}.{v.Minor}.{(v.Build < 0 ? 0 : v.Build)}.{(v.Revision < 0 ? 0 : v.Revision)}";
        }
    }
}
