/*
 * Plain settable data holder for a company name and four text lines, with no logic of its own.
 */
namespace Dynacom.Chart
{
    public class ChartCenterViewModel
    {
        public string CompanyName { get; set; }
        public string Line_01 { get; set; }
        public string Line_02 { get; set; }
        public string Line_03 { get; set; }
        public string Line_04 { get; set; }
    }
}
