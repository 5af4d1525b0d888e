/*
 * Code-behind for a wiring drawing based on WiringBase; the constructor only loads the layout
 * declared in the XAML.
 */
using System.Windows;
using System.Windows.Controls;
using Dynacom.WiringDrawings.Components;

namespace Dynacom.WiringDrawings.EChartPlus
{
    /// <summary>
    /// Interaction logic for MultivariableInput.xaml
    /// </summary>
    public partial class MultivariableInput : WiringBase
    {
        public MultivariableInput()
        {
            InitializeComponent();
        }
    }
}
