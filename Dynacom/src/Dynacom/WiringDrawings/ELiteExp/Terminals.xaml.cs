/*
 * Code-behind for the ELiteExp terminals wiring drawing; after loading its XAML it sets the
 * inherited _hasPanel flag.
 */
using System.Windows.Controls;
using System.Windows;

namespace Dynacom.WiringDrawings.ELiteExp
{
    /// <summary>
    /// Interaction logic for Terminals.xaml
    /// </summary>
    public partial class Terminals : WiringBase
    {
        public Terminals()
        {
            InitializeComponent();

            _hasPanel = true;
        }
    }
}
