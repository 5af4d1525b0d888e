/*
 * User control whose only logic shows or collapses a border panel from one button.
 */
using System.Windows;
using System.Windows.Controls;
using Dynacom.Calibration;
using Dynacom.BasicClasses;
using System.Windows.Threading;

namespace Dynacom.Calibration {
    /// <summary>
    /// Interaction logic for CalibrationMonitor.xaml
    /// </summary>
    public partial class CalibrationMonitor : UserControl {
        //user control user for calibration for main meter

        public CalibrationMonitor() {
            
            InitializeComponent();


            
        }

        private void button1_Click(object sender, RoutedEventArgs e) {
            // The button text follows the state, "<<" while the panel is shown and ">>" while it
            // is collapsed, so each click flips both together.
            if (Borderexpander.Visibility == Visibility.Collapsed) {
                Borderexpander.Visibility = Visibility.Visible;
                buttonExpander.Content = "<<";
            }
            else {
                Borderexpander.Visibility = Visibility.Collapsed;
                buttonExpander.Content = ">>";
            }
        }
    }
}
