/*
 * Builds its layout from XAML when constructed and takes all other behaviour from WiringBase,
 * adding no members of its own.
 */
namespace Dynacom.WiringDrawings.EChart
{
    using System.Windows;
    using System.Windows.Controls;
    using Dynacom.WiringDrawings.Components;

    /// <summary>
    /// Interaction logic for AnalogOutput.xaml
    /// </summary>
    public partial class AnalogOutput : WiringBase
    {
        public AnalogOutput()
        {
            this.InitializeComponent();
        }
    }
}
