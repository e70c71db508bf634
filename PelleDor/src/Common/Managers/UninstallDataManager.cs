/*
 * Reads and writes an UninstallData object as XML at UninstallDataPath, through an
 * IFileSystemManager. The object holds shortcuts with app IDs and states, executable names and a
 * taskbar URL. Read and Write handle the whole object under one static lock. Read never throws,
 * and always returns data with non-null lists and strings, even when the file is missing or
 * unreadable. The Add and Set helpers change only the object in memory and need a later Write,
 * while AddOrUpdateAppId and ChangeAppsState read, change and write on their own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Common.Interfaces;
using Common.Objects;
using log4net;

namespace Common.Managers
{
    public class UninstallDataManager : IUninstallDataManager
    {
        public const string UninstallDataFilename = "UninstallData.xml";
        private readonly IFileSystemManager fileSystem;
        /// <summary>
        /// Full path of the XML file; every read and write uses it.
        /// </summary>
        public string UninstallDataPath { get; }

        /// <summary>
        /// Uses a new FileSystemManager; the other constructor accepts any IFileSystemManager.
        /// </summary>
        public UninstallDataManager(string uninstallDataPath)
            : this(uninstallDataPath, new FileSystemManager())
        {
        }

        public UninstallDataManager(string uninstallDataPath, IFileSystemManager fileSystem)
        {
            this.fileSystem = fileSystem;
            UninstallDataPath = uninstallDataPath;
        }

        /// <summary>
        /// IfNotExist sets TaskbarUrl only when it is null or empty; Overwrite always replaces it.
        /// </summary>
        public enum SetRule
        {
            IfNotExist,
            Overwrite
        }

        public UninstallData Read()
        {
            try
            {
                // A missing file is not an error: it yields an empty normalized object.
                if (!fileSystem.FileExists(UninstallDataPath))
                {
                    log.Warn($"Uninstall data file '{UninstallDataPath}' not found.");
                    return NormalizeUninstallData(null);
                }

                log.Info($"Reading uninstall data by path '{UninstallDataPath}'.");
                var serializer = new XmlSerializer(typeof(UninstallData));
                UninstallData loadedUninstallData;
                // The lock is static, so it serializes file access across all instances in this
                // process, but not between processes.
                lock (syncRoot)
                {
                    using (var stream = fileSystem.FileOpenRead(UninstallDataPath))
                    using (var reader = new XmlTextReader(stream))
                        loadedUninstallData = serializer.Deserialize(reader) as UninstallData;
                }

                return NormalizeUninstallData(loadedUninstallData);
            }
            catch (Exception e)
            {
                log.Error($"Can't read uninstall data by path '{UninstallDataPath}'.", e);
                return NormalizeUninstallData(null);
            }
        }

        public bool Write(UninstallData uninstallData)
        {
            // Null returns false without touching the file.
            if (uninstallData == null)
                return false;

            log.Info($"Writing uninstall data by path '{UninstallDataPath}'.");
            try
            {
                lock (syncRoot)
                {
                    var serializer = new XmlSerializer(typeof(UninstallData));
                    using (var stream = fileSystem.FileOpenWrite(UninstallDataPath))
                    using (var writer = new XmlTextWriter(stream, Encoding.UTF8))
                    {
                        serializer.Serialize(writer, uninstallData);
                        writer.Flush();
                    }
                }
                // True only when serialization finished without an exception; errors are logged
                // and give false.
                return true;
            }
            catch (Exception e)
            {
                log.Error($"Can't write uninstall data by path '{UninstallDataPath}'.", e);
                return false;
            }
        }

        /// <summary>
        /// Adds a shortcut unless one with the same file path, compared ignoring case, already
        /// exists. The shortcut is typed Playstore when appId is empty and Application otherwise,
        /// and is marked Installed. Only the object changes; call Write to persist it.
        /// </summary>
        public void AddFileIfNotExist(UninstallData uninstallData, string filePath, string appId = "")
        {
            if (uninstallData == null)
                throw new ArgumentNullException(nameof(uninstallData));

            bool checkIfFileExists()
            {
                var shortcuts = uninstallData.Shortcuts;
                // Null entries and a null list are both handled, so this works on data that was
                // never normalized.
                return shortcuts?.Any(s => string.Equals(s?.FilePath, filePath, StringComparison.OrdinalIgnoreCase)) ?? false;
            }

            if (!checkIfFileExists())
            {
                log.Info($"Add shortcut path '{filePath}'.");
                // Creates the list on first use, for data that did not come from Read.
                uninstallData.Shortcuts = uninstallData.Shortcuts ?? new List<Shortcut>();
                uninstallData.Shortcuts.Add(new Shortcut()
                {
                    FilePath = filePath,
                    AppId = appId,
                    Type = string.IsNullOrEmpty(appId) ? UninstallShortcutType.Playstore : UninstallShortcutType.Application,
                    State = UninstallDataAppState.Installed
                });
            }
        }

        /// <summary>
        /// Adds exeName at most once, using the list's exact, case-sensitive comparison. The local
        /// function is declared before the null check but only runs after it.
        /// </summary>
        public void AddExeNameIfNotExist(UninstallData uninstallData, string exeName)
        {
            bool CheckIfExeNameExists()
            {
                return uninstallData.ExeNames?.Contains(exeName) ?? false;
            }

            if (uninstallData == null)
                throw new ArgumentNullException(nameof(uninstallData));

            if (!CheckIfExeNameExists())
            {
                log.Info($"Add exe name '{exeName}'.");
                uninstallData.ExeNames = uninstallData.ExeNames ?? new List<string>();
                uninstallData.ExeNames.Add(exeName);
            }
        }

        public void SetShortcutUrl(UninstallData uninstallData, string shortcutUrl, SetRule setRule)
        {
            if (uninstallData == null)
                throw new ArgumentNullException(nameof(uninstallData));

            // IfNotExist with a URL already set matches no case and leaves TaskbarUrl unchanged.
            switch (setRule)
            {
                case SetRule.IfNotExist when string.IsNullOrEmpty(uninstallData.TaskbarUrl):
                    log.Info($"Add url shortcut path '{shortcutUrl}'.");
                    uninstallData.TaskbarUrl = shortcutUrl;
                    break;
                case SetRule.Overwrite:
                    log.Info($"Set url shortcut path to '{shortcutUrl}'.");
                    uninstallData.TaskbarUrl = shortcutUrl;
                    break;
            }
        }

        /// <summary>
        /// Reads the file and looks up a shortcut by app ID, ignoring case. A match gets the new
        /// path and state; otherwise a new Application shortcut is added. The data is then written
        /// back and Write's result returned. A null or empty appId throws.
        /// </summary>
        public bool AddOrUpdateAppId(string appId, string desktopShortcutPath,
            UninstallDataAppState state = UninstallDataAppState.Installed)
        {
            if (string.IsNullOrEmpty(appId))
                throw new ArgumentException("Cannot be null or whitespace.", nameof(appId));

            var uninstallData = Read();
            uninstallData = NormalizeUninstallData(uninstallData);

            var shortcut = uninstallData.Shortcuts
                .FirstOrDefault(s => string.Equals(s.AppId, appId, StringComparison.OrdinalIgnoreCase));
            if (shortcut == null)
            {
                uninstallData.Shortcuts.Add(new Shortcut
                {
                    AppId = appId,
                    FilePath = desktopShortcutPath,
                    Type = UninstallShortcutType.Application,
                    State = state
                });
            }
            else
            {
                // An existing shortcut keeps its Type; only its path and state change.
                shortcut.FilePath = desktopShortcutPath;
                shortcut.State = state;
            }

            return Write(uninstallData);
        }

        /// <summary>
        /// Gives new states to Application shortcuts whose app ID is a key in appStates and whose
        /// state differs from it. The data is written only if at least one shortcut changed. Keys
        /// are matched with the dictionary's own comparer, not the case-insensitive match used by
        /// AddOrUpdateAppId.
        /// </summary>
        public void ChangeAppsState(Dictionary<string, UninstallDataAppState> appStates)
        {
            if (appStates == null)
                throw new ArgumentNullException(nameof(appStates));

            if (!appStates.Any())
                return;

            var uninstallData = Read();

            // The query is deferred, so Any and the foreach each run it. Setting a state after an
            // item is yielded does not change which later items match.
            var affectedShortcuts = uninstallData.Shortcuts.Where(s => s.Type == UninstallShortcutType.Application
                                                                       && appStates.Keys.Contains(s.AppId)
                                                                       && s.State != appStates[s.AppId]);

            if (affectedShortcuts.Any())
            {
                foreach (var shortcut in affectedShortcuts)
                {
                    shortcut.State = appStates[shortcut.AppId];
                }

                // Write logs any failure; this method returns nothing either way.
                Write(uninstallData);
            }
        }

        /// <summary>
        /// Makes everything the other methods touch non-null: a missing object, TaskbarUrl and both
        /// lists become empty values, null list entries are removed, and null AppId or FilePath
        /// become empty strings. ConvertAll returns a new list holding the same Shortcut instances,
        /// changed in place.
        /// </summary>
        private UninstallData NormalizeUninstallData(UninstallData uninstallData)
        {
            if (uninstallData == null)
                uninstallData = new UninstallData();

            uninstallData.TaskbarUrl = uninstallData.TaskbarUrl ?? string.Empty;

            uninstallData.ExeNames = uninstallData.ExeNames ?? new List<string>();

            uninstallData.Shortcuts = uninstallData.Shortcuts ?? new List<Shortcut>();

            uninstallData.ExeNames.RemoveAll(e => e == null);

            uninstallData.Shortcuts.RemoveAll(s => s == null);
            uninstallData.Shortcuts = uninstallData.Shortcuts.ConvertAll(s =>
            {
                s.AppId = s.AppId ?? string.Empty;
                s.FilePath = s.FilePath ?? string.Empty;
                return s;
            });

            return uninstallData;
        }

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Shared by all instances, since it is static.
        /// </summary>
        private static readonly object syncRoot = new object();
    }
}
