/*
 * Adds a fallback around SourceSettingsDataProvider, which it builds itself from the hardware id,
 * while the backup store is injected. GetSourceSettings first asks the API and, on success, writes
 * the result to the backup before returning it. On any exception it logs a warning and returns
 * whatever the backup store loads, so the last good answer stands in while the API cannot be
 * reached.
 */
using System;
using System.Reflection;
using Common.Interfaces;
using log4net;
using Playstore.ServiceModel.Types.Api30;

namespace Common.Managers
{
    /// <summary>
    /// Gives the source settings from the API and keeps them in the backup; when the API fails,
    /// the backup's settings, which are empty where there is no backup.
    /// </summary>
    public class SourceSettingsProvider : ISourceSettingsProvider
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IJsonDataManager<SourceSettingsData30> backupManager;
        private readonly ISourceSettingsDataProvider sourceSettingsDataProvider;
        private readonly string source;
        private readonly string apiUrl;

        public SourceSettingsProvider(IJsonDataManager<SourceSettingsData30> backupManager, string source,
            string apiUrl, string hwid)
        {
            this.backupManager = backupManager;
            this.source = source;
            this.apiUrl = apiUrl;
            sourceSettingsDataProvider = new SourceSettingsDataProvider(hwid);
        }

        public SourceSettingsData30 GetSourceSettings()
        {
            try
            {
                var sourceSettings = sourceSettingsDataProvider.GetSourceSettings(apiUrl, source);
                // The save is inside the try, so a failed save also falls back and returns the
                // backup's earlier content instead of the fresh settings.
                backupManager.SaveToFile(sourceSettings);
                return sourceSettings;
            }
            catch (Exception e)
            {
                log.Warn($"Can't get source settings of '{source}' from '{apiUrl}'. The backup is used.", e);
                // Exceptions from LoadFromFile are not caught here and reach the caller.
                return backupManager.LoadFromFile();
            }
        }
    }
}
