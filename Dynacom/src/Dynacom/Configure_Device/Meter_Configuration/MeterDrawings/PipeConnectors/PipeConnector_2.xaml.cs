/*
 * Code-behind for a WPF user control; its constructor only loads the content declared in its XAML
 * markup.
 */
using System.Windows.Controls;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings.PipeConnectors
{
    /// <summary>
    /// Interaction logic for PipeConnector_2.xaml
    /// </summary>
    public partial class PipeConnector_2 : UserControl
    {
        public PipeConnector_2()
        {
            InitializeComponent();
        }
    }
}
