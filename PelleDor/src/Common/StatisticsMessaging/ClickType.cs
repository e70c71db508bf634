/*
 * Serializable click categories stored as bytes, with explicit values starting at Unknown = 0.
 */
using System;

namespace Common.StatisticsMessaging
{
    [Serializable]
    public enum ClickType : byte
    {
        Unknown = 0,
        DesktopShortcut = 1,
        PlaystoreCategory = 2,
        PinnedDesktopShortcut = 3,
    }
}
