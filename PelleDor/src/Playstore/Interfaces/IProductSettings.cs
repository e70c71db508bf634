namespace Playstore.Interfaces
{
    public interface IProductSettings
    {
        /// <summary>
        /// Идентификатор продукта
        /// </summary>
        string AppGuid { get; }

        /// <summary>
        /// Платформа, поддерживаемая продуктом
        /// </summary>
        string Platform { get; }

        /// <summary>
        /// Имя файла игры или приложения PlayStore, соответствующее имени в архиве
        /// </summary>
        string PlayStoreFilename { get; }

        /// <summary>
        /// Имя продукта
        /// </summary>
        string ProductName { get; }

        /// <summary>
        /// Версия продукта
        /// </summary>
        string ProductVersion { get; }

        /// <summary>
        /// Путь установки продукта
        /// </summary>
        string InstallPath { get; }

        /// <summary>
        /// Папка приложения в ApplicationData
        /// </summary>
        string LocalAppDataPath { get; }

        /// <summary>
        /// Папка для быстрого запуска приложения (рабочего стола)
        /// </summary>
        string DesktopPath { get; }

        /// <summary>
        /// Папка для закрепления значков
        /// </summary>
        string TaskbarPath { get; }

        /// <summary>
        /// Файл с информацией об установленных игр и приложениях
        /// </summary>
        string UninstallDataFilePath { get; }

        /// <summary>
        /// Файл запуска эмуляции
        /// </summary>
        string CommunicatorPath { get; }

        /// <summary>
        /// Имя продукта с суффиксом для версии PlayStore
        /// </summary>
        string PlaystorePath { get; }

        /// <summary>
        /// Путь к файлу с настройками PlayStore
        /// </summary>
        string PlaystoreJsonFilePath { get; }

        /// <summary>
        /// Адрес файла с настройками PlayStore
        /// </summary>
        string PlaystoreJsonUrl { get; }

        /// <summary>
        /// Имя папки пользователя для запуска приложения
        /// </summary>
        string UserProfilePath { get; }
    }
}
