namespace Dynacom.WiringDrawings.Components
{
    /// <summary>
    /// Interaction logic for Transmitter.xaml
    /// </summary>
    public partial class Transmitter
    {
        /// <summary>
        /// InitializeComponent builds the ellipse declared in the XAML; before it, ellipse1 is
        /// null.
        /// </summary>
        public Transmitter()
        {
            InitializeComponent();
        }
    }
}
