/*
 * Code-behind for a WiringBase drawing; InitializeComponent in the constructor builds the elements
 * declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dynacom.WiringDrawings.ELiteExp
{
    /// <summary>
    /// Interaction logic for AnalogInputs56.xaml
    /// </summary>
    public partial class AnalogInputs56 : WiringBase
    {
        public AnalogInputs56()
        {
            InitializeComponent();
        }
    }
}
