using Common.Interfaces;
using Playstore.ServiceModel.Types.Api30;

namespace Common.Managers
{
    /// <summary>
    /// Keeps the last source settings that the API gave, for when it can't be reached.
    /// </summary>
    public class SourceSettingsBackupManager : JsonDataManager<SourceSettingsData30>
    {
        public SourceSettingsBackupManager(string filePath,
            IFileSystemManager fileSystemManager = null, bool throwOnError = true)
            : base(filePath, fileSystemManager, throwOnError)
        {
        }
    }
}
