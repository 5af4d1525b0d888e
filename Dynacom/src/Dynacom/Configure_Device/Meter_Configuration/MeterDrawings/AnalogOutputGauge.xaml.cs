using System.Collections.Generic;
using System.Windows.Controls;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    /// <summary>
    /// The analog output: its tag and the output current on a 4 to 20 mA bar.
    /// </summary>
    public partial class AnalogOutputGauge : UserControl
    {
        /// <summary>
        /// Set by the owner from the expander; when false groupsForReading requests no groups.
        /// </summary>
        private bool _isActive;

        public AnalogOutputGauge()
        {
            InitializeComponent();
        }

        public bool isActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }

        /// <summary>
        /// The tag and assignment are static, the output current is read live, and so are the PID
        /// flags and set points that the expander's PID popup and PID Data read. ELITE has no analog
        /// output and adds nothing.
        /// </summary>
        public void groupsForReading(ref List<string> groupsStatic, ref List<string> groupsLive, FlowComputer flowComputerID)
        {
            if (_isActive && flowComputerID != FlowComputer.ELITE)
            {
                addGroup(ref groupsStatic, GroupsFC.ASSIGNS);
                addGroup(ref groupsStatic, GroupsFC.ANALOG_TAGS);
                addGroup(ref groupsLive, GroupsFC.ANALOG_DIAGNOSTIC);
                addGroup(ref groupsLive, GroupsFC.PID_CONTROL);
                addGroup(ref groupsLive, GroupsFC.CFG_7);
            }
        }

        private void addGroup(ref List<string> groups, GroupsFC group)
        {
            if (!groups.Contains(group.ToString()))
            {
                groups.Add(group.ToString());
            }
        }

        /// <summary>
        /// The bar fills in proportion to the current between 4 and 20 mA; readings outside that
        /// range pin it at the nearer end.
        /// </summary>
        public void refresh(AppConfig appConfig)
        {
            textBlockTag.Text = appConfig.getString(RegisterNamesFC.ANALOG_OUT_TAG);
            textBlockOutput.Text = appConfig.getString(RegisterNamesFC.ANALOG_OUT_MA);

            double fraction = (appConfig.getFloat(RegisterNamesFC.ANALOG_OUT_MA) - 4.0) / 16.0;
            if (fraction < 0)
                fraction = 0;
            if (fraction > 1)
                fraction = 1;
            rectangleOutput.Width = fraction * (Width - 6);
        }
    }
}
