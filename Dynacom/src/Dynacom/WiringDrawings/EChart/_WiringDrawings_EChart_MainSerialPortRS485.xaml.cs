/*
 * Code-behind for a wiring drawing derived from WiringBase; the constructor only loads the markup,
 * so any other behaviour comes from WiringBase or the XAML.
 */
namespace Dynacom.WiringDrawings.EChart
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    
    
    /// <summary>
    /// Interaction logic for MainSerialPortRS485.xaml
    /// </summary>
    public partial class MainSerialPortRS485 : global::Dynacom.WiringDrawings.WiringBase {
        
        public MainSerialPortRS485() {
            // Builds the elements declared in the matching XAML, which must exist before anything
            // uses them.
            this.InitializeComponent();
        }
    }
}
