/*
 * Draws time series on a circular canvas: a grid of rings and rays, time labels around the rim for
 * a day, week or month period, value labels, an optional centre control and radial bars for each
 * series. A series arrives either through DataContextChanged or through addChart. Both copy the
 * view model's range, colour, values, period and latest date into fields, then run title, reverse,
 * scale to 0–1000, interpolate, start angle from the latest date, grid and bars in that order.
 * Grid, labels, bars and centre control share one canvas, and PlotGrid clears it, so addChart
 * draws the grid only for the first series. Every canvas point comes from getHorizontalPoint or
 * getVerticalPoint, which turn a 0–1000 level and an angle into an offset from the centre.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Dynacom.Chart
{
    /// <summary>
    /// Interaction logic for ChartControlCircular.xaml
    /// </summary>
    public partial class ChartControlCircular : ChartBase
    {
        #region CONSTANTS

        /// <summary>
        /// Radius of the circle whose chords getHorizontalPoint and getVerticalPoint measure; a
        /// level's distance from the centre is 2·_radius·sin(Δ/2), so this scales every ring, ray
        /// and bar.
        /// </summary>
        private double _radius = 900;

        private ChartPeriod _circularChartPeriod;
        /// <summary>
        /// Angle in degrees at which the first drawn data point sits; setFiDelay derives it from
        /// _lastDate and the period, and refreshChart adds it to every point's angle.
        /// </summary>
        private double _fi_delay = 0;

        /// <summary>
        /// Every drawing is centred on (_canvasWidth/2, _canvasHeight/2) = (500, 500); rim labels
        /// sit on circles of about half these sizes.
        /// </summary>
        private double _canvasWidth = 1000;
        private double _canvasHeight = 1000;


        /// <summary>
        /// Angular spread Δ in degrees between the two circle points that define a level: _fi_min
        /// at level 0 and _fi_max at level 1000. With _radius 900 this gives about 110 and 466
        /// units from the centre.
        /// </summary>
        private double _fi_max = 30;
        private double _fi_min = 7;

        private DateTime _lastDate = DateTime.Now;

        /// <summary>
        /// Fixed plot range that the data is scaled into; rings, ray lengths and label positions
        /// are all laid out on 0–1000.
        /// </summary>
        private double _value_max_static = 1000;
        private double _value_min_static = 0;
        /// <summary>
        /// Data range: _value_max comes from the view model's valueMaximum, while _value_min is
        /// never assigned in this class and stays 0. Label texts use this range and
        /// scaleChartValues maps it onto the static one.
        /// </summary>
        private double _value_max = 100;
        private double _value_min = 0;

        private Brush _chartColor = Brushes.Black;
        /// <summary>
        /// Set by addChart after its first grid draw, so later series are drawn on the same grid
        /// instead of clearing it; setProperties neither reads nor sets it.
        /// </summary>
        private bool _chartIsSetted = false;

        private List<KeyValuePair<DateTime, double>> _chartDataValues =
            new List<KeyValuePair<DateTime, double>>();

        /// <summary>
        /// Scaled values keyed by their position 0..n-1 after the reverse; rebuilt on each
        /// scaleChartValues call.
        /// </summary>
        private List<KeyValuePair<int, double>> _chartDataValuesScaled =
          new List<KeyValuePair<int, double>>();

        /// <summary>
        /// Interpolated series that refreshChart draws; it holds (n-1)·resolution entries for n
        /// scaled values and stays empty for zero or one value.
        /// </summary>
        private List<KeyValuePair<int, double>> _chartDataValuesScaledModified =
         new List<KeyValuePair<int, double>>();

        /// <summary>
        /// Count of series drawn so far. Later series get their value labels rotated further on and
        /// their bars drawn thinner; it is increased after drawing, so the first series uses 0.
        /// </summary>
        private double _containedChartNumber = 0;
        private ChartViewModel _chartDataContext;
        /// <summary>
        /// Replaced by addCenterData; this instance is only the default until then.
        /// </summary>
        private ChartCenterViewModel _chartCenterDataContext = new ChartCenterViewModel();

        #endregion

        public ChartControlCircular()
        {
            InitializeComponent();
            // Every DataContext change runs the whole pipeline in setProperties, separately from
            // addChart.
            DataContextChanged += ChartControlCircular_DataContextChanged;
        }

        void ChartControlCircular_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            setProperties();
        }

        /// <summary>
        /// Loads a series from DataContext and draws it. Unlike addChart it calls plotChart every
        /// time, and PlotGrid clears the canvas, so earlier series and any centre control
        /// disappear; it also adds no value labels.
        /// </summary>
        private void setProperties()
        {
            // DataContext must be a ChartViewModel: another type makes this cast throw, and null
            // fails at the first member access below.
            _chartDataContext = (ChartViewModel)DataContext;

            _value_max = _chartDataContext.valueMaximum;
            _chartColor = _chartDataContext.chartColor;
            _chartDataValues = _chartDataContext.chartDataValues;
            _circularChartPeriod = _chartDataContext.chartPeriod;
            _lastDate = _chartDataContext.latestDate;

            // The order matters: values must be reversed and interpolated and _fi_delay set before
            // refreshChart draws, and the grid comes before the bars because PlotGrid clears the
            // canvas.
            addTitle();
            convertChartValues();
            setFiDelay();
            plotChart();
            refreshChart();

            ++_containedChartNumber;
        }

        /// <summary>
        /// Adds one more series on top of what is already drawn; call it once per series. Each call
        /// appends a title, a set of value labels and the bars, then increments
        /// _containedChartNumber.
        /// </summary>
        public void addChart(ChartViewModel chartViewModel)
        {
            _chartDataContext = chartViewModel;

            _value_max = _chartDataContext.valueMaximum;
            _chartColor = _chartDataContext.chartColor;
            _chartDataValues = _chartDataContext.chartDataValues;
            _circularChartPeriod = _chartDataContext.chartPeriod;
            _lastDate = _chartDataContext.latestDate;


            addTitle();
            convertChartValues();
            setFiDelay();
            // Only the first added series draws the grid and rim labels, so the period of that
            // first series fixes the grid for all later ones.
            if (_chartIsSetted == false)
            {
                plotChart();
                _chartIsSetted = true;
            }
            refreshVerticallabels();
            refreshChart();

            ++_containedChartNumber;

        }

        /// <summary>
        /// The centre control goes on the shared canvas, so a later PlotGrid call (the first
        /// addChart or any DataContext change) erases it; add it after those.
        /// </summary>
        public void addCenterData(ChartCenterViewModel chartCenterDataContext)
        {
            _chartCenterDataContext = chartCenterDataContext;
            setChartCenterData();
        }

        #region ADD CHART COMPONNENTS

        /// <summary>
        /// One title per call stacks up in stacPanelTitle; that panel is not the canvas, so
        /// PlotGrid does not remove titles.
        /// </summary>
        private void addTitle()
        {
            TextBlock TBblock = new TextBlock();
            TBblock.FontSize = 14;
            TBblock.Text = _chartDataContext.chartTitle;
            TBblock.Foreground = _chartDataContext.chartColor;
            stacPanelTitle.Children.Add(TBblock);
        }


        /// <summary>
        /// DAY and any period value not listed fall through to the daily layout.
        /// </summary>
        private void refreshVerticallabels()
        {
            /*
             ATENTION the list of statements should be readed from the bottom to the top. 
             Usually the first statement in list relates to the lower part of the chart.
             We are starting from the deepest environment.
            */
            switch (_circularChartPeriod)
            {
                case ChartPeriod.DAY:
                    break;
                case ChartPeriod.WEEK:   //  WEEK CHART
                    setWeeklyVerticallabels();
                    return;
                case ChartPeriod.MONTH:   //  MONTH CHART
                    setMonthlyVerticallabels();
                    return;
            }

            setDailyVerticallabels();  // day chart is default chart

        }

        /// <summary>
        /// Turns the raw values into _chartDataValuesScaledModified, the list refreshChart draws.
        /// </summary>
        private void convertChartValues()
        {

            // List<T>.Reverse works in place, and this field holds the view model's own list, so
            // the view model's list is reordered too; the element that was last is drawn first, at
            // angle _fi_delay. Running this again on the same list flips it back.
            _chartDataValues.Reverse();
            scaleChartValues();
            setResolution();
        }

        /// <summary>
        /// Maps each value linearly from _value_min.._value_max onto 0..1000 and clamps to that
        /// range. The timestamps are dropped; keys become positions 0, 1, 2 and so on.
        /// </summary>
        private void scaleChartValues()
        {
            int counter = 0;

            _chartDataValuesScaled.Clear();
            double value;

            foreach (var pair in _chartDataValues)
            {
                // With _value_max 100: 42 gives 420, 150 gives 1500 and is clamped to 1000, −5
                // gives −50 and is clamped to 0.
                value = (pair.Value - _value_min) * (_value_max_static - _value_min_static) / (_value_max - _value_min);
                value = (value < _value_min_static ? (int)_value_min_static : value);
                value = (value > _value_max_static ? (int)_value_max_static : value);


                _chartDataValuesScaled.Add(new KeyValuePair<int, double>(counter, value));
                ++counter;
            }
        }

        /// <summary>
        /// Linear interpolation between consecutive scaled values: each pair adds exactly
        /// resolution points, starting at the earlier value and stopping one step short of the
        /// later, which the next pair then starts from. The last value only ends the final segment
        /// and is not itself stored.
        /// </summary>
        private void setResolution()
        {
            int count = 0;
            // The period whose enum value is 0 gets 50 points per segment, every other period 30.
            int resolution = ((int)_circularChartPeriod == 0 ? 50 : 30);

            KeyValuePair<int, double> previousPair = new KeyValuePair<int, double>();
            KeyValuePair<int, double> currentPair = new KeyValuePair<int, double>();

            bool first = true;
            _chartDataValuesScaledModified.Clear();

            foreach (KeyValuePair<int, double> pair in _chartDataValuesScaled)
            {
                if (first == true)
                {
                    previousPair = pair;
                    first = false;
                }
                else
                {
                    currentPair = pair;

                    if (previousPair.Value < currentPair.Value)
                    {
                        for (int i = 0; i < resolution; i++)
                        {

                            // Each step is truncated to a whole number. With resolution 30, 200 →
                            // 500 steps by 10, giving 200, 210 … 490; 200 → 210 steps by 0.33,
                            // truncated to 0, 0, 0, 1 … so values rise in 1-unit jumps.
                            _chartDataValuesScaledModified.Add(new KeyValuePair<int, double>(count,
                              previousPair.Value + (int)(i * ((currentPair.Value - previousPair.Value) / (resolution)))));
                            ++count;
                        }
                    }
                    else if (previousPair.Value > currentPair.Value)
                    {
                        for (int i = 0; i < resolution; i++)
                        {

                            // Mirror of the rising case, stepping down from the earlier value
                            // toward the later one.
                            _chartDataValuesScaledModified.Add(new KeyValuePair<int, double>(count,
                              previousPair.Value - (int)(i * ((previousPair.Value - currentPair.Value) / (resolution)))));
                            ++count;
                        }
                    }
                    else
                    {
                        // Flat segments repeat the value; refreshChart draws each of these as a
                        // short 4-level stub.
                        for (int i = 0; i < resolution; i++)
                        {

                            _chartDataValuesScaledModified.Add(new KeyValuePair<int, double>(count,
                              currentPair.Value));
                            ++count;
                        }
                    }


                    previousPair = currentPair;
                }
            }
        }

        /// <summary>
        /// Converts _lastDate into the angle of the first drawn point for the period; any other
        /// period leaves the previous _fi_delay in place.
        /// </summary>
        private void setFiDelay()
        {
            double timeOffset = 0.4;    //because our timeStamp comesss from backup database and is behind 24.4 minutes, in 24 hour chart
            switch (_circularChartPeriod)
            {
                case ChartPeriod.DAY:
                    // 15 degrees per hour plus 0.25 degrees per minute. For example, 12:30 gives
                    // 180 + 7.5 = 187.5.
                    _fi_delay = _lastDate.Hour * 360d / 24d + _lastDate.Minute * 360d / (24d * 60d);
                    return;
                case ChartPeriod.WEEK:       //  WEEK CHART
                    // One seventh of the circle per day counted from Monday, plus 360/168 degrees
                    // per hour including the 0.4 offset. Wednesday 12:00 gives 2·51.43 +
                    // 12.4·2.143 ≈ 129.4; DayOfWeek counts Sunday as 0, so Sunday starts at about
                    // −51.4 plus the hour part.
                    _fi_delay = ((int)_lastDate.DayOfWeek - 1) * 360d / 7d + (_lastDate.Hour + timeOffset) * 360d / (24d * 7d);
                    return;
                case ChartPeriod.MONTH:       //  MONTH CHART
                    // Divides by 31 days whatever the month's length. Day 16 at 12:00 gives
                    // 15·11.61 + 12·0.484 ≈ 180.
                    _fi_delay = (_lastDate.Day - 1) * 360d / 31d + _lastDate.Hour * 360d / (24d * 31d);
                    return;
            }

        }

        /// <summary>
        /// Draws grid and rim labels for the period; a period value not listed draws nothing.
        /// </summary>
        private void plotChart()
        {
            switch (_circularChartPeriod)
            {

                case ChartPeriod.DAY:
                    // Ray counts are twice the rim label counts (24 hours, 28 week slots, 31
                    // days), so each label step spans one thick and one thin ray.
                    PlotGrid(48);
                    setDayLabels();
                    break;
                case ChartPeriod.WEEK:       //  WEEK CHART
                    PlotGrid(56);
                    setWeekLabels();
                    break;
                case ChartPeriod.MONTH:       //  MONTH CHART
                    PlotGrid(62);
                    setMonthLabels();
                    break;
            }

        }



        /// <summary>
        /// 24 hour labels 15° apart, 00:00 at i = 1. Each sits on a circle of radius 495 around
        /// (500, 500) at screen angle i·15 − 98°, so 00:00 is at −83°, just right of the top, and
        /// is turned by i·15 − 7° to follow the rim.
        /// </summary>
        private void setDayLabels()
        {
            double segments = 24;
            int hour = 0;
            for (int i = 1; i < segments + 1; i++)
            {
                TextBlock label = new TextBlock();
                label.Foreground = Brushes.Black;
                label.Text = hour.ToString("00") + ":00";
                ++hour;

                Canvas.SetLeft(label, _canvasWidth / 2 + _canvasWidth * 0.99 / 2 * Math.Cos(ConvertToRad(i * 360 / segments - 98)));
                Canvas.SetTop(label, _canvasHeight / 2 + _canvasWidth * 0.99 / 2 * Math.Sin(ConvertToRad(i * 360 / segments - 98)));

                RotateTransform hourRotation = new RotateTransform((i * 360 / segments - 7));
                label.RenderTransform = hourRotation;

                canvas.Children.Add(label);
            }
        }

        /// <summary>
        /// 28 slots of about 12.86°, four per day: i % 4 == 2 shows a weekday name, i % 4 == 0
        /// stays blank and the other two show a date stamp.
        /// </summary>
        private void setWeekLabels()
        {
            double segments = 28;
            double angleToRotateDownTime = 89;
            // Date stamps count from seven days before _lastDate in 6-hour steps per slot.
            DateTime startDate = _lastDate.AddDays(-7);

            for (int i = 1; i < segments + 1; i++)
            {
                TextBlock label = new TextBlock();
                label.Width = 130;
                label.TextAlignment = TextAlignment.Center;
                label.Foreground = Brushes.Black;
                label.FontWeight = FontWeights.SemiBold;
                label.FontSize = 12;

                int remainderMod4 = i % 4;

                if (remainderMod4 == 0)
                {
                    label.Text = "";
                }
                else if (remainderMod4 == 2)
                {
                    // Integer division maps slots 2, 6 … 26 to 1..7, Monday through Sunday.
                    label.Text = getWeekDay(i / 4 + 1);
                }
                else               //show DOWN TIMER
                {
                    label.FontSize = 10;
                    label.FontWeight = FontWeights.Normal;

                    // Slot i shows startDate plus 6·i hours in US month/day/year form, tagged 6AM
                    // when i % 4 == 1 and 6PM when i % 4 == 3; slot 1 is the date six hours after
                    // startDate.
                    label.Text = startDate.AddHours(i * 6).ToString("MM/dd/yyyy", CultureInfo.GetCultureInfo("en-US"))
                               + "  6" + (remainderMod4 == 1 ? "AM" : "PM");
                }

                Canvas.SetLeft(label, _canvasWidth / 2 + _canvasWidth / 2 * Math.Cos(ConvertToRad(i * 360 / segments - angleToRotateDownTime)));
                Canvas.SetTop(label, _canvasHeight / 2 + _canvasHeight / 2 * Math.Sin(ConvertToRad(i * 360 / segments - angleToRotateDownTime)));

                RotateTransform hourRotation = new RotateTransform((i * 360 / segments + 9));
                label.RenderTransform = hourRotation;

                canvas.Children.Add(label);
            }

        }

        /// <summary>
        /// Maps 1..7 to MONDAY..SUNDAY; any other number yields MONDAY.
        /// </summary>
        private string getWeekDay(int dayNumber)
        {
            switch (dayNumber)
            {

                case 1:
                    return "MONDAY";
                case 2:
                    return "TUESDAY";
                case 3:
                    return "WEDNESDAY";
                case 4:
                    return "THURSDAY";
                case 5:
                    return "FRIDAY";
                case 6:
                    return "SATURDAY";
                case 7:
                    return "SUNDAY";
                default:
                    return "MONDAY";
            }
        }

        /// <summary>
        /// 31 day numbers, one every 360/31 ≈ 11.61°, on the same radius as the hour labels;
        /// shorter months still get all 31.
        /// </summary>
        private void setMonthLabels()
        {
            double segments = 31;
            double angleToRotate = 94;
            for (int i = 1; i < segments + 1; i++)
            {
                TextBlock label = new TextBlock();
                label.Foreground = Brushes.Black;
                label.Text = i.ToString();

                Canvas.SetLeft(label, _canvasWidth / 2 + _canvasWidth * 0.99 / 2 * Math.Cos(ConvertToRad(i * 360 / segments - angleToRotate)));
                Canvas.SetTop(label, _canvasHeight / 2 + _canvasWidth * 0.99 / 2 * Math.Sin(ConvertToRad(i * 360 / segments - angleToRotate)));

                RotateTransform dayRotation = new RotateTransform((i * 360 / segments - 7));
                label.RenderTransform = dayRotation;

                canvas.Children.Add(label);
            }
        }

        /// <summary>
        /// Six columns of value labels, 60° apart. Each column is a small canvas pinned at the
        /// centre; its labels sit at the level positions along angle 0, and the column is then
        /// rotated into place.
        /// </summary>
        private void setDailyVerticallabels()
        {

            double segments = 6;
            double containsCharts = 48; //3 chart with 4 values - unit is also 3 charts*4*4=48            
            double initialRotationAngle = 1;

            for (int i = 0; i < segments; i++)
            {
                Canvas canvasVerticallabel = new Canvas();
                // Each added series moves its columns on by 360/48 = 7.5°, so with
                // _containedChartNumber 0, 1, 2 three series' columns sit 7.5° apart instead of
                // overlapping.
                double angle = i * 360 / segments + _containedChartNumber * 360 / containsCharts;


                //Unit labels
                for (int j = 0; j < 10; j++)
                {
                    TextBlock label = new TextBlock();
                    label.Foreground = _chartColor;

                    if (j == 0)  //bigger fontsize at top
                    {
                        label.FontSize = 10;
                        label.Padding = new Thickness(0, 4, 0, 0);
                    }
                    else if (j < 4) //bigger fontsize at top
                    {
                        label.FontSize = 8 + j;
                        label.Padding = new Thickness(0, 5 - j, 0, 0);
                    }

                    // Position uses the fixed range, text uses the data range: with _value_max
                    // 100, j = 3 is placed at level 300 and reads 30. This loop stops at j = 9, so
                    // level 1000 has no label.
                    double setLabel_value_static = j * (_value_max_static - _value_min_static) / 10;

                    double setLabel_value = _value_min + j * (_value_max - _value_min) / 10;

                    RotateTransform labelRotation = new RotateTransform(8);
                    label.RenderTransform = labelRotation;

                    label.Text = (setLabel_value).ToString("0");

                    // getHorizontalPoint at angle 0 gives the offset from the centre, which
                    // matches the column canvas pinned there; the −18 moves the text up in the
                    // column's own frame.
                    Canvas.SetLeft(label, getHorizontalPoint(setLabel_value_static, 0).X);
                    Canvas.SetTop(label, getHorizontalPoint(setLabel_value_static, 0).Y - 18);
                    canvasVerticallabel.Children.Add(label);
                }

                //set the container of all labels
                Canvas.SetLeft(canvasVerticallabel, _canvasWidth / 2);
                Canvas.SetTop(canvasVerticallabel, _canvasHeight / 2);


                // The column turns about its top-left corner, which is the chart centre, so its
                // labels swing out along a ray.
                RotateTransform labelsRotation = new RotateTransform(angle + initialRotationAngle);
                canvasVerticallabel.RenderTransform = labelsRotation;

                canvas.Children.Add(canvasVerticallabel);
            }
        }

        /// <summary>
        /// Weekly layout: seven columns 51.4° apart, 11 labels each so level 1000 is labelled too,
        /// and each series moves on by 360/56 ≈ 6.43°.
        /// </summary>
        private void setWeeklyVerticallabels()
        {
            double segments = 7;
            double containsCharts = 56;
            double initialRotationAngle = 1;

            for (int i = 0; i < segments; i++)
            {
                Canvas canvasVerticallabel = new Canvas();
                double angle = i * 360 / segments + _containedChartNumber * 360 / containsCharts;


                //Unit labels
                for (int j = 0; j < 11; j++)
                {
                    TextBlock label = new TextBlock();
                    label.Foreground = _chartColor;

                    if (j == 0)  //bigger fontsize at top
                    {
                        label.FontSize = 10;
                        label.Padding = new Thickness(0, 4, 0, 0);
                    }
                    else if (j < 4) //bigger fontsize at top
                    {
                        label.FontSize = 8 + j;
                        label.Padding = new Thickness(0, 5 - j, 0, 0);
                    }

                    double setLabel_value_static = j * (_value_max_static - _value_min_static) / 10;

                    double setLabel_value = _value_min + j * (_value_max - _value_min) / 10;

                    RotateTransform labelRotation = new RotateTransform(8);
                    label.RenderTransform = labelRotation;

                    label.Text = (setLabel_value).ToString("0");

                    Canvas.SetLeft(label, getHorizontalPoint(setLabel_value_static, 0).X);
                    Canvas.SetTop(label, getHorizontalPoint(setLabel_value_static, 0).Y - 18);
                    canvasVerticallabel.Children.Add(label);
                }

                //set the container of all labels
                Canvas.SetLeft(canvasVerticallabel, _canvasWidth / 2);
                Canvas.SetTop(canvasVerticallabel, _canvasHeight / 2);


                RotateTransform labelsRotation = new RotateTransform(angle + initialRotationAngle);
                canvasVerticallabel.RenderTransform = labelsRotation;

                canvas.Children.Add(canvasVerticallabel);
            }
        }



        /// <summary>
        /// Monthly layout: with segments 5.167 the loop runs for i = 0..4, giving five columns
        /// about 69.7° apart; each series moves on by 360/31 ≈ 11.6°, and 11 labels reach level
        /// 1000.
        /// </summary>
        private void setMonthlyVerticallabels()
        {
            double segments = 5.167;
            double containsCharts = 31;
            double initialRotationAngle = 1;

            for (int i = 0; i < segments - 1; i++)
            {
                Canvas canvasVerticallabel = new Canvas();
                double angle = i * 360 / segments + _containedChartNumber * 360 / containsCharts;


                //Unit labels
                for (int j = 0; j < 11; j++)
                {
                    TextBlock label = new TextBlock();
                    label.Foreground = _chartColor;

                    if (j == 0)  //bigger fontsize at top
                    {
                        label.FontSize = 10;
                        label.Padding = new Thickness(0, 4, 0, 0);
                    }
                    else if (j < 4) //bigger fontsize at top
                    {
                        label.FontSize = 8 + j;
                        label.Padding = new Thickness(0, 5 - j, 0, 0);
                    }

                    double setLabel_value_static = j * (_value_max_static - _value_min_static) / 10;

                    double setLabel_value = _value_min + j * (_value_max - _value_min) / 10;

                    RotateTransform labelRotation = new RotateTransform(8);
                    label.RenderTransform = labelRotation;

                    label.Text = (setLabel_value).ToString("0");

                    Canvas.SetLeft(label, getHorizontalPoint(setLabel_value_static, 0).X);
                    Canvas.SetTop(label, getHorizontalPoint(setLabel_value_static, 0).Y - 18);
                    canvasVerticallabel.Children.Add(label);
                }

                //set the container of all labels
                Canvas.SetLeft(canvasVerticallabel, _canvasWidth / 2);
                Canvas.SetTop(canvasVerticallabel, _canvasHeight / 2);


                RotateTransform labelsRotation = new RotateTransform(angle + initialRotationAngle);
                canvasVerticallabel.RenderTransform = labelsRotation;

                canvas.Children.Add(canvasVerticallabel);
            }
        }


        /// <summary>
        /// Each call adds another 220×220 control centred on (500, 500), its top-left at (390,
        /// 390); earlier ones are not removed.
        /// </summary>
        private void setChartCenterData()
        {
            CircularChartCenterControl chartControl = new CircularChartCenterControl();
            chartControl.DataContext = _chartCenterDataContext;

            chartControl.Height = 220;
            chartControl.Width = 220;

            Canvas.SetLeft(chartControl, _canvasWidth / 2 - chartControl.Height / 2);
            Canvas.SetTop(chartControl, _canvasHeight / 2 - chartControl.Width / 2);
            canvas.Children.Add(chartControl);
        }

        #endregion

        #region PLOT  CHART

        /// <summary>
        /// Clears the whole canvas, then draws verticalMajorNumber rays and the rings. Series bars,
        /// value labels and centre controls already on the canvas are removed, so it must run
        /// before them.
        /// </summary>
        public void PlotGrid(int verticalMajorNumber)
        {

            canvas.Children.Clear();
            // Ray i sits at angle i·360/verticalMajorNumber, so the last ray lands on 360°, where
            // a ray at 0° would be.
            for (int i = 1; i < verticalMajorNumber + 1; i++)  //begins from one down via rotation that's why   
            {
                if ((i % 2) == 0)
                {
                    addVerticalPoliLine(i, verticalMajorNumber, true);
                }
                else
                {
                    addVerticalPoliLine(i, verticalMajorNumber, false);
                }

            }


            // Rings every 50 levels, multiples of 100 thick and the rest thin; level 0 is drawn
            // here and again at i = 0 in the loop.
            addHorizontalPoliLine(0, true);  //plot the lowest inner level
            for (int i = 0; i < _value_max_static; i += 50)
            {
                if ((i % 100) == 0)
                {
                    addHorizontalPoliLine(i, true);
                }
                else
                {
                    addHorizontalPoliLine(i, false);
                }

            }
            //plott the higest level  using "+ 1" to comletly cover the inner rays.
            addHorizontalPoliLine(_value_max_static + 1, true);
        }

        /// <summary>
        /// Twelve short arcs 15° apart covering angles −87° to 87°, each ten points at 1° steps.
        /// The first arc sits at level 1050 shifted by 0.2°, the second at 1065; getHorizontalPoint
        /// keeps both because they are below 1300.
        /// </summary>
        private void plotDayNightShadow()
        {
            for (int n = -6; n < 6; n++)
            {
                Polyline shadow = new Polyline();
                Polyline goldenLine = new Polyline();


                for (int i = n * 15 + 3; i < n * 15 + 13; i++)
                {
                    shadow.Points.Add(getHorizontalPoint(_value_max_static * 1.05, i + 0.2));
                    goldenLine.Points.Add(getHorizontalPoint(_value_max_static * 1.065, i));
                }

                shadow.StrokeThickness = 3;
                goldenLine.StrokeThickness = 3;

                Canvas.SetLeft(shadow, _canvasWidth / 2);
                Canvas.SetLeft(goldenLine, _canvasWidth / 2);

                Canvas.SetTop(shadow, _canvasHeight / 2);
                Canvas.SetTop(goldenLine, _canvasHeight / 2);

                canvas.Children.Add(shadow);
                canvas.Children.Add(goldenLine);
            }
        }

        /// <summary>
        /// Draws the interpolated series as radial bars. Point k of N gets angle k·360/N +
        /// _fi_delay, so the series fills exactly one turn whatever its length; 25 raw values at
        /// resolution 30 give 720 points 0.5° apart.
        /// </summary>
        private void refreshChart()
        {
            int xPositionCounter = 0;
            double fi_time = 0;

            double translationYstatic = 0, translationXstatic = 0;

            bool first = true;
            KeyValuePair<int, double> pairOld = new KeyValuePair<int, double>();
            KeyValuePair<int, double> pairNew = new KeyValuePair<int, double>();

            foreach (KeyValuePair<int, double> pair in _chartDataValuesScaledModified)
            {

                // Each point after the first draws one bar at its own angle, covering the levels
                // between the previous value and its own.
                fi_time = xPositionCounter * 360d / _chartDataValuesScaledModified.Count + _fi_delay;

                if (first == true)
                {
                    pairOld = pair;

                    first = false;
                }
                else
                {

                    Polyline newPolyLine = new Polyline();

                    // Later series get thinner bars: 2 for the first, 1.7 for the second, 1.4 for
                    // the third.
                    newPolyLine.StrokeThickness = 2-_containedChartNumber*0.3;
                    newPolyLine.Stroke = _chartColor;


                    pairNew = pair;

                    if (pairOld.Value < pairNew.Value)
                    {
                        // One point per whole level from the lower value to the higher, inclusive;
                        // 420 → 450 gives 31 points.
                        for (int i = (int)pairOld.Value; i < pairNew.Value + 1; i++)
                        {
                            newPolyLine.Points.Add(getVerticalPoint(i, fi_time, false));
                        }

                        // Same origin shift as addVerticalPoliLine; getVerticalPoint returns
                        // points relative to it, so the bar's distance from the centre depends
                        // only on the level.
                        translationXstatic = _radius * (Math.Cos(ConvertToRad(180 + _fi_min - fi_time)) + Math.Cos(ConvertToRad(fi_time)));
                        translationYstatic = _radius * (Math.Sin(ConvertToRad(180 + _fi_min - fi_time)) - Math.Sin(ConvertToRad(fi_time)));

                        Canvas.SetLeft(newPolyLine, (_canvasWidth / 2 - translationXstatic));
                        Canvas.SetTop(newPolyLine, _canvasHeight / 2 + translationYstatic);
                    }
                    else if (pairOld.Value > pairNew.Value)
                    {
                        for (int i = (int)pairNew.Value; i < pairOld.Value + 1; i++)
                        {
                            newPolyLine.Points.Add(getVerticalPoint(i, fi_time, false));
                        }

                        translationXstatic = _radius * (Math.Cos(ConvertToRad(180 + _fi_min - fi_time)) + Math.Cos(ConvertToRad(fi_time)));
                        translationYstatic = _radius * (Math.Sin(ConvertToRad(180 + _fi_min - fi_time)) - Math.Sin(ConvertToRad(fi_time)));

                        Canvas.SetLeft(newPolyLine, (_canvasWidth / 2 - translationXstatic));
                        Canvas.SetTop(newPolyLine, _canvasHeight / 2 + translationYstatic);
                    }
                    else
                    {
                        // Equal neighbours still get a visible 4-level stub from the value upward.
                        for (int i = (int)pairOld.Value; i < pairOld.Value + 4; i++)
                        {
                            newPolyLine.Points.Add(getVerticalPoint(i, fi_time, false));
                        }

                        translationXstatic = _radius * (Math.Cos(ConvertToRad(180 + _fi_min - fi_time)) + Math.Cos(ConvertToRad(fi_time)));
                        translationYstatic = _radius * (Math.Sin(ConvertToRad(180 + _fi_min - fi_time)) - Math.Sin(ConvertToRad(fi_time)));

                        Canvas.SetLeft(newPolyLine, (_canvasWidth / 2 - translationXstatic));
                        Canvas.SetTop(newPolyLine, _canvasHeight / 2 + translationYstatic);
                    }

                    canvas.Children.Add(newPolyLine);
                    pairOld = pairNew;
                }
                ++xPositionCounter;
            }

        }

        /// <summary>
        /// One ray at angle current·360/segment made of 1001 points for levels 0..1000, reaching
        /// from about 110 to about 466 units from the centre; major rays reach about 475 because of
        /// the 1.02 factor.
        /// </summary>
        private void addVerticalPoliLine(double current, double segment, bool major)
        {
            double fi_time = current * 360 / segment;
            double translationYstatic = 0, translationXstatic = 0;

            Polyline newPolyLine = new Polyline();
            for (int i = 0; i < _value_max_static + 1; i++)
            {
                if (major == true)
                {
                    newPolyLine.Points.Add(getVerticalPoint(i, fi_time, major));
                    newPolyLine.StrokeThickness = 1;
                }
                else
                {
                    newPolyLine.Points.Add(getVerticalPoint(i, fi_time, major));
                    newPolyLine.StrokeThickness = 0.3;
                }
            }



            translationXstatic = _radius * (Math.Cos(ConvertToRad(180 + _fi_min - fi_time)) + Math.Cos(ConvertToRad(fi_time)));
            translationYstatic = _radius * (Math.Sin(ConvertToRad(180 + _fi_min - fi_time)) - Math.Sin(ConvertToRad(fi_time)));

            Canvas.SetLeft(newPolyLine, (_canvasWidth / 2 - translationXstatic));
            Canvas.SetTop(newPolyLine, _canvasHeight / 2 + translationYstatic);

            canvas.Children.Add(newPolyLine);


        }

        /// <summary>
        /// A full ring at one level: 3600 points 0.1° apart plus a closing point back at 0°. Minor
        /// rings leave StrokeThickness at its default; level 0 lies about 110 units from the centre
        /// and level 1000 about 466.
        /// </summary>
        private void addHorizontalPoliLine(double level, bool major)
        {
            Polyline newPolyLine = new Polyline();

            for (int i = 0; i < 3600; i++)
            {
                newPolyLine.Points.Add(getHorizontalPoint(level, i / 10d));

                if (major == true)
                {
                    newPolyLine.StrokeThickness = 1;
                }
            }
            newPolyLine.Points.Add(getHorizontalPoint(level, 0));

            Canvas.SetLeft(newPolyLine, (_canvasWidth / 2));
            Canvas.SetTop(newPolyLine, _canvasHeight / 2);

            canvas.Children.Add(newPolyLine);
             

        }
        #endregion
        #region TOOLS
        /// <summary>
        /// Returns the offset from the centre of a level at angle fi_time. The level is inverted
        /// (v' = 1000 − value) and sets the spread Δ = _fi_max − v'·(_fi_max − _fi_min)/1000
        /// between two points on a circle of radius _radius; the result is their difference,
        /// 2·_radius·sin(Δ/2) long.
        /// </summary>
        private Point getHorizontalPoint(double value, double fi_time)
        {
            double translationXdinamic = 0, translationYdinamic = 0;

            // Levels at or above 1300 are pinned to the top and levels at or below 0 to the
            // bottom; values between 1000 and 1300 pass through and give Δ above 30°, which the
            // outer rings use.
            if (value >= _value_max_static * 1.3)
            {
                value = 0;
            }
            else if (value <= _value_min_static * 0.9)
            {
                value = _value_max_static - _value_min_static;
            }
            else
            {
                value = _value_max_static - value;
            }


            // Level 500 gives v' = 500 and Δ = 30 − 11.5 = 18.5°, so the point lies
            // 2·900·sin(9.25°) ≈ 289 units out. The direction turns clockwise on screen as fi_time
            // grows, starts near the top at fi_time 0, and shifts by about 11.5° between the inner
            // and outer ring.
            translationXdinamic = _radius * (Math.Cos(ConvertToRad(180 + _fi_min - _fi_max + value * (_fi_max - _fi_min)
                / (_value_max_static - _value_min_static) - fi_time)) + Math.Cos(ConvertToRad(fi_time))
                - (Math.Cos(ConvertToRad(180 + _fi_min - fi_time)) + Math.Cos(ConvertToRad(fi_time))));

            translationYdinamic = _radius * (Math.Sin(ConvertToRad(180 + _fi_min - _fi_max + value * (_fi_max - _fi_min)
                / (_value_max_static - _value_min_static) - fi_time)) - Math.Sin(ConvertToRad(fi_time))
                - (Math.Sin(ConvertToRad(180 + _fi_min - fi_time)) - Math.Sin(ConvertToRad(fi_time))));

            // Y is negated because canvas Y grows downward.
            return new Point(translationXdinamic, -translationYdinamic);
        }

        /// <summary>
        /// Same geometry as getHorizontalPoint, but relative to the origin shift callers set with
        /// Canvas.SetLeft and SetTop, and with _fi_max scaled by 1.02 for major rays so they reach
        /// slightly past the top ring.
        /// </summary>
        private Point getVerticalPoint(double value, double fi_time, bool major)
        {
            double translationXdinamic = 0, translationYdinamic = 0;
            double setFactor = (major == true ? 1.02 : 1);


            // The top clamp starts just above 1010 and the bottom clamp below 0; levels in between
            // are kept.
            if (value > _value_max_static * 1.01)
            {
                value = 0;
            }
            else if (value < _value_min_static)
            {
                value = _value_max_static - _value_min_static;
            }
            else
            {
                value = _value_max_static - value;
            }


            translationXdinamic = _radius * (Math.Cos(ConvertToRad(180 + _fi_min - _fi_max * setFactor + value * (_fi_max * setFactor - _fi_min)
                / (_value_max_static - _value_min_static) - fi_time)) + Math.Cos(ConvertToRad(fi_time)));

            translationYdinamic = _radius * (Math.Sin(ConvertToRad(180 + _fi_min - _fi_max * setFactor + value * (_fi_max * setFactor - _fi_min)
                / (_value_max_static - _value_min_static) - fi_time)) - Math.Sin(ConvertToRad(fi_time)));

            return new Point(translationXdinamic, -translationYdinamic);
        }

        /// <summary>
        /// Degrees to radians, so 180 gives π.
        /// </summary>
        private double ConvertToRad(double angle)
        {

            return Math.PI * angle / 180;
        }

        #endregion
    }

}
