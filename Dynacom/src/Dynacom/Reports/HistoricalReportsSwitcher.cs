/*
 * Exposes two read-only flags that showHistoricalReportDialog sets according to the flow computer
 * model in the given AppConfig.
 */
using Dynacom.BasicClasses;

namespace Dynacom.Reports
{
    public class HistoricalReportsSwitcher
    {
        bool _isGenerateReportPressed = false;
        public bool isGenerateReportPressed { get { return _isGenerateReportPressed; } }
        bool _isCancelPressed = false;
        public bool isCancelPressed { get { return _isCancelPressed; } }

        public void showHistoricalReportDialog(ref AppConfig appConfig)
        {
            // ECHART_PLUS and FLOW_PRO leave both flags unchanged, which is false unless set
            // earlier. Every other model sets cancel to true and generate to false.
            switch (appConfig.flowComputerID)
            {
                case FlowComputer.ECHART_PLUS :
                case FlowComputer.FLOW_PRO :
                    break;
                default :
                    _isGenerateReportPressed = false;
                    _isCancelPressed = true;
                    break;
            }
        }

    }
}
