namespace Dynacom.WiringDrawings.EChartPlus
{
    /// <summary>
    /// Interaction logic for FrequencyInputs.xaml
    /// </summary>
    public partial class FrequencyInputs : WiringBase
    {
        public FrequencyInputs()
        {
            // Creates both turbine and sheath wire graphics declared in the XAML.
            InitializeComponent();
        }
    }
}
