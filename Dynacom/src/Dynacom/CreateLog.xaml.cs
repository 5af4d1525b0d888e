using System;
using System.IO;
using System.Windows;

namespace Dynacom
{
    /// <summary>
    /// Collects the program's log file, with the user's contact details and a description of the
    /// problem, into the Create Log folder of the settings (appParameters.createLog).
    /// </summary>
    public partial class CreateLog : Window
    {
        private AppConfig _appConfig;

        public CreateLog(ref AppConfig appConfig)
        {
            InitializeComponent();
            _appConfig = appConfig;

            textBoxName.Text = _appConfig.appParameters.createLog.Name;
            textBoxCompany.Text = _appConfig.appParameters.createLog.Company;
            textBoxMail.Text = _appConfig.appParameters.createLog.Mail;
            textBoxTelephone.Text = _appConfig.appParameters.createLog.Telephone;
            textBoxDescription.Text = _appConfig.appParameters.createLog.Description;
            textBoxFolder.Text = _appConfig.appParameters.createLog.Folder;
        }

        private void buttonFolder_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            folderBrowserDialog.SelectedPath = textBoxFolder.Text;
            if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                textBoxFolder.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void buttonCreate_Click(object sender, RoutedEventArgs e)
        {
            // The entries are kept in the settings, which are written to the registry on exit.
            _appConfig.appParameters.createLog.Name = textBoxName.Text;
            _appConfig.appParameters.createLog.Company = textBoxCompany.Text;
            _appConfig.appParameters.createLog.Mail = textBoxMail.Text;
            _appConfig.appParameters.createLog.Telephone = textBoxTelephone.Text;
            _appConfig.appParameters.createLog.Description = textBoxDescription.Text;
            _appConfig.appParameters.createLog.Folder = textBoxFolder.Text;

            string folder = textBoxFolder.Text;
            try
            {
                Directory.CreateDirectory(folder);

                // The environment block goes into the log first; closing the log flushes it and
                // frees the file (the next entry opens it again), and a log over 1 MB is moved to
                // its temporary file, which is collected as well.
                Logger.Logger.setEnvironment(Information.getVersion());
                Logger.Logger.closeLog();
                Logger.Logger.rotateLogFile();
                foreach (string logFile in new string[] { Logger.Logger.filePath, Logger.Logger.filePathTmp })
                {
                    if (File.Exists(logFile))
                    {
                        File.Copy(logFile, Path.Combine(folder, Path.GetFileName(logFile)), true);
                    }
                }

                File.WriteAllText(Path.Combine(folder, "UserInfo.txt"),
                    "Date: " + DateTime.Now.ToString("MM-dd-yyyy HH:mm:ss") + "\r\n" +
                    Information.getProductName() + " ver: " + Information.getVersion() + "\r\n" +
                    "Name: " + textBoxName.Text + "\r\n" +
                    "Company: " + textBoxCompany.Text + "\r\n" +
                    "E-mail: " + textBoxMail.Text + "\r\n" +
                    "Telephone: " + textBoxTelephone.Text + "\r\n" +
                    "Description:\r\n" + textBoxDescription.Text + "\r\n");
            }
            catch (Exception ex)
            {
                Logger.Logger.Error(ex, "Create Log");
                MessageBox.Show("Unable to create the log: " + ex.Message, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            Logger.Logger.Info("Log created in " + folder, "Create Log");
            MessageBox.Show("The log is in the folder " + folder + ".", "INFORMATION", MessageBoxButton.OK, MessageBoxImage.Information);
            Close();
        }
    }
}
