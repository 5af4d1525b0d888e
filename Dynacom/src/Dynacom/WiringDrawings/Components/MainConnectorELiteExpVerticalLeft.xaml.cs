/*
 * Code-behind for a connector user control whose only behaviour is loading its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dynacom.WiringDrawings.Components
{
    /// <summary>
    /// Interaction logic for MainConnectorELiteExpVerticalLeft.xaml
    /// </summary>
    public partial class MainConnectorELiteExpVerticalLeft : UserControl
    {
        public MainConnectorELiteExpVerticalLeft()
        {
            // Builds the visual tree declared in the XAML; without this call the control renders
            // empty.
            InitializeComponent();
        }
    }
}
