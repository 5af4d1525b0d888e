/*
 * Modal dialog for choosing the flow computer model. The constructor checks the radio button for
 * the model passed in, and the caller reads selectedFlowComputer and showWindow after the window
 * closes. OK and Return copy the checked radio button into selectedFlowComputer before closing.
 * Escape and Cancel close without changing it, so it keeps the model passed in.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Dynacom.Settings
{
    /// <summary>
    /// Interaction logic for SelectFlowComputerWindow.xaml
    /// </summary>
    public partial class SelectFlowComputerWindow : Window
    {
        /// <summary>
        /// When show is false, the "don't ask" box starts checked, and showWindow then reports
        /// false.
        /// </summary>
        public SelectFlowComputerWindow(FlowComputer flowComputer, bool show)
        {
            InitializeComponent();
            selectedFlowComputer = flowComputer;
            checkBoxDontAsk.IsChecked = !show;
            currentFlowComputer();

            // Escape closes the window; Return acts like the OK button.
            this.KeyDown += new KeyEventHandler(Esc_KeyDown);
        }
        void Esc_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                Close();
            if (e.Key == Key.Return)
                OK_Clicked();

        }
        #region Properties
        public FlowComputer selectedFlowComputer { get; set; }
        /// <summary>
        /// Reads IsChecked.Value, so the box must not be left in the indeterminate state or this
        /// throws.
        /// </summary>
        public bool showWindow { get { return !checkBoxDontAsk.IsChecked.Value; } }
        #endregion

        /// <summary>
        /// ECHART_PLUS and any value without its own case fall to the default and check the
        /// EChartPlus button. The ELITE case also makes its button Visible.
        /// </summary>
        private void currentFlowComputer()
        {
            switch (selectedFlowComputer)
            {
                case FlowComputer.FLOW_PRO:
                    myRadioButtonFlowPro.IsChecked = true;
                    break;
                case FlowComputer.ECHART:
                    myRadioButtonEChart.IsChecked = true;
                    break;
                case FlowComputer.ELITE:
                    myRadioButtonELite.IsChecked = true;
                    myRadioButtonELite.Visibility = System.Windows.Visibility.Visible;
                    break;
                case FlowComputer.ELITE_EXP:
                    myRadioButtonEliteEXP.IsChecked = true;
                    break;
                case FlowComputer.EPLUS_TS:
                    myRadioButtonEPlusTS.IsChecked = true;
                    break;
                default:
                    myRadioButtonEChartPlus.IsChecked = true;
                    break;
            }
        }
        private void setFlowComputer()
        {
            // The first checked button in this order wins. IDontKnow maps to ECHART_PLUS, and if
            // no button is checked, selectedFlowComputer keeps its value.
            if (myRadioButtonFlowPro.IsChecked.GetValueOrDefault() && myRadioButtonFlowPro.IsChecked.HasValue)
                selectedFlowComputer = FlowComputer.FLOW_PRO;
            else if (myRadioButtonEChartPlus.IsChecked.GetValueOrDefault() && myRadioButtonEChartPlus.IsChecked.HasValue)
                selectedFlowComputer = FlowComputer.ECHART_PLUS;
            else if (myRadioButtonEChart.IsChecked.GetValueOrDefault() && myRadioButtonEChart.IsChecked.HasValue)
                selectedFlowComputer = FlowComputer.ECHART;
            else if (myRadioButtonELite.IsChecked.GetValueOrDefault() && myRadioButtonELite.IsChecked.HasValue)
                selectedFlowComputer = FlowComputer.ELITE;
            else if (myRadioButtonEliteEXP.IsChecked.GetValueOrDefault() && myRadioButtonEliteEXP.IsChecked.HasValue)
                selectedFlowComputer = FlowComputer.ELITE_EXP;
            else if (myRadioButtonEPlusTS.IsChecked.GetValueOrDefault() && myRadioButtonEPlusTS.IsChecked.HasValue)
                selectedFlowComputer = FlowComputer.EPLUS_TS;
            else if (myRadioButtonIDontKnow.IsChecked.GetValueOrDefault() && myRadioButtonIDontKnow.IsChecked.HasValue)
                selectedFlowComputer = FlowComputer.ECHART_PLUS;
        }
        private void myButtonOK_Click(object sender, RoutedEventArgs e)
        {
            OK_Clicked();
        }
        void OK_Clicked()
        {
            // The selection is copied before Close, so the caller finds it set once ShowDialog
            // returns.
            setFlowComputer();
            Close();
        }

        private void myButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
