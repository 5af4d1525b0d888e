/*
 * Shows the ELite terminals wiring drawing. After the XAML loads, _hasPanel is set true on the
 * WiringBase.
 */
namespace Dynacom.WiringDrawings.ELite
{
    using System.Windows;
    using System.Windows.Controls;
    
    /// <summary>
    /// Interaction logic for Terminals.xaml
    /// </summary>
    public partial class Terminals: WiringBase
    {
        public Terminals()
        {

            InitializeComponent();
            _hasPanel = true;
        }
  
    }
}
