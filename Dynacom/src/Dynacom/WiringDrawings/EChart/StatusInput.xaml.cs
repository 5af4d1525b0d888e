using Dynacom.WiringDrawings.Components;

namespace Dynacom.WiringDrawings.EChart
{
    /// <summary>
    /// Interaction logic for StatusInput.xaml
    /// </summary>
    public partial class StatusInput : WiringBase
    {
        /// <summary>
        /// Nothing drawn in the XAML, including the source and switch, exists before
        /// InitializeComponent runs.
        /// </summary>
        public StatusInput()
        {
            InitializeComponent();
        }
    }
}
