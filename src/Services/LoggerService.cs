using System.IO;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace Installer.Services
{
    /// <summary>
    /// Configures NLog in code, so that every level is written to the installer's log file, and
    /// hands out the loggers.
    /// </summary>
    public static class LoggerService
    {
        /// <summary>
        /// The installer's log file, in the user's temp folder; "Ver log" opens it.
        /// </summary>
        public static readonly string LOG_FILE_PATH = Path.Combine(Path.GetTempPath(), "Installer.log");

        static LoggerService()
        {
            LoggingConfiguration config = new LoggingConfiguration();
            config.AddRuleForAllLevels(new FileTarget("arquivo") { FileName = LOG_FILE_PATH });
            LogManager.Configuration = config;
        }

        /// <summary>
        /// Returns the logger named after T.
        /// </summary>
        public static ILogger GetLogger<T>()
        {
            return LogManager.GetLogger(typeof(T).FullName);
        }
    }
}
