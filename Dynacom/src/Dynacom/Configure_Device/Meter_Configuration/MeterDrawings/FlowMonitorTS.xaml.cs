/*
 * Draws one flow arrow with a live rate reading for a gas, oil or water meter. Setting
 * flowOrientation redraws the arrow at once, while flowType is only stored. refresh then reads the
 * matching register through appConfig.getString and fills in the rate, the Day or Hour label and
 * the unit. Both properties are write-only, so the control shows only what these setters and the
 * AppConfig passed to refresh give it.
 */
using Dynacom;
using System.Windows.Controls;
using System.Windows.Media;

namespace Dynacom.Configure_Device.Meter_Configuration.MeterDrawings
{
    /// <summary>
    /// Interaction logic for FlowMonitorTS.xaml
    /// </summary>
    public partial class FlowMonitorTS : UserControl
    {
        /// <summary>
        /// Only refreshFlowOrientation reads this field, and the flowOrientation setter calls that
        /// method straight after storing a new value.
        /// </summary>
        private FlowOrientation _flowOrientation;
        /// <summary>
        /// Only refresh reads this field, so a new flow type changes the display only on the next
        /// refresh call.
        /// </summary>
        private FlowType _flowType;

        public FlowMonitorTS()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Unlike flowType, setting this redraws the arrow right away.
        /// </summary>
        public FlowOrientation flowOrientation
        {
            set
            {
                _flowOrientation = value;
                refreshFlowOrientation();
            }
        }

        public FlowType flowType
        {
            set
            {
                _flowType = value;
            }
        }

        /// <summary>
        /// Both paths outline the same arrow, 200 units wide. The second path mirrors the first
        /// with x' = 200 - x, so the tip at 0.5 moves to 199.5 and the shoulder at 17.655085 moves
        /// to 182.344915.
        /// </summary>
        private void refreshFlowOrientation()
        {
            // Only LEFT points the arrow left; every other orientation value falls through to the
            // right-pointing shape.
            if (_flowOrientation == FlowOrientation.LEFT)
            {
                pathFlowOrientation.Data = Geometry.Parse("M0.5,25 L17.655085,0.5 L17.655085,5.4 L199.5,5.4 L199.5,44.6 L17.655085,44.6 L17.655085,49.5 z");
            }
            else
            {
                pathFlowOrientation.Data = Geometry.Parse("M199.5,25L182.344915313862,0.5L182.344915313862,5.4L0.5,5.4L0.5,44.6L182.344915313862,44.6L182.344915313862,49.5z");
            }
        }

        /// <summary>
        /// For each flow type, a per-type flag picks the Day register when true and the Hour
        /// register when false. For oil and water, a second flag picks BBL registers when true and
        /// GAL registers when false.
        /// </summary>
        public void refresh(AppConfig appConfig)
        {
            // A flow type outside these four cases leaves all three text blocks as they were after
            // the previous call.
            switch (_flowType)
            {
                case FlowType.GAS1:
                    // For example, when gas1 is false the control shows the CURR_M1_NET_F_R value
                    // over "Hour", with unit MCF.
                    if (appConfig.appParameters.flowRateTS.gas1 == true)
                    {
                        textBlockPer.Text = "Day";
                        textBlockFlowRate.Text = appConfig.getString(RegisterNamesFC.CURR_M1_MCF_DAY_FR);
                    }
                    else
                    {
                        textBlockPer.Text = "Hour";
                        textBlockFlowRate.Text = appConfig.getString(RegisterNamesFC.CURR_M1_NET_F_R);
                    }
                    textBlockUnit.Text = "MCF";
                    break;
                case FlowType.GAS2:
                    if (appConfig.appParameters.flowRateTS.gas2 == true)
                    {
                        textBlockPer.Text = "Day";
                        textBlockFlowRate.Text = appConfig.getString(RegisterNamesFC.CURR_M2_MCF_DAY_FR);
                    }
                    else
                    {
                        textBlockPer.Text = "Hour";
                        textBlockFlowRate.Text = appConfig.getString(RegisterNamesFC.CURR_M2_NET_F_R);
                    }
                    textBlockUnit.Text = "MCF";
                    break;
                case FlowType.OIL:
                    // oilUnit picks the unit family and oil picks Day or Hour within it, which
                    // gives four possible registers. For example, oilUnit true and oil false reads
                    // CURR_M3_NFR_BBL_HOUR with unit BBL.
                    if (appConfig.appParameters.flowRateTS.oilUnit == true)
                    {
                        //bbl
                        if (appConfig.appParameters.flowRateTS.oil == true)
                        {
                            textBlockPer.Text = "Day";
                            textBlockFlowRate.Text = appConfig.getString(RegisterNamesFC.CURR_M3_BBL_FLOW);
                        }
                        else
                        {
                            textBlockPer.Text = "Hour";
                            textBlockFlowRate.Text = appConfig.getString(RegisterNamesFC.CURR_M3_NFR_BBL_HOUR);
                        }
                        textBlockUnit.Text = "BBL";
                    }
                    else
                    {
                        //gal
                        if (appConfig.appParameters.flowRateTS.oil == true)
                        {
                            textBlockPer.Text = "Day";
                            textBlockFlowRate.Text = appConfig.getString(RegisterNamesFC.CURR_M3_GAL_DAY);
                        }
                        else
                        {
                            textBlockPer.Text = "Hour";
                            textBlockFlowRate.Text = appConfig.getString(RegisterNamesFC.CURR_M3_GAL_HOUR);
                        }
                        textBlockUnit.Text = "GAL";
                    }
                    break;
                case FlowType.WATER:
                    // Works like the oil case, using waterUnit, water and the meter-4 registers.
                    if (appConfig.appParameters.flowRateTS.waterUnit == true)
                    {
                        //bbl
                        if (appConfig.appParameters.flowRateTS.water == true)
                        {
                            textBlockPer.Text = "Day";
                            textBlockFlowRate.Text = appConfig.getString(RegisterNamesFC.CURR_M4_BBL_DAY);
                        }
                        else
                        {
                            textBlockPer.Text = "Hour";
                            textBlockFlowRate.Text = appConfig.getString(RegisterNamesFC.CURR_M4_N_F_R);
                        }
                        textBlockUnit.Text = "BBL";
                    }
                    else
                    {
                        //gal
                        if (appConfig.appParameters.flowRateTS.water == true)
                        {
                            textBlockPer.Text = "Day";
                            textBlockFlowRate.Text = appConfig.getString(RegisterNamesFC.CURR_M4_GAL_DAY);
                        }
                        else
                        {
                            textBlockPer.Text = "Hour";
                            textBlockFlowRate.Text = appConfig.getString(RegisterNamesFC.CURR_M4_GAL_HOUR);
                        }
                        textBlockUnit.Text = "GAL";
                    }
                    break;
            }
        }
    }
}
