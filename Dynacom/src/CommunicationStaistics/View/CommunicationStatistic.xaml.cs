/*
 * Code-behind for a WPF window whose content comes entirely from its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace CommunicationStaistics.View
{
    /// <summary>
    /// Interaction logic for CommunicationStatistic.xaml
    /// </summary>
    public partial class CommunicationStatistics : Window
    {
        public CommunicationStatistics()
        {
            // Loads the XAML content; named controls stay null until this call runs.
            InitializeComponent();
        }
    }
}
