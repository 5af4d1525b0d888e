/*
 * Edits a 90-entry table that shifts 4-byte Modbus registers. Box textBoxFCi is bound to element
 * MODBUS_SHIFT_4BYTES_(i+1), and the label beside it shows the fixed register 3819 + 2i. Focus and
 * text-change events from the boxes share one backup string, so an edit that is not valid UInt16
 * text is rolled back. Before transfer, checkUserDefined rejects entries outside the accepted
 * register windows, and setUserDefinedValues sets the shift-update registers to 1.
 */
using System;
using System.Collections.Concurrent;
using System.Windows;
using System.Windows.Controls;
using Dynacom.BasicComponents;

using Dynacom.BasicClasses;
using ModBusDriver;

using Dynacom.MyControls;

namespace Dynacom.Configure_Device.AdditionalOptions
{
    /// <summary>
    /// Interaction logic for ModbusShift4Bytes.xaml
    /// </summary>
    public partial class ModbusShift4Bytes : WindowBase
    {
        /// <summary>
        /// Holds the last accepted text of the box that most recently got focus. The focus handler
        /// and each valid edit write it, and an invalid edit reads it back. One field serves all 90
        /// boxes.
        /// </summary>
        string _textBoxBackupedText = string.Empty;

        public ModbusShift4Bytes(ref AppConfig appConfig, Window owner) : base(ref appConfig, owner)
        {
            InitializeComponent();
            setForm(windowGrid);
            setLabels();
            _helpID = @"Modbus Shift.htm";
        }

        /// <summary>
        /// Declares what is transferred: the 90-entry group, plus the update registers that
        /// setUserDefinedValues sets to 1.
        /// </summary>
        internal override void setUploadDownloadFC()
        {
            addGroup(GroupsFC.MODBUS_SHIFT_4BYTES);
            addRegister(RegisterNamesFC.MODBUS_SHIFT_UPDATE);

            //EPLUS_Tank System Doesn't have this register.
            if (_appConfig.flowComputerID != FlowComputer.EPLUS_TS)
            {
                addRegister(RegisterNamesFC.MODBUS_SHIFT_UPDATE_F3);
            }
        }

        internal override void setUserDefinedValues()
        {
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MODBUS_SHIFT_UPDATE.ToString(), 1);

            //EPLUS_Tank System Doesn't have this register.
            if (_appConfig.flowComputerID != FlowComputer.EPLUS_TS)
            {
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MODBUS_SHIFT_UPDATE_F3.ToString(), 1);
            }
        }

        internal override void initializeForm( Boolean fill )
        {
            // The loop index is zero-based for control names, but element names start at 1, so
            // textBoxFC0 binds to MODBUS_SHIFT_4BYTES_1.
            for (int i = 0; i < 90; i++)
            {
                String tbName = "textBoxFC" + i.ToString();
                String enumName = "MODBUS_SHIFT_4BYTES_" + (i+1).ToString();

                TextBoxFC tb = (TextBoxFC)this.FindName(tbName);

                setElement(tb, enumName);
            }
        }

        internal override Boolean checkUserDefined()
        {
            for (int i = 0; i < 90; i++)
            {
                String tbName = "textBoxFC" + i.ToString();

                TextBoxFC tb = (TextBoxFC)this.FindName(tbName);

                // An empty box is skipped rather than treated as 0. An explicit 0 falls through
                // every window and is then accepted by the final value != 0 test.
                if (tb.myText != string.Empty)
                {
                    Boolean odd = false;
                    // Throws on text that is not a UInt16, so this relies on checkTextBoxFCContent
                    // having already restored the last valid text on every edit.
                    UInt16 value = Convert.ToUInt16(tb.myText);

                    odd = !((value % 2) == 0);

                    // A value is accepted if it falls in any window. These windows take any value:
                    // 1801–2357, 2399–3081, 3121–3130, 7001–7491, 7602–7691 and 7701–7999. These
                    // take odd values only: 3131–3817, 3999–5093, 8001–8401 and 9001–9647. For
                    // example, 3500 lies in 3131–3817 but is even, so it reaches the error, while
                    // 3501 is accepted.
                    if ( (value < 1801) || (value > 2357) )
                    {
                        if ((value < 2399) || (value > 3081))
                        {
                            if ((value < 3121) || (value > 3130))
                            {
                                if ((value < 3131) || (value > 3817) || !odd )
                                {
                                    if ((value < 3999) || (value > 5093) || !odd )
                                    {
                                        if ((value < 8001) || (value > 8401) || !odd )
                                        {
                                            if ((value < 9001) || (value > 9647) || !odd )
                                            {
                                                if( (value<7001) || (value>7491) )
                                                {
                                                    if( (value<7602) || (value>7691 ) )
                                                    {
                                                        if( (value<7701) || (value>7999) )
                                                        {
                                                            if (value != 0)
                                                            {
                                                                MessageBox.Show(value.ToString() + " is an Invalid Modbus Register.\r\n\r\nYou can only shift registers in the following range:\r\n- 2001 to 3130.\r\n- 3131 to 5091 (Odd Only).\r\n- 7001 to 7998.\r\n- 8001 to 8710 (Odd Only).\r\n- 9001 to 9699 (Odd Only).\r\n- Exclude Shift registers:\r\n3082-3121, 3819-3997, 7501-7600", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                                                                // Focus goes to the inner box of the first failing
                                                                // entry, and the method returns at once, so later
                                                                // entries are not checked.
                                                                tb.textBoxFC.Focus();
                                                                return false;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The base-class check runs only after all 90 entries pass.
            return base.checkUserDefined();
        }

        private void BackupTextBoxText(object sender, RoutedEventArgs e)
        {
            if (e != null)
            {
                TextBox tb = (TextBox) e.OriginalSource;
                _textBoxBackupedText = tb.Text;
                // Selecting everything on focus lets typing replace the whole value.
                tb.SelectAll();
            }
            else
            {
                _textBoxBackupedText = "";
            }
        }

        private void checkTextBoxFCContent(object sender, RoutedEventArgs e)
        {
            if (e != null)
            {
                UInt16 value = 0;
                TextBox tb = (TextBox)e.OriginalSource;

                if (tb.Text != string.Empty)
                {
                    // TryParse fails on letters, signs and values over 65535. For example, typing
                    // "70000" over "7000" reverts the box to "7000".
                    if (UInt16.TryParse(tb.Text, out value) == false)
                    {
                        tb.Text = _textBoxBackupedText;
                    }
                    else
                    {
                        _textBoxBackupedText = tb.Text;
                    }
                }
                else
                {
                    // The backup is cleared as well, so an invalid next keystroke reverts the box
                    // to empty.
                    tb.Text = "";
                    _textBoxBackupedText = "";
                }
            }
        }   

        /// <summary>
        /// This receives TextChanged from any of the boxes. The callee casts e.OriginalSource to
        /// the inner TextBox that raised it.
        /// </summary>
        private void Grid_TextChanged(object sender, RoutedEventArgs e)
        {
            checkTextBoxFCContent(sender, e);
        }

        /// <summary>
        /// Taking the backup on focus gives the first edit something to revert to.
        /// </summary>
        private void Grid_GotFocus(object sender, RoutedEventArgs e)
        {
            BackupTextBoxText(sender, e);
        }

        private void setLabels()
        {
            for (int i = 0; i < 90; i++)
            {
                String labelName = "myLabel" + i.ToString();
                Label label = (Label)this.FindName(labelName);
                // The labels run 3819, 3821, … up to 3997 for i = 89 (3819 + 178).
                label.Content = (3819 + (2 * i)).ToString();
            }
        }
    }
}
