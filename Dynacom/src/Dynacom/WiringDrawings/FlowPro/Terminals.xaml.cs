using System.Windows.Controls;

namespace Dynacom.WiringDrawings.FlowPro
{
    /// <summary>
    /// Interaction logic for Terminals.xaml
    /// </summary>
    public partial class Terminals : WiringBase
    {
        public Terminals()
        {
            InitializeComponent();

            // Marks this view as having a panel, drawn by pathFCPanel in the XAML.
            _hasPanel = true;
        }
    }
}
