/*
 * WPF code-behind for a wiring drawing that extends WiringBase; its visible content comes from the
 * matching XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Dynacom.WiringDrawings.Components;

namespace Dynacom.WiringDrawings.EChartPlus
{
    /// <summary>
    /// Interaction logic for AnalogOutput.xaml
    /// </summary>
    public partial class AnalogOutput : WiringBase
    {
        public AnalogOutput()
        {
            InitializeComponent();
        }
    }
}
