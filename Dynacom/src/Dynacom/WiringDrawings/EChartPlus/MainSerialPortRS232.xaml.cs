/*
 * Code-behind for a WiringBase drawing that only loads its XAML content.
 */
using Dynacom.WiringDrawings.Components;
using System.Windows;
using System.Windows.Controls;

namespace Dynacom.WiringDrawings.EChartPlus
{
    /// <summary>
    /// Interaction logic for MainSerialPortRS232.xaml
    /// </summary>
    public partial class MainSerialPortRS232 : WiringBase
    {
        public MainSerialPortRS232()
        {
            // Creates the elements declared in the paired XAML; none of them exist before this
            // call.
            InitializeComponent();
        }

    }
}
