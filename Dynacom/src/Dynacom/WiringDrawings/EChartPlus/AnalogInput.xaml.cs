/*
 * Analog input wiring drawing derived from WiringBase; its constructor just loads the layout
 * defined in its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Dynacom.WiringDrawings.Components;

namespace Dynacom.WiringDrawings.EChartPlus {
    public partial class AnalogInput : WiringBase {
        // Initialize your class.
        public AnalogInput() {
            InitializeComponent();
			
        }
    }
}
