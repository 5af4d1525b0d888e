/*
 * Shows the ELiteExp extra serial port wiring drawing. After the XAML loads, _hasPanel is set true
 * on the WiringBase.
 */
namespace Dynacom.WiringDrawings.ELiteExp
{
    using System.Windows;
    using System.Windows.Controls;
    
    /// <summary>
    /// Interaction logic for ExtraSerialPort.xaml
    /// </summary>
    public partial class ExtraSerialPort : WiringBase
    {
        public ExtraSerialPort()
        {
            InitializeComponent();
            _hasPanel = true;
        }
    }
}
