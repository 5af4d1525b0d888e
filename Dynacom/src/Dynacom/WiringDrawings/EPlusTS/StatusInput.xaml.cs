namespace Dynacom.WiringDrawings.EPlusTS
{
    /// <summary>
    /// Interaction logic for StatusInput.xaml
    /// </summary>
    public partial class StatusInput : WiringBase
    {
        public StatusInput()
        {
            InitializeComponent();
        }
    }
}
