/*
 * Creates, updates and removes desktop .lnk shortcuts and keeps a list of the created ones in
 * uninstall data. UpdateShortcut builds the path, target, working directory and arguments with the
 * public Get methods and refuses a new shortcut whose appId is already recorded. It then prepares
 * the icon, tries each IShortcutLinkCreator in order until one saves the link, runs the refresh
 * action and can record the shortcut. The delete methods read the same uninstall data, remove
 * shortcut files and, if asked, per-app folders beside that data file, then write the data back
 * without those entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using Common.Extensions;
using Common.Interfaces;
using Common.Objects;
using Common.Utils;
using log4net;

namespace Common.Managers
{
    public class ShortcutManager : IShortcutManager
    {
        public const string PlaystoreShortcutName = "Play Store";

        private readonly IStatistics statistics;
        private readonly IUninstallDataManager uninstallDataManager;
        private readonly IPlatformUtility utility;
        private readonly IFileSystemManager fileSystemManager;
        /// <summary>
        /// Called with isQuiteMode after every successful update; the shorter constructor binds it
        /// to utility.RefreshShortcuts.
        /// </summary>
        private readonly Action<bool> desktopRefreshAction;

        /// <summary>
        /// Not readonly because ChangeInstallPath replaces it. Targets and working directories are
        /// computed from it on each call, so a change affects only later calls.
        /// </summary>
        private string installPath;
        private readonly string desktopPath;
        private readonly bool isQuiteMode;
        private readonly string bundlePath;

        /// <summary>
        /// Tried in list order, and the first creator that saves a link ends the search.
        /// </summary>
        private List<IShortcutLinkCreator> shortcutLinkCreators;

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Uses the real file system and the utility's refresh method, whereas the longer
        /// constructor lets both be supplied.
        /// </summary>
        public ShortcutManager(IStatistics statistics, IUninstallDataManager uninstallDataManager, IPlatformUtility utility,
            string installPath,
            string desktopPath, List<IShortcutLinkCreator> shortcutLinkCreators, bool? isQuiteMode = null, string bundlePath = null)
            : this(statistics, uninstallDataManager, utility, installPath, desktopPath, shortcutLinkCreators,
            new FileSystemManager(), utility.RefreshShortcuts, isQuiteMode, bundlePath)
        {
        }

        public ShortcutManager(IStatistics statistics, IUninstallDataManager uninstallDataManager, IPlatformUtility utility,
            string installPath,
            string desktopPath, List<IShortcutLinkCreator> shortcutLinkCreators,
            IFileSystemManager fileSystemManager, Action<bool> desktopRefreshAction, bool? isQuiteMode = null, string bundlePath = null)
        {
            this.statistics = statistics;
            this.uninstallDataManager = uninstallDataManager;
            this.utility = utility;
            this.installPath = installPath;
            this.desktopPath = desktopPath;
            this.shortcutLinkCreators = shortcutLinkCreators;
            this.fileSystemManager = fileSystemManager;
            this.desktopRefreshAction = desktopRefreshAction;
            // A null isQuiteMode counts as false.
            this.isQuiteMode = isQuiteMode == true;
            this.bundlePath = bundlePath;
        }

        public void ChangeInstallPath(string path)
        {
            installPath = path;
        }

        public string GetDektopShortcutPath(string name)
        {
            // The name passes through the NormalizePath extension and gets a .lnk extension, and
            // the file is placed directly in desktopPath.
            var filename = $@"{name.NormalizePath()}.lnk";
            return Path.Combine(desktopPath, filename);
        }

        public string GetTargetPath(ShortcutType shortcutType = ShortcutType.Communicator)
        {
            // Url shortcuts run cmd.exe and Playstore ones run playstore.exe in their working
            // directory. Bundle ones run bundlePath, which stays null unless it was given to the
            // constructor, and every other type runs Communicator.exe under installPath.
            switch (shortcutType)
            {
                case ShortcutType.Url:
                    return @"cmd.exe";
                case ShortcutType.Playstore:
                    return Path.Combine(GetWorkingDir(shortcutType), $@"playstore.exe");
                case ShortcutType.Bundle:
                    return bundlePath;
                case ShortcutType.Communicator:
                    return Path.Combine(installPath, $@"Communicator.exe");
                default:
                    return Path.Combine(installPath, $@"Communicator.exe");
            }
        }

        public string GetArguments(string appId, string jsonPath, string source, string googleAnalyticsId, bool isRecommended = false,
            ShortcutType shortcutType = ShortcutType.Communicator)
        {
            switch (shortcutType)
            {
                case ShortcutType.Url:
                    // For Url shortcuts jsonPath holds the URL. Quotes become %22 so they cannot
                    // end the quoted argument, and the empty "" fills the title slot because start
                    // takes its first quoted argument as a window title. For example, a"b gives /c
                    // start "" "a%22b".
                    var url = (jsonPath ?? string.Empty).Replace("\"", "%22");
                    return $@"/c start """" ""{url}""";
                case ShortcutType.Playstore:
                    // The argument string starts with a space. The JSON path and source are
                    // quoted, and the analytics id is appended unquoted only when present.
                    var playstoreArgs = $@" --playstore-json=""{jsonPath}"" --source=""{source}""";
                    if (!string.IsNullOrEmpty(googleAnalyticsId))
                    {
                        playstoreArgs += $" --google-analytics-id={googleAnalyticsId}";
                    }
                    return playstoreArgs;
                case ShortcutType.Bundle:
                    return $" --tosa";
                case ShortcutType.Communicator:
                default:
                    // Example: appId 42, source desk, no analytics id and isRecommended true give
                    // --appId=42 --source="desk" --hide --from-shortcut --pinned-shortcut.
                    var args =
                        $@"--appId={appId} --source=""{source}"" --hide --from-shortcut";
                    if (!string.IsNullOrEmpty(googleAnalyticsId))
                    {
                        args += $" --google-analytics-id={googleAnalyticsId}";
                    }
                    if (isRecommended)
                    {
                        args += " --pinned-shortcut";
                    }
                    return args;
            }
        }

        public string GetWorkingDir(ShortcutType shortcutType = ShortcutType.Communicator)
        {
            // Only Playstore shortcuts get a working directory, the playstore folder under
            // installPath; every other type gets null.
            if (shortcutType != ShortcutType.Playstore)
            {
                return null;
            }

            return Path.Combine(installPath, $@"playstore");
        }

        public bool UpdateShortcut(string appId, string name, string iconPath,
            string jsonPath, string source, string googleAnalyticsId,
            bool isRecommended = false, ShortcutType shortcutType = ShortcutType.Communicator,
            bool updateUninstallData = false)
        {
            var path = GetDektopShortcutPath(name);
            var workDir = GetWorkingDir(shortcutType);
            var targetPath = GetTargetPath(shortcutType);
            var args = GetArguments(appId, jsonPath, source, googleAnalyticsId, isRecommended, shortcutType);

            log.Info($"Create / update a shortcut. Path: '{path}'. Target: '{targetPath}'. Working dir: '{workDir}'. Icon: '{iconPath}'. Args: '{args}'. Name: '{name}'.");

            // A missing icon is only logged, and the shortcut is still written pointing at it.
            if (!fileSystemManager.FileExists(iconPath))
            {
                log.Error($"Shortcut icon '{iconPath}' doesn't exists.");
            }

            // Blocks only new shortcuts. If a file already exists at the path it is rewritten even
            // when its appId is recorded, but a path with no file and a recorded appId is refused.
            if (!fileSystemManager.FileExists(path) && ExistSimilarInUninstallData(appId))
            {
                log.Warn($"Detected a similar shortcut for appId: '{appId}'. A new shortcut willn't be created.");
                return false;
            }

            // Input and output are the same path, so an icon file in another format is replaced in
            // place by its converted .ico form. The shortcut is made whether or not this
            // conversion succeeds.
            PrepareIconBeforeUse(iconPath, iconPath, PngIconConverter.ConvertToIcon);

            bool result = false;
            // An exception from one creator is logged and the next creator is tried. result stays
            // false only if none of them saved a link.
            foreach (var shortcutLinkCreator in shortcutLinkCreators)
            {
                try
                {
                    result = UpdateShortcutInternal(shortcutLinkCreator, path, targetPath, workDir, iconPath,
                        args, name);
                    if (result)
                    {
                        break;
                    }
                }
                catch (Exception ex)
                {
                    log.Warn($"Update shortcut via {shortcutLinkCreator.GetType().Name} throws error.",
                        ex);
                }
            }

            if (!result)
            {
                // Logged and reported through statistics, not thrown.
                SendError($"Can't create the shortcut by path '{path}'.");
                return false;
            }

            // Runs only after a link was saved.
            desktopRefreshAction(isQuiteMode);

            if (updateUninstallData)
            {
                // Recording is skipped when the appId or the path is already listed.
                UpdateUninstallData(appId, path, shortcutType);
            }

            return true;
        }

        public void DeleteShortcut(string appId, bool shouldRemoveAppFolder = false)
        {
            // A null or empty appId throws before the uninstall data is read.
            if (string.IsNullOrEmpty(appId))
            {
                throw new ArgumentException("Cannot be null or whitespace.", nameof(appId));
            }
            var uninstallData = uninstallDataManager.Read();
            // The check, the lookup and the removal below all ignore case.
            if (uninstallData.Shortcuts.All(x => !string.Equals(x?.AppId, appId, StringComparison.OrdinalIgnoreCase)))
            {
                log.Warn($"Uninstall Data doesn't exists for appId='{appId}'.");
                return;
            }

            string filePath = uninstallData.Shortcuts.FirstOrDefault(val => string.Equals(val.AppId, appId, StringComparison.OrdinalIgnoreCase))?.FilePath;

            try
            {
                // The file is deleted only when it exists, and the app folder is removed only
                // after that deletion, so a missing file leaves the folder in place.
                if (!string.IsNullOrEmpty(filePath))
                {
                    if (fileSystemManager.FileExists(filePath))
                    {
                        fileSystemManager.FileDelete(filePath);

                        if (shouldRemoveAppFolder)
                        {
                            // The app folder sits beside the uninstall data file and is named
                            // after the appId: data at root\data.json and appId 42 give root\42.
                            string appFolder = Path.Combine(Directory.GetParent(uninstallDataManager.UninstallDataPath).FullName, appId);
                            if (fileSystemManager.DirectoryExists(appFolder))
                            {
                                fileSystemManager.DirectoryDelete(appFolder, true);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported, but they do not stop the entry from being removed from the
                // uninstall data below.
                SendError($"Error during deleting of shortcut: {filePath}.", ex);
            }

            log.Info($"Delete shortcut: '{filePath}' for '{appId}'");

            // Drops every entry with this appId, not only the first one found.
            uninstallData.Shortcuts = uninstallData.Shortcuts.Where(val => !string.Equals(val.AppId, appId, StringComparison.OrdinalIgnoreCase)).ToList();
            uninstallDataManager.Write(uninstallData);
        }

        public void DeleteShortcuts(UninstallShortcutType uninstallShortcutType, UninstallDataAppState uninstallDataAppState, bool shouldRemoveAppFolder = false)
        {
            var uninstallData = uninstallDataManager.Read();
            // A null data object, a null list or an empty list leaves everything untouched,
            // including the stored file.
            if (uninstallData?.Shortcuts == null || uninstallData.Shortcuts.Count == 0)
            {
                return;
            }

            // Computed once because the app folder of every deleted shortcut lives under this same
            // root.
            string rootFolder = Directory.GetParent(uninstallDataManager.UninstallDataPath).FullName;

            // This query is deferred, so Except evaluates it again below. Since the list has not
            // changed in between, both passes select the same entries.
            var shortcutsToClose = uninstallData.Shortcuts.Where(s => s.Type == uninstallShortcutType && s.State == uninstallDataAppState);

            foreach (var shortcut in shortcutsToClose)
            {
                try
                {
                    if (!string.IsNullOrEmpty(shortcut.FilePath))
                    {
                        if (fileSystemManager.FileExists(shortcut.FilePath))
                        {
                            fileSystemManager.FileDelete(shortcut.FilePath);
                            if (shouldRemoveAppFolder)
                            {
                                string appFolder = Path.Combine(rootFolder, shortcut.AppId);
                                if (fileSystemManager.DirectoryExists(appFolder))
                                {
                                    fileSystemManager.DirectoryDelete(appFolder, true);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A shortcut that fails is reported, and the loop moves on to the rest.
                    SendError($"Error during deleting of shortcut: {shortcut.FilePath}.", ex);
                }
            }

            // Except yields distinct elements, so remaining entries that compare equal collapse
            // into one. Matched entries are removed whether or not their files were deleted.
            uninstallData.Shortcuts = uninstallData.Shortcuts.Except(shortcutsToClose).ToList();
            uninstallDataManager.Write(uninstallData);
        }

        /// <summary>
        /// With no exceptions one message is logged and reported; with several, each exception is
        /// logged and reported separately. When statistics is null, the error is only logged.
        /// </summary>
        private void SendError(string message, params Exception[] exceptions)
        {
            if (exceptions == null || exceptions.Length == 0)
            {
                log.Error(message);
                statistics?.SendException(new Exception(message));
                return;
            }

            foreach (var exception in exceptions)
            {
                log.Error(message, exception);
                statistics?.SendException(new Exception(message, exception));
            }
        }

        private bool UpdateShortcutInternal(IShortcutLinkCreator shortcutLinkCreator, string shortcutPath, string targetPath,
            string workingDir,
            string iconPath, string arguments, string description = "")
        {
            // A null from both calls means this creator cannot handle the path. Returning false
            // then lets the caller try the next creator.
            var shortcutLink = shortcutLinkCreator.GetExistingShortcutLink(shortcutPath) ??
                               shortcutLinkCreator.CreateShortcutLink(shortcutPath);

            if (shortcutLink == null)
            {
                return false;
            }

            // All five properties are overwritten before Save, so an updated shortcut keeps no old
            // value in these fields; the description is set to the shortcut name.
            shortcutLink.TargetPath = targetPath;
            shortcutLink.WorkingDirectory = workingDir;
            shortcutLink.Arguments = arguments;
            shortcutLink.Description = description;
            shortcutLink.IconLocation = iconPath;
            shortcutLink.Save();

            return true;
        }

        private void UpdateUninstallData(string appId, string shortcutPath, ShortcutType shortcutType)
        {
            // Playstore and Communicator map to their own uninstall types, while Url, Bundle and
            // any other type become Usual.
            var uninstallShortcutType = shortcutType == ShortcutType.Playstore
                ? UninstallShortcutType.Playstore
                : shortcutType == ShortcutType.Communicator
                    ? UninstallShortcutType.Communicator
                    : UninstallShortcutType.Usual;
            try
            {
                var uninstallData = uninstallDataManager.Read();
                // Thrown inside the try, so a missing list is reported through SendError instead
                // of reaching the caller.
                if (uninstallData?.Shortcuts == null)
                {
                    throw new NullReferenceException("Uninstall Data has no Shortcuts section.");
                }

                // An empty appId skips the appId check, leaving only the path check, which also
                // ignores case.
                if (!string.IsNullOrEmpty(appId) && uninstallData.Shortcuts
                        .Any(x => string.Equals(x?.AppId, appId, StringComparison.OrdinalIgnoreCase)))
                {
                    log.Warn($"Existing Uninstall Data already have shortcut for appId='{appId}'.");
                    return;
                }
                if (uninstallData.Shortcuts.Any(x => string.Equals(x?.FilePath, shortcutPath, StringComparison.OrdinalIgnoreCase)))
                {
                    log.Warn($"Existing Uninstall Data already have reference to '{shortcutPath}' file.");
                    return;
                }

                // New entries always start in the Installed state.
                uninstallData.Shortcuts.Add(new Shortcut()
                {
                    AppId = appId,
                    FilePath = shortcutPath,
                    Type = uninstallShortcutType,
                    State = UninstallDataAppState.Installed
                });
                uninstallDataManager.Write(uninstallData);
            }
            catch (Exception ex)
            {
                SendError($"Error during updating of Uninstall Data.", ex);
            }
        }

        private bool ExistSimilarInUninstallData(string appId)
        {
            var uninstallData = uninstallDataManager.Read();
            // Null data or a null list counts as no match, and appIds are compared without regard
            // to case.
            return uninstallData?.Shortcuts?.Any(s => string.Equals(s?.AppId, appId, StringComparison.OrdinalIgnoreCase)) == true;
        }

        /// <summary>
        /// Returns true without touching the file when it already loads as an Icon. Only
        /// ArgumentException, Win32Exception and IOException from that load start a conversion, and
        /// other exceptions propagate. convertFunc receives the whole input and an empty stream to
        /// fill, and it reports whether it succeeded.
        /// </summary>
        internal bool PrepareIconBeforeUse(string inputIconPath, string outputIconPath, Func<Stream, Stream, bool> convertFunc)
        {
            try
            {
                using (var icon = new Icon(inputIconPath))
                {
                    log.Info($"The file '{inputIconPath}' is a real icon file.");
                    return true;
                }
            }
            catch (Exception ex) when (ex is ArgumentException || ex is Win32Exception || ex is IOException)
            {
                try
                {
                    log.Warn($"The file '{inputIconPath}' isn't an icon format file.");
                    log.Info($"Trying to convert the file '{inputIconPath}' to icon format.");
                    bool result;
                    // The whole input is read into memory first, so the output may be the same
                    // path: FileMode.Create truncates it only after reading has finished.
                    using (var inputStream = new MemoryStream(fileSystemManager.FileReadAllBytes(inputIconPath)))
                    using (var convertedStream = new MemoryStream())
                    {
                        result = convertFunc(inputStream, convertedStream);
                        // The output file is opened only after a successful conversion, so a failed
                        // one leaves the input file as it was.
                        if (result)
                        {
                            using (var outputStream = fileSystemManager.FileOpen(outputIconPath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                            {
                                convertedStream.WriteTo(outputStream);
                            }
                        }
                    }
                    if (result)
                    {
                        log.Info($"The file '{outputIconPath}' was successfully converted to an icon.");
                    }
                    else
                    {
                        log.Warn($"The file '{inputIconPath}' couldn't be converted to an icon.");
                    }

                    return result;
                }
                catch (Exception e)
                {
                    log.Warn("PrepareIconBeforeUse error.", e);
                    return false;
                }
            }
        }
    }
}
