/*
 * Wiring drawing for an extra serial port; after loading its XAML it sets the inherited _hasPanel
 * flag.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dynacom.WiringDrawings.ELite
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
