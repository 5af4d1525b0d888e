namespace Dynacom.WiringDrawings.ELiteExp
{
    /// <summary>
    /// Interaction logic for MainSerialPortRS485.xaml
    /// </summary>
    public partial class MainSerialPortRS485 : WiringBase
    {
        public MainSerialPortRS485()
        {
            InitializeComponent();
        }
    }
}
