namespace Dynacom.WiringDrawings.EChart
{
    /// <summary>
    /// Interaction logic for Terminals.xaml
    /// </summary>
    public partial class Terminals : WiringBase
    {
        public Terminals()
        {
            InitializeComponent();
            // The drawing has a front panel (pathFCPanel, borderDisplay).
            _hasPanel = true;
        }
    }
}
