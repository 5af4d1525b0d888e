/*
 * Code-behind that adds no behaviour to its XAML element beyond loading the markup.
 */
namespace Dynacom.WiringDrawings.Components
{
    /// <summary>
    /// Interaction logic for MainConnectorEPlusHorizontalBottom.xaml
    /// </summary>
    public partial class MainConnectorEPlusHorizontalBottom
    {
        public MainConnectorEPlusHorizontalBottom()
        {
            InitializeComponent();
        }
    }
}
