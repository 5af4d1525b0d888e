/*
 * Code-behind for a user control; its constructor only builds the content declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Dynacom.Icons
{
    public partial class connecting : UserControl
    {
        public connecting()
        {
            InitializeComponent();
        }
    }
}
