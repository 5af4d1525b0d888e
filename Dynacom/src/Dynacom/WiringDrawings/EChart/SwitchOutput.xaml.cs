namespace Dynacom.WiringDrawings.EChart
{
    /// <summary>
    /// Interaction logic for SwitchOutput.xaml
    /// </summary>
    public partial class SwitchOutput : WiringBase
    {
        public SwitchOutput()
        {
            InitializeComponent();
        }
    }
}
