/*
 * Edits the product type and shows which density equation is in effect. The two registers are
 * listed for upload and download, the product combo box is bound to GAS_OR_LIQUID, and its
 * selection enables either the gas group or the liquid group. Every button opens a modal dialog on
 * the same AppConfig, and once it closes the density label is read again from DENS_EQ_TYPE.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Dynacom.BasicClasses;
using Dynacom.Configure_Device.Meter_Configuration.DensityCalculationTypes;

namespace Dynacom.Configure_Device.Meter_Configuration
{
    /// <summary>
    /// The product of the E-Chart family models: gas or liquid, and for gas the density
    /// calculation. The density dialogs store their equation code (DENS_EQ_TYPE) themselves and
    /// the liquid settings mark the product as liquid.
    /// </summary>
    public partial class Products : WindowBase
    {
        public Products(ref AppConfig appConfig, Window owner)
            : base(ref appConfig, owner)
        {
            InitializeComponent();
            // windowGrid is created by InitializeComponent, so setForm has to come after it.
            setForm(windowGrid);
            _helpID = "Product Settings.htm";
        }

        internal override void setUploadDownloadFC()
        {
            addRegister(RegisterNamesFC.GAS_OR_LIQUID);
            addRegister(RegisterNamesFC.DENS_EQ_TYPE);
        }

        internal override void initializeForm(bool fill)
        {
            if (fill)
            {
                // The items are built only when fill is true, while the selection below is set on
                // every call. The keys match the register values: 0 for gas and 1 for liquid.
                myComboBoxProduct.ItemsSource = new List<ComboboxObject>
                {
                    new ComboboxObject { MyText = "0 - Gas", MyKey = 0 },
                    new ComboboxObject { MyText = "1 - Liquid", MyKey = 1 }
                };
                myComboBoxProduct.DisplayMemberPath = "MyText";
                myComboBoxProduct.SelectedValuePath = "MyKey";
            }
            setElement(myComboBoxProduct, RegisterNamesFC.GAS_OR_LIQUID);
            // The label is read again on each initialization so that it follows the stored
            // register.
            showDensityCalculation();
        }

        private void myComboBoxProduct_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Index 0 is the gas item. Any other index, including -1 when nothing is selected,
            // enables the liquid group instead.
            bool gas = myComboBoxProduct.SelectedIndex == 0;
            myGroupBoxGas.IsEnabled = gas;
            myGroupBoxLiquid.IsEnabled = !gas;
        }

        /// <summary>
        /// Names the density equation stored now: 1 and 2 AGA8 gross methods, 3 AGA8 detailed,
        /// 5 saturated steam.
        /// </summary>
        private void showDensityCalculation()
        {
            switch (_appConfig.getUInt16(RegisterNamesFC.DENS_EQ_TYPE))
            {
                case 1: myLabelDensityCalculation.Content = "AGA8 Gross Method 1"; break;
                case 2: myLabelDensityCalculation.Content = "AGA8 Gross Method 2"; break;
                case 3: myLabelDensityCalculation.Content = "AGA8 Detailed"; break;
                case 5: myLabelDensityCalculation.Content = "Saturated Steam"; break;
                // Values 0 and 4, and anything above 5, show None.
                default: myLabelDensityCalculation.Content = "None"; break;
            }
        }

        private MeterUnits meterUnits()
        {
            // The units are read when a button is clicked, so a dialog gets the units stored at
            // the moment it opens.
            return new MeterUnits
            {
                USMetric = _appConfig.getUInt16(RegisterNamesFC.US_OR_METRIC),
                FlowUnits = _appConfig.getUInt16(RegisterNamesFC.FLOW_UNITS),
                DPUnit = _appConfig.getUInt16(RegisterNamesFC.DP_UNITS)
            };
        }

        private void showDialog(Window dialog)
        {
            dialog.ShowDialog();
            // This runs whatever the dialog returned, because the label only reflects what the
            // register holds now.
            showDensityCalculation();
        }

        private void myButtonAGA8GrossMethod1_Click(object sender, RoutedEventArgs e)
        {
            showDialog(new AGA8G_Method_1(ref _appConfig, meterUnits(), false, this));
        }

        private void myButtonAGA8GrossMethod2_Click(object sender, RoutedEventArgs e)
        {
            showDialog(new AGA8G_Method_2(ref _appConfig, this));
        }

        private void myButtonAGA8Detailed_Click(object sender, RoutedEventArgs e)
        {
            showDialog(new AGA8_Detailed(ref _appConfig, this));
        }

        private void myButtonSaturatedSteam_Click(object sender, RoutedEventArgs e)
        {
            showDialog(new SaturatedSteam(ref _appConfig, this));
        }

        private void myButtonLiquidSettings_Click(object sender, RoutedEventArgs e)
        {
            showDialog(new LiquidMeterSettings(ref _appConfig, meterUnits(), this));
        }
    }
}
