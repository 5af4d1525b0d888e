/*
 * Code-behind for a WPF user control whose content is declared in its XAML markup.
 */
using System.Windows.Controls;

namespace Dynacom.WiringDrawings.Components
{
    /// <summary>
    /// Interaction logic for MainConnectorFlowProHorizontalBottom.xaml
    /// </summary>
    public partial class MainConnectorFlowProHorizontalBottom : UserControl
    {
        public MainConnectorFlowProHorizontalBottom()
        {
            // The XAML build generates this method, which creates the declared elements.
            InitializeComponent();
        }
    }
}
