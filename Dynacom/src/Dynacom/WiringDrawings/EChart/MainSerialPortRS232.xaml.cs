namespace Dynacom.WiringDrawings.EChart
{
    /// <summary>
    /// Interaction logic for MainSerialPortRS232.xaml
    /// </summary>
    public partial class MainSerialPortRS232 : WiringBase
    {
        public MainSerialPortRS232()
        {
            InitializeComponent();
        }
    }
}
