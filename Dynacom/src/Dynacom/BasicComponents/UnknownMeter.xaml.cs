using System.Windows;
using System.Windows.Controls;

namespace Dynacom.BasicComponents
{
    /// <summary>
    /// The component represents an un-defined meter type. It is used when no valid meter found.
    /// </summary>
    public partial class UnknownMeter : UserControl
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public UnknownMeter()
        {
            // Loads the XAML markup; until it runs, textBlock1 is null and the control shows
            // nothing.
            InitializeComponent();
        }
    }
}
