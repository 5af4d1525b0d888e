/*
 * User control built entirely from its XAML; the constructor only loads that markup through
 * InitializeComponent, with no code-behind logic.
 */
using System.Windows.Controls;

namespace Dynacom.WiringDrawings.Components
{
    /// <summary>
    /// Interaction logic for MainConnectorELiteVerticalLeft.xaml
    /// </summary>
    public partial class MainConnectorELiteVerticalLeft : UserControl
    {
        public MainConnectorELiteVerticalLeft()
        {
            InitializeComponent();
        }
    }
}
