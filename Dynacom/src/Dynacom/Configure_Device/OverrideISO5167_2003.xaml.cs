using System.Windows;
using System.Windows.Controls;

namespace Dynacom.Configure_Device
{
    /// <summary>
    /// The ISO5167-2003 meter's overrides the configuration screen's ISO indicator checks: orifice
    /// inside diameter, roughness factor and age factor, each written by the override dialog.
    /// </summary>
    public partial class OverrideISO5167_2003 : Window
    {
        private AppConfig _appConfig;

        public OverrideISO5167_2003(ref AppConfig appConfig)
        {
            InitializeComponent();
            _appConfig = appConfig;
        }

        private void buttonOverride_Click(object sender, RoutedEventArgs e)
        {
            Overrides.Overrides overrides = new Overrides.Overrides(ref _appConfig, (Overrides.OverrideType)((Button)sender).Tag);
            overrides.Owner = this;
            overrides.ShowDialog();
        }
    }
}
