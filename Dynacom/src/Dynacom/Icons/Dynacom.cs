using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Dynacom.Icons
{
    /// <summary>
    /// Lógica de interacción para FlowComputers.xaml
    /// </summary>
    public partial class Dynacom : UserControl
    {
        public Dynacom()
        {
            // Loads the XAML markup that defines this icon's visual content.
            InitializeComponent();
        }
    }
}
