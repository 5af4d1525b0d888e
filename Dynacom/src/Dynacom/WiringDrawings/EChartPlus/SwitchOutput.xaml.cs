/*
 * A WiringBase-derived drawing whose elements are declared in XAML and created when the
 * constructor calls InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Dynacom.WiringDrawings.Components;

namespace Dynacom.WiringDrawings.EChartPlus
{
    /// <summary>
    /// Interaction logic for SwitchOutput.xaml
    /// </summary>
    public partial class SwitchOutput : WiringBase
    {
        public SwitchOutput()
        {
            InitializeComponent();
        }
    }
}
