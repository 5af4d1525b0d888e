/*
 * Keeps a single help window for the whole application. The first request creates and shows the
 * window, and later requests while it is open only switch its page. A Closed handler clears the
 * flag so the next request creates a new window.
 */
using System.Windows;

namespace Dynacom
{
    public static class Help
    {
        /// <summary>
        /// Shared by every caller. It is set when a window is created and cleared only by the
        /// Closed handler.
        /// </summary>
        private static bool _isOpened = false;
        private static MyHelpWindow helpWindow;

        public static void ShowHelp(ref AppConfig appConfig, string topicname, Window owner)
        {
            if (_isOpened == false)
            {
                _isOpened = true;
                helpWindow = new MyHelpWindow(ref appConfig, topicname, owner);
                helpWindow.Show();
                helpWindow.Closed += new System.EventHandler(helpWindow_Closed);
            }
            else
            {
                if (helpWindow != null)
                {
                    // Reuses the open window instead of creating another, so help never has more
                    // than one window.
                    helpWindow.openHelpPage(topicname);
                }
            }
        }

        private static void helpWindow_Closed(object sender, System.EventArgs e)
        {
            _isOpened = false;
        }
    }
}
