using System.Windows.Controls;

namespace Dynacom.Icons
{
    /// <summary>
    /// Interaction logic for UnitSettingsIcon.xaml
    /// </summary>
    public partial class UnitSettingsIcon : UserControl
    {
        public UnitSettingsIcon()
        {
            InitializeComponent();
        }
    }
}
