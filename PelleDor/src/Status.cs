/// <summary>
/// Installer and runtime event codes sent with statistics. The numbers are sent as they are, so
/// existing values must not change. Value 29 is unused.
/// </summary>
public enum Status
{
    /// <summary>
    /// Запуск инсталятора
    /// </summary>
    Start = 1,

    /// <summary>
    /// Инсталляция прошла успешно
    /// </summary>
    Completed = 2,

    /// <summary>
    ///  Процесс скачивания (elranex-engine) 
    /// </summary>
    DownloadProcessBegin = 3,

    /// <summary>
    ///  Завершено скачивание (haxm) 
    /// </summary>
    CompleteHAXMDownload = 4,

    /// <summary>
    /// Завершение установки (haxm) 
    /// </summary>
    CompleteHAXMInstallation = 5,

    /// <summary>
    /// Завершение скачивания (ElranexGameLauncher.msi) 
    /// </summary>
    CompleteElranexGameLauncherMSIDownload = 6,

    /// <summary>
    /// Завершение скачивания (.apk) 
    /// </summary>
    CompleteApkDownload = 7,

    /// <summary>
    /// Начало добавления расширения 
    /// </summary>
    BeginAdditionOfChromeExtension = 8,

    /// <summary>
    /// Завершение добавления расширения (chrome) 
    /// </summary>
    CompleteChromeExtensionAddition = 9,

    /// <summary>
    /// Старт эмулятора
    /// </summary>
    StartEmulator = 10,

    /// <summary>
    /// Pецензионный вылет эмуля
    /// </summary>
    EmulatorCrash = 11,

    /// <summary>
    /// Идеальный стоп эмулятора
    /// </summary>
    StopEmulator = 12,

    /// <summary>
    /// Старт кувцы
    /// </summary>
    StartQEMU = 13,

    /// <summary>
    /// Стоп кувцы
    /// </summary>
    QEMUClash = 14,

    /// <summary>
    /// Идеальный стоп кувцы
    /// </summary>
    StopQEMU = 15,

    /// <summary>
    /// Тушение виртуализации процессора в node
    /// </summary>
    HWVirtualizationDisabled = 16,

    /// <summary>
    /// Включение виртуализации процессора в node
    /// </summary>
    HWVirtualizationEnabled = 17,

    /// <summary>
    /// Поддержка технологии Winhyprevisor (VT-d)
    /// </summary>
    VirtualizationHWSupport = 18,

    /// <summary>
    /// Отсутствие технологии Winhyprevisor (VT-d)
    /// </summary>
    VirtualizationHWNonSupport = 19,

    /// <summary>
    /// Ошибка установки MSI
    /// </summary>
    MSIInstallationError = 20,

    /// <summary>
    /// Неидентифицированная ошибка.
    /// </summary>
    GeneralError = 21,

    /// <summary>
    ///  Инициализация загрузчика 
    /// </summary>
    DownloaderInitialization = 22,

    /// <summary>
    /// Download start and end events without descriptions. DownloadJsonEnd skips 29.
    /// </summary>
    DownloadMsiBegin = 23,
    DownloadHaxmBegin = 24,
    DownloadJsonBegin = 25,
    DownloadApkBegin = 26,
    DownloadIcoBegin = 27,
    DownloadIcoEnd = 28,
    DownloadJsonEnd = 30,

    /// <summary>
    ///  Загрузка и запуск elranex-emator.exe 
    /// </summary>
    LaunchCommunicator = 31,

    /// <summary>
    ///  Начало инициализации elranex-emator.exe 
    /// </summary>
    CommunicatorInitialization = 32,

    /// <summary>
    /// Инициализация MSI ранера
    /// </summary>
    MSIRunnerInitialization = 33,

    /// <summary>
    /// MSI ранер успешно обновил MSI
    /// </summary>
    MSIRunnerUpdateComplete = 34,

    /// <summary>
    /// MSI ранер не смог обновить MSI
    /// </summary>
    MSIRunnerUpdateError = 35,

    /// <summary>
    /// Отказ от установки на этапе запроса
    /// </summary>
    UserCancellation = 36,

    /// <summary>
    /// Не соответствуем минимальным требованиям оболочки MSI
    /// </summary>
    NotMeetRequirements = 37,

    /// <summary>
    ///  У инсталлера недостаточно прав для установки 
    /// </summary>
    MsiInstallerInsufficientPermission = 38,

    /// <summary>
    ///  Создание и запуск BundleInitializer 
    /// </summary>
    BundlerInitializer = 39,

    /// <summary>
    ///  BundleInitializer после распаковки готовится к запуску 
    /// </summary>
    ExtractingFiles = 40,

    /// <summary>
    ///  Начало запуска инсталлятора 
    /// </summary>
    RunDownloader = 41,

    /// <summary>
    ///  Инсталлер BundleInitializer успешно запускается 
    /// </summary>
    RunDownloaderSuccess = 42,

    /// <summary>
    ///  Инсталлер BundleInitializer не запускался 
    /// </summary>
    RunDownloaderFailed = 43,

    /// <summary>
    ///  Пользователь дал согласие запуска инсталлера 
    /// </summary>
    UACApproved = 44,

    /// <summary>
    ///  Отказ в запуске от пользователя 
    /// </summary>
    UACRejected = 45,

    /// <summary>
    ///  Инсталлер загрузчика запущен 
    /// </summary>
    LaunchDownloaderSuccess = 46,

    /// <summary>
    /// These are numbered after LaunchDownloaderFailed (47), even though they are listed before it.
    /// </summary>
    DownloaderEnterSilentMode = 48,
    DownloaderExitSilentMode = 49,
    DownloaderAlreadyRunning = 50,
    DownloaderInstallationFinished = 51,

    /// <summary>
    ///  отправляется метрикой только если запускает ПК и не достаточно прав на запуск инсталятора 
    /// </summary>
    LaunchDownloaderFailed = 47,

    /// <summary>
    /// Не установлен Net Framework
    /// </summary>
    DownloaderDotNetInstallationRequired = 52,

    /// <summary>
    /// Старт загрузки Net Framework
    /// </summary>
    DownloaderDotNetStartDownloading = 53,

    /// <summary>
    /// Успешная загрузка Net Framework
    /// </summary>
    DownloaderDotNetCompleteDownloading = 54,

    /// <summary>
    /// Загрузка Net Framework закончилась ошибкой
    /// </summary>
    DownloaderDotNetDownloadingFailed = 55,

    /// <summary>
    /// Старт установки Net Framework
    /// </summary>
    DownloaderDotNetStartInstallation = 56,

    /// <summary>
    /// Успешная установка Net Framework
    /// </summary>
    DownloaderDotNetCompleteInstallation = 57,

    /// <summary>
    /// Установка Net Framework закончилась ошибкой
    /// </summary>
    DownloaderDotNetInstallationFailed = 58,

    /// <summary>
    /// Events for uninstall, updater and UAC timeout.
    /// </summary>
    MsiUninstalled = 59,
    UpdaterRunning = 60,
    UacTimeout = 61,

    /// <summary>
    /// Installation events for third-party software.
    /// </summary>
    ThirdPartySoftwareStartInstallation = 62,
    ThirdPartySoftwareInstalled = 63,
    ThirdPartySoftwareFailed = 64,

    /// <summary>
    /// Store UI events that are also reported through ActionLog.
    /// </summary>
    LoginScreenSignupBtnClicked = 65,
    LoginScreenLoginBtnClicked = 66,

    PlayStoreApplicationDetailsClicked = 67,
    PlayStoreStartAppDownloading = 68,
    PlayStoreApplicationInstalled = 69,
    PlayStoreApplicationStart = 70,

    PlayStoreLaunched = 71,
    PlayStoreAppInstallCanceled = 72,

    PlayStoreStartPageLoaded = 73,

    LoginGoogleAccSubmitBtnClicked = 74,
    LoginGoogleAccSuccess = 75,
    LoginGoogleAccFailed = 76,
    GoogleRegSignupSubmitBtnClicked = 77,
    GoogleRegSignupSuccess = 78,
    LoginScreenShown = 79,

    /// <summary>
    /// The highest value. New codes should continue from 82.
    /// </summary>
    AppStartedFromWeb = 80,

    UserAcceptedTermsOfService = 81,
}
