/*
 * Code-behind whose constructor only loads the Ground element's XAML markup.
 */
namespace Dynacom.WiringDrawings.Components
{
    public partial class Ground
    {
        public Ground()
        {
            InitializeComponent();
        }
    }
}
