/*
 * Edits a time of day as separate hour, minute and second parts and keeps them in step with a
 * single count of seconds. The three ushort fields are the working state. Spin buttons and typed
 * text change them, refreshValue folds them into _value, and refreshDisplay writes them back to
 * the boxes; the Value setter goes the other way through refreshPropertyFields. _focusedField
 * picks which part the buttons and validation act on, and is set by each box's GotFocus handler or
 * by setFormat. A bound ModBus element loads its configured string as seconds, and setMyValue
 * writes the seconds back through a private ModBusTable.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using MBusTable;

namespace Dynacom.MyControls
{
    /// <summary>
    /// Interaction logic for TimePicker.xaml
    /// </summary>
    public partial class TimePicker : UserControl
    {

        /// <summary>
        /// The spin buttons and text validation keep this in 0–23, but refreshPropertyFields can
        /// store more when Value exceeds one day: 90000 seconds gives 25.
        /// </summary>
        ushort _hours = 0;
        ushort _minutes = 0;
        ushort _seconds = 0;
        /// <summary>
        /// Total seconds. It is current only after refreshValue or the Value setter, which is why
        /// the Value getter recomputes it first.
        /// </summary>
        uint _value = 0;
        /// <summary>
        /// Last accepted text of the focused box; a typed entry that fails validation is reverted
        /// to this.
        /// </summary>
        string _textBoxBackupedText = string.Empty;
        TimeFormat _format = TimeFormat.LongTime;
        /// <summary>
        /// 0 means hours, 1 minutes and 2 seconds. It drives the spin buttons, the text backup and
        /// the validation.
        /// </summary>
        ushort _focusedField = 0;

        MBusTable.ModBusTableElement _element;

        /// <summary>
        /// A separate table instance, built with default parameters and an empty list, used only to
        /// pass the bound element through setValue.
        /// </summary>
        MBusTable.ModBusTable _mbsFunctions = new MBusTable.ModBusTable(new ModBusDriver.ModBusParameter(), new System.Collections.ArrayList());
        
        /// <summary>
        /// Constructor of TimePicker class.
        /// </summary>
        public TimePicker()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the text boxes exist, and the picker starts
            // showing 00:00:00.
            refreshDisplay();

        }

        /// <summary>
        /// Gets or sets TimeFormat.
        /// </summary>
        public TimeFormat Format
        {
            get
            {
                return _format;
            }

            set
            {
                _format = value;
                setFormat();
            }
        }

        /// <summary>
        /// Gets or sets TimeValue in Seconds.
        /// </summary>
        public uint Value
        {
            get
            {
                // Buttons and typing can change the parts without updating _value, so it is
                // recomputed from them here.
                refreshValue();
                return _value;
            }
            set
            {
                _value = value;
                // Splits the seconds into parts before redrawing; for example, 3725 gives 1 h, 2
                // min and 5 s.
                refreshPropertyFields();
                refreshDisplay();
            }
        }

        /// <summary>
        /// Sets TimeValue from String in the following format HH:mm:ss.
        /// </summary>
        public void SetTimeValue(string time)
        {
            // Only input with exactly three colon-separated parts changes the time; any other
            // count is ignored. Convert.ToUInt16 throws on a non-numeric part.
            string[] TimeValues = time.Split(new char[] { ':' });

            if (TimeValues.Length == 3)
            {
                _hours = Convert.ToUInt16(TimeValues[0]);
                _minutes = Convert.ToUInt16(TimeValues[1]);
                // Strips any AM/PM suffix and spaces from the seconds part so only digits reach
                // the conversion.
                _seconds = Convert.ToUInt16(TimeValues[2].Replace("PM", "").Replace("AM", "").Replace(" ", ""));

                // Converts 12-hour input to 0–23. "01:00:00 PM" gives 13; "12:30:00 PM" gives 24,
                // which is folded back to 12; "12:05:00 AM" becomes 0.
                if (TimeValues[2].Contains("PM"))
                {
                    _hours += 12;

                    if (_hours == 24)
                    {
                        _hours = 12;
                    }
                }
                else if (TimeValues[2].Contains("AM"))
                {
                    if (_hours == 12)
                    {
                        _hours = 0;
                    }
                }


                // _value is updated from the parsed parts before the boxes are redrawn.
                refreshValue();
                refreshDisplay();
            }
        }

        /// <summary>
        /// Gets Time in the following format HH:mm:ss.
        /// </summary>
        public string GetTimeValue()
        {
            // Always 24-hour with two digits per part; for example, 9:5:3 becomes "09:05:03".
            return _hours.ToString("00") + ":" + _minutes.ToString("00") + ":" + _seconds.ToString("00");
        }

        /// <summary>
        /// Gets Time in AM PM format.
        /// </summary>
        public string GetTimeAMPMValue()
        {
            // Hours 13–23 become 1–11 PM, 12 stays 12 PM, 24 prints as 12 AM, and 0–11 print
            // unchanged as AM, so midnight shows "00:..:.. AM". For example, 17:30:00 gives
            // "05:30:00 PM".
            if (_hours > 12)
            {
                if (_hours == 24)
                {
                    return (_hours - 12).ToString("00") + ":" +
                         _minutes.ToString("00") + ":" +
                         _seconds.ToString("00") + " AM";
                }
                else
                {
                    return (_hours - 12).ToString("00") + ":" +
                        _minutes.ToString("00") + ":" +
                        _seconds.ToString("00") + " PM";
                }
            }
            else if (_hours == 12)
            {
                return _hours.ToString("00") + ":" +
                        _minutes.ToString("00") + ":" +
                        _seconds.ToString("00") + " PM";
            }
            else
            {
                return _hours.ToString("00") + ":" +
                    _minutes.ToString("00") + ":" +
                    _seconds.ToString("00") + " AM";
            }

        }

        /// <summary>
        /// Assigning a non-null element loads its configured value into the picker; assigning null
        /// only clears the binding.
        /// </summary>
        public MBusTable.ModBusTableElement element
        {
            get
            {
                return _element;
            }
            set
            {
                _element = value;
                if (_element != null)
                {
                    setValueTimePicker();
                }
            }
        }

        public void setMyValue()
        {
            // Pushes Value, recomputed from the parts, into the bound element through the table.
            setValueToModbusTable();
        }
        public object getMyValue()
        {
            // Returns the seconds boxed as a uint, recomputed by the Value getter.
            return Value;
        }

        void setValueTimePicker()
        {
            uint outValue = 0;
           
            // A missing or non-numeric string leaves outValue at 0, so the picker shows 00:00:00.
            uint.TryParse(_element.valueStringCFG, out outValue);

            Value = outValue;
            
        }

        void setValueToModbusTable()
        {
            try
            {
                // The table returns the element to keep, so the field is replaced with its result.
                _element = _mbsFunctions.setValue(_element, Value.ToString());
            }
            catch (Exception)
            {
                // On any exception, both the numeric and the string configured values are reset to
                // zero.
                _element.valueCFG = 0;
                _element.valueStringCFG = "0";
            }
        }

        void refreshDisplay()
        {
            // The null checks cover calls made before the named boxes exist.
            if (textBoxHours != null)
            {
                textBoxHours.Text = _hours.ToString("00");
            }
            if (textBoxMinutes != null)
            {
                textBoxMinutes.Text = _minutes.ToString("00");
            }
            if (textBoxSeconds != null)
            {
                textBoxSeconds.Text = _seconds.ToString("00");
            }
        }

        void refreshValue()
        {
            // For example, 1 h, 2 min and 5 s give 3600 + 120 + 5 = 3725.
            _value = (uint)(_hours * 3600 + _minutes * 60 + _seconds);
        }

        void refreshPropertyFields()
        {
            _hours = (ushort)(_value / 3600);
            _seconds = (ushort)(_value % 60);
            // Minutes come from what remains after the whole hours and the seconds are removed;
            // for 3725 that is (3725 − 3600 − 5) / 60 = 2.
            _minutes = (ushort)(((_value - (_hours * 3600)) - _seconds) / 60);
        }

        void refreshDisplayFields()
        {

            // Reads back only the focused box. A non-numeric entry makes TryParse write 0 into
            // that part.
            if (_focusedField == 0)
            {
                if (textBoxHours != null)
                {
                    ushort.TryParse(textBoxHours.Text, out _hours);
                }
            }
            else if (_focusedField == 1)
            {
                if (textBoxMinutes != null)
                {
                    ushort.TryParse(textBoxMinutes.Text, out _minutes);
                }
            }
            else if (_focusedField == 2)
            {
                if (textBoxSeconds != null)
                {
                    ushort.TryParse(textBoxSeconds.Text, out _seconds);
                }
            }
        }

        #region Event Handling
        private void DecreaseButton_Click(object sender, RoutedEventArgs e)
        {
            // Each part wraps: hours below 0 go to 23, and minutes and seconds below 0 go to 59.
            if (_focusedField == 0)
            {
                if (_hours == 0)
                {
                    _hours = 23;
                }
                else
                {
                    _hours--;
                }
            }
            else if (_focusedField == 1)
            {
                // Both format branches step minutes the same way.
                if (_format == TimeFormat.LongTime)
                {
                    if (_minutes <= 0)
                    {
                        _minutes = 59;
                    }
                    else
                    {
                        _minutes--;
                    }
                }
                else
                {

                    if (_minutes <= 0)
                    {
                        _minutes = 59;
                    }
                    else
                    {
                        _minutes--;
                    }
                }
            }
            else if (_focusedField == 2)
            {
                if (_seconds <= 0)
                {
                    _seconds = 59;
                }
                else
                {
                    _seconds--;
                }
            }
            else
            {
                // Any other field index falls back on the format: hours are stepped in LongTime,
                // minutes otherwise.
                if (_format == TimeFormat.LongTime)
                {
                    if (_hours == 0)
                    {
                        _hours = 23;
                    }
                    else
                    {
                        _hours--;
                    }
                }
                else
                {
                    if (_minutes <= 0)
                    {
                        _minutes = 59;
                    }
                    else
                    {
                        _minutes--;
                    }
                }
            }

            refreshValue();
            refreshDisplay();
        }

        private void IncreaseButton_Click(object sender, RoutedEventArgs e)
        {

            // Mirrors the decrease handler: hours wrap from 23 to 0, and minutes and seconds wrap
            // from 59 to 0.
            if (_focusedField == 0)
            {
                if (_hours >= 23)
                {
                    _hours = 0;
                }
                else
                {
                    _hours++;
                }
            }
            else if (_focusedField == 1)
            {
                if (_format == TimeFormat.LongTime)
                {
                    if (_minutes >= 59)
                    {
                        _minutes = 0;
                    }
                    else
                    {
                        _minutes++;
                    }
                }
                else
                {
                    if (_minutes >= 59)
                    {
                        _minutes = 0;
                    }
                    else
                    {
                        _minutes++;
                    }
                }
            }
            else if (_focusedField == 2)
            {
                if (_seconds >= 59)
                {
                    _seconds = 0;
                }
                else
                {
                    _seconds++;
                }
            }
            else
            {
                if (_format == TimeFormat.LongTime)
                {
                    if (_hours >= 23)
                    {
                        _hours = 0;
                    }
                    else
                    {
                        _hours++;
                    }
                }
                else
                {
                    if (_minutes >= 59)
                    {
                        _minutes = 0;
                    }
                    else
                    {
                        _minutes++;
                    }
                }
            }

            // Keeps _value and the boxes in step after every step.
            refreshValue();
            refreshDisplay();
        }

        void setFormat()
        {
            // LongTime shows the hours column. Other formats collapse it to zero width and move
            // the spin target to minutes, because hours can no longer be picked.
            if (_format == TimeFormat.LongTime)
            {
                firstColumn.Width = new GridLength(3);
                firstColumnSeparator.Width = new GridLength(23);
                _focusedField = 0;
            }
            else
            {
                firstColumn.Width = new GridLength(0);
                firstColumnSeparator.Width = new GridLength(0);
                _focusedField = 1;
            }
        }

        /// <summary>
        /// Each GotFocus handler records which part the buttons and validation act on.
        /// </summary>
        private void textBoxHours_GotFocus(object sender, RoutedEventArgs e)
        {
            _focusedField = 0;
        }


        private void textBoxMinutes_GotFocus(object sender, RoutedEventArgs e)
        {
            _focusedField = 1;
        }

        private void textBoxSeconds_GotFocus(object sender, RoutedEventArgs e)
        {
            _focusedField = 2;
        }


        /// <summary>
        /// Relies on _focusedField already naming the box that took focus. The saved text is what a
        /// rejected entry reverts to, and SelectAll lets typing replace the whole value.
        /// </summary>
        void BackupTextBoxText()
        {
            if (_focusedField == 0)
            {
                _textBoxBackupedText = textBoxHours.Text;
                textBoxHours.SelectAll();
            }
            else if (_focusedField == 1)
            {
                _textBoxBackupedText = textBoxMinutes.Text;
                textBoxMinutes.SelectAll();
            }
            else if (_focusedField == 2)
            {
                _textBoxBackupedText = textBoxSeconds.Text;
                textBoxSeconds.SelectAll();
            }
        }

        /// <summary>
        /// With maxvalue 59, "75" or "ab" revert to the backup, "42" is accepted and becomes the
        /// new backup, and an empty box is reset to "00". Accepted input is parsed by
        /// refreshDisplayFields, which reads the focused box, so the box passed in must be the
        /// focused one; CheckTextBoxes ensures this.
        /// </summary>
        void checkTextBoxContent(TextBox textbox, int maxvalue)
        {
            ushort value = 0;

            if (textbox.Text != string.Empty)
            {
                if (ushort.TryParse(textbox.Text, out value))
                {
                    if (value > maxvalue)
                    {
                        textbox.Text = _textBoxBackupedText;
                    }
                    else
                    {
                        _textBoxBackupedText = textbox.Text;
                        refreshDisplayFields();
                        refreshValue();
                    }
                }
                else
                {
                    textbox.Text = _textBoxBackupedText;
                }
            }
            else
            {
                textbox.Text = "00";
                _textBoxBackupedText = "00";
                refreshDisplayFields();
                refreshValue();
            }
        }

        /// <summary>
        /// Validates on every text change as well as on focus loss, so an out-of-range entry is
        /// reverted as soon as it is typed.
        /// </summary>
        private void Grid_TextChanged(object sender, RoutedEventArgs e)
        {
            CheckTextBoxes();
        }

        private void Grid_GotFocus(object sender, RoutedEventArgs e)
        {
            BackupTextBoxText();
        }

        private void Grid_LostFocus(object sender, RoutedEventArgs e)
        {
            CheckTextBoxes();
        }

        /// <summary>
        /// Hours are capped at 23 and minutes and seconds at 59; for any other field index nothing
        /// is checked.
        /// </summary>
        void CheckTextBoxes()
        {
            if (_focusedField == 0)
            {
                checkTextBoxContent(textBoxHours, 23);
            }
            else if (_focusedField == 1)
            {
                checkTextBoxContent(textBoxMinutes, 59);
            }
            else if (_focusedField == 2)
            {
                checkTextBoxContent(textBoxSeconds, 59);
            }
        }

        #endregion
    }
}
