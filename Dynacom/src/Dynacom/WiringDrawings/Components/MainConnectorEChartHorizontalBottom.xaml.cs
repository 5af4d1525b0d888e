/*
 * WPF user control code-behind whose only work is building the visual tree declared in its XAML.
 */
using System.Windows.Controls;

namespace Dynacom.WiringDrawings.Components
{
    /// <summary>
    /// Interaction logic for MainConnectorEChartHorizontalBottom.xaml
    /// </summary>
    public partial class MainConnectorEChartHorizontalBottom : UserControl
    {
        public MainConnectorEChartHorizontalBottom()
        {
            // Loads the compiled XAML; without this call the control would render empty.
            this.InitializeComponent();
        }
    }
}
