namespace Dynacom.WiringDrawings.ELite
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
