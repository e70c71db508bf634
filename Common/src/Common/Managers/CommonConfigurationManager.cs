/*
 * Stores the common user configuration as JSON, reusing JsonDataManager for reading and writing
 * and changing only the defaults used when no data could be loaded.
 */
using Common.Interfaces;
using Common.Objects;

namespace Common.Managers
{
    public class CommonConfigurationManager : JsonDataManager<CommonConfiguration>, ICommonConfigurationManager
    {
        public CommonConfigurationManager(string filePath,
            IFileSystemManager fileSystemManager = null, bool throwOnError = true)
            : base(filePath, fileSystemManager, throwOnError)
        {
        }

        /// <summary>
        /// Gets null when the file is missing or unreadable or holds JSON null, and then every flag
        /// starts false.
        /// </summary>
        protected override CommonConfiguration Normalize(CommonConfiguration data)
        {
            return data ?? new CommonConfiguration
            {
                OptimizationInfoShown = false,
                ShowAdOnGameStart = false,
                DisableQuickLaunch = false,
                DisableLaunchFromWeb = false
            };
        }

        public const string ConfigFilename = "userconfig.json";
    }
}
