/*
 * User control whose code-behind only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dynacom.WiringDrawings.Components
{
    /// <summary>
    /// Interaction logic for MainConnectorEChartVerticalLeft.xaml
    /// </summary>
    public partial class MainConnectorEChartVerticalLeft : UserControl
    {
        public MainConnectorEChartVerticalLeft()
        {
            InitializeComponent();
        }
    }
}
