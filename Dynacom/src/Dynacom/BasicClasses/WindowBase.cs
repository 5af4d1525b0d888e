/*
 * Base class for modal settings dialogs that bind custom controls to register elements looked up
 * by name in a shared modbus table, check the entries, write them back, and run upload and
 * download through a DialogButtons panel. A subclass registers controls with the setElement
 * overloads, normally inside initializeForm, and fills the group and register lists inside
 * setUploadDownloadFC. setForm adds the panel, wires its events and calls both hooks. OK or Return
 * runs preCheckUserDefined, every text box check, then checkUserDefined, and writes values only if
 * all pass. Download adds a unit ID prompt and a configuration login in front of that same path,
 * while Upload empties the control lists and rebuilds them through initializeForm(false).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using Dynacom.MyControls;
using Dynacom.BasicComponents;
using Logger;
using System.Windows.Media;
using Dynacom.Security;

namespace Dynacom.BasicClasses
{
    /// <summary>
    /// Subclasses must call setForm once their grid exists; without it no panel is shown and the
    /// OK, upload and download handlers are never attached.
    /// </summary>
    public abstract class WindowBase : Window
    {
        /// <summary>
        /// Group names handed to the panel for upload and download; addGroup keeps them unique.
        /// </summary>
        System.Collections.Generic.List<string> _groups = new List<string>();
        /// <summary>
        /// Register names handed to the panel together with _groups; addRegister keeps them unique.
        /// </summary>
        System.Collections.Generic.List<string> _registers = new List<string>();
        /// <summary>
        /// Register list used for a download limited to bound controls;
        /// setDownloadRegistersFromElements rebuilds it from scratch before each such download.
        /// </summary>
        System.Collections.Generic.List<string> _registersFromElements = new List<string>();
        /// <summary>
        /// Text boxes with their optional tab location. They are checked in the order they were
        /// added, and the first one gets the initial focus.
        /// </summary>
        System.Collections.Generic.List<elementOnTab> _textBoxesOnTab = new List<elementOnTab>(); 
        /// <summary>
        /// Only text boxes are checked before a write; the combo boxes, check boxes, radio buttons
        /// and time pickers below are written back without any check.
        /// </summary>
        System.Collections.Generic.List<MyComboBox> _myComboBoxes = new List<MyComboBox>();
        System.Collections.Generic.List<MyCheckBox> _myCheckBoxes = new List<MyCheckBox>();
        System.Collections.Generic.List<MyRadioButton> _myRadioButtons = new List<MyRadioButton>();
        System.Collections.Generic.List<TimePicker> _TimePickers = new List<TimePicker>();

        internal AppConfig _appConfig;
        internal string _helpID;
        /// <summary>
        /// Read by the Closing handler. It is set at the start of OKButtonPressed, before the
        /// checks run, and cleared only by the Cancel button.
        /// </summary>
        internal bool OKbuttonIsPressed;
        /// <summary>
        /// Set when a download gets past the unit ID prompt; nothing in this class reads it.
        /// </summary>
        internal bool DownloadbuttonIsPressed;
        /// <summary>
        /// When true, a download sends only the registers of the bound controls instead of _groups
        /// and _registers.
        /// </summary>
        internal bool _downloadOnlySetRegisters;
        /// <summary>
        /// The button panel is created here, but it is only placed in a grid and wired to the
        /// handlers by setForm.
        /// </summary>
        private DialogButtons   _dialogButtons              = new DialogButtons();

        /// <summary>
        /// Called by setForm after the panel has its modbus parameters and before _groups and
        /// _registers are handed over, so registers added here with addGroup or addRegister reach
        /// the panel.
        /// </summary>
        internal abstract void setUploadDownloadFC();

        /// <summary>
        /// Receives true when setForm first builds the form, and false after an Upload, when
        /// clearElements has already emptied the control lists and the controls must be registered
        /// again.
        /// </summary>
        internal abstract void initializeForm(bool fill);

        /// <summary>
        /// Init event handlers - Constructor
        /// </summary>
        /// <param name="appConfig"></param>
        /// <param name="owner"></param>
        public WindowBase(ref AppConfig appConfig, Window owner)
        {
            // The config reference is kept in a field so that Help and the panel can later receive
            // it by ref.
            _appConfig = appConfig;
            // Default help page for F1 and the Help button; a subclass sets _helpID to show its
            // own page.
            _helpID = "Welcome.htm";

            this.Owner = owner;
           
            // Every close, whether by Escape, Cancel or the title bar, goes through this Closing
            // handler.
            this.Closing                += new System.ComponentModel.CancelEventHandler(WindowBase_Closing);
            this.Closed                 += new EventHandler(WindowBase_Closed);
            this.Activated              += new EventHandler(WindowBase_Activated);
            this.KeyDown                += new KeyEventHandler(WindowBase_KeyDown);
            
            addHelp();
        }

        /// <summary>
        /// Marks the controls bound to the listed register names. A matching text box gets a pale
        /// red background, and the first one found also gets the focus, while a matching combo box
        /// gets a red border. Nothing here resets those colours, and other control types are
        /// ignored.
        /// </summary>
        public void CheckInvalidRegisters(System.Collections.Generic.List<string> invalidRegisterList)
        {
            // Stays false until the first matching text box, so only that one takes the focus.
            bool first = false;
            System.Windows.Media.Color colorred = new System.Windows.Media.Color();

            // ARGB 220,255,220,220 gives a mostly opaque pale red that keeps the text readable.
            colorred.A = 220;
            colorred.R = 255;
            colorred.G = 220;
            colorred.B = 220;
            
            foreach (elementOnTab element in _textBoxesOnTab)
            {
                if (invalidRegisterList.Contains(element.textBox.element.registerName))
                {
                    element.textBox.textBoxFC.Background = new SolidColorBrush(colorred);
                    //Focus first text field with invalid registers
                    if (!first)
                    {
                        first = true;
                        // Clearing the focus first, then setting both keyboard focus and the
                        // window's logical focus, makes the text box active even if another
                        // control held the focus.
                        System.Windows.Input.Keyboard.ClearFocus();
                        System.Windows.Input.Keyboard.Focus(element.textBox.textBoxFC);
                        System.Windows.Input.FocusManager.SetFocusedElement(
                            this, element.textBox.textBoxFC);
                    }
                }
            }

            foreach (MyComboBox element in _myComboBoxes)
            {
                if (invalidRegisterList.Contains(element.element.registerName))
                {
                    element.BorderBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);
                }
            }
        }

        /// <summary>
        /// shortcut ESC and RETURN
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void WindowBase_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes without the OK flag, so the Closing handler treats it as a cancel.
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
            else if (e.Key == Key.Return)
            {
                // Return goes through the same checks as the OK button and closes only if they
                // pass.
                OKButtonPressed();
            }
        }

        void WindowBase_Closed(object sender, EventArgs e)
        {
            Logger.Logger.Info("Closed", this.Title);
        }


        void WindowBase_Activated(object sender, EventArgs e)
        {
            Logger.Logger.Info("Activated", this.Title);
        }

        /// <summary>
        /// Add Help binding F1
        /// </summary>
        void addHelp()
        {
            // This is the custom command I created.
            RoutedUICommand routedCommand = new RoutedUICommand();
            // Attach the event to the command.
            this.CommandBindings.Add(new CommandBinding(
                routedCommand,  commandHelpExecuted, commandHelpCanExecute));
            // The InputGesture forces the button to fire if you
            // use the specified key combination anywhere in the window.
            this.InputBindings.Add(new KeyBinding(routedCommand, Key.F1, ModifierKeys.None));
        }

        /// <summary>
        /// Runs for the F1 key binding that addHelp creates and opens the page named by _helpID.
        /// </summary>
        public void commandHelpExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            Help.ShowHelp(ref _appConfig, this._helpID, this.Owner);
        }

        public void commandHelpCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Always enabled, so F1 works wherever the focus is in the window.
            e.CanExecute = true;
        }

        /// <summary>
        /// For any close not marked by OK, the panel's cancel() runs first. e.Cancel ends as false,
        /// so the window still closes.
        /// </summary>
        void WindowBase_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!OKbuttonIsPressed)
            {
                e.Cancel = true;
                _dialogButtons.cancel();
                e.Cancel = false;
            }
        }

        /// <summary>
        /// This constructor leaves _appConfig null and attaches no key, close or F1 handlers.
        /// </summary>
        public WindowBase()
            : base()
        {
        }

        /// <summary>
        /// Shows the text box's own error message, switches to the tab that holds it when one is
        /// known (tabIndex -1 means none), then focuses the box and selects its text so the user
        /// can retype.
        /// </summary>
        bool checkTextBox(elementOnTab element)
        {
            if (!element.textBox.checkMyValue())
            {
                System.Windows.MessageBox.Show(element.textBox.errorMessage, "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);

                if (element.tabControl != null && element.tabIndex != -1)
                {
                    element.tabControl.SelectedIndex = element.tabIndex;

                    // Forces a layout pass so the newly selected tab's content exists before
                    // setFocus tries to focus a control on it.
                    this.UpdateLayout();
                }
                
                element.textBox.setFocus();
                element.textBox.textBoxFC.SelectAll();

                return false;
            }

            return true;
        }

        /// <summary>
        /// Order: the subclass pre-check, then each text box in order, stopping at the first
        /// failure so only one error box appears, then the subclass post-check.
        /// </summary>
        bool checkComponents()
        {
            if (!preCheckUserDefined())
            {
                return false;
            }

            foreach(elementOnTab element in _textBoxesOnTab)
            {
                if (!checkTextBox(element))
                {
                    return false;
                }
            }

            return checkUserDefined();
        }

        internal virtual bool checkUserDefined()
        {
            return true;
        }

        internal virtual bool preCheckUserDefined()
        {
            return true;
        }

        /// <summary>
        /// Shows the upload and download buttons by default.
        /// </summary>
        internal void setForm(Grid grid)
        {
            setForm(grid, true);
        }

        /// <summary>
        /// The order matters: the panel must be in the grid before its events are wired. Live
        /// reading is switched off and the modbus parameters are passed before setUploadDownloadFC
        /// fills the lists that are then handed to the panel. Upload and download are enabled only
        /// while the modbus link reports online.
        /// </summary>
        internal void setForm(Grid grid, bool showUploadDownloadButtons)
        {
            setVisualStyle(grid, showUploadDownloadButtons);
            _dialogButtons.cancelButtonPressed += new DialogButtons.DlgButtonEvent(dialogButtons_cancelButtonPressed);
            _dialogButtons.OKButtonPressed += new DialogButtons.DlgButtonEvent(dialogButtons_OKButtonPressed);
            _dialogButtons.UploadButtonPressed += new DialogButtons.DlgButtonEvent(dialogButtons_UploadButtonPressed);
            _dialogButtons.DownloadButtonPressed += new DialogButtons.DlgButtonEvent(dialogButtons_DownloadButtonPressed);
            _dialogButtons.downloadCompleted += new DialogButtons.DlgButtonEvent(dialogButtons_downloadCompleted);
            _dialogButtons.helpButtonPressed += new DialogButtons.DlgButtonEvent(dialogButtons_helpButtonPressed);

            _appConfig.modbusTableFunctions.liveReading = false;
            _dialogButtons.setModbusParameters(ref _appConfig);
            
            setUploadDownloadFC();
            
            _dialogButtons.setUploadDownloadGroupsAndRegisters(_groups, _registers);
            _dialogButtons.enableDownloadUploadButtons(_appConfig.modbusTableFunctions.modbus.isOnline);

            Logger.Logger.Info("Initialize Form", this.Title);
            // After the controls are registered, the first text box added gets the focus.
            initializeForm(true);
            setFirstControlFocus();
        }

        void setFirstControlFocus()
        {
            if (_textBoxesOnTab.Count > 0)
            {
                _textBoxesOnTab[0].textBox.setFocus();
            }
        }

        /// <summary>
        /// Centres the window and applies the DialogWindowBase style; FindResource throws if that
        /// resource cannot be found.
        /// </summary>
        void setVisualStyle(Grid grid, bool showUploadDownloadButtons)
        {
            this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            this.Style = (Style)this.FindResource("DialogWindowBase");
            if (showUploadDownloadButtons)
            {
                _dialogButtons.showUploadDownloadButtons();
            }
            else
            {
                _dialogButtons.hideUploadDownloadButtons();
            }
            // The panel goes into the last column and spans all rows. For example, with 3 columns
            // and 2 rows it sits in column 2 with a row span of 2.
            Grid.SetColumn(_dialogButtons, grid.ColumnDefinitions.Count - 1);
            if (grid.RowDefinitions.Count != 0)
            {
                Grid.SetRowSpan(_dialogButtons, grid.RowDefinitions.Count);
            }
            grid.Children.Add(_dialogButtons);
        }

        /// <summary>
        /// Logs each control's current value, then writes it back to its register element, in a
        /// fixed order: text boxes, combo boxes, check boxes, radio buttons, time pickers, and the
        /// subclass hook last.
        /// </summary>
        void setValues()
        {
            foreach (elementOnTab element in _textBoxesOnTab)
            {
                // The elementOnTab wrapper is passed here, so setLog takes its elementOnTab branch
                // and reads the inner text box.
                setLog(element, element.textBox.element.registerName);
                element.textBox.setMyValue();
            }
            foreach (MyComboBox element in _myComboBoxes)
            {
                setLog(element, element.element.registerName);
                element.setMyValue();
            }
            foreach (MyCheckBox element in _myCheckBoxes)
            {
                setLog(element, element.element.registerName);
                element.setMyValue();
            }
            foreach (MyRadioButton element in _myRadioButtons)
            {
                setLog(element, element.element.registerName);
                element.setMyValue();
            }
            foreach (TimePicker element in _TimePickers)
            {
                setLog(element, element.element.registerName);
                element.setMyValue();
            }
            
            setUserDefinedValues();
        }

        internal virtual void setUserDefinedValues()
        {

        }

        /// <summary>
        /// Empties only the control lists; the group and register lists and _registersFromElements
        /// are kept.
        /// </summary>
        internal void clearElements()
        {
            _textBoxesOnTab.Clear();
            _myComboBoxes.Clear();
            _myCheckBoxes.Clear();
            _myRadioButtons.Clear();
            _TimePickers.Clear();
        }

        #region OK / Cancel / Upload / Download Press
        void dialogButtons_OKButtonPressed(object sender, EventArgs e)
        {
            OKButtonPressed();
        }
        /// <summary>
        /// Only when every check passes are the values written and the window closed; if a check
        /// fails, the dialog stays open with the failing field focused.
        /// </summary>
        void OKButtonPressed()
        {
            OKbuttonIsPressed = true;
            if (checkComponents())
            {
                Logger.Logger.Info("Ok button pressed", this.Title);
                setValues();
                this.Close();
            }
        }

        /// <summary>
        /// The panel event only leads to the control lists being cleared and the form rebuilt with
        /// fill false; the subclass must register its controls again inside initializeForm.
        /// </summary>
        void dialogButtons_UploadButtonPressed(object sender, EventArgs e)
        {
            clearElements();
            Logger.Logger.Info("Upload button pressed", this.Title);
            initializeForm(false);
        }

        void dialogButtons_DownloadButtonPressed(object sender, EventArgs e)
        {
            // Check if the configurations UnitID are as same as the FLow Computer's UnitID
            string message = "";
            // Reads the UNIT_ID held in the configuration; Convert.ToUInt16 throws if that value
            // is not a number from 0 to 65535.
            ushort configUnitID = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.UNIT_ID.ToString()).valueStringCFG);
            // Example: a configured ID of 1 with a link ID of 5 shows the prompt, and any answer
            // but Yes stops the download before anything is written.
            if (configUnitID != _appConfig.modbusTableFunctions.modbus.modbusParameter.unitID)
            {
                message = string.Format("The opened configuration file Unid ID ("+ configUnitID +
                    ") is different than Flow Computer Unit ID ("+ _appConfig.modbusTableFunctions.modbus.modbusParameter.unitID +").\nDo you want to proceed?");
                if (MessageBox.Show(message, "WARNING", MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            this.DownloadbuttonIsPressed = true;

            // Replaces the panel's register list with the registers of the bound controls.
            if (_downloadOnlySetRegisters)
            {
                setDownloadRegistersFromElements();
            }

            // Created on every download, although it is only used when no configuration login is
            // active yet.
            Security.Security securityLogin = new Security.Security(ref _appConfig);

            // An existing configuration login skips the password prompt. Otherwise a failed LogIn
            // silently ends the download, and a successful one leads to the same checks, write and
            // download.
            if (_appConfig.securityArea.ConfigurationLogged)
            {
                if (checkComponents())
                {
                    Logger.Logger.Info("Download button pressed", this.Title);
                    setValues();
                    _dialogButtons.doDownload();
                }
            }
            else if (securityLogin.LogIn(SecurityTypes.CONFIGURATION))
            {
                if (checkComponents())
                {
                    Logger.Logger.Info("Download button pressed", this.Title);
                    setValues();
                    _dialogButtons.doDownload();
                }
            }
        }

        /// <summary>
        /// Gives the panel the form's own groups and registers again, replacing the list of bound
        /// registers that setDownloadRegistersFromElements may have sent.
        /// </summary>
        void dialogButtons_downloadCompleted(object sender, EventArgs e)
        {
            _dialogButtons.setUploadDownloadGroupsAndRegisters(_groups, _registers);
        }

        void dialogButtons_cancelButtonPressed(object sender, EventArgs e)
        {
            this.OKbuttonIsPressed = false;
            Logger.Logger.Info("Cancel button pressed", this.Title);
            this.Close();
        }

        /// <summary>
        /// Same help page as F1.
        /// </summary>
        void dialogButtons_helpButtonPressed(object sender, EventArgs e)
        {
            Help.ShowHelp(ref _appConfig, this._helpID, this.Owner);
        }
        #endregion

        #region addElements
        /// <summary>
        /// Each setElement overload logs the control, looks up the register element by name, stores
        /// it on the control and appends the control to its list. Nothing checks for duplicates,
        /// and the logged value is the control's content before any register value is loaded.
        /// </summary>
        internal void setElement(TextBoxFC textBox, RegisterNamesFC registerName)
        {
            setLog(textBox, registerName.ToString());

            elementOnTab element = new elementOnTab();

            textBox.element = _appConfig.modbusTableFunctions.getElement(registerName.ToString());
            element.textBox = textBox;
            element.tabControl = null;
            // tabIndex -1 tells checkTextBox there is no tab to switch to.
            element.tabIndex = -1;

            _textBoxesOnTab.Add(element);
        }

        internal void setElement(TextBoxFC textBox, RegisterNamesFC registerName, ushort group)
        {
            setLog(textBox, registerName.ToString());

            elementOnTab element = new elementOnTab();

            textBox.element = _appConfig.modbusTableFunctions.getElement(registerName.ToString());
            // The group number is stored in Tag as a ushort, and removeElementExcept reads it back
            // from there.
            textBox.Tag = group;
            element.textBox = textBox;
            element.tabControl = null;
            element.tabIndex = -1;

            _textBoxesOnTab.Add(element);
        }

        internal void setElement(TextBoxFC textBox, string registerName)
        {
            setLog(textBox, registerName);

            elementOnTab element = new elementOnTab();

            textBox.element = _appConfig.modbusTableFunctions.getElement(registerName);
            element.textBox = textBox;
            element.tabControl = null;
            element.tabIndex = -1;

            _textBoxesOnTab.Add(element);
        }

        internal void setElement(TextBoxFC textBox, string registerName, ushort group)
        {
            setLog(textBox, registerName);

            elementOnTab element = new elementOnTab();

            textBox.element = _appConfig.modbusTableFunctions.getElement(registerName);
            textBox.Tag = group;
            element.textBox = textBox;
            element.tabControl = null;
            element.tabIndex = -1;

            _textBoxesOnTab.Add(element);
        }

        /// <summary>
        /// Use this overload for text boxes inside a TabControl, so a failed check can switch to
        /// the right tab.
        /// </summary>
        internal void setElement(TabControl tabControl, Int16 tabIndex, TextBoxFC textBox, RegisterNamesFC registerName)
        {
            setLog(textBox, registerName.ToString());

            elementOnTab element = new elementOnTab();

            textBox.element = _appConfig.modbusTableFunctions.getElement(registerName.ToString());
            element.textBox = textBox;
            element.tabControl = tabControl;
            element.tabIndex = tabIndex;

            _textBoxesOnTab.Add(element);
        }

        internal void setElement(MyComboBox comboBox, string registerName)
        {
            setLog(comboBox, registerName);

            comboBox.element = _appConfig.modbusTableFunctions.getElement(registerName);
            _myComboBoxes.Add(comboBox);
        }

        internal void setElement(MyComboBox comboBox, string registerName, ushort group)
        {
            setLog(comboBox, registerName);

            comboBox.element = _appConfig.modbusTableFunctions.getElement(registerName);
            comboBox.Tag = group;
            _myComboBoxes.Add(comboBox);
        }

        internal void setElement(MyComboBox comboBox, RegisterNamesFC registerName)
        {
            setLog(comboBox, registerName.ToString());

            comboBox.element = _appConfig.modbusTableFunctions.getElement(registerName.ToString());
            _myComboBoxes.Add(comboBox);
        }

        internal void setElement(MyComboBox comboBox, RegisterNamesFC registerName, ushort group)
        {
            setLog(comboBox, registerName.ToString());

            comboBox.element = _appConfig.modbusTableFunctions.getElement(registerName.ToString());
            comboBox.Tag = group;
            _myComboBoxes.Add(comboBox);
        }

        internal void setElement(MyCheckBox checkBox, RegisterNamesFC registerName)
        {
            setLog(checkBox, registerName.ToString());

            checkBox.element = _appConfig.modbusTableFunctions.getElement(registerName.ToString());
            _myCheckBoxes.Add(checkBox);
        }

        internal void setElement(MyCheckBox checkBox, RegisterNamesFC registerName, ushort group)
        {
            setLog(checkBox, registerName.ToString());

            checkBox.element = _appConfig.modbusTableFunctions.getElement(registerName.ToString());
            checkBox.Tag = group;
            _myCheckBoxes.Add(checkBox);
        }

        internal void setElement(MyRadioButton radioButton, RegisterNamesFC registerName)
        {
            setLog(radioButton, registerName.ToString());

            radioButton.element = _appConfig.modbusTableFunctions.getElement(registerName.ToString());
            _myRadioButtons.Add(radioButton);
        }

        internal void setElement(TimePicker timePicker, RegisterNamesFC registerName)
        {
            setLog(timePicker, registerName.ToString());

            timePicker.element = _appConfig.modbusTableFunctions.getElement(registerName.ToString());
            _TimePickers.Add(timePicker);
        }
        #endregion

        internal void removeElement(TextBoxFC textBox)
        {
            // Removes only the first entry for this text box; the break is needed because the next
            // loop step would throw once the list has been changed inside the foreach.
            if (_textBoxesOnTab.Count != 0)
            {
                foreach(elementOnTab element in _textBoxesOnTab)
                {
                    if (element.textBox == textBox)
                    {
                        _textBoxesOnTab.Remove(element);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="group"></param>
        internal void removeElementExcept(ushort group)
        {
            // Keeps only text boxes, combo boxes and check boxes whose Tag equals group; radio
            // buttons and time pickers are never removed. Each loop walks a copy, so removing from
            // the live list is allowed.
            ushort element;
            System.Collections.Generic.List<elementOnTab> privateList_textBoxesOnTab = 
                new List<elementOnTab>(_textBoxesOnTab);

            System.Collections.Generic.List<MyComboBox> privateList_myComboBoxes =
                new List<MyComboBox>(_myComboBoxes);

            System.Collections.Generic.List<MyCheckBox> privateList_myCheckBoxes =
                new List<MyCheckBox>(_myCheckBoxes);

            if (_textBoxesOnTab.Count != 0)
            {
                foreach (elementOnTab element_textBoxesOnTab in privateList_textBoxesOnTab)
                {
                    try
                    {
                        // A null Tag converts to 0, and a Tag that cannot be converted is also
                        // taken as 0. For group 2, tags of 2 stay while tags of 1 and untagged
                        // controls go; for group 0, untagged controls stay.
                        element = Convert.ToUInt16(element_textBoxesOnTab.textBox.Tag);
                    }
                    catch (Exception) { element = 0; }
                    
                    if (element != group)
                    {
                        _textBoxesOnTab.Remove(element_textBoxesOnTab);
                    }
                }
            }
            if (_myComboBoxes.Count != 0)
            {
                foreach (MyComboBox element_myComboBoxes in privateList_myComboBoxes)
                {
                    try
                    {
                        element = Convert.ToUInt16(element_myComboBoxes.Tag);
                    }
                    catch (Exception) { element = 0; }
                    
                    if (element != group)
                    {
                        _myComboBoxes.Remove(element_myComboBoxes);
                    }
                }
            }
            if (_myCheckBoxes.Count != 0)
            {
                foreach (MyCheckBox element_myCheckBoxes in privateList_myCheckBoxes)
                {
                    try
                    {
                        element = Convert.ToUInt16(element_myCheckBoxes.Tag);
                    }
                    catch (Exception) { element = 0; }

                    if (element != group)
                    {
                        _myCheckBoxes.Remove(element_myCheckBoxes);
                    }
                }
            }
        }

        /// <summary>
        /// Lets a subclass rebuild both lists before filling them again in setUploadDownloadFC.
        /// </summary>
        internal void clearGroupsAndRegs()
        {
            _groups.Clear();
            _registers.Clear();
        }
        
        /// <summary>
        /// Stores the enum name as text and skips names already in the list.
        /// </summary>
        internal void addGroup(GroupsFC group)
        {
            if (!_groups.Contains(group.ToString()))
            {
                _groups.Add(group.ToString());
            }
        }

        internal void addRegister(RegisterNamesFC register)
        {
            try
            {
                if (!_registers.Contains(register.ToString()))
                {
                    _registers.Add(register.ToString());
                }
            }
            catch (Exception) { }
        }

        internal void addRegisterForSetElements(RegisterNamesFC register)
        {
            try
            {
                if (!_registersFromElements.Contains(register.ToString()))
                {
                    _registersFromElements.Add(register.ToString());
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Inserts at the front instead of the end, so these flag registers come before any others
        /// in the list.
        /// </summary>
        internal void addFlagRegisterForSetElements(RegisterNamesFC register)
        {
            try
            {
                if (!_registersFromElements.Contains(register.ToString()))
                {
                    _registersFromElements.Insert(0, register.ToString());
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Anything that the add*ForSetElements methods put in the list is discarded here. A
        /// register bound to two controls appears twice, and groups are passed as null so that only
        /// these registers are used.
        /// </summary>
        void setDownloadRegistersFromElements()
        {
            _registersFromElements.Clear();
            foreach (elementOnTab element in _textBoxesOnTab)
            {
                _registersFromElements.Add(element.textBox.element.registerName);
            }
            foreach (MyComboBox element in _myComboBoxes)
            {
                _registersFromElements.Add(element.element.registerName);
            }
            foreach (MyCheckBox element in _myCheckBoxes)
            {
                _registersFromElements.Add(element.element.registerName);
            }
            foreach (MyRadioButton element in _myRadioButtons)
            {
                _registersFromElements.Add(element.element.registerName);
            }
            foreach (TimePicker element in _TimePickers)
            {
                _registersFromElements.Add(element.element.registerName);
            }

            _dialogButtons.setUploadDownloadGroupsAndRegisters(null, _registersFromElements);
        }

        /// <summary>
        /// Writes one log line per control with padded columns. For example, a TextBoxFC named tbA
        /// holding 12 for register X gives "Value:  12" padded to 25 characters, then "  Register
        /// name:  X" padded to 40, then "  TextBoxFC:  tbA".
        /// </summary>
        private void setLog(object control, string register)
        {
            string valueString = string.Empty;
            string registerNameString = string.Empty;
            string controlNameString = string.Empty;

            // The match is on the exact runtime type name, so a class derived from one of these
            // controls falls to default and logs blank fields.
            switch (control.GetType().Name)
            {
                case "TextBoxFC":
                    valueString = "Value:  " + ((TextBoxFC)control).myText;
                    registerNameString = "  Register name:  " + register;
                    controlNameString = "  TextBoxFC:  " + ((TextBoxFC)control).Name;
                    break;

                case "MyComboBox":
                    if (((MyComboBox)control).SelectedValue != null)
                    {
                        valueString = "Value:  " + ((MyComboBox)control).SelectedValue.ToString();
                    }
                    else
                    {
                        valueString = "Value:  NULL";
                    }
                    registerNameString = "  Register name:  " + register;
                    controlNameString = "  MyComboBox:  " + ((MyComboBox)control).Name;
                    break;

                case "MyCheckBox":
                    valueString = "Value:  " + ((MyCheckBox)control).IsChecked.ToString();
                    registerNameString = "  Register name:  " + register;
                    controlNameString = "  MyCheckBox:  " + ((MyCheckBox)control).Name;
                    break;

                case "MyRadioButton":
                    valueString = "Value:  " + ((MyRadioButton)control).IsChecked.ToString();
                    registerNameString = "  Register name:  " + register;
                    controlNameString = "  MyRadioButton:  " + ((MyRadioButton)control).Name;
                    break;

                case "TimePicker":
                    valueString = "Value:  " + ((TimePicker)control).GetTimeValue();
                    registerNameString = "  Register name:  " + register;
                    controlNameString = "  TimePicker:  " + ((TimePicker)control).Name;
                    break;

                case "elementOnTab":
                    valueString = "Value:  " + ((elementOnTab)control).textBox.myText;
                    registerNameString = "  Register name:  " + register;
                    controlNameString = "  elementOnTab:  " + ((elementOnTab)control).textBox.Name;
                    break;

                default:
                    break;
            }

            Logger.Logger.Info(valueString.PadRight(25) + registerNameString.PadRight(40) + controlNameString, this.Title);
        }

    }

    
}
