using System.Windows.Controls;

namespace Dynacom.WiringDrawings.Components
{
    /// <summary>
    /// Interaction logic for Source.xaml
    /// </summary>
    public partial class Source : UserControl
    {
        public Source()
        {
            InitializeComponent();
        }
    }
}
