namespace Dynacom.WiringDrawings.ELiteExp
{
    /// <summary>
    /// Interaction logic for RTD.xaml
    /// </summary>
    public partial class RTD : WiringBase
    {
        public RTD()
        {
            // Named shapes from RTD.xaml stay null until this call assigns them.
            InitializeComponent();
        }
    }
}
