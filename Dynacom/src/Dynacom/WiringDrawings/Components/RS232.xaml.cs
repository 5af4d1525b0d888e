using System.Windows.Controls;

namespace Dynacom.WiringDrawings.Components
{
    /// <summary>
    /// Interaction logic for RS232.xaml
    /// </summary>
    public partial class RS232 : UserControl
    {
        public RS232()
        {
            InitializeComponent();
        }
    }
}
