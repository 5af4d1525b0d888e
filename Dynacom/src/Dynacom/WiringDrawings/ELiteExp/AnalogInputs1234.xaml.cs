/*
 * Code-behind for a WiringBase drawing; construction is its only behavior.
 */
using Dynacom.WiringDrawings.Components;

namespace Dynacom.WiringDrawings.ELiteExp
{
    /// <summary>
    /// Interaction logic for AnalogInputs1234.xaml
    /// </summary>
    public partial class AnalogInputs1234 : WiringBase
    {
        public AnalogInputs1234()            
        {            
            // Loads the elements declared in the XAML markup.
            this.InitializeComponent();
        }
    }
}
