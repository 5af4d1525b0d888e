using System.Windows.Controls;

namespace Dynacom.WiringDrawings.Components
{
    /// <summary>
    /// Interaction logic for UpLabel.xaml
    /// A wire leaving a bottom connector's terminal upwards, with the text that names it above.
    /// </summary>
    public partial class UpLabel : UserControl
    {
        public UpLabel()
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
