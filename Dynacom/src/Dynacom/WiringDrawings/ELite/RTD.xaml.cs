namespace Dynacom.WiringDrawings.ELite
{
    /// <summary>
    /// Interaction logic for RTD.xaml
    /// </summary>
    public partial class RTD : WiringBase
    {
        public RTD()
        {
            InitializeComponent();
        }
    }
}
