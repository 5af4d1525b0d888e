/*
 * Builds the option lists for the assignment comboboxes, checks changes to the first status
 * assignment against the main and auxiliary meter settings, and loads, shows and prints the wiring
 * drawing. The lists and checks depend on `_appConfig.flowComputerID`, and the assignment list
 * also depends on `_meterType`. The status handler reads registers through `_appConfig` and can
 * write cleared values back through `modbusTableFunctions`. It shares the
 * `_handledAssignmentChange` flag across its own nested calls. Registers named at run time go into
 * `_downloadRegisters`, and `moveAdditionalRegisters` later hands them on. The drawing shown in
 * `viewboxDrawing` and the render of `gridDrawing` used for printing are two separate paths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Dynacom.BasicClasses;
using Dynacom.MyControls;
using Logger;

namespace Dynacom.Configure_Device.Meter_Configuration
{
    public partial class AssignmentsWindow : WindowBase
    {
        /// <summary>
        /// Runs only when an item is selected, and checks that item's key against what the main
        /// meter and auxiliary meters already use. When a choice is not allowed, the handler sets
        /// `SelectedIndex` rather than `SelectedValue`. WPF then raises this handler again for the
        /// new item. The item it forces therefore depends on the order of the list bound to the
        /// combobox, not on the key values.
        /// </summary>
        private void comboBoxStatusAss1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboBoxStatusAss1.SelectedValue != null)
            {
                // On ECHART, a main meter with FLOW_EQ_TYPE 2 reserves key 6 if slow pulse is on
                // and key 5 if it is off. Any other key is refused.
                if (_appConfig.flowComputerID == FlowComputer.ECHART)
                {
                    if (_appConfig.getUInt16(RegisterNamesFC.FLOW_EQ_TYPE) == 2)
                    {
                        if (_appConfig.getUInt16(RegisterNamesFC.USE_SLOW_PULSE) != 0)
                        {
                            // The early return stops this call after the reset, so the auxiliary
                            // check below runs only in the nested call for the forced item.
                            if (Convert.ToInt32(comboBoxStatusAss1.SelectedValue) != 6)
                            {
                                MessageBox.Show("Your Main Meter is assigned as Slow Pulse Input.\r\nYou cannot assign this meter to something else.\r\nIf you want to change the assignment, you need to change Main Meter settings!", "WARNING", MessageBoxButton.OK, MessageBoxImage.Warning);
                                comboBoxStatusAss1.SelectedIndex = 6;
                                return;
                            }
                        }
                        else
                        {
                            if (Convert.ToInt32(comboBoxStatusAss1.SelectedValue) != 5)
                            {
                                MessageBox.Show("Your Main Meter is assigned as Frequency Input.\r\nYou cannot assign this meter to something else.\r\nIf you want to change the assignment, you need to change Main Meter settings!", "WARNING", MessageBoxButton.OK, MessageBoxImage.Warning);
                                comboBoxStatusAss1.SelectedIndex = 5;
                                return;
                            }
                        }
                    }

                    // This check is reached when the main meter is not type 2, or when the chosen
                    // key already matched its required value. A non-zero auxiliary K factor means
                    // key 5 is taken, so choosing any other key needs confirmation.
                    if (_appConfig.getFloat(RegisterNamesFC.AUX_MTR_K_FACTOR) != 0.0 && Convert.ToInt32(comboBoxStatusAss1.SelectedValue) != 5)
                    {
                        // Only Yes writes zero to AUX_MTR_K_FACTOR. Both No and Cancel move the
                        // selection back to index 5.
                        if (MessageBox.Show("Auxiliary meter is using as Frequency Input!\r\nIf you continue Auxiliary meter K factor will be set to zero.\r\nDo you want to continue?", "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                        {
                            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.AUX_MTR_K_FACTOR.ToString(), 0);
                        }
                        else
                        {
                            comboBoxStatusAss1.SelectedIndex = 5;
                        }
                    }
                }

                // ECHART_PLUS and FLOW_PRO use the same slow pulse rule. For frequency input,
                // though, key 5 is reserved only when AGA7_FREQ_IO is 0, which is frequency input
                // 1.
                if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS || _appConfig.flowComputerID == FlowComputer.FLOW_PRO)
                {
                    if (_appConfig.getUInt16(RegisterNamesFC.FLOW_EQ_TYPE) == 2)
                    {
                        if (_appConfig.getUInt16(RegisterNamesFC.USE_SLOW_PULSE) != 0)
                        {
                            if (Convert.ToInt32(comboBoxStatusAss1.SelectedValue) != 6)
                            {
                                MessageBox.Show("Your Main Meter is assigned as Slow Pulse Input.\r\nYou cannot assign this meter to something else.\r\nIf you want to change the assignment, you need to change Main Meter Settings!", "WARNING", MessageBoxButton.OK, MessageBoxImage.Warning);
                                comboBoxStatusAss1.SelectedIndex = 6;
                                return;
                            }
                        }
                        else
                        {
                            // When AGA7_FREQ_IO is not zero, the main meter is on another
                            // frequency input. Any key is then accepted at this step.
                            if (_appConfig.getInt16(RegisterNamesFC.AGA7_FREQ_IO) == 0 && Convert.ToInt32(comboBoxStatusAss1.SelectedValue) != 5)
                            {
                                MessageBox.Show("Your Main Meter is assigned as Frequency Input 1.\r\nYou cannot assign this meter to something else.\r\nIf you want to change the assignment, you need to change Main Meter!", "WARNING", MessageBoxButton.OK, MessageBoxImage.Warning);
                                comboBoxStatusAss1.SelectedIndex = 5;
                                return;
                            }
                        }
                    }
                    else
                    {
                        // When the main meter is not type 2, keys 5 and 6 are refused and the
                        // selection goes back to index 0.
                        if (Convert.ToInt32(comboBoxStatusAss1.SelectedValue) == 5 || Convert.ToInt32(comboBoxStatusAss1.SelectedValue) == 6)
                        {
                            // `_handledAssignmentChange` is true after the user has declined the
                            // auxiliary prompt below. It lets the nested call for the forced index
                            // 5 pass here instead of being sent back to index 0.
                            if (_handledAssignmentChange == false)
                            {
                                MessageBox.Show("To use this assignment your Main Meter have to be one of\r\nfrequency types. You need to change Main Meter!", "WARNING", MessageBoxButton.OK, MessageBoxImage.Warning);
                                comboBoxStatusAss1.SelectedIndex = 0;
                                return;
                            }
                        }
                    }

                    // An auxiliary meter with FREQ_IO 1 holds key 5, so choosing any other key
                    // asks whether to release it.
                    if (_appConfig.getInt16(RegisterNamesFC.AUX1_FREQ_IO) == 1 || _appConfig.getInt16(RegisterNamesFC.AUX2_FREQ_IO) == 1)
                    {
                        if (Convert.ToInt32(comboBoxStatusAss1.SelectedValue) != 5)
                        {
                            // Yes sets whichever auxiliary FREQ_IO registers are 1 to 0, so if
                            // both are 1, both are cleared. No and Cancel keep the auxiliary
                            // meters as they are and force index 5.
                            if (MessageBox.Show("Auxiliary meter is assigned as Frequency Input!\r\nIf you continue Auxiliary meter will be assigned as \"None\"\r\nDo you want to continue?", "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                            {
                                if (_appConfig.getInt16(RegisterNamesFC.AUX1_FREQ_IO) == 1)
                                {
                                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.AUX1_FREQ_IO.ToString(), 0);
                                }

                                if (_appConfig.getInt16(RegisterNamesFC.AUX2_FREQ_IO) == 1)
                                {
                                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.AUX2_FREQ_IO.ToString(), 0);
                                }

                                // Clearing the flag means a later choice of key 5 or 6 with a
                                // non-frequency main meter is refused again.
                                _handledAssignmentChange = false;
                                return;
                            }
                            else
                            {
                                // The flag is set before `SelectedIndex` changes because that
                                // assignment re-enters this handler at once.
                                _handledAssignmentChange = true;
                                comboBoxStatusAss1.SelectedIndex = 5;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a register to `_downloadRegisters` by its enum member name and keeps each register
        /// only once. A name that does not parse is skipped without a message.
        /// </summary>
        private void addAdditionalRegister(string name)
        {
            RegisterNamesFC regName;
            // `Enum.TryParse` is case-sensitive here. It also accepts a numeric string, even one
            // that matches no named member.
            if (Enum.TryParse(name, out regName))
            {
                if (!_downloadRegisters.Contains(regName))
                {
                    _downloadRegisters.Add(regName);
                }
            }
        }


        /// <summary>
        /// Passes each collected register to `addRegisterForSetElements` in the order it was added.
        /// The list is not cleared, so calling this twice passes the same registers again.
        /// </summary>
        private void moveAdditionalRegisters()
        {
            foreach (RegisterNamesFC REG_NAME in _downloadRegisters)
            {
                addRegisterForSetElements(REG_NAME);
            }
        }

        private void myButtonPrintWiring_Click(object sender, RoutedEventArgs e)
        {
            printBMP();
        }

        /// <summary>
        /// Renders `gridDrawing` into a bitmap on a temporary gray background, then removes the
        /// background again.
        /// </summary>
        private RenderTargetBitmap RenderToBmp()
        {
            gridDrawing.Background = Brushes.Gray;
            // The layout pass applies the gray background before `Render`, so the bitmap shows it.
            gridDrawing.UpdateLayout();
            // 1000 × 1000 pixels at 192 DPI captures 1000 × 96 / 192 = 500 device-independent
            // units on each side, at twice the screen resolution.
            RenderTargetBitmap bmp = new RenderTargetBitmap(1000, 1000, 192d, 192d, System.Windows.Media.PixelFormats.Default);
            bmp.Render(gridDrawing);
            gridDrawing.Background = null;
            return bmp;
        }

        private void printBMP()
        {
            // Uses WinForms printing. `document_PrintPage` draws the page, and nothing is printed
            // unless the dialog returns OK.
            System.Windows.Forms.PrintDialog PD = new System.Windows.Forms.PrintDialog();
            System.Drawing.Printing.PrintDocument doc = new System.Drawing.Printing.PrintDocument();
            // The handler never sets `HasMorePages`, so its default of false limits each print job
            // to one page.
            doc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(document_PrintPage);
            PD.Document = doc;
            if (PD.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                doc.Print();
            }
        }

        /// <summary>
        /// Converts the WPF bitmap to a System.Drawing image through a BMP stream so the GDI+ print
        /// Graphics can draw it. The stream is rewound after Save. The image is drawn as a
        /// square that uses the printable width for both sides, less 10 units, so it keeps the
        /// square drawing's aspect ratio.
        /// </summary>
        private void document_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            MemoryStream memStream = new MemoryStream();
            BmpBitmapEncoder encoder = new BmpBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(RenderToBmp()));
            encoder.Save(memStream);
            memStream.Position = 0;
            using (System.Drawing.Image img = System.Drawing.Image.FromStream(memStream))
            {
                // PrintableArea and the default print Graphics unit are both hundredths of an
                // inch. For example, a printable width of 800 gives a 790 × 790 image, about 7.9
                // inches square.
                e.Graphics.DrawImage(img, 0, 0, e.PageSettings.PrintableArea.Width - 10, e.PageSettings.PrintableArea.Width - 10);
            }
        }

        /// <summary>
        /// Picks the wiring drawing path list configured for the current flow computer. `selImage`
        /// indexes into that list.
        /// </summary>
        private void LoadDrawingImage(Int32 selImage)
        {
            List<String> drawingPathList = new List<string>();
            // A flow computer not listed here, such as FLOW_PRO_... any unlisted value, keeps the
            // empty list. The loader then shows the placeholder text.
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.EPLUS_TS:
                    drawingPathList = _appConfig.appParameters.wiringPaths.EPlusTS;
                    break;
                case FlowComputer.ECHART_PLUS:
                    drawingPathList = _appConfig.appParameters.wiringPaths.EChartPlus;
                    break;
                case FlowComputer.FLOW_PRO:
                    drawingPathList = _appConfig.appParameters.wiringPaths.FlowPro;
                    break;
                case FlowComputer.ECHART:
                    drawingPathList = _appConfig.appParameters.wiringPaths.EChart;
                    break;
                case FlowComputer.ELITE:
                    drawingPathList = _appConfig.appParameters.wiringPaths.ELite;
                    break;
                case FlowComputer.ELITE_EXP:
                    drawingPathList = _appConfig.appParameters.wiringPaths.ELite_EXP;
                    break;
            }
            loadDrawingImageFromPath(drawingPathList, selImage);
        }

        /// <summary>
        /// Shows the drawing at `selImage` in `viewboxDrawing`, or placeholder text when the index
        /// is past the end or the file does not exist. Only the exception path logs and shows a
        /// message box.
        /// </summary>
        private void loadDrawingImageFromPath(List<String> drawingPathList, Int32 selImage)
        {
            try
            {
                // Only the upper bound is checked. A negative index throws on the list access and
                // ends up in the catch block.
                if (selImage < drawingPathList.Count)
                {
                    if (File.Exists(drawingPathList[selImage]))
                    {
                        System.Windows.Controls.Image img = new System.Windows.Controls.Image();
                        // `new Uri` throws `UriFormatException` for a relative path. A relative
                        // path that `File.Exists` accepts still goes to the catch block.
                        img.Source = new BitmapImage(new Uri(drawingPathList[selImage]));
                        img.Stretch = Stretch.Fill;
                        img.Height = 1000.0;
                        img.Width = 1000.0;
                        // The image is fixed at 1000 × 1000 with `Stretch.Fill`, so a non-square
                        // file is distorted. The viewbox then scales that square to the space it
                        // is given.
                        viewboxDrawing.Child = img;
                    }
                    else
                    {
                        viewboxDrawing.Child = noPicture();
                    }
                }
                else
                {
                    viewboxDrawing.Child = noPicture();
                }
            }
            catch (Exception)
            {
                viewboxDrawing.Child = noPicture();
                // Logs at Info level, then shows an error box, so a failed load also interrupts
                // the user.
                Logger.Logger.Info("Unable to load wiring drawing", "Wiring Drawings");
                MessageBox.Show("Unable to load wiring drawing!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Returns a new TextBlock on each call. A WPF element can have only one parent, so each
        /// viewbox child needs its own instance.
        /// </summary>
        private TextBlock noPicture()
        {
            return new TextBlock()
            {
                Text = "Unable to load wiring drawing!",
                TextWrapping = TextWrapping.Wrap,
                Height = 32,
                Width = 90,
                Margin = new Thickness(20),
                TextAlignment = TextAlignment.Center
            };
        }

        /// <summary>
        /// In each list, `MyKey` is the stored register value and `MyText` is the label shown. Most
        /// labels begin with that same number.
        /// </summary>
        public List<ComboboxObject> ComboboxDataFailCode()
        {
            List<ComboboxObject> myList = new List<ComboboxObject>();

            myList.Clear();
            myList.Add(new ComboboxObject { MyText = "0  - Live Value", MyKey = 0 });
            myList.Add(new ComboboxObject { MyText = "1  - Maintenance", MyKey = 1 });
            myList.Add(new ComboboxObject { MyText = "2  - Use Maintenance if Fail", MyKey = 2 });

            return myList;
        }

        public List<ComboboxObject> ComboboxDataInputType()
        {
            List<ComboboxObject> myList = new List<ComboboxObject>();

            myList.Clear();
            myList.Add(new ComboboxObject { MyText = "1 to 5 Volts", MyKey = 0 });
            myList.Add(new ComboboxObject { MyText = "4 to 20 mA", MyKey = 1 });

            return myList;
        }

        /// <summary>
        /// Builds the input or output choices for `_meterType` on the current flow computer. A
        /// combination not handled here returns an empty list. Items are added in an order that
        /// does not always follow the key, so the position in the list and the key can differ.
        /// </summary>
        public List<ComboboxObject> ComboboxDataAssignments()
        {
            List<ComboboxObject> myList = new List<ComboboxObject>();

            myList.Clear();

            switch (_meterType)
            {
                // The main frequency meter uses keys 0 and 1 for frequency 1 and 2. The auxiliary
                // list below shifts these to keys 1 and 2 and keeps key 0 for None.
                case MeterTypeForAssignment.MAIN_METER_FRQ:
                    myList.Add(new ComboboxObject { MyText = "Frequency 1", MyKey = 0 });
                    if (_appConfig.flowComputerID != FlowComputer.ECHART)
                    {
                        myList.Add(new ComboboxObject { MyText = "Frequency 2", MyKey = 1 });
                    }
                    break;
                // On ECHART an auxiliary meter gets only Frequency 1 (key 1), with no None choice.
                case MeterTypeForAssignment.AUXILIARY_1:
                case MeterTypeForAssignment.AUXILIARY_2:
                    if (_appConfig.flowComputerID == FlowComputer.ECHART)
                    {
                        myList.Add(new ComboboxObject { MyText = "Frequency 1", MyKey = 1 });
                    }
                    else
                    {
                        myList.Add(new ComboboxObject { MyText = "None", MyKey = 0 });
                        myList.Add(new ComboboxObject { MyText = "Frequency 1", MyKey = 1 });
                        myList.Add(new ComboboxObject { MyText = "Frequency 2", MyKey = 2 });
                    }
                    break;
                // The analog output tables come from `AnalogOutputAssignmentTables` and are
                // returned directly. ELITE and any unlisted flow computer fall through to the
                // break and return the empty list.
                case MeterTypeForAssignment.ANALOG_OUTPUT:
                    AnalogOutputAssignmentTables assignmentData = new AnalogOutputAssignmentTables();
                    switch (_appConfig.flowComputerID)
                    {
                        case FlowComputer.ECHART_PLUS:
                        case FlowComputer.FLOW_PRO:
                            return assignmentData.ComboboxDataAOAssignmentEPlus(_appConfig.flowComputerID);
                        case FlowComputer.ECHART:
                            return assignmentData.ComboboxDataAOAssignmentEchart();
                        case FlowComputer.ELITE_EXP:
                            return assignmentData.ComboboxDataAOAssignmentELiteEXP();
                        case FlowComputer.EPLUS_TS:
                            return assignmentData.ComboboxDataAOAssignmentEPlusTS();
                    }
                    // This is reached only when no table was returned above.
                    break;
                case MeterTypeForAssignment.PRESSURE:
                case MeterTypeForAssignment.TEMPERATURE:
                case MeterTypeForAssignment.BSW:
                case MeterTypeForAssignment.MAIN_METER_DP:
                case MeterTypeForAssignment.SPARE1:
                case MeterTypeForAssignment.SPARE2:
                case MeterTypeForAssignment.SPARE3:
                case MeterTypeForAssignment.SPARE4:
                    // EPLUS_TS and other unlisted flow computers add nothing here, so sensor types
                    // get an empty list on them.
                    switch (_appConfig.flowComputerID)
                    {
                        case FlowComputer.ECHART:
                            myList.Add(new ComboboxObject { MyText = "10 - Multivariable", MyKey = 10 });
                            break;
                        case FlowComputer.ELITE:
                            myList.Add(new ComboboxObject { MyText = "0  - None", MyKey = 0 });
                            if (_meterType == MeterTypeForAssignment.TEMPERATURE || _meterType == MeterTypeForAssignment.SPARE1)
                            {
                                myList.Add(new ComboboxObject { MyText = "1  - RTD", MyKey = 1 });
                            }

                            myList.Add(new ComboboxObject { MyText = "2  - Analog Input", MyKey = 2 });

                            if (_meterType == MeterTypeForAssignment.SPARE1)
                            {
                                myList.Add(new ComboboxObject { MyText = "10 - Multivariable DP", MyKey = 10 });
                                myList.Add(new ComboboxObject { MyText = "11 - Multivariable Pressure", MyKey = 11 });
                                myList.Add(new ComboboxObject { MyText = "12 - Multivariable Temperature", MyKey = 12 });
                            }
                            else
                            {
                                myList.Add(new ComboboxObject { MyText = "10 - Multivariable", MyKey = 10 });
                            }
                            break;
                        case FlowComputer.ECHART_PLUS:
                        case FlowComputer.FLOW_PRO:
                            myList.Add(new ComboboxObject { MyText = "0  - None", MyKey = 0 });
                            myList.Add(new ComboboxObject { MyText = "1  - Analog Input 1", MyKey = 1 });
                            myList.Add(new ComboboxObject { MyText = "2  - Analog Input 2", MyKey = 2 });
                            myList.Add(new ComboboxObject { MyText = "3  - Analog Input 3", MyKey = 3 });
                            // The FLOW_PRO key 5 is added before key 4. For example, TEMPERATURE
                            // on FLOW_PRO gives keys 0, 1, 2, 3, 5, 4, 10 in that order.
                            if (_appConfig.flowComputerID == FlowComputer.FLOW_PRO)
                            {
                                myList.Add(new ComboboxObject { MyText = "5  - 1-5V Input", MyKey = 5 });
                            }
                            if (_meterType == MeterTypeForAssignment.TEMPERATURE)
                            {
                                myList.Add(new ComboboxObject { MyText = "4  - RTD", MyKey = 4 });
                            }

                            // On these two flow computers, BSW gets no multivariable choice. The
                            // spare types get the split keys 10 to 12 below instead of a single
                            // key 10.
                            if (_meterType != MeterTypeForAssignment.BSW && _meterType != MeterTypeForAssignment.SPARE1 && _meterType != MeterTypeForAssignment.SPARE2 && _meterType != MeterTypeForAssignment.SPARE3 && _meterType != MeterTypeForAssignment.SPARE4)
                            {
                                myList.Add(new ComboboxObject { MyText = "10 - Multivariable", MyKey = 10 });
                            }

                            if (_meterType == MeterTypeForAssignment.SPARE1 || _meterType == MeterTypeForAssignment.SPARE2 || _meterType == MeterTypeForAssignment.SPARE3 || _meterType == MeterTypeForAssignment.SPARE4)
                            {
                                myList.Add(new ComboboxObject { MyText = "4  - RTD", MyKey = 4 });
                                myList.Add(new ComboboxObject { MyText = "10 - Multivariable DP", MyKey = 10 });
                                myList.Add(new ComboboxObject { MyText = "11 - Multivariable Pressure", MyKey = 11 });
                                myList.Add(new ComboboxObject { MyText = "12 - Multivariable Temperature", MyKey = 12 });
                            }
                            break;
                        case FlowComputer.ELITE_EXP:
                            myList.Add(new ComboboxObject { MyText = "0  - None", MyKey = 0 });
                            myList.Add(new ComboboxObject { MyText = "1  - Analog Input 1", MyKey = 1 });
                            myList.Add(new ComboboxObject { MyText = "2  - Analog Input 2", MyKey = 2 });
                            myList.Add(new ComboboxObject { MyText = "3  - Analog Input 3", MyKey = 3 });
                            myList.Add(new ComboboxObject { MyText = "4  - Analog Input 4", MyKey = 4 });
                            myList.Add(new ComboboxObject { MyText = "5  - Analog Input 5", MyKey = 5 });
                            myList.Add(new ComboboxObject { MyText = "6  - Analog Input 6", MyKey = 6 });
                            if (_meterType == MeterTypeForAssignment.TEMPERATURE)
                            {
                                myList.Add(new ComboboxObject { MyText = "7  - RTD", MyKey = 7 });
                            }

                            if (_meterType == MeterTypeForAssignment.SPARE1 || _meterType == MeterTypeForAssignment.SPARE2 || _meterType == MeterTypeForAssignment.SPARE3 || _meterType == MeterTypeForAssignment.SPARE4)
                            {
                                myList.Add(new ComboboxObject { MyText = "7  - RTD", MyKey = 7 });
                                myList.Add(new ComboboxObject { MyText = "10 - Multivariable DP", MyKey = 10 });
                                myList.Add(new ComboboxObject { MyText = "11 - Multivariable Pressure", MyKey = 11 });
                                myList.Add(new ComboboxObject { MyText = "12 - Multivariable Temperature", MyKey = 12 });
                            }
                            else if (_meterType != MeterTypeForAssignment.BSW)
                            {
                                myList.Add(new ComboboxObject { MyText = "10 - Multivariable", MyKey = 10 });
                            }
                            break;
                    }
                    break;
                // These types get the same five choices on every flow computer, without checking
                // `flowComputerID`.
                case MeterTypeForAssignment.M1_PRESSURE:
                case MeterTypeForAssignment.M2_PRESSURE:
                case MeterTypeForAssignment.M3_PRESSURE:
                case MeterTypeForAssignment.M4_PRESSURE:
                case MeterTypeForAssignment.M1_TEMPERATURE:
                case MeterTypeForAssignment.M2_TEMPERATURE:
                case MeterTypeForAssignment.M3_TEMPERATURE:
                case MeterTypeForAssignment.M4_TEMPERATURE:
                case MeterTypeForAssignment.M1_MAIN_METER_DP:
                case MeterTypeForAssignment.M2_MAIN_METER_DP:
                    myList.Add(new ComboboxObject { MyText = "0  - None", MyKey = 0 });
                    myList.Add(new ComboboxObject { MyText = "1  - Analog Input 1", MyKey = 1 });
                    myList.Add(new ComboboxObject { MyText = "2  - Analog Input 2", MyKey = 2 });
                    myList.Add(new ComboboxObject { MyText = "3  - Analog Input 3", MyKey = 3 });
                    myList.Add(new ComboboxObject { MyText = "10 - Multivariable", MyKey = 10 });
                    break;
                // M3_BSW gets the analog inputs but no multivariable key 10.
                case MeterTypeForAssignment.M3_BSW:
                    myList.Add(new ComboboxObject { MyText = "0  - None", MyKey = 0 });
                    myList.Add(new ComboboxObject { MyText = "1  - Analog Input 1", MyKey = 1 });
                    myList.Add(new ComboboxObject { MyText = "2  - Analog Input 2", MyKey = 2 });
                    myList.Add(new ComboboxObject { MyText = "3  - Analog Input 3", MyKey = 3 });
                    break;
            }
            return myList;
        }

        /// <summary>
        /// Hands off to `StatusAssignmentTables`. Only the ECHART_PLUS and FLOW_PRO table receives
        /// `status` and the flow computer ID.
        /// </summary>
        public List<ComboboxObject> ComboboxDataStatusAssignment(Int32 status)
        {
            StatusAssignmentTables assignmentData = new StatusAssignmentTables();
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ELITE_EXP:
                    return assignmentData.ComboboxDataStatusAssignmentELiteEXP();
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.FLOW_PRO:
                    return assignmentData.ComboboxDataStatusAssignmentEPlus(status, _appConfig.flowComputerID);
                case FlowComputer.ECHART:
                    return assignmentData.ComboboxDataStatusAssignmentEChart();
                case FlowComputer.EPLUS_TS:
                    return assignmentData.ComboboxDataStatusAssignmentEPlusTS();
            }
            // ELITE and any other unlisted flow computer get null rather than an empty list.
            return null;
        }


        public List<ComboboxObject> MyComboBoxDataSystemUnits()
        {
            List<ComboboxObject> myList = new List<ComboboxObject>();

            myList.Clear();
            myList.Add(new ComboboxObject { MyText = "0 - US", MyKey = 0 });
            myList.Add(new ComboboxObject { MyText = "1 - Metric", MyKey = 1 });

            return myList;
        }

        public List<ComboboxObject> ComboboxDataPressureUnits()
        {
            List<ComboboxObject> myList = new List<ComboboxObject>();

            myList.Clear();
            myList.Add(new ComboboxObject { MyText = "0 - Bar", MyKey = 0 });
            myList.Add(new ComboboxObject { MyText = "1 - Kg/cm²", MyKey = 1 });
            myList.Add(new ComboboxObject { MyText = "2 - KPa", MyKey = 2 });

            return myList;
        }

        /// <summary>
        /// The barrel unit (key 4) is offered only on ECHART_PLUS and FLOW_PRO. Other flow
        /// computers get keys 0 to 3.
        /// </summary>
        public List<ComboboxObject> ComboboxDataFlowUnits()
        {
            List<ComboboxObject> myList = new List<ComboboxObject>();

            myList.Clear();
            myList.Add(new ComboboxObject { MyText = "0 - MCF", MyKey = 0 });
            myList.Add(new ComboboxObject { MyText = "1 - KM3", MyKey = 1 });
            myList.Add(new ComboboxObject { MyText = "2 - CF", MyKey = 2 });
            myList.Add(new ComboboxObject { MyText = "3 - M3", MyKey = 3 });
            if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS || _appConfig.flowComputerID == FlowComputer.FLOW_PRO)
            {
                myList.Add(new ComboboxObject { MyText = "4 - BBL", MyKey = 4 });
            }
            return myList;
        }

        public List<ComboboxObject> ComboboxDataDPUnits()
        {
            List<ComboboxObject> myList = new List<ComboboxObject>();

            myList.Clear();
            myList.Add(new ComboboxObject { MyText = "0 - mBar", MyKey = 0 });
            myList.Add(new ComboboxObject { MyText = "1 - KPA", MyKey = 1 });

            return myList;
        }

        /// <summary>
        /// Unlike the status lists, ELITE and ECHART share the ECHART_PLUS switch table, which
        /// receives `sw` and the flow computer ID.
        /// </summary>
        public List<ComboboxObject> ComboboxDataSwitch(Int32 sw)
        {
            SWOutputAssignmentTables assignmentData = new SWOutputAssignmentTables();
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ECHART:
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.ELITE:
                case FlowComputer.FLOW_PRO:
                    return assignmentData.ComboboxDataSWAssignmentEPlus(sw, _appConfig.flowComputerID);
                case FlowComputer.EPLUS_TS:
                    return assignmentData.ComboboxDataSWAssignmentEPlusTS();
                case FlowComputer.ELITE_EXP:
                    return assignmentData.ComboboxDataSWAssignmentELiteExp();
            }
            // ELITE_... any flow computer not listed above, gets null here.
            return null;
        }

        /// <summary>
        /// The keys are not in time order: hour is 0, day is 1 and minute is 2.
        /// </summary>
        public List<ComboboxObject> MyComboBoxSelectFlowRate()
        {
            List<ComboboxObject> myList = new List<ComboboxObject>();

            myList.Clear();
            myList.Add(new ComboboxObject { MyText = "Per Hour", MyKey = 0 });
            myList.Add(new ComboboxObject { MyText = "Per Day", MyKey = 1 });
            myList.Add(new ComboboxObject { MyText = "Per Minute", MyKey = 2 });

            return myList;
        }
    }
}
