/*
 * Code-behind for a WiringBase drawing whose only logic is a constructor that loads its XAML
 * layout.
 */
using System.Windows;
using System.Windows.Controls;
using Dynacom.WiringDrawings.Components;

namespace Dynacom.WiringDrawings.ELite
{
    /// <summary>
    /// Interaction logic for MainSerialPortRS232.xaml
    /// </summary>
    public partial class MainSerialPortRS232 : WiringBase
    {
        public MainSerialPortRS232()
        {
            // Named parts declared in the XAML stay null until this call builds them.
            InitializeComponent();
        }
    }
}
