/*
 * Separator tank drawing control; it only loads its XAML layout and adds no behaviour in code.
 */
using System.Windows.Controls;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    public partial class SeparatorTank : UserControl
    {
        public SeparatorTank()
        {
            InitializeComponent();
        }
    }
}
