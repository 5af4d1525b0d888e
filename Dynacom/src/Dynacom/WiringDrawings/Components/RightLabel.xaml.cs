using System.Windows.Controls;

namespace Dynacom.WiringDrawings.Components
{
    /// <summary>
    /// Interaction logic for RightLabel.xaml
    /// A wire leaving a terminal to the right, with the text that names it.
    /// </summary>
    public partial class RightLabel : UserControl
    {
        public RightLabel()
        {
            InitializeComponent();
        }

        public string labeltext
        {
            get { return textBlockLabel.Text; }
            set { textBlockLabel.Text = value; }
        }
    }
}
