using System.Windows;
using System.Windows.Controls;

namespace Dynacom.WiringDrawings.EChartPlus
{
    /// <summary>
    /// Interaction logic for StatusInput.xaml
    /// </summary>
    public partial class StatusInput : WiringBase
    {
        public StatusInput()
        {
            // Named parts such as switch1 stay null until this loads the XAML.
            InitializeComponent();
        }
    }
}
