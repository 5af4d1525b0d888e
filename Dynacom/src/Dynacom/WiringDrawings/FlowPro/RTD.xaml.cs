namespace Dynacom.WiringDrawings.FlowPro
{
    /// <summary>
    /// Interaction logic for rtd.xaml
    /// </summary>
    public partial class RTD : WiringBase
    {
        public RTD()
        {
            // Builds the canvas from RTD.xaml; named parts are null before this.
            InitializeComponent();
        }
    }
}
