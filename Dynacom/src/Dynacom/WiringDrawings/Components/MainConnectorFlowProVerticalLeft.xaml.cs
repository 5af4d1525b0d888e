/*
 * User control built entirely from its XAML; the constructor only loads that markup through
 * InitializeComponent, with no code-behind logic.
 */
using System.Windows.Controls;

namespace Dynacom.WiringDrawings.Components
{
    /// <summary>
    /// Interaction logic for MainConnectorFlowProVerticalLeft.xaml
    /// </summary>
    public partial class MainConnectorFlowProVerticalLeft : UserControl
    {
        public MainConnectorFlowProVerticalLeft()
        {
            InitializeComponent();
        }
    }
}
