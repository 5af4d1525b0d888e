/*
 * Wait window that runs a configuration file conversion on a background worker and closes itself
 * when the work ends. The Loaded event starts the worker, which calls convertToDynacom on the
 * converter built in the constructor. loadSFCFile, errorMessage and flowComputerID all forward to
 * that same converter.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace Dynacom.ConfigurationFile {
    /// <summary>
    /// Interaction logic for ConfFileConverterWaitWindow.xaml
    /// </summary>
    public partial class ConfFileConverterWaitWindow : Window {
        private ConfFileConverter _confFileConverter;
        private AppConfig _appConfig;
        private BackgroundWorker _bWorker;


        public ConfFileConverterWaitWindow(Window owner, AppConfig appConfig) {
            _appConfig = appConfig;
            _confFileConverter = new ConfFileConverter();
            this.Owner = owner;
            
            InitializeComponent();

            _bWorker = new BackgroundWorker();
            _bWorker.DoWork += new DoWorkEventHandler(_bWorker_DoWork);
            _bWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_bWorker_RunWorkerCompleted);

        }

        /// <summary>
        /// Closes whether or not the conversion succeeded; the outcome is read afterwards through
        /// errorMessage and flowComputerID.
        /// </summary>
        void _bWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            this.Close();
        }

        void _bWorker_DoWork(object sender, DoWorkEventArgs e) {

            // Runs off the UI thread, so the window stays responsive while the conversion works.
            _confFileConverter.convertToDynacom(_appConfig);
        }

        public string errorMessage {
            get { return _confFileConverter.errorMessage; }
        }
        public FlowComputer flowComputerID {
            get { return _confFileConverter.flowComputerID; }
        }

        public bool loadSFCFile(string path) {
            return _confFileConverter.loadSFCFile(path);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e) {
            // Starting here rather than in the constructor means the window is on screen before
            // the conversion begins.
            _bWorker.RunWorkerAsync();
        }




    }
}
