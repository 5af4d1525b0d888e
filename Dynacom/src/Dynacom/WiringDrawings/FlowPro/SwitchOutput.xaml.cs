/*
 * Code-behind for a WiringBase drawing whose content is defined entirely in its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Dynacom.WiringDrawings.Components;

namespace Dynacom.WiringDrawings.FlowPro
{
    /// <summary>
    /// Interaction logic for SwitchOutput.xaml
    /// </summary>
    public partial class SwitchOutput : WiringBase
    {
        public SwitchOutput()
        {
            // Loads the paired XAML markup into this instance.
            InitializeComponent();
        }

    }
}
