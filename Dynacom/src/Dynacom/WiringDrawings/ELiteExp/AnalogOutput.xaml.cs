
namespace Dynacom.WiringDrawings.ELiteExp
{
    /// <summary>
    /// Interaction logic for AnalogOutput.xaml
    /// </summary>
    public partial class AnalogOutput : WiringBase
    {
        public AnalogOutput()
        {
            // Named rectangles and labels exist only once this call has built the canvas.
            this.InitializeComponent();
        }
    }
}
