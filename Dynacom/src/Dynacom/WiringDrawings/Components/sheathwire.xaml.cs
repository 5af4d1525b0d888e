namespace Dynacom.WiringDrawings.Components
{
    /// <summary>
    /// Interaction logic for sheathwire.xaml
    /// </summary>
    public partial class sheathwire
    {
        /// <summary>
        /// Loading the XAML also constructs the nested Ground, so its constructor runs first.
        /// </summary>
        public sheathwire()
        {
            InitializeComponent();
        }
    }
}
