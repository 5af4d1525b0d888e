namespace Dynacom.WiringDrawings.EChart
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
