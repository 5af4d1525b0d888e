using System.Windows;
using System.Windows.Controls;

namespace Dynacom.WiringDrawings.Components
{
    /// <summary>
    /// Interaction logic for Switch.xaml
    /// </summary>
    public partial class Switch : UserControl
    {
        public Switch()
        {
            // Loads Switch.xaml; the control shows nothing without this call.
            InitializeComponent();
        }
    }
}
