/*
 * User control built entirely from its XAML; the constructor only loads that markup through
 * InitializeComponent, with no code-behind logic.
 */
using System.Windows.Controls;

namespace Dynacom.WiringDrawings.Components
{
    /// <summary>
    /// Interaction logic for MainConnectorEPlusVerticalLeft.xaml
    /// </summary>
    public partial class MainConnectorEPlusVerticalLeft : UserControl
    {
        public MainConnectorEPlusVerticalLeft()
        {
            InitializeComponent();
        }
    }
}
