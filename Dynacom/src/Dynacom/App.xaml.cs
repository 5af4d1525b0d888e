using System.IO;
using System.Windows;

namespace Dynacom
{
    /// <summary>
    /// The program's start: takes a file named on the command line, opens the log file, then
    /// opens MainWindow.
    /// </summary>
    public partial class App : Application
    {
        private static string _errorMessage = string.Empty;

        /// <summary>
        /// What went wrong at start, or an empty string; MainWindow shows it and closes.
        /// </summary>
        public static string GetErrorMessage()
        {
            return _errorMessage;
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            // MainWindow.checkStartupArgs opens the file: FileID "2" is a saved report (.dfm),
            // "1" a configuration file.
            if (e.Args.Length > 0)
            {
                Properties["ArbitraryArgName"] = e.Args[0];
                Properties["FileID"] = Path.GetExtension(e.Args[0]).ToLower() == ".dfm" ? "2" : "1";
            }

            string logFolder = Information.getApplicationLogFolder();
            if (logFolder == string.Empty)
            {
                _errorMessage = "Unable to create the log folder.";
            }
            else
            {
                Logger.Logger.setLogger(logFolder, Information.getProductName() + ".log");
            }

            base.OnStartup(e);
        }
    }
}
