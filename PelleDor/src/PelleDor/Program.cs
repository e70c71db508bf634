/*
 * Configures log4net, parses the command line into LaunchArgs with Mono.Options, and stops early
 * when there are no arguments or no create switch. Otherwise a ShortcutCreator checks the data and
 * creates the shortcuts. Every outcome maps to an ErrorCode value returned as the process exit
 * code. Any exception after parsing is logged and reported as FatalError.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using log4net.Config;
using Mono.Options;

namespace PelleDor
{
    internal class Program
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static int Main(string[] args)
        {
            // Reads the log4net settings from the application config file; it must run before the
            // first log call.
            XmlConfigurator.Configure();

            log.Info($"--------------- PelleDor started v. {Application.ProductVersion} ---------------");

            // An empty argument list and a parse exception both give EmptyInputArgs.
            if (!ParseArgs(args, out var launchArgs))
                return (int)ErrorCode.EmptyInputArgs;

            // At least one create switch is required; the other options alone do nothing.
            if (!launchArgs.ShouldCreateAppShortcut && !launchArgs.ShouldCreatePlaystoreShortcut && !launchArgs.ShouldCreateRecommendedShortcuts)
            {
                log.Warn("No shortcuts to create. Exit.");
                return (int)ErrorCode.NoShortcuts;
            }

            try
            {
                var info = new Common.Windows.Managers.WinApiMsiDataProvider("ElranexGame");
                // Only the IsProductInstalled method group is handed to ShortcutCreator, which
                // decides when to call it.
                var shortcutCreator = new ShortcutCreator(info.IsProductInstalled);
                // Checked before CreateShortcuts runs, so incomplete data ends with
                // IncompleteData.
                if (!shortcutCreator.CheckDataCompleteness(launchArgs))
                    return (int)ErrorCode.IncompleteData;

                // A false result from CreateShortcuts gives FatalError, the same code as an
                // exception.
                return shortcutCreator.CreateShortcuts(launchArgs) ? (int)ErrorCode.Success : (int)ErrorCode.FatalError;
            }
            catch (Exception e)
            {
               log.Error("Fatal error", e);
               return (int)ErrorCode.FatalError;
            }
        }

        /// <summary>
        /// Returns false for no arguments or for any parse exception. launchArgs is null in those
        /// cases and is set only after parsing succeeds.
        /// </summary>
        private static bool ParseArgs(string[] args, out LaunchArgs launchArgs)
        {
            launchArgs = null;

            if (args.Length == 0)
            {
                log.Error("Was not input arguments. Exit.");
                return false;
            }

            // Raw arguments are logged one by one before parsing.
            foreach (var arg in args)
                log.Info($"Launch arg: {arg}");

            var parsedArgs = new LaunchArgs();
            try
            {
                // Options ending in "=" require a value, which the handler logs and stores.
                // Options without "=" are switches whose handler ignores v and sets its flag to
                // true.
                var optionSet = new OptionSet
                {
                    {
                        "api-url=",
                        "API url",
                        v =>
                        {
                            log.Info($"API url: {v}");
                            parsedArgs.ApiUrl = v;
                        }
                    },
                    {
                        "app-id=",
                        "Application Id",
                        v =>
                        {
                            log.Info($"Application Id: {v}");
                            parsedArgs.AppId = v;
                        }
                    },
                    {
                        "app-icon-url=",
                        "Application icon url",
                        v =>
                        {
                            log.Info($"Application icon url: {v}");
                            parsedArgs.AppIconUrl = v;
                        }
                    },
                    {
                        "app-name=",
                        "Application Name",
                        v =>
                        {
                            log.Info($"Application Name: {v}");
                            parsedArgs.AppName = v;
                        }
                    },
                    {
                        "desktop-path=",
                        "Path to the user's desktop directory",
                        v =>
                        {
                            log.Info($"Path to the user's desktop directory: {v}");
                            parsedArgs.DesktopPath = v;
                        }
                    },
                    {
                        "google-analytics-id=",
                        "Google Analytics Id",
                        v =>
                        {
                            log.Info($"Google Analytics Id: {v}");
                            parsedArgs.GoogleAnalyticsId = v;
                        }
                    },
                    {
                        "install-path=",
                        "Product installation path",
                        v =>
                        {
                            log.Info($"Product installation path: {v}");
                            parsedArgs.InstallPath = v;
                        }
                    },
                    {
                        "local-app-data-path=",
                        "Path to the local application data directory",
                        v =>
                        {
                            log.Info($"Path to the local application data directory: {v}");
                            parsedArgs.LocalAppDataPath = v;
                        }
                    },
                    {
                        "parent=",
                        "Path to parent process",
                        v =>
                        {
                            log.Info($"Path to parent process: {v}");
                            parsedArgs.Parent = v;
                        }
                    },
                    {
                        "playstore-json-file-path=",
                        "Path to playstore.json file",
                        v =>
                        {
                            log.Info($"Path to playstore.json file: {v}");
                            parsedArgs.PlaystoreJsonFilePath = v;
                        }
                    },
                    {
                        "source=",
                        "Source",
                        v =>
                        {
                            log.Info($"Source: {v}");
                            parsedArgs.Source = v;
                        }
                    },
                    {
                        "create-app-shortcut",
                        "Should create app shortcut",
                        v =>
                        {
                            log.Info("Should create app shortcut: true");
                            parsedArgs.ShouldCreateAppShortcut = true;
                        }
                    },
                    {
                        "create-playstore-shortcut",
                        "Should create Playstore shortcut",
                        v =>
                        {
                            log.Info("Should create Playstore shortcut: true");
                            parsedArgs.ShouldCreatePlaystoreShortcut = true;
                        }
                    },
                    {
                        "create-recommended-shortcuts",
                        "Should create recommended shortcuts",
                        v =>
                        {
                            log.Info("Should create recommended shortcuts: true");
                            parsedArgs.ShouldCreateRecommendedShortcuts = true;
                        }
                    }
                };
                
                log.Info("Parsing launch args...");
                // Parse returns the arguments that match no option; they are only logged, not
                // rejected. A value option given without a value throws, which the catch below
                // handles.
                foreach (var extraArg in optionSet.Parse(args))
                    log.Info($"Extra arg: {extraArg}");

                // Assigned only after Parse completes, so a failure leaves the out value null.
                launchArgs = parsedArgs;
                return true;
            }
            catch (Exception e)
            {
                // The exception is logged and false returned, which Main reports as
                // EmptyInputArgs.
                log.Error("ParseArgs error", e);
                return false;
            }
        }
    }
}
