namespace Dynacom.WiringDrawings.ELiteExp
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
