using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Dynacom.Configure_Device.Meter_Configuration
{
    /// <summary>
    /// The override button drawn beside a value. The configuration screen sets isOverridden from
    /// the live registers and opens the override dialog from its mouse events.
    /// </summary>
    public partial class Overrider : UserControl
    {
        private bool _isOverridden;

        public Overrider()
        {
            InitializeComponent();
            isOverridden = false;
        }

        /// <summary>
        /// True while the flow computer uses an override value; the button is then drawn orange and
        /// bold.
        /// </summary>
        public bool isOverridden
        {
            get { return _isOverridden; }
            set
            {
                _isOverridden = value;
                borderOverride.Background = value ? Brushes.Orange : Brushes.WhiteSmoke;
                textBlockOverride.FontWeight = value ? FontWeights.Bold : FontWeights.Normal;
                ToolTip = value ? "Overridden value in use" : "Override";
            }
        }
    }
}
