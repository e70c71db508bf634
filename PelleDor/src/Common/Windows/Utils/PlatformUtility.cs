/*
 * Implements IPlatformUtility, but only RefreshShortcuts does any work. It calls the shell32
 * function SHChangeNotify through P/Invoke with the association-changed event and no item
 * pointers, which makes the shell refresh the icons it shows. The call has no return value to
 * check, so a refresh cannot report failure here. The members after it compile only to satisfy the
 * interface.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Common.Interfaces;
using Common.Objects;

namespace Common.Windows.Utils
{
    /// <summary>
    /// The Windows platform utility. Only the shortcut refresh is done here; the other members are
    /// not implemented.
    /// </summary>
    public class PlatformUtility : IPlatformUtility
    {
        /// <summary>
        /// SHCNE_ASSOCCHANGED event id; the shell expects it with SHCNF_IDLIST and both items null.
        /// </summary>
        private const int SHCNE_ASSOCCHANGED = 0x08000000;
        /// <summary>
        /// SHCNF_IDLIST is zero, so the flags argument asks for nothing beyond the event itself.
        /// </summary>
        private const uint SHCNF_IDLIST = 0x0000;

        /// <summary>
        /// Declared with no return value and no SetLastError, so nothing comes back from the shell.
        /// </summary>
        [DllImport("shell32.dll")]
        private static extern void SHChangeNotify(int wEventId, uint uFlags, IntPtr dwItem1, IntPtr dwItem2);

        /// <summary>
        /// Tells the shell that file associations changed, so the desktop redraws shortcuts and
        /// their icons.
        /// </summary>
        public void RefreshShortcuts(bool isQuietMode)
        {
            // Both item pointers are zero because this event names no single item.
            SHChangeNotify(SHCNE_ASSOCCHANGED, SHCNF_IDLIST, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// This member and each one after it throws NotImplementedException on any call, so code
        /// that reaches this class through IPlatformUtility must call only RefreshShortcuts.
        /// </summary>
        public string GetPlatformName() => throw new NotImplementedException();

        public string GetHwid(string localAppDataPath) => throw new NotImplementedException();

        public string GetInstallId(string localAppDataPath) => throw new NotImplementedException();

        public bool IsGuid(string guid) => throw new NotImplementedException();

        public void ShowMessageBoxProcess(string caption, string message) => throw new NotImplementedException();

        public void GetMacAndIpAddress(out string macAddress, out string ipAddress) => throw new NotImplementedException();

        public bool ModuleContainsFunction(string moduleName, string methodName) => throw new NotImplementedException();

        public bool Is64BitProcess() => throw new NotImplementedException();

        public bool Is64BitOperatingSystem() => throw new NotImplementedException();

        public bool IsRunningUnderAdmin() => throw new NotImplementedException();

        /// <summary>
        /// The out parameter is never assigned, because the body throws before it returns.
        /// </summary>
        public bool? CheckVirtualization(string installPath, bool isWindows7, bool is64BitOS, bool isQuite, out string virtData) => throw new NotImplementedException();

        public bool? CheckVirtualizationVBox(string installPath) => throw new NotImplementedException();

        public string GetWindowsProductName() => throw new NotImplementedException();

        public bool? IsVirtualizationEnabled(string installPath, bool isQuite) => throw new NotImplementedException();

        public bool IsPlayerRunning() => throw new NotImplementedException();

        public bool WaitProcessForExit(uint pid, int timeoutMs) => throw new NotImplementedException();

        public bool IsProcessRunning(uint pid) => throw new NotImplementedException();

        public bool KillProcess(string processName) => throw new NotImplementedException();

        public bool SafeCreateDirectory(string path) => throw new NotImplementedException();

        public void ForceSaveFile(string path, string contents) => throw new NotImplementedException();

        public void ForceWriteBytesToFile(string path, byte[] contents) => throw new NotImplementedException();

        public bool IsFileLocked(FileInfo file) => throw new NotImplementedException();

        public bool WaitFileReady(string path, TimeSpan timeout) => throw new NotImplementedException();

        public bool IsPossibleToInstallAndroidX64(string installPath, bool isQuite) => throw new NotImplementedException();

        public ApkPlatform GetApkPlatform(string installPath) => throw new NotImplementedException();
    }
}
