/*
 * Edits a table of 100 Modbus shift registers, each held as a numeric text box bound to a
 * MODBUS_SHIFT_FLOATING_POINT_n register, with labels numbered 7501 to 7600 beside them. The
 * constructor builds the window through WindowBase, and the overrides tell the base class which
 * group and registers to transfer, which update flags to set and how to bind and validate the
 * boxes. While typing, the GotFocus and TextChanged handlers share one backup string so that any
 * edit that is not an unsigned 16-bit number is reverted. Before use, checkUserDefined rejects
 * register numbers outside the accepted bands.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Dynacom.BasicClasses;

namespace Dynacom.Configure_Device.AdditionalOptions
{
    /// <summary>
    /// Interaction logic for ModbusShiftFloatingPoint.xaml Dynacom.Configure_Device.AdditionalOptions
    /// </summary>
    public partial class ModbusShiftFloatingPoint : WindowBase
    {
        /// <summary>
        /// Last accepted text of the box that has focus; one field serves all 100 boxes because it
        /// is refreshed on each focus change.
        /// </summary>
        private string _textBoxBackupedText = string.Empty;

        public ModbusShiftFloatingPoint(ref AppConfig appConfig, Window owner)
            : base(ref appConfig, owner)
        {
            InitializeComponent();
            // InitializeComponent must run first, because setForm and setLabels look up the named
            // XAML elements.
            setForm(this.windowGrid);
			setLabels();
            this._helpID = "Modbus Shift.htm";
        }
        internal override void setUploadDownloadFC()
        {
            // The floating point shift group is transferred together with the two shift update
            // registers.
            this.addGroup(GroupsFC.MODBUS_SHIFT_FLOATING_POINT);
            this.addRegister(RegisterNamesFC.MODBUS_SHIFT_UPDATE);
            this.addRegister(RegisterNamesFC.MODBUS_SHIFT_UPDATE_F3);
        }
        internal override void setUserDefinedValues()
        {
            // Both update registers are set to 1, keyed by the enum member's name string.
            this._appConfig.modbusTableFunctions.setElementValue(((RegisterNamesFC)RegisterNamesFC.MODBUS_SHIFT_UPDATE).ToString(), 1);
            this._appConfig.modbusTableFunctions.setElementValue(((RegisterNamesFC)RegisterNamesFC.MODBUS_SHIFT_UPDATE_F3).ToString(), 1);
        }
        #region UI
        internal override void initializeForm(bool fill)
        {
            // Box i is bound to register i + 1, so textBoxFC0 maps to
            // MODBUS_SHIFT_FLOATING_POINT_1 and textBoxFC99 maps to
            // MODBUS_SHIFT_FLOATING_POINT_100.
            for (int i = 0; i < 100; i++)
            {
                string textBoxName = "textBoxFC" + i.ToString();
                string registerName = "MODBUS_SHIFT_FLOATING_POINT_" + (i + 1).ToString();
                BasicComponents.TextBoxFC textBoxFC = (BasicComponents.TextBoxFC)this.FindName(textBoxName);
                setElement(textBoxFC, registerName);
            }
        }

        internal override bool checkUserDefined()
        {
            for (int i = 0; i < 100; i++)
            {
                string textBoxName = "textBoxFC" + i.ToString();
                BasicComponents.TextBoxFC textBoxFC = (BasicComponents.TextBoxFC)this.FindName(textBoxName);
                // Empty boxes are not validated.
                if (textBoxFC.myText != String.Empty)
                {
                    bool isOddRegister = false;
                    ushort modbusRegister = Convert.ToUInt16(textBoxFC.myText);
                    // Parity matters only for the bands marked odd-only below; for example, 3133
                    // passes the 3131 to 3817 band, while 3132 matches no band and is rejected.
                    isOddRegister = ((modbusRegister % 2) == 0) ? false : true;
                    //check to see if the modbus registers are on the accepted range
                    if (modbusRegister >= 1801 && modbusRegister <= 2357)
                        continue;

                    if (modbusRegister >= 2399 && modbusRegister <= 3081)
                        continue;

                    if (modbusRegister >= 3121 && modbusRegister <= 3130)
                        continue;

                    if (modbusRegister >= 3131 && modbusRegister <= 3817 && isOddRegister)
                        continue;

                    if (modbusRegister >= 3999 && modbusRegister <= 5093 && isOddRegister)
                        continue;

                    if (modbusRegister >= 8001 && modbusRegister <= 8401 && isOddRegister)
                        continue;

                    if (modbusRegister >= 9001 && modbusRegister <= 9647 && isOddRegister)
                        continue;
                    
                    if (modbusRegister >= 7001 && modbusRegister <= 7491)
                        continue;
                    
                    if (modbusRegister >= 7602 && modbusRegister <= 7691)
                        continue;

                    if (modbusRegister >= 7701 && modbusRegister <= 7999)
                        continue;
                    
                    // A value of 0 is accepted along with the listed bands.
                    if (modbusRegister == 0)
                        continue;
                    
                    // Only the first invalid box is reported and focused, and the method returns
                    // false without checking the boxes after it.
                    MessageBox.Show(modbusRegister.ToString() + " is an Invalid Modbus Register." + 
                        "\r\n\r\nYou can only shift registers in the following range:" +
                        "\r\n- 2001 to 3130." +
                        "\r\n- 3131 to 5091 (Odd Only)." +
                        "\r\n- 7001 to 7998." +
                        "\r\n- 8001 to 8710 (Odd Only)." +
                        "\r\n- 9001 to 9699 (Odd Only)." +
                        "\r\n- Exclude Shift registers:" +
                        "\r\n3082-3121, 3819-3997, 7501-7600",
                        "ERROR", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    textBoxFC.textBoxFC.Focus();
                    return false;
                
                }
            }
            // The base check runs only after every non-empty box has passed.
            return base.checkUserDefined();
        }

        private void BackupTextBoxText(object sender, RoutedEventArgs e)
        {
            if (e != null)
            {
                TextBox textBox = (TextBox)e.OriginalSource;
                _textBoxBackupedText = textBox.Text;
                // Selecting all lets the first keystroke replace the old value.
                textBox.SelectAll();
            }
            else { _textBoxBackupedText = ""; }
        }
        private void checkTextBoxFCContent(object sender, RoutedEventArgs e)
        {
            if (e != null)
            {
                ushort val = 0;

                TextBox textBox = (TextBox)e.OriginalSource;
                if (textBox.Text != String.Empty)
                {
                    // Text such as "70000" or "12a" fails TryParse and is replaced by the backup,
                    // and that assignment raises TextChanged again with text that last parsed.
                    // Valid text becomes the new backup.
                    if (!ushort.TryParse(textBox.Text, out val)) { textBox.Text = _textBoxBackupedText; return; }
                    _textBoxBackupedText = textBox.Text;
                }
                else { textBox.Text = ""; _textBoxBackupedText = ""; }
            }
        }
        /// <summary>
        /// The handler runs for any TextChanged that reaches it, and OriginalSource is the TextBox
        /// that raised the event.
        /// </summary>
        private void Grid_TextChanged(object sender, RoutedEventArgs e)
        {
            checkTextBoxFCContent(sender, e);
        }
        private void Grid_GotFocus(object sender, RoutedEventArgs e)
        {
            BackupTextBoxText(sender, e);
        }
        private void setLabels()
        {
             for (int i = 0; i < 100; i++)
             {
                 string textBoxName = "myLabel"+ i.ToString();
                 Label label = (Label)this.FindName(textBoxName);
                 // Labels are numbered by index, so myLabel0 shows 7501 and myLabel99 shows 7600.
                 label.Content = (7501 + i).ToString();
             }
    }
  #endregion
     }// end ModbusShiftFloatingPoint class
}
