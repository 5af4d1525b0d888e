using System.Windows.Controls;

namespace Dynacom.Icons
{
    /// <summary>
    /// Interaction logic for AdditionalOptionsIcon.xaml
    /// </summary>
    public partial class AdditionalOptionsIcon : UserControl
    {
        public AdditionalOptionsIcon()
        {
            InitializeComponent();
        }
    }
}
