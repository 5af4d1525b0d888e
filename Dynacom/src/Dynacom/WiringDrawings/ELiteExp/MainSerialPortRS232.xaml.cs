/*
 * Code-behind for another WiringBase drawing, with no behavior beyond its constructor.
 */
using Dynacom.WiringDrawings.Components;

namespace Dynacom.WiringDrawings.ELiteExp
{
    /// <summary>
    /// Interaction logic for MainSerialPortRS232.xaml
    /// </summary>
    public partial class MainSerialPortRS232 : WiringBase
    {        
        public MainSerialPortRS232()            
        {
            // Builds the drawing from its XAML; without this call none of the markup's content is
            // created.
            this.InitializeComponent();
        }
    }
}
