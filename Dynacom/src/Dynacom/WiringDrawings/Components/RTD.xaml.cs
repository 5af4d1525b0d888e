using System.Windows.Controls;

namespace Dynacom.WiringDrawings.Components
{
    /// <summary>
    /// Interaction logic for RTD.xaml
    /// </summary>
    public partial class RTD : UserControl
    {
        public RTD()
        {
            InitializeComponent();
        }
    }
}
