/*
 * Code-behind for a WiringBase-derived control whose content is defined in its XAML markup.
 */
using Dynacom.WiringDrawings;
using System.Windows;
using System.Windows.Controls;
using Dynacom.WiringDrawings.Components;

namespace Dynacom.WiringDrawings.ELiteExp
{
    public partial class RelayOutput : WiringBase
    {        
        public RelayOutput()
        {
            // Loads the XAML-defined content; without this call the control renders none of it.
            InitializeComponent();
        }
    }
}
