/*
 * WPF user control code-behind with no logic of its own; the constructor only loads the content
 * declared in the paired XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings.PipeConnectors
{
    /// <summary>
    /// Interaction logic for PipeConnector_1.xaml
    /// </summary>
    public partial class PipeConnector_1 : UserControl
    {
        public PipeConnector_1()
        {
            // Builds the control's visual tree from the XAML; without this call the control would
            // render empty.
            InitializeComponent();
        }
    }
}
