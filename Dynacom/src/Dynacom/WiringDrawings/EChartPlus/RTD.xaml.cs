using System.Windows;
using System.Windows.Controls;

namespace Dynacom.WiringDrawings.EChartPlus
{
    /// <summary>
    /// Interaction logic for RTD.xaml
    /// </summary>
    public partial class RTD : WiringBase
    {
        public RTD()
        {
            // Loads RTD.xaml; named elements are unusable before this call.
            InitializeComponent();
        }
    }
}
