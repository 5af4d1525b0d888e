using System.Windows;
using System.Windows.Controls;
using Tordezo.WiringDrawings.Components;

namespace Tordezo.WiringDrawings.FlowPro
{
    /// <summary>
    /// Interaction logic for SwitchOutput.xaml
    /// </summary>
    public partial class SwitchOutput : WiringBase
    {
        public SwitchOutput()
        {
            // Creates the drawing's parts from XAML; named fields are null before this.
            InitializeComponent();
        }

    }
}
