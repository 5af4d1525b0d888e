/*
 * WPF user control code-behind that adds no behaviour; its content comes from the matching XAML
 * markup, loaded in the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings.PipeConnectors
{
    /// <summary>
    /// Interaction logic for PipeConnector_6.xaml
    /// </summary>
    public partial class PipeConnector_6 : UserControl
    {
        public PipeConnector_6()
        {
            // Must run first in the constructor so the XAML-declared elements exist before
            // anything uses them.
            InitializeComponent();
        }
    }
}
