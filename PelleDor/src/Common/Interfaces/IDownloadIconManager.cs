/*
 * Downloads an icon in one of two ways: to a file path with a bool result, or asynchronously,
 * handing the Icon to a callback.
 */
using System;
using System.Drawing;

namespace Common.Interfaces
{
    public interface IDownloadIconManager
    {
        bool DownloadIcon(string iconUrl, string iconPath);
        void DownloadIconAsync(string iconUrl, Action<Icon> setIconCallback);
    }
}
