namespace Dynacom.WiringDrawings.Components
{
    /// <summary>
    /// Interaction logic for Transmiter.xaml
    /// </summary>
    public partial class Transmiter
    {
        /// <summary>
        /// InitializeComponent builds the ellipse declared in the XAML; before it, ellipse1 is
        /// null.
        /// </summary>
        public Transmiter()
        {
            InitializeComponent();
        }
    }
}
