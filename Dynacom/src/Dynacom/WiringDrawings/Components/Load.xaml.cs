using System.Windows;
using System.Windows.Controls;

namespace Dynacom.WiringDrawings.Components
{
    /// <summary>
    /// Interaction logic for Load.xaml
    /// </summary>
    public partial class Load : UserControl
    {
        public Load()
        {
            // Loads Load.xaml; named elements are unusable before this call.
            InitializeComponent();
        }
    }
}
