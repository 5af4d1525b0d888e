/*
 * Code-behind for a pipe connector drawing; the constructor only builds the control's content from
 * its XAML through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings.PipeConnectors
{
    /// <summary>
    /// Interaction logic for PipeConnector_5.xaml
    /// </summary>
    public partial class PipeConnector_5 : UserControl
    {
        public PipeConnector_5()
        {
            InitializeComponent();
        }
    }
}
