using System.Windows.Controls;

namespace Dynacom
{
    /// <summary>
    /// The program's logo in the About window: product and company names from the assembly.
    /// </summary>
    public partial class LogoUserControl : UserControl
    {
        public LogoUserControl()
        {
            InitializeComponent();
            textBlockProduct.Text = Information.getProductName();
            textBlockCompany.Text = Information.getCompanyName();
        }
    }
}
