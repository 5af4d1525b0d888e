using System.Windows;
using System.Windows.Controls;

namespace Dynacom.Configure_Device
{
    /// <summary>
    /// The product overrides the configuration screen's products indicator checks: heating value,
    /// base and flowing density, FPV and the water factor, each written by the override dialog.
    /// </summary>
    public partial class ProductsOverride : Window
    {
        private AppConfig _appConfig;

        public ProductsOverride(ref AppConfig appConfig)
        {
            InitializeComponent();
            _appConfig = appConfig;
            // ELITE has no water factor override (the indicator does not check it either).
            if (_appConfig.flowComputerID == FlowComputer.ELITE)
            {
                buttonWaterFactor.Visibility = Visibility.Collapsed;
            }
        }

        private void buttonOverride_Click(object sender, RoutedEventArgs e)
        {
            Overrides.Overrides overrides = new Overrides.Overrides(ref _appConfig, (Overrides.OverrideType)((Button)sender).Tag);
            overrides.Owner = this;
            overrides.ShowDialog();
        }
    }
}
