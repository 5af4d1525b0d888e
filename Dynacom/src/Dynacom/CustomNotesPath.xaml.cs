/*
 * Lets the user choose a folder for the custom notes file and stores the resulting path in the
 * stored AppConfig's help parameters. The constructor shows the current path and holds it as the
 * pending choice, browsing replaces that pending path, OK writes it back and Cancel closes without
 * writing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Dynacom.MyControls;
using ProgramVariablesParser;
using System.Windows.Forms;

namespace Dynacom
{
    /// <summary>
    /// Interaction logic for CustomNotesPath.xaml
    /// </summary>
    public partial class CustomNotesPath : Window
    {
        AppConfig _appConfig;
        /// <summary>
        /// Pending path that OK saves; it starts as the configured path, so OK without browsing
        /// keeps it unchanged.
        /// </summary>
        string _selectedpath = string.Empty;
        public CustomNotesPath(ref AppConfig appConfig)
        {
            InitializeComponent();
            _appConfig = appConfig;
            textBoxPath.Text = _appConfig.appParameters.helpParameters.customNotesPath;
            _selectedpath = _appConfig.appParameters.helpParameters.customNotesPath;
        }

        private void buttonPath_Click(object sender, RoutedEventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.RootFolder = Environment.SpecialFolder.MyComputer;
            if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // customNotesPath is the notes file, so the chosen folder gets the file's name.
                _selectedpath = System.IO.Path.Combine(folderBrowserDialog.SelectedPath, System.IO.Path.GetFileName(_appConfig.appParameters.helpParameters.customNotesPath));
                // OK saves _selectedpath, not textBoxPath.Text, so only a browsed choice changes
                // the setting.
                textBoxPath.Text = _selectedpath;
            }
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            // The only place the dialog changes the configuration.
            _appConfig.appParameters.helpParameters.customNotesPath = _selectedpath;
            this.Close();
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
