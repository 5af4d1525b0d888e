/*
 * Dialog for choosing one of three units, ohms, degrees Fahrenheit or degrees Celsius, encoded as
 * 0, 1 and 2. A caller sets SelectedValue to preselect a radio button, shows the window, then
 * reads isCanceled and SelectedValue; the getter re-reads the radio buttons on every call. OK,
 * Return on a radio button, Cancel and Escape all close the window, but only Cancel and Escape
 * mark it as canceled. F1 opens the calibration help page.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Dynacom.Calibration
{
    /// <summary>
    /// Interaction logic for RTDUnits.xaml
    /// </summary>
    public partial class RTDUnits : Window
    {
        private int _selectedValue;
        private AppConfig _appConfig;
        private bool _isCanceled;
        /// <summary>
        /// The configuration is kept only to pass to the help viewer; ohms is checked first so some
        /// button is selected even if SelectedValue is never set.
        /// </summary>
        public RTDUnits(ref AppConfig appConfig)
        {
            InitializeComponent();
            _appConfig = appConfig;
            myRadioButtonOhms.IsChecked = true;
            addHelp();
            // Escape cancels the same way as the Cancel button.
            this.KeyDown += Esc_KeyDown;
        }

        private void Esc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this._isCanceled = true;
                Close();
            }
        }
        private void addHelp()
        {
            // A new command instance is bound to F1 on this window, and its CanExecute always
            // reports true.
            RoutedUICommand cmdHelp = new RoutedUICommand();
            this.CommandBindings.Add(new CommandBinding(cmdHelp, commandHelpExecuted, commandHelpCanExecute));
            this.InputBindings.Add(new KeyBinding(cmdHelp, Key.F1, ModifierKeys.None));
        }
        public void commandHelpExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            Help.ShowHelp(ref _appConfig, "Analog Inputs, Multivariable and RTD Calibration.htm", this.Owner);
        }
        public void commandHelpCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        public int SelectedValue
        {
            // Reading derives the value from the radio buttons; if none is checked, the last
            // stored value is returned.
            get { getValue(); return _selectedValue; }
            set { _selectedValue = value; setValue(); }
        }
        public bool isCanceled
        {
            get { return _isCanceled; }
        }
        private void getValue()
        {
            // Buttons are tested in the order ohms, Fahrenheit, Celsius and the first checked one
            // wins; with none checked _selectedValue stays unchanged.
            if ((myRadioButtonOhms.IsChecked == true)&&(myRadioButtonOhms.IsChecked!=null))
                _selectedValue = 0;
            else if ((myRadioButtonDegreeFahrenheit.IsChecked == true) && (myRadioButtonDegreeFahrenheit.IsChecked != null))
                _selectedValue = 1;
            else if ((myRadioButtonDegreeCelsius.IsChecked == true) && (myRadioButtonDegreeCelsius.IsChecked != null))
                _selectedValue = 2;
        }
        private void setValue()
        {
            // Values outside 0–2 change nothing, so the previously checked button (ohms after
            // construction) stays selected.
            switch (_selectedValue)
            {
                case 0:
                    myRadioButtonOhms.IsChecked=true;
                    myRadioButtonOhms.Focus();
                    break;
                case 1:
                    myRadioButtonDegreeFahrenheit.IsChecked = true;
                    myRadioButtonDegreeFahrenheit.Focus();
                    break;
                case 2:
                    myRadioButtonDegreeCelsius.IsChecked = true;
                    myRadioButtonDegreeCelsius.Focus();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// OK leaves _isCanceled false and captures the chosen unit before closing.
        /// </summary>
        private void myButtonOK_Click(object sender, RoutedEventArgs e)
        {
            getValue();
            this.Close();
        }

        private void myButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            this._isCanceled = true;
            this.Close();
        }
        /// <summary>
        /// Pressing Return on a radio button accepts the choice the same way as OK.
        /// </summary>
        private void myRadioButton_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                getValue();
                Close();
            }
        }
    }
}
