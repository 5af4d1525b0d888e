/*
 * A small modal chooser that leads to one of three Modbus shift editors: 2-byte, 4-byte or
 * floating point. The chosen editor opens modally under the same owner, and the chooser closes
 * once that editor is dismissed. Esc closes the window and F1 opens its help page. For EPLUS_TS
 * the floating point choice is collapsed, leaving only the two byte-width editors.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Dynacom.Configure_Device.AdditionalOptions
{
    /// <summary>
    /// Interaction logic for ModbusShift.xaml
    /// </summary>
    public partial class ModbusShift : Window 
    {
        AppConfig _appConfig;
        public ModbusShift(ref AppConfig appConfig, Window owner)
        {
            InitializeComponent();
            _appConfig = appConfig;

            addHelp();
            this.Owner = owner;

            this.KeyDown += new KeyEventHandler(Esc_KeyDown);

            if (_appConfig.flowComputerID == FlowComputer.EPLUS_TS)
            {
                myButtonModbusShiftFloating.Visibility = Visibility.Collapsed;
                return;
            }
        }

        private void Esc_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
        }

        #region "help"
        /// <summary>
        /// The command has no text of its own and is reached only through the F1 key binding;
        /// commandHelpCanExecute always allows it.
        /// </summary>
        private void addHelp()
        {
            RoutedUICommand cmdHelp = new RoutedUICommand();
            this.CommandBindings.Add(new CommandBinding(cmdHelp, commandHelpExecuted, commandHelpCanExecute));
            this.InputBindings.Add(new KeyBinding(cmdHelp, Key.F1, ModifierKeys.None));
        }

        public void commandHelpExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // The help call reads this.Owner when F1 is pressed, so it uses the owner set in the
            // constructor.
            Dynacom.Help.ShowHelp(ref _appConfig, ("Modbus Shift.htm"), this.Owner);
        }

        public void commandHelpCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }
        #endregion "help"


        private void myButtonModbusShift2Bytes_Click(object sender, RoutedEventArgs e)
        {
            // The editor is owned by this window's owner rather than by this window, which closes
            // as soon as the editor returns.
            ModbusShift2Bytes mm = new ModbusShift2Bytes(ref _appConfig, this.Owner);
            mm.ShowDialog();
            this.Close();
        }

        private void myButtonModbusShift4Bytes_Click(object sender, RoutedEventArgs e)
        {
            ModbusShift4Bytes mm = new ModbusShift4Bytes(ref _appConfig, this.Owner);
            mm.ShowDialog();
            this.Close();
        }

        private void myButtonModbusShiftFloating_Click(object sender, RoutedEventArgs e)
        {
            ModbusShiftFloatingPoint mm = new ModbusShiftFloatingPoint(ref _appConfig, this.Owner);
            mm.ShowDialog();
            this.Close();
        }
    }
}
