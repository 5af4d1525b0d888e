using System.Windows;
using System.Windows.Controls;

namespace Dynacom.Icons
{
    /// <summary>
    /// Interaction logic for ChartSettingsIcon.xaml
    /// </summary>
    public partial class ChartSettingsIcon : UserControl
    {
        /// <summary>
        /// The control's XAML vector layout is only loaded here, when the control is created.
        /// </summary>
        public ChartSettingsIcon()
        {
            // Loads the icon's XAML-defined content; without it the control renders empty.
            InitializeComponent();
        }
    }
}
