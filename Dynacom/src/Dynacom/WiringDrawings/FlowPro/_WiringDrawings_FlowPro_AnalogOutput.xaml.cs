/*
 * Code-behind for a WiringBase drawing whose constructor only loads the XAML markup and sets no
 * further state.
 */
namespace Dynacom.WiringDrawings.FlowPro
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    
    
    /// <summary>
    /// Interaction logic for AnalogOutput.xaml
    /// </summary>
    public partial class AnalogOutput : global::Dynacom.WiringDrawings.WiringBase {
        
        public AnalogOutput() {
            // Creates the named elements from the XAML so that WiringBase and other code can reach
            // them.
            this.InitializeComponent();
        }
    }
}
