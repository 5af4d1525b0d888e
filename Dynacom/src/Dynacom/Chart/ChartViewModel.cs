/*
 * Derives display settings for one chart from a chart name: the y-axis maximum, the line color,
 * the time period and the title. It holds these together with the data series and the latest date.
 * The full constructor stores its arguments first and then runs readChartData, because the maximum
 * may fall back to scanning the stored series. The maximum comes from a live register value in the
 * app configuration; when that is below 1, it is derived from the data or from a fixed default per
 * chart. Properties are plain get/set pairs, and changing one later does not recompute the others.
 */
using Dynacom.AppSettingsClasses;
using System;
using System.Collections.Generic;



using System.Windows;
using System.Windows.Media;
using Dynacom.BasicClasses;


namespace Dynacom.Chart
{
    public class ChartViewModel 
    {
        /// <summary>
        /// Only the full constructor sets this, and setMaximum dereferences it; with the
        /// parameterless constructor it stays null.
        /// </summary>
        private AppConfig _appConfig;
        private List<KeyValuePair<DateTime, double>> _chartDataValues = new List<KeyValuePair<DateTime, double>>();
        private AppSettingsClasses.ChartName _chartName;
        private string _chartTitle = string.Empty;
        private System.Windows.Media.SolidColorBrush _chartColor = Brushes.Black;
        /// <summary>
        /// The 250 stays when the parameterless constructor is used, or when setMaximum has no case
        /// for the chart name.
        /// </summary>
        private double _valueMaximum = 250;
        /// <summary>
        /// Left at the enum's default value for chart names that setChartPeriod does not list.
        /// </summary>
        private ChartPeriod _chartPeriod;
        /// <summary>
        /// Exposed as latestDate; the full constructor replaces it with the caller's date.
        /// </summary>
        private DateTime _lastDate = DateTime.Now;

        /// <summary>
        /// Derives nothing, because readChartData is not run: the title stays empty, the color
        /// black and the maximum 250.
        /// </summary>
        public ChartViewModel()
        {
            
        }

        /// <summary>
        /// Fields are assigned before readChartData because setMaximum reads _appConfig and
        /// getMaximum scans _chartDataValues. The list is kept by reference, so later changes made
        /// by the caller show up in chartDataValues.
        /// </summary>
        public ChartViewModel(AppConfig appConfig, AppSettingsClasses.ChartName chartName, List<KeyValuePair<DateTime, double>> chartDataValues,DateTime lastDate)
        {
            _appConfig = appConfig;
            _chartName = chartName;
            _chartDataValues = chartDataValues;
            _lastDate = lastDate;


            readChartData();

            

           
        }

        /// <summary>
        /// Replacing the series does not recompute valueMaximum.
        /// </summary>
        public List<KeyValuePair<DateTime, double>> chartDataValues
        {
            get { return _chartDataValues; }
            set { _chartDataValues = value; }
        }

        public string chartTitle
        {
            get { return _chartTitle; }
            set { _chartTitle = value; }
        }

        /// <summary>
        /// Setting a new name does not rerun readChartData, so the title, color, period and maximum
        /// keep the values derived earlier.
        /// </summary>
        public AppSettingsClasses.ChartName chartName
        {
            get { return _chartName; }
            set { _chartName = value; }
        }

        public double valueMaximum
        {
            get { return _valueMaximum; }
            set { _valueMaximum = value; }
        }

        public DateTime latestDate
        {
            get { return _lastDate; }
            set { _lastDate = value; }
        }

        public SolidColorBrush chartColor
        {
            get { return _chartColor; }
            set { _chartColor = value; }
        }

        public ChartPeriod chartPeriod
        {
            get { return _chartPeriod; }
            set { _chartPeriod = value; }
        }

       


       
        #region private methods
        /// <summary>
        /// The four steps write separate fields and each one reads only _chartName, plus _appConfig
        /// and the series for the maximum, so their order does not matter.
        /// </summary>
        private void readChartData()
        {
            setMaximum();
            setChartColor();
            setChartPeriod();
            setChartTitle();
        }

        /// <summary>
        /// Reads the configured display maximum for the chart's quantity from the live value of a
        /// register in the table. A result below 1, such as 0 or a negative value, is replaced by
        /// getMaximum.
        /// </summary>
        private void setMaximum()
        {
            switch (_chartName)
            {
                case ChartName.AVERAGE_DAY_DP:
                case ChartName.AVERAGE_WEEK_DP:
                case ChartName.AVERAGE_MONTH_DP:
                    _valueMaximum = Convert.ToDouble(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.DISPLAY_MAX_VALUE_DP.ToString()).valueLive);
                    break;
                case ChartName.AVERAGE_DAY_PRESSURE:
                case ChartName.AVERAGE_WEEK_PRESSURE:
                case ChartName.AVERAGE_MONTH_PRESSURE:
                    _valueMaximum = Convert.ToDouble(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.DISPLAY_MAX_VALUE_PF.ToString()).valueLive);
                    break;
                case ChartName.AVERAGE_DAY_TEMPERATURE:
                case ChartName.AVERAGE_WEEK_TEMPERATURE:
                case ChartName.AVERAGE_MONTH_TEMPERATURE:
                    _valueMaximum = Convert.ToDouble(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.DISPLAY_MAX_VALUE_TF.ToString()).valueLive);
                    break;
                case ChartName.AVERAGE_DAY_FLOW:
                    _valueMaximum = Convert.ToDouble(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.DISPLAY_MAX_VALUE_FL.ToString()).valueLive);
                    break;
                case ChartName.WEEK_CORRECTED_VOLUME:
                case ChartName.MONTHLY_CORRECTED_VOLUME:
                    // Corrected-volume charts reuse the flow maximum divided by 24: a flow maximum
                    // of 2400 gives 100.
                    _valueMaximum = Convert.ToDouble(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.DISPLAY_MAX_VALUE_FL.ToString()).valueLive) / 24;
                    break;
                case ChartName.GAS_FLOW_RATE:
                    _valueMaximum = Convert.ToDouble(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.GAS_MAX_FLOW_LIVE.ToString()).valueLive);
                    break;
                case ChartName.OIL_FLOW_RATE:
                    _valueMaximum = Convert.ToDouble(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.OIL_MAX_FLOW_LIVE.ToString()).valueLive);
                    break;
                case ChartName.WATER_FLOW_RATE:
                    _valueMaximum = Convert.ToDouble(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.WATER_MAX_FLOW_LIVE.ToString()).valueLive);
                    break;
                case ChartName.GAS_PRESSURE:
                    _valueMaximum = Convert.ToDouble(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.GAS_MAX_PRESSURE_LIVE.ToString()).valueLive);
                    break;
                case ChartName.GAS_TEMPERATURE:
                    _valueMaximum = Convert.ToDouble(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.GAS_MAX_TEMPERATURE_LIVE.ToString()).valueLive);
                    break;
                default:
                    break;
            }

            // Names with no case above keep the earlier value, 250 by default, which passes this
            // check.
            _valueMaximum = _valueMaximum < 1 ? getMaximum(chartName) : _valueMaximum;


        }

        /// <summary>
        /// Takes the largest value in the series, starting from 0 so negative values never count,
        /// and rounds it up to the next full hundred with at least 100 of headroom. When the series
        /// is empty or has no positive value, a fixed default per chart group is used instead.
        /// Names outside the switch return 0.
        /// </summary>
        private double getMaximum(ChartName chartName)
        {
            double maximum = 0;
            foreach (var kvp in _chartDataValues)
            {
                maximum = kvp.Value > maximum ? kvp.Value : maximum;
            }
           

            // Reached for an empty series or one with no value above 0.
            if (maximum == 0)
            {
                switch (chartName)
                {
                    case ChartName.AVERAGE_DAY_DP:
                    case ChartName.AVERAGE_WEEK_DP:
                    case ChartName.AVERAGE_MONTH_DP:
                        maximum = 250;
                        break;
                    case ChartName.AVERAGE_DAY_PRESSURE:
                    case ChartName.AVERAGE_WEEK_PRESSURE:
                    case ChartName.AVERAGE_MONTH_PRESSURE:
                        maximum = 250;
                        break;
                    case ChartName.AVERAGE_DAY_TEMPERATURE:
                    case ChartName.AVERAGE_WEEK_TEMPERATURE:
                    case ChartName.AVERAGE_MONTH_TEMPERATURE:
                        maximum = 250;
                        break;
                    case ChartName.AVERAGE_DAY_FLOW:
                    case ChartName.WEEK_CORRECTED_VOLUME:
                    case ChartName.MONTHLY_CORRECTED_VOLUME:
                        maximum = 1000;
                        break;
                    case ChartName.GAS_FLOW_RATE:
                    case ChartName.OIL_FLOW_RATE:
                    case ChartName.WATER_FLOW_RATE:
                        maximum = 50000;
                        break;
                    case ChartName.GAS_PRESSURE:
                        maximum = 4000;
                        break;
                    case ChartName.GAS_TEMPERATURE:
                        maximum = 200;
                        break;

                    default:
                        break;
                }
            }
            else
            {
                // Truncate, drop to the hundred below, then add 100: 437.5 gives 400 + 100 = 500,
                // an exact 300 gives 400, and 0.5 gives 100.
                maximum = (((int)maximum) / 100) * 100 + 100;
            }


            return maximum;
        }

       



        /// <summary>
        /// Names without a case leave the title as it was, which is empty by default.
        /// </summary>
        private void setChartTitle()
        {
            switch (_chartName)
            {
                case ChartName.AVERAGE_DAY_DP:
                    _chartTitle = "Last 24 hours DP";
                    break;
                case ChartName.AVERAGE_DAY_PRESSURE:
                    _chartTitle = "Last 24 hours Pressure";
                    break;
                case ChartName.AVERAGE_DAY_TEMPERATURE:
                    _chartTitle = "Last 24 hours Temperature";
                    break;
                case ChartName.AVERAGE_DAY_FLOW:
                    _chartTitle = "Last 24 hours Net Flow";
                    break;
                case ChartName.AVERAGE_WEEK_DP:
                    _chartTitle = "Average Weekly DP";
                    break;
                case ChartName.AVERAGE_WEEK_PRESSURE:
                    _chartTitle = "Average Weekly Pressure";
                    break;
                case ChartName.AVERAGE_WEEK_TEMPERATURE:
                    _chartTitle = "Average Weekly Temperature";
                    break;
                case ChartName.WEEK_CORRECTED_VOLUME:
                    _chartTitle = "Weekly Corrected Volume";
                    break;
                case ChartName.AVERAGE_MONTH_DP:
                    _chartTitle = "Average Monthly DP";
                    break;
                case ChartName.AVERAGE_MONTH_PRESSURE:
                    _chartTitle = "Average Monthly Pressure";
                    break;
                case ChartName.AVERAGE_MONTH_TEMPERATURE:
                    _chartTitle = "Average Monthly Temperature";
                    break;
                case ChartName.MONTHLY_CORRECTED_VOLUME:
                    _chartTitle = "Monthly Corrected Volume";
                    break;
                case ChartName.GAS_FLOW_RATE:
                    _chartTitle = "Gas Meter Flow Rate";
                    break;
                case ChartName.OIL_FLOW_RATE:
                    _chartTitle = "Oil Meter Flow Rate";
                    break;
                case ChartName.WATER_FLOW_RATE:
                    _chartTitle = "Water Meter Flow Rate";
                    break;
                case ChartName.GAS_PRESSURE:
                    _chartTitle = "Gas Meter Pressure";
                    break;
                case ChartName.GAS_TEMPERATURE:
                    _chartTitle = "Gas Meter Temperature";
                    break;

                default:
                    break;
            }

        }

        /// <summary>
        /// Each group shares one brush across its day, week and month variants, and some live meter
        /// charts join a group; for example, gas flow rate uses the DP red. Names not listed keep
        /// black.
        /// </summary>
        private void setChartColor()
        {
            switch (_chartName)
            {
                case ChartName.AVERAGE_DAY_DP:
                case ChartName.AVERAGE_WEEK_DP:
                case ChartName.AVERAGE_MONTH_DP:
                case ChartName.GAS_FLOW_RATE:
                    _chartColor = Brushes.Red;
                    break;
                case ChartName.AVERAGE_DAY_PRESSURE:
                case ChartName.AVERAGE_WEEK_PRESSURE:
                case ChartName.AVERAGE_MONTH_PRESSURE:
                case ChartName.GAS_PRESSURE:
                    _chartColor = Brushes.Blue;
                    break;
                case ChartName.AVERAGE_DAY_TEMPERATURE:
                case ChartName.AVERAGE_WEEK_TEMPERATURE:
                case ChartName.AVERAGE_MONTH_TEMPERATURE:
                case ChartName.GAS_TEMPERATURE:
                    _chartColor = Brushes.Green;
                    break;
                case ChartName.AVERAGE_DAY_FLOW:
                case ChartName.WEEK_CORRECTED_VOLUME:
                case ChartName.MONTHLY_CORRECTED_VOLUME:
                case ChartName.OIL_FLOW_RATE:
                    _chartColor = Brushes.Brown;
                    break;
                case ChartName.WATER_FLOW_RATE:
                    _chartColor = Brushes.DarkBlue;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The live flow-rate, gas pressure and gas temperature charts count as daily charts,
        /// alongside the 24-hour averages. Names not listed keep the default period.
        /// </summary>
        private void setChartPeriod()
        {
            switch (_chartName)
            {
                case ChartName.AVERAGE_DAY_DP:
                case ChartName.AVERAGE_DAY_PRESSURE:
                case ChartName.AVERAGE_DAY_TEMPERATURE:
                case ChartName.AVERAGE_DAY_FLOW:
                case ChartName.GAS_FLOW_RATE:
                case ChartName.OIL_FLOW_RATE:
                case ChartName.WATER_FLOW_RATE:
                case ChartName.GAS_PRESSURE:
                case ChartName.GAS_TEMPERATURE:
                    _chartPeriod = ChartPeriod.DAY;
                    break;
                case ChartName.AVERAGE_WEEK_DP:
                case ChartName.AVERAGE_WEEK_PRESSURE:
                case ChartName.AVERAGE_WEEK_TEMPERATURE:
                case ChartName.WEEK_CORRECTED_VOLUME:
                    _chartPeriod = ChartPeriod.WEEK;
                    break;
                case ChartName.AVERAGE_MONTH_DP:
                case ChartName.AVERAGE_MONTH_PRESSURE:
                case ChartName.AVERAGE_MONTH_TEMPERATURE:
                case ChartName.MONTHLY_CORRECTED_VOLUME:
                    _chartPeriod = ChartPeriod.MONTH;
                    break;
                default:
                    break;
            }
        }
        #endregion private methods

       



    }
}
