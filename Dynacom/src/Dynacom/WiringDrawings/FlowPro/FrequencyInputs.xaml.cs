namespace Dynacom.WiringDrawings.FlowPro
{
    /// <summary>
    /// Interaction logic for FrequencyInputs.xaml
    /// </summary>
    public partial class FrequencyInputs : WiringBase
    {
        public FrequencyInputs()
        {
            InitializeComponent();
        }
    }
}
