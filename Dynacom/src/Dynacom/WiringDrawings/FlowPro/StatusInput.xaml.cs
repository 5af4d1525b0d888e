using Dynacom.WiringDrawings.Components;

namespace Dynacom.WiringDrawings.FlowPro
{
    /// <summary>
    /// Interaction logic for StatusInput.xaml
    /// </summary>
    public partial class StatusInput : WiringBase
    {
        public StatusInput()
        {
            // Named parts such as source1 and switch1 stay null until this call runs.
            InitializeComponent();
        }
    }
}
