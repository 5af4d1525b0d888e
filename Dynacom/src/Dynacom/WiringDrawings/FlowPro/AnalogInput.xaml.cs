namespace Dynacom.WiringDrawings.FlowPro
{
    /// <summary>
    /// Interaction logic for AnalogInput.xaml
    /// </summary>
    public partial class AnalogInput : WiringBase
    {
        public AnalogInput()
        {
            InitializeComponent();
        }
    }
}
