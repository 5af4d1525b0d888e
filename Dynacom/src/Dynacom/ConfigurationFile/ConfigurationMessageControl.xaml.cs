/*
 * Message panel that shows a text about configuration problems and, when its button is clicked,
 * opens the modal configuration window chosen by a ConfigurationWindow value. The constructor
 * stores the AppConfig, the owner window, the window kind and the list of invalid register names.
 * openWindow passes that list to the new window's CheckInvalidRegisters before calling ShowDialog.
 * Because ShowDialog blocks, configurationMessageWindowConfigured is raised only after that window
 * has closed. Nothing opens and no event is raised when no AppConfig was given.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Dynacom.ConfigurationFile;
using Dynacom.MyControls;
using Dynacom.Configure_Device.Meter_Configuration;

namespace Dynacom.ConfigurationFile
{
    /// <summary>
    /// Interaction logic for ConfigurationMessageControl.xaml
    /// </summary>
    public partial class ConfigurationMessageControl : UserControl
    {
        public delegate void ConfigurationMessageControlEvent(object sender, EventArgs e);

        /// <summary>
        /// Raised after a window opened from this panel has been closed; the sender and arguments
        /// are those received by Button_Click.
        /// </summary>
        public event ConfigurationMessageControlEvent configurationMessageWindowConfigured;

        private ConfigurationWindow _windowtype;
        private AppConfig _appconfig;
        private Window _owner;

        /// <summary>
        /// Register names flagged as invalid. After the full constructor this is the caller's own
        /// list object, not a copy, so changes made on either side are seen by both.
        /// </summary>
        private List<string> _invalidRegisterList = new List<string>();

        private string _message = string.Empty;

        /// <summary>
        /// Leaves the AppConfig, owner and window kind unset; with _appconfig null, a click opens
        /// no window and raises no event.
        /// </summary>
        public ConfigurationMessageControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The ref modifiers only matter during this call: the fields keep the object references
        /// passed in, so a later reassignment of the caller's variables is not seen here.
        /// </summary>
        public ConfigurationMessageControl(ref AppConfig appConfig, Window owner,
            string message, ConfigurationWindow windowtype, ref List<string> invalidRegisterList)
        {
            InitializeComponent();

            _invalidRegisterList = invalidRegisterList;

            textBoxMessage.Text = message;
            _windowtype = windowtype;
            _appconfig = appConfig;
            _owner = owner;
        }


        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The && short-circuits, so the null test on the event runs only when openWindow
            // returned true, and handlers fire after the dialog has closed.
            if (openWindow() && configurationMessageWindowConfigured != null)
                configurationMessageWindowConfigured(sender, e);
        }

        /// <summary>
        /// Returns true whenever _appconfig is set, even if _windowtype matches no case below and
        /// no window opens; returns false only for a null AppConfig.
        /// </summary>
        private bool openWindow()
        {
            bool toReturn = false;

            if (_appconfig != null)
            {
                toReturn = true;

                // Each case builds its window with a reference to the _appconfig field and the
                // stored owner, marks the invalid registers, then blocks in ShowDialog until the
                // user closes it.
                switch (_windowtype)
                {
                    case ConfigurationWindow.PRODUCTS:
                        Dynacom.Configure_Device.Meter_Configuration.Products productsWindow = new Dynacom.Configure_Device.Meter_Configuration.Products(ref _appconfig, _owner);
                        productsWindow.CheckInvalidRegisters(_invalidRegisterList);
                        productsWindow.ShowDialog();
                        break;

                    case ConfigurationWindow.METER_SETUP:
                        Dynacom.Configure_Device.Meter_Configuration.MainMeterSettingsWindow meterSetupWindow = new Dynacom.Configure_Device.Meter_Configuration.MainMeterSettingsWindow(ref _appconfig, _owner);
                        meterSetupWindow.CheckInvalidRegisters(_invalidRegisterList);
                        meterSetupWindow.ShowDialog();
                        break;

                    case ConfigurationWindow.PRESSURE_ASSIGNMENT:
                        // The pressure, DP, temperature, BSW and four spare cases all use
                        // AssignmentsWindow and differ only in the MeterTypeForAssignment value
                        // passed in.
                        Dynacom.Configure_Device.Meter_Configuration.AssignmentsWindow pressureAssignmentWindow = new AssignmentsWindow(ref _appconfig, MeterTypeForAssignment.PRESSURE, _owner);
                        pressureAssignmentWindow.CheckInvalidRegisters(_invalidRegisterList);
                        pressureAssignmentWindow.ShowDialog();
                        break;
                    case ConfigurationWindow.DP_ASSIGNMENT:
                        Dynacom.Configure_Device.Meter_Configuration.AssignmentsWindow dpAssignmentWindow = new AssignmentsWindow(ref _appconfig, MeterTypeForAssignment.MAIN_METER_DP, _owner);
                        dpAssignmentWindow.CheckInvalidRegisters(_invalidRegisterList);
                        dpAssignmentWindow.ShowDialog();
                        break;
                    case ConfigurationWindow.TEMPERATURE_ASSIGNMENT:
                        Dynacom.Configure_Device.Meter_Configuration.AssignmentsWindow temperatureAssignmentWindow = new AssignmentsWindow(ref _appconfig, MeterTypeForAssignment.TEMPERATURE, _owner);
                        temperatureAssignmentWindow.CheckInvalidRegisters(_invalidRegisterList);
                        temperatureAssignmentWindow.ShowDialog();
                        break;
                    case ConfigurationWindow.BSW:
                        Dynacom.Configure_Device.Meter_Configuration.AssignmentsWindow bswAssignmentWindow = new AssignmentsWindow(ref _appconfig, MeterTypeForAssignment.BSW, _owner);
                        bswAssignmentWindow.CheckInvalidRegisters(_invalidRegisterList);
                        bswAssignmentWindow.ShowDialog();
                        break;
                    case ConfigurationWindow.SPARE_1:
                        Dynacom.Configure_Device.Meter_Configuration.AssignmentsWindow spare1AssignmentWindow = new AssignmentsWindow(ref _appconfig, MeterTypeForAssignment.SPARE1, _owner);
                        spare1AssignmentWindow.CheckInvalidRegisters(_invalidRegisterList);
                        spare1AssignmentWindow.ShowDialog();
                        break;
                    case ConfigurationWindow.SPARE_2:
                        Dynacom.Configure_Device.Meter_Configuration.AssignmentsWindow spare2AssignmentWindow = new AssignmentsWindow(ref _appconfig, MeterTypeForAssignment.SPARE2, _owner);
                        spare2AssignmentWindow.CheckInvalidRegisters(_invalidRegisterList);
                        spare2AssignmentWindow.ShowDialog();
                        break;
                    case ConfigurationWindow.SPARE_3:
                        Dynacom.Configure_Device.Meter_Configuration.AssignmentsWindow spare3AssignmentWindow = new AssignmentsWindow(ref _appconfig, MeterTypeForAssignment.SPARE3, _owner);
                        spare3AssignmentWindow.CheckInvalidRegisters(_invalidRegisterList);
                        spare3AssignmentWindow.ShowDialog();
                        break;
                    case ConfigurationWindow.SPARE_4:
                        Dynacom.Configure_Device.Meter_Configuration.AssignmentsWindow spare4AssignmentWindow = new AssignmentsWindow(ref _appconfig, MeterTypeForAssignment.SPARE4, _owner);
                        spare4AssignmentWindow.CheckInvalidRegisters(_invalidRegisterList);
                        spare4AssignmentWindow.ShowDialog();
                        break;
                }
            }
            return toReturn;
        }
    }
}
