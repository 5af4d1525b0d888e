namespace Dynacom.WiringDrawings.FlowPro
{
    /// <summary>
    /// Interaction logic for MainSerialPortRS485.xaml
    /// </summary>
    public partial class MainSerialPortRS485 : WiringBase
    {
        /// <summary>
        /// The named connector, label and rectangle fields exist only after InitializeComponent
        /// loads the XAML.
        /// </summary>
        public MainSerialPortRS485()
        {
            InitializeComponent();
        }
    }
}
