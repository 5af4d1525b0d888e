/*
 * Wraps one text box that edits a single Modbus table element. Assigning element fills the box,
 * checkMyValue validates the typed text against the element's limits, and setMyValue writes the
 * text back through a ModBusTable helper. All three dispatch on the element's valueType the same
 * way: codes 33–35 and 37–41 are handled as text, 32 as floating point, and every other code as an
 * integer. The bound element is the shared state, so it must be assigned before checking or
 * writing, and the last validation failure is kept in errorMessage. Focus and text-change events
 * of the inner box are re-raised as myGotFocus and myTextChanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Dynacom.BasicComponents
{
    /// <summary>
    /// Interaction logic for TextBoxFC.xaml
    /// </summary>
    public partial class TextBoxFC : UserControl
    {
        public delegate void TextBoxFCEvent(object sender, EventArgs e);
        public event TextBoxFCEvent myTextChanged;
        public event TextBoxFCEvent myGotFocus;

        /// <summary>
        /// Character limit for numeric types; text types use the element's valueMax instead.
        /// </summary>
        private int _defaultLength = 10;
        private MBusTable.ModBusTableElement _element;
        private string _errorMessage = string.Empty;
        /// <summary>
        /// Helper built from a fresh parameter object and an empty list; only its setValue is used
        /// here, to write the typed text into an element.
        /// </summary>
        private MBusTable.ModBusTable _mbsFunctions = new MBusTable.ModBusTable(new ModBusDriver.ModBusParameter(), new System.Collections.ArrayList());

        public TextBoxFC()
        {
            InitializeComponent();
            _element = null;
            // Focus that lands on the user control itself is passed to the inner box and all its
            // text is selected, so typing replaces the old value.
            this.GotFocus += new RoutedEventHandler(TextBoxFC_GotFocus);
        }
        private void TextBoxFC_GotFocus(object sender, RoutedEventArgs e)
        {
            this.textBoxFC.Focus();
            this.textBoxFC.SelectAll();
        }
        public string myText
        {
            get { return textBoxFC.Text; }
            set { textBoxFC.Text = value; }
        }
        // Set in XAML (AGA8_Detailed.xaml); the bound element's type and limits decide the check.
        public string myWidth { get; set; }
        public bool myIsNumber { get; set; }
        public double myMaximum { get; set; }
        public double myMinimum { get; set; }
        public bool myIsDecimalPoint { get; set; }
        public bool myAcceptZero { get; set; }
        public MBusTable.ModBusTableElement element
        {
            get { return _element; }
            set
            {
                _element = value;
                // Assigning null leaves whatever text the box already shows; a non-null element
                // immediately reloads the box from its configured string.
                if (_element != null)
                {
                    setValueToTextBox();
                }
            }
        }
        public string errorMessage
        {
            get { return _errorMessage; }
        }
        public void setMyValue()
        {
            setValueToModbusTable();
        }
        public object getMyValue()
        {
            return this.textBoxFC.Text;
        }
        public void clear()
        {
            this.textBoxFC.Text = string.Empty;
        }
        public void disable()
        {
            this.textBoxFC.IsEnabled = false;
        }
        public void enable()
        {
            this.textBoxFC.IsEnabled = true;
        }
        public void setFocus()
        {
            this.textBoxFC.Focus();
        }
        /// <summary>
        /// Returns true only when an element is bound and the text passes that type's check; with
        /// no element it returns false without setting errorMessage, so the message may be left
        /// from an earlier check.
        /// </summary>
        public bool checkMyValue()
        {
            if (_element != null)
            {
                switch (_element.valueType)
                {
                    case ((MBusTable.ModbusValueType)33):
                    case ((MBusTable.ModbusValueType)34):
                    case ((MBusTable.ModbusValueType)35):
                    case ((MBusTable.ModbusValueType)37):
                    case ((MBusTable.ModbusValueType)38):
                    case ((MBusTable.ModbusValueType)39):
                    case ((MBusTable.ModbusValueType)40):
                    case ((MBusTable.ModbusValueType)41):
                        return checkString();
                    case ((MBusTable.ModbusValueType)32):
                        return checkFloat();
                    default:
                        return checkInt();
                }
            }
            return false;
        }
        private void setValueToTextBox()
        {
            switch (_element.valueType)
            {
                case ((MBusTable.ModbusValueType)33):
                case ((MBusTable.ModbusValueType)34):
                case ((MBusTable.ModbusValueType)35):
                case ((MBusTable.ModbusValueType)37):
                case ((MBusTable.ModbusValueType)38):
                case ((MBusTable.ModbusValueType)39):
                case ((MBusTable.ModbusValueType)40):
                case ((MBusTable.ModbusValueType)41):
                    // For text types valueMax is the maximum character count and becomes
                    // MaxLength; Convert.ToInt32 throws here if valueMax cannot be converted.
                    setString(Convert.ToInt32(_element.valueMax));
                    break;
                case ((MBusTable.ModbusValueType)32):
                    setFloat();
                    break;
                default:
                    setInt();
                    break;
            }
        }
        /// <summary>
        /// Float and integer types load identically: right-aligned, capped at _defaultLength
        /// characters, showing the stored configuration string.
        /// </summary>
        private void setFloat()
        {
            this.textBoxFC.MaxLength = _defaultLength;
            this.textBoxFC.TextAlignment = TextAlignment.Right;
            this.textBoxFC.Text = _element.valueStringCFG;
        }
        private void setInt()
        {
            this.textBoxFC.MaxLength = _defaultLength;
            this.textBoxFC.TextAlignment = TextAlignment.Right;
            this.textBoxFC.Text = _element.valueStringCFG;
        }
        private void setString(int length)
        {
            this.textBoxFC.MaxLength = length;
            this.textBoxFC.TextAlignment = TextAlignment.Left;
            // A stored string longer than the limit is not truncated; the box is left empty.
            // Example: valueMax 8 and a 10-character valueStringCFG give an empty box.
            if (_element.valueStringCFG.Length <= length)
            {
                this.textBoxFC.Text = _element.valueStringCFG;
            }
            else
            {
                this.textBoxFC.Text = string.Empty;
            }
        }
        private void setValueToModbusTable()
        {
            if (_element != null)
            {
                switch (_element.valueType)
                {
                    case ((MBusTable.ModbusValueType)33):
                    case ((MBusTable.ModbusValueType)34):
                    case ((MBusTable.ModbusValueType)35):
                    case ((MBusTable.ModbusValueType)37):
                    case ((MBusTable.ModbusValueType)38):
                    case ((MBusTable.ModbusValueType)39):
                    case ((MBusTable.ModbusValueType)40):
                    case ((MBusTable.ModbusValueType)41):
                        setStringToModbusTable();
                        break;
                    case ((MBusTable.ModbusValueType)32):
                        setFloatToModbusTable();
                        break;
                    default:
                        setIntToModbusTable();
                        break;
                }
            }
        }
        private void setStringToModbusTable()
        {
            try
            {
                // The value returned by setValue replaces _element, so later checks and writes use
                // the returned object.
                _element = _mbsFunctions.setValue(_element, this.textBoxFC.Text);
            }
            catch (System.Exception)
            {
                // If conversion throws, the element's configured value is cleared rather than
                // keeping the previous one; this path stores an empty string, the numeric paths
                // store null.
                _element.valueCFG = "";
                _element.valueStringCFG = "";
            }
        }
        private void setFloatToModbusTable()
        {
            try
            {
                // Same write as the text path; only the value stored on failure differs.
                _element = _mbsFunctions.setValue(_element, this.textBoxFC.Text);
            }
            catch (Exception)
            {
                _element.valueCFG = null;
                _element.valueStringCFG = "";
            }
        }
        private void setIntToModbusTable()
        {
            try
            {
                _element = _mbsFunctions.setValue(_element, this.textBoxFC.Text);
            }
            catch (Exception)
            {
                _element.valueCFG = null;
                _element.valueStringCFG = "";
            }
        }
        private bool checkString()
        {
            try
            {
                // A length equal to valueMax passes; a valueMax that cannot be converted throws,
                // and that exception's message becomes the error.
                if (this.textBoxFC.Text.Length > Convert.ToInt32(_element.valueMax))
                {
                    this._errorMessage = "Number of character must be less than " + _element.valueMax;
                    return false;
                }

            }
            catch (System.Exception ex)
            {
                _errorMessage = ex.Message;
                return false;
            }
            return true;
        }
        private bool checkFloat()
        {
            float fvalue = 0;
            try
            {
                // Parsing follows the current culture's number format.
                if (!float.TryParse(this.textBoxFC.Text, out fvalue))
                {
                    this._errorMessage = "Please enter a number";
                    return false;
                }
                // A minimum of exactly zero gets its own negative-value message before the general
                // range test. Example with min 0 and max 100: "-5" fails here, while "150" fails
                // below with "Value must be between 0 and 100".
                if ((Convert.ToSingle(element.valueMin) == 0) && (fvalue < 0))
                {
                    _errorMessage = "The entry cannot be a negative value.";
                    return false;
                }
                // Both bounds are inclusive, so values equal to valueMin or valueMax pass.
                if ((fvalue < Convert.ToSingle(_element.valueMin)) || (fvalue > Convert.ToSingle(_element.valueMax)))
                {
                    _errorMessage = "Value must be between " + _element.valueMin + " and " + _element.valueMax;
                    return false;
                }

            }
            catch (System.Exception ex)
            {
                this._errorMessage = ex.Message;
                return false;
            }
            return true;
        }
        private bool checkInt()
        {
            decimal cvalue = 0;
            try
            {
                // Integer types are parsed as decimal; this check does not reject a fractional
                // entry such as "2.5" that lies within range.
                if (!decimal.TryParse(this.textBoxFC.Text, out cvalue))
                {
                    this._errorMessage = "Please enter a number";
                    return false;
                }
                if ((Convert.ToDecimal(element.valueMin) == 0) && (cvalue < 0))
                {
                    _errorMessage = "The entry cannot be a negative value.";
                    return false;
                }
                if ((cvalue < Convert.ToDecimal(_element.valueMin)) || (cvalue > Convert.ToDecimal(_element.valueMax)))
                {
                    _errorMessage = "Value must be between " + _element.valueMin + " and " + _element.valueMax;
                    return false;
                }

            }
            catch (System.Exception ex)
            {
                _errorMessage = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Passes the inner box's focus event on to myGotFocus subscribers with the original sender
        /// and arguments; does nothing when none are attached.
        /// </summary>
        private void textBoxFC_GotFocus(object sender, RoutedEventArgs e)
        {
            if (myGotFocus != null) myGotFocus(sender, e);
        }

        /// <summary>
        /// Passes text changes on to myTextChanged subscribers in the same way.
        /// </summary>
        private void textBoxFC_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (myTextChanged != null) myTextChanged(sender, e);
        }
    }
}
