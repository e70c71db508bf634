/*
 * Gathers platform queries and actions: identity values taken from a local app data path, process
 * and OS bitness, an admin check, virtualization checks, process control, file helpers, and the
 * APK platform to use for an install path.
 */
using Common.Objects;
using System;
using System.IO;

namespace Common.Interfaces
{
    public interface IPlatformUtility
    {
        string GetPlatformName();
        string GetHwid(string localAppDataPath);
        string GetInstallId(string localAppDataPath);
        bool IsGuid(string guid);
        void ShowMessageBoxProcess(string caption, string message);

        void RefreshShortcuts(bool isQuietMode);

        /// <summary>
        /// Both addresses come back as out parameters, so a caller must declare a variable for
        /// each.
        /// </summary>
        void GetMacAndIpAddress(out string macAddress, out string ipAddress);

        bool ModuleContainsFunction(string moduleName, string methodName);

        bool Is64BitProcess();
        bool Is64BitOperatingSystem();

        /// <summary>
        /// Проверка запуска процесса от имени администратора
        /// </summary>
        bool IsRunningUnderAdmin();

        /// <summary>
        /// The nullable bool result allows a third, undetermined answer besides true and false;
        /// virtData is an out parameter, so it is assigned on every normal return.
        /// </summary>
        bool? CheckVirtualization(string installPath, bool isWindows7, bool is64BitOS, bool isQuite, out string virtData);

        bool? CheckVirtualizationVBox(string installPath);

        string GetWindowsProductName();

        bool? IsVirtualizationEnabled(string installPath, bool isQuite);

        bool IsPlayerRunning();

        /// <summary>
        /// The process id is unsigned and the timeout is an int in milliseconds.
        /// </summary>
        bool WaitProcessForExit(uint pid, int timeoutMs);

        bool IsProcessRunning(uint pid);

        bool KillProcess(string processName);

        bool SafeCreateDirectory(string path);

        void ForceSaveFile(string path, string contents);
        void ForceWriteBytesToFile(string path, byte[] contents);

        bool IsFileLocked(FileInfo file);

        /// <summary>
        /// Unlike WaitProcessForExit, this takes its timeout as a TimeSpan.
        /// </summary>
        bool WaitFileReady(string path, TimeSpan timeout);

        bool IsPossibleToInstallAndroidX64(string installPath, bool isQuite);

        /// <summary>
        /// The result is one of the two ApkPlatform values, X32 or X64.
        /// </summary>
        ApkPlatform GetApkPlatform(string installPath);
    }
}
