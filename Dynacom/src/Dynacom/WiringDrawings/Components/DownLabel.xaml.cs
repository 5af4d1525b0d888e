/*
 * User control that passes its text straight through to an inner element named label and keeps no
 * text of its own.
 */
namespace Dynacom.WiringDrawings.Components
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for DownLabel.xaml
    /// </summary>
    public partial class DownLabel : UserControl
    {
        public DownLabel()
        {
            // This call sets up label, so it must run before labeltext is read or set.
            this.InitializeComponent();
        }

        public string labeltext
        {

            get { return label.labeltext; }

            set
            {
                label.labeltext = value;
            }

        }
    }
}
