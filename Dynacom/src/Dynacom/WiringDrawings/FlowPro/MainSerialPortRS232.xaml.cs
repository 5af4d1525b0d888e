/*
 * Code-behind for a XAML view derived from WiringBase; it adds no behaviour beyond loading its
 * markup.
 */
using System.Windows;
using System.Windows.Controls;
using CFXGenerator;
namespace Dynacom.WiringDrawings.FlowPro
{
    /// <summary>
    /// Interaction logic for MainSerialPortRS232.xaml
    /// </summary>
    public partial class MainSerialPortRS232 : WiringBase
    {
        public MainSerialPortRS232()
        {
            // Builds the elements declared in the paired XAML; named elements are null until this
            // runs.
            InitializeComponent();
        }
    }
}
