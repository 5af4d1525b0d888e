/*
 * Wiring drawing built from its XAML that also sets the inherited _hasPanel flag to true.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dynacom.WiringDrawings.FlowPro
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
