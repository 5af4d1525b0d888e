using System.Windows;
using System.Windows.Controls;

namespace Dynacom.WiringDrawings.ELiteExp
{
    /// <summary>
    /// Interaction logic for SwitchOutput.xaml
    /// </summary>
    public partial class SwitchOutput : WiringBase
    {
        public SwitchOutput()
        {
            // Must run first; named parts such as textBlockTitle stay null until then.
            InitializeComponent();
        }
    }
}
