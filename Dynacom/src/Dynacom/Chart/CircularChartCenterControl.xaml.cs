using System.Windows.Controls;

namespace Dynacom.Chart
{
    /// <summary>
    /// The round label in the middle of a circular chart: the company name and four text lines of
    /// the ChartCenterViewModel set as its DataContext.
    /// </summary>
    public partial class CircularChartCenterControl : UserControl
    {
        public CircularChartCenterControl()
        {
            InitializeComponent();
        }
    }
}
