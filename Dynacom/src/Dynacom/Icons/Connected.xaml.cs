using System.Windows;
using System.Windows.Controls;

namespace Dynacom.Icons {
    /// <summary>
    /// Interaction logic for Connected.xaml
    /// </summary>
    public partial class Connected : UserControl {
        /// <summary>
        /// Icon only; nothing here beyond loading the XAML.
        /// </summary>
        public Connected() {
            InitializeComponent();
        }
    }
}
