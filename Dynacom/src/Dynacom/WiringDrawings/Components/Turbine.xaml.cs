using System.Windows.Controls;

namespace Dynacom.WiringDrawings.Components
{
    /// <summary>
    /// Interaction logic for Turbine.xaml
    /// </summary>
    public partial class Turbine : UserControl
    {
        public Turbine()
        {
            InitializeComponent();
        }
    }
}
