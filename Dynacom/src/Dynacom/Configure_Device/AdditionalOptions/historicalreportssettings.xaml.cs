/*
 * Small chooser window for historical report settings. Its first button opens either a custom data
 * storage editor or a historical database editor, depending on the flow computer model. Its second
 * button opens the daylight saving time settings. The constructor labels the first button by model
 * and wires F1 to help and Esc to close. Each choice opens its editor modally, parented to this
 * window's owner, and then closes this window.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace Dynacom.Configure_Device.AdditionalOptions
{
    public partial class HistoricalReportsSettings : Window
    {
        /// <summary>
        /// Shared configuration handed on to every child editor and to help; assigned once in the
        /// constructor.
        /// </summary>
        private AppConfig _appConfig;
        
        public HistoricalReportsSettings(ref AppConfig appConfig, Window owner)
        {
            InitializeComponent();
            this._appConfig = appConfig;
            addHelp();
            this.Owner = owner;
            KeyDown += Esc_KeyDown;
            selectAvailableOptions();
        }

        void Esc_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                this.Close();
        }

        private void addHelp()
        {
            // A fresh command with no text or gestures of its own; the user reaches it only
            // through the F1 key binding added below, while focus is inside this window.
            RoutedUICommand Help = new RoutedUICommand();
            this.CommandBindings.Add(new CommandBinding(Help,
            new ExecutedRoutedEventHandler(commandHelpExecuted),
            new CanExecuteRoutedEventHandler(commandHelpCanExecute)));
            this.InputBindings.Add(new KeyBinding(Help, Key.F1, ModifierKeys.None));
        }

        public void commandHelpExecuted(Object sender, ExecutedRoutedEventArgs e)
        {
            Help.ShowHelp(ref this._appConfig, "Custom Data Storage.htm", this.Owner);
        }

        public void commandHelpCanExecute(Object sender, CanExecuteRoutedEventArgs e)
        {
            // Always true, so F1 help is never disabled.
            e.CanExecute = true;
        }

        private void myButtonCustomDataStorage_Click(object sender, RoutedEventArgs e)
        {
            switch (_appConfig.flowComputerID)
            {
            case FlowComputer.ECHART_PLUS:
            case FlowComputer.FLOW_PRO:
                {
                    CustomDataStorage cds = new CustomDataStorage(ref this._appConfig, this.Owner);
                    cds.ShowDialog();
                    break;
                }

            // These models, and any model not named above, open the historical database editor.
            case FlowComputer.ECHART:
            case FlowComputer.ELITE:
            case FlowComputer.ELITE_EXP:
            default:
                {
                    HistoricalDatabase hdb = new HistoricalDatabase(ref this._appConfig, this.Owner);
                    hdb.ShowDialog();
                    break;
                }
            }

            // ShowDialog blocks until the editor closes, so this window closes only after the user
            // is done with that editor.
            this.Close();
        }

        private void myButtonHistoricalReportsTimeSettings_Click(object sender, RoutedEventArgs e)
        {
            DaylightSavingTime dts = new DaylightSavingTime(ref this._appConfig, this.Owner);
            dts.ShowDialog();
            this.Close();
        }

        private void selectAvailableOptions()
        {
            switch (this._appConfig.flowComputerID)
            {
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.FLOW_PRO:
                    this.myButtonCustomDataStorage.Content = "Custom Data Storage";
                    break;
                case FlowComputer.ECHART:
                case FlowComputer.ELITE:
                case FlowComputer.ELITE_EXP:
                    this.myButtonCustomDataStorage.Content = "Historical Database";
                    break;
                // Unlisted models keep the button content set in XAML, yet clicking the button
                // still opens the historical database editor.
                default:
                    break;
            }
        }
    }
}
