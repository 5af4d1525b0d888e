/*
 * Edits the named colours of one skin file in a dialog and writes them back. The constructor loads
 * the file into a SkinHolder and copies each colour, by key, into its matching picker. Apply and
 * OK do the reverse: they copy the pickers into the SkinHolder with setColor and then save it
 * under the current file name. When that name is the literal "untiled", both buttons first ask for
 * a name through SkinNameEditor instead of saving. Picker changes re-enable Apply, and after the
 * window closes the caller reads isOK and skinName to learn whether OK saved and under which name.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Dynacom.Skins
{
    /// <summary>
    /// Interaction logic for SkinEditWindow.xaml
    /// </summary>
    public partial class SkinEditWindow : Window
    {

        /// <summary>
        /// Holds the skin being edited. It and the pickers are kept in step only by
        /// initialiseSkinFromFile (skin to pickers) and setCurrentSkin (pickers to skin). Edits
        /// made in the pickers are therefore not in this object until Apply or OK copies them
        /// across.
        /// </summary>
        SkinHolder _currentSkin;
        ResourceDictionary _resources = Application.Current.Resources.MergedDictionaries[0];
        /// <summary>
        /// Static, so one value is shared by every SkinEditWindow. Each constructor overwrites it,
        /// and a rename in any window changes what skinName returns for all of them. Its value also
        /// decides whether Apply and OK save or ask for a name.
        /// </summary>
        static String _skinFileName;
        /// <summary>
        /// Kept so the F1 help handler can pass it on to Help.ShowHelp by reference.
        /// </summary>
        AppConfig _appConfig;

        /// <summary>
        /// Becomes true only after OK has saved the skin. Closing by Escape, Cancel or the title
        /// bar leaves it false.
        /// </summary>
        bool _isOK = false;

        /// <summary>
        /// skinFileName names the skin that SkinHolder reads. The literal "untiled" makes Apply and
        /// OK ask for a name before they save anything.
        /// </summary>
        public SkinEditWindow(String skinFileName, ref AppConfig appConfig)
        {
            // Must run first: it creates the pickers and buttons that initialiseSkinFromFile
            // writes to, and those named fields are null until it has run.
            InitializeComponent();
           // The field is set once here. Reassigning the caller's variable after the constructor
           // returns does not change what this window passes to the help page.
           _appConfig = appConfig;

            _skinFileName = skinFileName;
            // Built before the pickers are filled, because initialiseSkinFromFile reads every
            // colour from it through getColor.
            _currentSkin = new SkinHolder(skinFileName, false, _appConfig);
            
            
            // Ends by disabling Apply, so the window opens with nothing pending to apply.
            initialiseSkinFromFile();

            addHelp();

            // KeyDown is a bubbling event. This handler only sees Escape or Enter when the focused
            // control has not already marked the key as handled.
            KeyDown += new System.Windows.Input.KeyEventHandler(Esc_Enter_KeyDown);
 
        }

        /// <summary>
        /// Read by the caller after the dialog closes. It reflects any name chosen through
        /// SkinNameEditor, not only the name passed to the constructor.
        /// </summary>
        public String skinName { get { return _skinFileName; } } 
        public bool isOK {get { return _isOK;}}

        /// <summary>
        /// Escape closes without copying or saving, so isOK stays false. Enter takes the same path
        /// as the OK button, including the naming step for an unnamed skin.
        /// </summary>
        void Esc_Enter_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {

            switch (e.Key)
            {

                case System.Windows.Input.Key.Escape:
                    {
                        Close();
                        break;
                    }

                case System.Windows.Input.Key.Enter:
                    {
                        OK_Button_Clicked();
                        break;
                    }
            }
        }

        /// <summary>
        /// Binds F1 to a command created here and used only by this window. The command carries no
        /// text or gesture of its own. The KeyBinding on InputBindings makes F1 trigger it, and the
        /// CommandBinding supplies the execute and can-execute handlers.
        /// </summary>
        void addHelp()
        {

            System.Windows.Input.RoutedUICommand helpCommand = new System.Windows.Input.RoutedUICommand();
            this.CommandBindings.Add(new System.Windows.Input.CommandBinding(helpCommand, commandHelpExecuted, commandHelpCanExecute));

            this.InputBindings.Add(new System.Windows.Input.KeyBinding(helpCommand, System.Windows.Input.Key.F1, System.Windows.Input.ModifierKeys.None));
        }

        public void commandHelpExecuted(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // Opens the help page for this dialog. Owner is whatever the caller set before showing
            // the window, and it stays null if the caller set none.
            Help.ShowHelp(ref _appConfig, "Set The Color Of The Skin.htm", Owner);
        }


        public void commandHelpCanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            // Help is never disabled, whatever state the dialog is in.
            e.CanExecute = true;
        }

        void initialiseSkinFromDictionary()
        {

            myColorPickerComboBoxMainWindowBackgroundGradientStart.SelectedColor = (Color)_resources["MainWindowBackgroundGradientStartColor"];
            myColorPickerComboBoxMainWindowBackgroundGradientStop.SelectedColor = (Color)_resources["MainWindowBackgroundGradientStopColor"];
            myColorPickerComboBoxMainWindowTabBackgroundGradientStart.SelectedColor = (Color)_resources["MainWindowTabBackgroundGradientStartColor"];
            myColorPickerComboBoxMainWindowTabBackgroundGradientStop.SelectedColor = (Color)_resources["MainWindowTabBackgroundGradientStopColor"];
            myColorPickerComboBoxMainWindowTabBorder.SelectedColor = (Color)_resources["MainWindowTabBorderColor"];

            myColorPickerComboBoxMenuItemForeground.SelectedColor = (Color)_resources["MenuItemForegroundColor"];
            myColorPickerComboBoxMenuBackground.SelectedColor = (Color)_resources["MenuBackgroundColor"];
            myColorPickerComboBoxMenuBorder.SelectedColor = (Color)_resources["MenuBorderColor"];
            myColorPickerComboBoxHighlightedMenuItemBackground.SelectedColor = (Color)_resources["HighlightedMenuItemBackgroundColor"];
            myColorPickerComboBoxHighlightedMenuItemBorder.SelectedColor = (Color)_resources["HighlightedMenuItemBorderColor"];
            myColorPickerComboBoxDisabledForeground.SelectedColor = (Color)_resources["DisabledForegroundColor"];

            myColorPickerComboBoxLeftPanelButtonHighlihtedBackgroundGradientStart.SelectedColor = (Color)_resources["LeftPanelButtonHighlihtedBackgroundGradientStartColor"];
            myColorPickerComboBoxLeftPanelButtonHighlihtedBackgroundGradientStop.SelectedColor = (Color)_resources["LeftPanelButtonHighlihtedBackgroundGradientStopColor"];
            myColorPickerComboBoxLeftPanelButtonForeground.SelectedColor = (Color)_resources["LeftPanelButtonForegroundColor"];

            myColorPickerComboBoxCalibrationPupupButtonBackgroundGradientStart.SelectedColor = (Color)_resources["CalibrationPupupButtonBackgroundGradientStartColor"];
            myColorPickerComboBoxCalibrationPupupButtonBackgroundGradientStop.SelectedColor = (Color)_resources["CalibrationPupupButtonBackgroundGradientStopColor"];
            myColorPickerComboBoxCalibrationPupupButtonBorder.SelectedColor = (Color)_resources["CalibrationPupupButtonBorderColor"];
            myColorPickerComboBoxCalibrationPupupButtonForeground.SelectedColor = (Color)_resources["CalibrationPupupButtonForegrundColor"];

            myColorPickerComboBoxAdditionalButtonBackgroundGradientStart.SelectedColor = (Color)_resources["AdditionalButtonBackgroundGradientStartColor"];
            myColorPickerComboBoxAdditionalButtonBackgroundGradientStop.SelectedColor = (Color)_resources["AdditionalButtonBackgroundGradientStopColor"];
            myColorPickerComboBoxAdditionalButtonBorder.SelectedColor = (Color)_resources["AdditionalButtonBorderColor"];
            myColorPickerComboBoxAdditionalButtonForeground.SelectedColor = (Color)_resources["AdditionalButtonForegroundColor"];

            myColorPickerComboBoxFlowComputerTypeTitle.SelectedColor = (Color)_resources["FlowComputerTypeTitleColor"];
            myColorPickerComboBoxActiveTabTitle.SelectedColor = (Color)_resources["ActiveTabTitleColor"];


            myColorPickerComboBoxDialogWindowButtonBackgroundGradientStart.SelectedColor = (Color)_resources["DialogWindowButtonBackgroundGradientStartColor"];
            myColorPickerComboBoxDialogWindowButtonBackgroundGradientStop.SelectedColor = (Color)_resources["DialogWindowButtonBackgroundGradientStopColor"];
            myColorPickerComboBoxDialogWindowButtonBorder.SelectedColor = (Color)_resources["DialogWindowButtonBorderColor"];
            myColorPickerComboBoxDialogWindowButtonForeground.SelectedColor = (Color)_resources["DialogWindowButtonForegroundColor"];

            myColorPickerComboBoxDisabledDialogWindowButtonBackground.SelectedColor = (Color)_resources["DisabledDialogWindowButtonBackgroundColor"];
            myColorPickerComboBoxDisabledDialogWindowButtonBorder.SelectedColor = (Color)_resources["DisabledDialogWindowButtonBorderColor"];
            myColorPickerComboBoxDisabledDialogWindowButtonForeground.SelectedColor = (Color)_resources["DisabledDialogWindowButtonForegroundColor"];

            myColorPickerComboBoxDialogWindowSeparatorLine.SelectedColor = (Color)_resources["DialogWindowSeparatorLineColor"];

            myColorPickerComboBoxDialogWindowBackgroundBrushGradientStart.SelectedColor = (Color)_resources["DialogWindowBackgroundBrushGradientStartColor"];
            myColorPickerComboBoxDialogWindowBackgroundBrushGradientStop.SelectedColor = (Color)_resources["DialogWindowBackgroundBrushGradientStopColor"];

            myColorPickerComboBoxDialogWindowLabelForeground.SelectedColor = (Color)_resources["DialogWindowLabelForegroundColor"];
            myColorPickerComboBoxDialogWindowComponentBorder.SelectedColor = (Color)_resources["DialogWindowComponentBorderColor"];
            myColorPickerComboBoxDialogWindowGroupBorder.SelectedColor = (Color)_resources["DialogWindowGroupBorderColor"];
            myColorPickerComboBoxDialogWindowFrameBorder.SelectedColor = (Color)_resources["DialogWindowFrameBorderColor"];

            myColorPickerComboBoxWiringTitle.SelectedColor = (Color)_resources["WiringTitleColor"];
            myColorPickerComboBoxWiringLabel.SelectedColor = (Color)_resources["WiringLabelColor"];
            myColorPickerComboBoxWiring.SelectedColor = (Color)_resources["WiringColor"];
            myColorPickerComboBoxWiringShadow.SelectedColor = (Color)_resources["WiringShadowColor"];

        }

        /// <summary>
        /// Fills each picker from the skin file by key. These keys match the ones setCurrentSkin
        /// writes, key for key and in the same order. Adding a colour needs a picker in the XAML, a
        /// line here and a line there. With only one of the two lines, its colour is either shown
        /// but never saved, or saved but never shown.
        /// </summary>
        void initialiseSkinFromFile()
        {
            // Main window background and tab colours come first. The groups below follow the same
            // order as the write-back in setCurrentSkin, which makes mismatched keys easy to spot.
            myColorPickerComboBoxMainWindowBackgroundGradientStart.SelectedColor = _currentSkin.getColor("MainWindowBackgroundGradientStartColor");
            myColorPickerComboBoxMainWindowBackgroundGradientStop.SelectedColor = _currentSkin.getColor("MainWindowBackgroundGradientStopColor");
            myColorPickerComboBoxMainWindowTabBackgroundGradientStart.SelectedColor = _currentSkin.getColor("MainWindowTabBackgroundGradientStartColor");
            myColorPickerComboBoxMainWindowTabBackgroundGradientStop.SelectedColor = _currentSkin.getColor("MainWindowTabBackgroundGradientStopColor");
            myColorPickerComboBoxMainWindowTabBorder.SelectedColor = _currentSkin.getColor("MainWindowTabBorderColor");

            myColorPickerComboBoxMenuItemForeground.SelectedColor = _currentSkin.getColor("MenuItemForegroundColor");
            myColorPickerComboBoxMenuBackground.SelectedColor = _currentSkin.getColor("MenuBackgroundColor");
            myColorPickerComboBoxMenuBorder.SelectedColor = _currentSkin.getColor("MenuBorderColor");
            myColorPickerComboBoxHighlightedMenuItemBackground.SelectedColor = _currentSkin.getColor("HighlightedMenuItemBackgroundColor");
            myColorPickerComboBoxHighlightedMenuItemBorder.SelectedColor = _currentSkin.getColor("HighlightedMenuItemBorderColor");
            myColorPickerComboBoxDisabledForeground.SelectedColor = _currentSkin.getColor("DisabledForegroundColor");

            myColorPickerComboBoxLeftPanelButtonHighlihtedBackgroundGradientStart.SelectedColor = _currentSkin.getColor("LeftPanelButtonHighlihtedBackgroundGradientStartColor");
            myColorPickerComboBoxLeftPanelButtonHighlihtedBackgroundGradientStop.SelectedColor = _currentSkin.getColor("LeftPanelButtonHighlihtedBackgroundGradientStopColor");
            myColorPickerComboBoxLeftPanelButtonForeground.SelectedColor = _currentSkin.getColor("LeftPanelButtonForegroundColor");

            myColorPickerComboBoxCalibrationPupupButtonBackgroundGradientStart.SelectedColor = _currentSkin.getColor("CalibrationPupupButtonBackgroundGradientStartColor");
            myColorPickerComboBoxCalibrationPupupButtonBackgroundGradientStop.SelectedColor = _currentSkin.getColor("CalibrationPupupButtonBackgroundGradientStopColor");
            myColorPickerComboBoxCalibrationPupupButtonBorder.SelectedColor = _currentSkin.getColor("CalibrationPupupButtonBorderColor");
            myColorPickerComboBoxCalibrationPupupButtonForeground.SelectedColor = _currentSkin.getColor("CalibrationPupupButtonForegroundColor");


            myColorPickerComboBoxAdditionalButtonBackgroundGradientStart.SelectedColor = _currentSkin.getColor("AdditionalButtonBackgroundGradientStartColor");
            myColorPickerComboBoxAdditionalButtonBackgroundGradientStop.SelectedColor = _currentSkin.getColor("AdditionalButtonBackgroundGradientStopColor");
            myColorPickerComboBoxAdditionalButtonBorder.SelectedColor = _currentSkin.getColor("AdditionalButtonBorderColor");
            myColorPickerComboBoxAdditionalButtonForeground.SelectedColor = _currentSkin.getColor("AdditionalButtonForegroundColor");

            myColorPickerComboBoxFlowComputerTypeTitle.SelectedColor = _currentSkin.getColor("FlowComputerTypeTitleColor");
            myColorPickerComboBoxActiveTabTitle.SelectedColor = _currentSkin.getColor("ActiveTabTitleColor");


            myColorPickerComboBoxDialogWindowButtonBackgroundGradientStart.SelectedColor = _currentSkin.getColor("DialogWindowButtonBackgroundGradientStartColor");
            myColorPickerComboBoxDialogWindowButtonBackgroundGradientStop.SelectedColor = _currentSkin.getColor("DialogWindowButtonBackgroundGradientStopColor");
            myColorPickerComboBoxDialogWindowButtonBorder.SelectedColor = _currentSkin.getColor("DialogWindowButtonBorderColor");
            myColorPickerComboBoxDialogWindowButtonForeground.SelectedColor = _currentSkin.getColor("DialogWindowButtonForegroundColor");

            myColorPickerComboBoxDisabledDialogWindowButtonBackground.SelectedColor = _currentSkin.getColor("DisabledDialogWindowButtonBackgroundColor");
            myColorPickerComboBoxDisabledDialogWindowButtonBorder.SelectedColor = _currentSkin.getColor("DisabledDialogWindowButtonBorderColor");
            myColorPickerComboBoxDisabledDialogWindowButtonForeground.SelectedColor = _currentSkin.getColor("DisabledDialogWindowButtonForegroundColor");

            myColorPickerComboBoxDialogWindowSeparatorLine.SelectedColor = _currentSkin.getColor("DialogWindowSeparatorLineColor");

            myColorPickerComboBoxDialogWindowBackgroundBrushGradientStart.SelectedColor = _currentSkin.getColor("DialogWindowBackgroundBrushGradientStartColor");
            myColorPickerComboBoxDialogWindowBackgroundBrushGradientStop.SelectedColor = _currentSkin.getColor("DialogWindowBackgroundBrushGradientStopColor");

            myColorPickerComboBoxDialogWindowLabelForeground.SelectedColor = _currentSkin.getColor("DialogWindowLabelForegroundColor");
            myColorPickerComboBoxDialogWindowComponentBorder.SelectedColor = _currentSkin.getColor("DialogWindowComponentBorderColor");
            myColorPickerComboBoxDialogWindowGroupBorder.SelectedColor = _currentSkin.getColor("DialogWindowGroupBorderColor");
            myColorPickerComboBoxDialogWindowFrameBorder.SelectedColor = _currentSkin.getColor("DialogWindowFrameBorderColor");

            myColorPickerComboBoxWiringTitle.SelectedColor = _currentSkin.getColor("WiringTitleColor");
            myColorPickerComboBoxWiringLabel.SelectedColor = _currentSkin.getColor("WiringLabelColor");
            myColorPickerComboBoxWiring.SelectedColor = _currentSkin.getColor("WiringColor");
            myColorPickerComboBoxWiringShadow.SelectedColor = _currentSkin.getColor("WiringShadowColor");

            // Disabled last. If the assignments above raise the pickers' SelectedColorChanged,
            // that handler has just enabled Apply; this undoes it so Apply lights only for changes
            // the user makes.
            myButtonApply.IsEnabled = false;
        }


        /// <summary>
        /// Copies every picker into _currentSkin as text. Color.ToString gives the #AARRGGBB form,
        /// for example opaque red becomes "#FFFF0000", so alpha is stored as well.
        /// </summary>
        void setCurrentSkin()
        {

            // Each key here is the same string initialiseSkinFromFile reads, so a file saved by
            // this method loads back into the same pickers.
            _currentSkin.setColor("MainWindowBackgroundGradientStartColor", myColorPickerComboBoxMainWindowBackgroundGradientStart.SelectedColor.ToString());
            _currentSkin.setColor("MainWindowBackgroundGradientStopColor", myColorPickerComboBoxMainWindowBackgroundGradientStop.SelectedColor.ToString());
            _currentSkin.setColor("MainWindowTabBackgroundGradientStartColor", myColorPickerComboBoxMainWindowTabBackgroundGradientStart.SelectedColor.ToString());
            _currentSkin.setColor("MainWindowTabBackgroundGradientStopColor", myColorPickerComboBoxMainWindowTabBackgroundGradientStop.SelectedColor.ToString());
            _currentSkin.setColor("MainWindowTabBorderColor", myColorPickerComboBoxMainWindowTabBorder.SelectedColor.ToString());

            _currentSkin.setColor("MenuItemForegroundColor", myColorPickerComboBoxMenuItemForeground.SelectedColor.ToString());
            _currentSkin.setColor("MenuBackgroundColor", myColorPickerComboBoxMenuBackground.SelectedColor.ToString());
            _currentSkin.setColor("MenuBorderColor", myColorPickerComboBoxMenuBorder.SelectedColor.ToString());
            _currentSkin.setColor("HighlightedMenuItemBackgroundColor", myColorPickerComboBoxHighlightedMenuItemBackground.SelectedColor.ToString());
            _currentSkin.setColor("HighlightedMenuItemBorderColor", myColorPickerComboBoxHighlightedMenuItemBorder.SelectedColor.ToString());
            _currentSkin.setColor("DisabledForegroundColor", myColorPickerComboBoxDisabledForeground.SelectedColor.ToString());

            _currentSkin.setColor("LeftPanelButtonHighlihtedBackgroundGradientStartColor", myColorPickerComboBoxLeftPanelButtonHighlihtedBackgroundGradientStart.SelectedColor.ToString());
            _currentSkin.setColor("LeftPanelButtonHighlihtedBackgroundGradientStopColor", myColorPickerComboBoxLeftPanelButtonHighlihtedBackgroundGradientStop.SelectedColor.ToString());
            _currentSkin.setColor("LeftPanelButtonForegroundColor", myColorPickerComboBoxLeftPanelButtonForeground.SelectedColor.ToString());

            _currentSkin.setColor("CalibrationPupupButtonBackgroundGradientStartColor", myColorPickerComboBoxCalibrationPupupButtonBackgroundGradientStart.SelectedColor.ToString());
            _currentSkin.setColor("CalibrationPupupButtonBackgroundGradientStopColor", myColorPickerComboBoxCalibrationPupupButtonBackgroundGradientStop.SelectedColor.ToString());
            _currentSkin.setColor("CalibrationPupupButtonBorderColor", myColorPickerComboBoxCalibrationPupupButtonBorder.SelectedColor.ToString());
            _currentSkin.setColor("CalibrationPupupButtonForegroundColor", myColorPickerComboBoxCalibrationPupupButtonForeground.SelectedColor.ToString());

            _currentSkin.setColor("AdditionalButtonBackgroundGradientStartColor", myColorPickerComboBoxAdditionalButtonBackgroundGradientStart.SelectedColor.ToString());
            _currentSkin.setColor("AdditionalButtonBackgroundGradientStopColor", myColorPickerComboBoxAdditionalButtonBackgroundGradientStop.SelectedColor.ToString());
            _currentSkin.setColor("AdditionalButtonBorderColor", myColorPickerComboBoxAdditionalButtonBorder.SelectedColor.ToString());
            _currentSkin.setColor("AdditionalButtonForegroundColor", myColorPickerComboBoxAdditionalButtonForeground.SelectedColor.ToString());

            _currentSkin.setColor("FlowComputerTypeTitleColor", myColorPickerComboBoxFlowComputerTypeTitle.SelectedColor.ToString());
            _currentSkin.setColor("ActiveTabTitleColor", myColorPickerComboBoxActiveTabTitle.SelectedColor.ToString());



            _currentSkin.setColor("DialogWindowButtonBackgroundGradientStartColor", myColorPickerComboBoxDialogWindowButtonBackgroundGradientStart.SelectedColor.ToString());
            _currentSkin.setColor("DialogWindowButtonBackgroundGradientStopColor", myColorPickerComboBoxDialogWindowButtonBackgroundGradientStop.SelectedColor.ToString());
            _currentSkin.setColor("DialogWindowButtonBorderColor", myColorPickerComboBoxDialogWindowButtonBorder.SelectedColor.ToString());
            _currentSkin.setColor("DialogWindowButtonForegroundColor", myColorPickerComboBoxDialogWindowButtonForeground.SelectedColor.ToString());

            _currentSkin.setColor("DisabledDialogWindowButtonBackgroundColor", myColorPickerComboBoxDisabledDialogWindowButtonBackground.SelectedColor.ToString());
            _currentSkin.setColor("DisabledDialogWindowButtonBorderColor", myColorPickerComboBoxDisabledDialogWindowButtonBorder.SelectedColor.ToString());
            _currentSkin.setColor("DisabledDialogWindowButtonForegroundColor", myColorPickerComboBoxDisabledDialogWindowButtonForeground.SelectedColor.ToString());

            _currentSkin.setColor("DialogWindowSeparatorLineColor", myColorPickerComboBoxDialogWindowSeparatorLine.SelectedColor.ToString());

            _currentSkin.setColor("DialogWindowBackgroundBrushGradientStartColor", myColorPickerComboBoxDialogWindowBackgroundBrushGradientStart.SelectedColor.ToString());
            _currentSkin.setColor("DialogWindowBackgroundBrushGradientStopColor", myColorPickerComboBoxDialogWindowBackgroundBrushGradientStop.SelectedColor.ToString());

            _currentSkin.setColor("DialogWindowLabelForegroundColor", myColorPickerComboBoxDialogWindowLabelForeground.SelectedColor.ToString());
            _currentSkin.setColor("DialogWindowComponentBorderColor", myColorPickerComboBoxDialogWindowComponentBorder.SelectedColor.ToString());
            _currentSkin.setColor("DialogWindowGroupBorderColor", myColorPickerComboBoxDialogWindowGroupBorder.SelectedColor.ToString());
            _currentSkin.setColor("DialogWindowFrameBorderColor", myColorPickerComboBoxDialogWindowFrameBorder.SelectedColor.ToString());

            _currentSkin.setColor("WiringTitleColor", myColorPickerComboBoxWiringTitle.SelectedColor.ToString());
            _currentSkin.setColor("WiringLabelColor", myColorPickerComboBoxWiringLabel.SelectedColor.ToString());
            _currentSkin.setColor("WiringColor", myColorPickerComboBoxWiring.SelectedColor.ToString());
            _currentSkin.setColor("WiringShadowColor", myColorPickerComboBoxWiringShadow.SelectedColor.ToString());

        }

        /// <summary>
        /// Closes without copying the pickers into the skin, so changes not yet applied are
        /// dropped. Anything an earlier Apply saved stays on disk, and isOK stays false.
        /// </summary>
        private void myButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Saves without closing the window. For an unnamed skin, the first press only collects a
        /// name. The colours are written by a later Apply or OK, which then take the else branch.
        /// </summary>
        void myButtonApply_Click(object sender, RoutedEventArgs e)
        {

            // An exact, case-sensitive string compare: only the text "untiled" counts as unnamed.
            if (_skinFileName == "untiled")
            {
                SkinNameEditor s = new SkinNameEditor(_skinFileName);

                // ShowDialog blocks here until the name editor closes, so skinname is read after
                // the user has finished with it.
                s.ShowDialog();

                // Read without checking the ShowDialog result, so the name editor alone decides
                // what the skin is now called. The static field changes at once, so skinName also
                // reports the new name.
                _skinFileName = s.skinname;

            }
            else
            {
                // The pickers are written into the skin before saving, because saveSkinToFile
                // saves what _currentSkin holds, not the pickers.
                setCurrentSkin();
                // Writes to the current name. After an earlier rename, this is the new name, not
                // the file the skin was loaded from.
                _currentSkin.saveSkinToFile(_skinFileName);
            }

            // Turned off in both branches. The picker change handler is what turns it back on.
            myButtonApply.IsEnabled = false;
        }

        private void myButtonOK_Click(object sender, RoutedEventArgs e)
        {
            OK_Button_Clicked();
        }

        /// <summary>
        /// Shared by the OK button and the Enter key, so both behave the same.
        /// </summary>
        void OK_Button_Clicked()
        {

            // For an unnamed skin, OK only collects a name and returns. Nothing is saved, isOK
            // stays false and the window stays open. A second OK, now with the new name, saves and
            // closes.
            if (_skinFileName == "untiled")
            {
                SkinNameEditor s = new SkinNameEditor(_skinFileName);

                s.ShowDialog();

                _skinFileName = s.skinname;
                return;
            }

            // If saveSkinToFile throws, the exception leaves here before isOK is set and before
            // Close runs. The window then stays open with isOK still false.
            setCurrentSkin();
            _currentSkin.saveSkinToFile(_skinFileName);

            // Set before Close, so a caller reading isOK right after ShowDialog returns sees true.
            _isOK = true;
            Close();
        }
 
        //ColorPicker sender
        void myColorPickerComboBox_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<Color> e)
        {
            // The null check covers calls that arrive before InitializeComponent has assigned
            // myButtonApply, as can happen if a picker raises this event while the XAML is still
            // being loaded.
            if(myButtonApply != null)
                myButtonApply.IsEnabled = true;
        }

    }
}
