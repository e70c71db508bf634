using System;
using System.IO;
using Common.Objects;

namespace Common.Interfaces
{
    /// <summary>
    /// The Platform utility interface.
    /// </summary>
    public interface IPlatformUtility
    {
        /// <summary>
        /// Gets the name of the current OS platform.
        /// </summary>
        /// <returns>Platform name.</returns>
        string GetPlatformName();

        /// <summary>
        /// Gets the HWID.
        /// </summary>
        /// <param name="localAppDataPath">The local application data path.</param>
        /// <returns>Hardware identifier.</returns>
        string GetHwid(string localAppDataPath);

        /// <summary>
        /// Gets the install identifier.
        /// </summary>
        /// <param name="localAppDataPath">The local application data path.</param>
        /// <returns>Installation identifier.</returns>
        string GetInstallId(string localAppDataPath);

        /// <summary>
        /// Determines whether specific string is GUID.
        /// </summary>
        /// <param name="guid">The GUID.</param>
        /// <returns>True if string is GUID; otherwise false.</returns>
        bool IsGuid(string guid);

        /// <summary>
        /// Shows the message box process.
        /// </summary>
        /// <param name="caption">The caption.</param>
        /// <param name="message">The message.</param>
        void ShowMessageBoxProcess(string caption, string message);

        /// <summary>
        /// Refreshes the shortcuts.
        /// </summary>
        /// <param name="isQuietMode">if set to <c>true</c> [is quiet mode].</param>
        void RefreshShortcuts(bool isQuietMode);

        /// <summary>
        /// Gets the mac and ip address.
        /// </summary>
        /// <param name="macAddress">The mac address.</param>
        /// <param name="ipAddress">The ip address.</param>
        void GetMacAndIpAddress(out string macAddress, out string ipAddress);

        /// <summary>
        /// Determines whether module contains specified function.
        /// </summary>
        /// <param name="moduleName">The name of the module.</param>
        /// <param name="methodName">The name of the method.</param>
        /// <returns>True if module contains specific function; otherwise false.</returns>
        bool ModuleContainsFunction(string moduleName, string methodName);

        /// <summary>
        /// Determines whether this process is 64 bit.
        /// </summary>
        /// <returns>True if process is 64 bit; otherwise false.</returns>
        bool Is64BitProcess();

        /// <summary>
        /// Determines whether OS is 64 bit.
        /// </summary>
        /// <returns>True if OS is 64 bit; otherwise false.</returns>
        bool Is64BitOperatingSystem();

        /// <summary>
        /// Determines whether running under admin.
        /// </summary>
        /// <returns>True if current running process has administration rights; otherwise false.</returns>
        bool IsRunningUnderAdmin();

        /// <summary>
        /// Checks the virtualization.
        /// </summary>
        /// <param name="installPath">The installation path.</param>
        /// <param name="isWindows7">The is windows7.</param>
        /// <param name="is64BitOS">The is 64 bit os.</param>
        /// <param name="isQuite">if set to <c>true</c> [is quite].</param>
        /// <param name="virtData">The virtual data.</param>
        /// <returns>True if virtualization is checked successfully; otherwise null.</returns>
        bool? CheckVirtualization(string installPath, bool isWindows7, bool is64BitOS, bool isQuite, out string virtData);

        /// <summary>
        /// Checks the virtualization.
        /// </summary>
        /// <param name="installPath">The installation path.</param>
        /// <returns>True if virtualization is checked for VirtualBox successfully; otherwise null.</returns>
        bool? CheckVirtualizationVBox(string installPath);

        /// <summary>
        /// Gets the name of the windows product.
        /// </summary>
        /// <returns>The windows product name.</returns>
        string GetWindowsProductName();

        /// <summary>
        /// Determines whether virtualization is enabled.
        /// </summary>
        /// <param name="installPath">The installation path.</param>
        /// <param name="isQuite">if set to <c>true</c> [is quite].</param>
        /// <returns>True if virtualization is enabled; otherwise false.</returns>
        bool? IsVirtualizationEnabled(string installPath, bool isQuite);

        /// <summary>
        /// Determines whether player is running.
        /// </summary>
        /// <returns>True if player is running; otherwise false.</returns>
        bool IsPlayerRunning();

        /// <summary>
        /// Waits the process for exit.
        /// </summary>
        /// <param name="pid">The process identifier.</param>
        /// <param name="timeoutMs">The timeout MS.</param>
        /// <returns>True if player is no more running;otherwise false.</returns>
        bool WaitProcessForExit(uint pid, int timeoutMs);

        /// <summary>
        /// Determines whether specific process is running.
        /// </summary>
        /// <param name="pid">The process identifier.</param>
        /// <returns>True if specific process is running; otherwise false.</returns>
        bool IsProcessRunning(uint pid);

        /// <summary>
        /// Kills the process.
        /// </summary>
        /// <param name="processName">Name of the process.</param>
        /// <returns>True if specific process was killed successully; otherwise false.</returns>
        bool KillProcess(string processName);

        /// <summary>
        /// Safes the create directory.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>True if directory exists; otherwise false.</returns>
        bool SafeCreateDirectory(string path);

        /// <summary>
        /// Forces the save file.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="contents">The contents.</param>
        void ForceSaveFile(string path, string contents);

        /// <summary>
        /// Forces the write bytes to file.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="contents">The contents.</param>
        void ForceWriteBytesToFile(string path, byte[] contents);

        /// <summary>
        /// Determines whether file is locked.
        /// </summary>
        /// <param name="file">The file.</param>
        /// <returns>True is file is locket; otherwise false.</returns>
        bool IsFileLocked(FileInfo file);

        /// <summary>
        /// Waits the file ready.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="timeout">The timeout.</param>
        bool WaitFileReady(string path, TimeSpan timeout);

        /// <summary>
        /// Determines whether [is possible to install android x64].
        /// </summary>
        /// <param name="installPath">The installation path.</param>
        /// <param name="isQuite">if set to <c>true</c> [is in silent].</param>
        /// <returns>True if possible to install Android x64; otherwise false.</returns>
        bool IsPossibleToInstallAndroidX64(string installPath, bool isQuite);

        /// <summary>
        /// Gets the apk platform.
        /// </summary>
        /// <param name="installPath">The installation path.</param>
        /// <returns>Platform type.</returns>
        ApkPlatform GetApkPlatform(string installPath);
    }
}
