/*
 * Code-behind for a horizontal bottom main connector wiring component; the constructor only builds
 * the control's content from its XAML via InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dynacom.WiringDrawings.Components
{
    /// <summary>
    /// Interaction logic for MainConnectorELiteExpHorizontalBottom.xaml
    /// </summary>
    public partial class MainConnectorELiteExpHorizontalBottom : UserControl
    {
        public MainConnectorELiteExpHorizontalBottom()
        {
            InitializeComponent();
        }
    }
}
