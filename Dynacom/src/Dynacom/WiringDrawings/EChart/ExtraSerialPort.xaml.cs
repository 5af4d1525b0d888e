/*
 * Code-behind for an EChart wiring drawing control that loads its XAML layout and then sets the
 * inherited _hasPanel flag to true.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dynacom.WiringDrawings.EChart
{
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
