/*
 * Code-behind for a WiringBase drawing that loads its XAML and then sets the inherited _hasPanel
 * flag to true.
 */
namespace Dynacom.WiringDrawings.EChartPlus
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    
    
    /// <summary>
    /// Interaction logic for ExtraSerialPort.xaml
    /// </summary>
    public partial class ExtraSerialPort : global::Dynacom.WiringDrawings.WiringBase {
        
        public ExtraSerialPort() {
            this.InitializeComponent();
            // Set after InitializeComponent; WiringBase owns this flag and decides how it is used.
            this._hasPanel = true;
        }
    }
}
