/*
 * Applies and validates the user-defined input settings of the assignment dialog against the flow
 * computer model in _appConfig. When one of the myCheckBoxAss2–4 boxes is checked, the handler
 * looks for conflicting RTD, analog or auxiliary-frequency assignments. It asks the user whether
 * to clear them and unchecks the box if they decline. On save, setUserDefinedValues writes mode
 * and override registers for the current _meterType, records each touched register through
 * addAdditionalRegister or addRegisterForSetElements, and then runs moveAdditionalRegisters, the
 * defaults and the base save in that order. Combo-box changes are gated by checkAssigns and pick
 * the tab page to show, with _rememberIndex holding the last accepted index.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Dynacom.MyControls;
using Dynacom.BasicClasses;
using Dynacom.BasicComponents;
namespace Dynacom.Configure_Device.Meter_Configuration
{
  public partial class AssignmentsWindow : WindowBase
  {
    /// <summary>
    /// Turns the status checkboxes into analog-input mode registers. On ECHART_PLUS, boxes 2–4
    /// drive ANALOG_IN1–3_MODE; on ELITE_EXP, boxes 2 and 3 drive ANALOG_IN5 and ANALOG_IN6. A
    /// checked box sets mode 2. An unchecked box resets the mode to 0 only if it is currently 2, so
    /// other modes survive: if an2Mode is 1 and box 3 is unchecked, nothing is written.
    /// </summary>
    private void setUserDefinedValuesStatus()
    {
      if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS)
      {

        addFlagRegisterForSetElements(RegisterNamesFC.AUX1_FREQ_IO);
        addFlagRegisterForSetElements(RegisterNamesFC.AUX2_FREQ_IO);

        // All three modes are read before any write, so each test below sees the stored
        // configuration value, not one changed earlier in this method. A non-numeric
        // valueStringCFG makes Convert.ToUInt16 throw.
        ushort an1Mode = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.ANALOG_IN1_MODE.ToString()).valueStringCFG);
        ushort an2Mode = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.ANALOG_IN2_MODE.ToString()).valueStringCFG);
        ushort an3Mode = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.ANALOG_IN3_MODE.ToString()).valueStringCFG);
        // IsChecked is a nullable bool, so an indeterminate (null) box is handled the same as an
        // unchecked one.
        if (myCheckBoxAss2.IsChecked == true)
        {
          addAdditionalRegister(RegisterNamesFC.ANALOG_IN1_MODE.ToString());
          _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_IN1_MODE.ToString(), 2);
        }
        else
          if (an1Mode == 2)
          {
            addAdditionalRegister(RegisterNamesFC.ANALOG_IN1_MODE.ToString());
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_IN1_MODE.ToString(), 0);
          }
        if (myCheckBoxAss3.IsChecked == true)
        {
          addAdditionalRegister(RegisterNamesFC.ANALOG_IN2_MODE.ToString());
          _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_IN2_MODE.ToString(), 2);
        }
        else
          if (an2Mode == 2)
          {
            addAdditionalRegister(RegisterNamesFC.ANALOG_IN2_MODE.ToString());
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_IN2_MODE.ToString(), 0);
          }
        if (myCheckBoxAss4.IsChecked == true)
        {
          addAdditionalRegister(RegisterNamesFC.ANALOG_IN3_MODE.ToString());
          _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_IN3_MODE.ToString(), 2);
        }
        else
          if (an3Mode == 2)
          {
            addAdditionalRegister(RegisterNamesFC.ANALOG_IN3_MODE.ToString());
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_IN3_MODE.ToString(), 0);
          }

      }
      // This is a separate if rather than an else, but flowComputerID can match only one of the
      // two models, so at most one block runs.
      if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
      {

        ushort an5Mode = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.ANALOG_IN5_MODE.ToString()).valueStringCFG);
        ushort an6Mode = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.ANALOG_IN6_MODE.ToString()).valueStringCFG);
        if (myCheckBoxAss2.IsChecked == true)
        {
          _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_IN5_MODE.ToString(), 2);
          addAdditionalRegister(RegisterNamesFC.ANALOG_IN5_MODE.ToString());
        }
        else
          if (an5Mode == 2)
          {
            addAdditionalRegister(RegisterNamesFC.ANALOG_IN5_MODE.ToString());
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_IN5_MODE.ToString(), 0);
          }
        if (myCheckBoxAss3.IsChecked == true)
        {
          addAdditionalRegister(RegisterNamesFC.ANALOG_IN6_MODE.ToString());
          _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_IN6_MODE.ToString(), 2);
          return;
        }
        else
          if (an6Mode == 2)
          {
            addAdditionalRegister(RegisterNamesFC.ANALOG_IN6_MODE.ToString());
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_IN6_MODE.ToString(), 0);
          }

      }

    }
    /// <summary>
    /// On ECHART_PLUS, this runs two checks in turn: RTD conflicts from checkRTD with argument 4,
    /// then anything already assigned to analog input 1. Each check shows a Yes/No/Cancel prompt.
    /// Yes zeroes and records every conflicting register; No or Cancel unchecks the box. The
    /// ELITE_EXP frequency check then runs for every model, but it returns true for any model other
    /// than ELITE_EXP.
    /// </summary>
    private void myCheckBoxAss2_Checked(object sender, RoutedEventArgs e)
    {
      if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS)
      {
        string str = string.Empty;
        List<string> listSettedAssignment = checkRTD(ref str, 4);
        if (listSettedAssignment.Count > 0)
        {
          // The second sentence of the message drops the last five characters of str, so str must
          // hold at least five characters whenever the list is non-empty. Otherwise Remove throws
          // ArgumentOutOfRangeException.
          MessageBoxResult result = MessageBox.Show(str + "assigned as RTD input!" + "\r\n" + "If you continue, " + str.Remove(str.Length - 5, 5) + " will be assigned to \"None\"." + "\r\n" + "Do you want to continue?", "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);
          if (result == MessageBoxResult.Yes)
          {

            foreach (string registerName in listSettedAssignment)
            {
              _appConfig.modbusTableFunctions.setElementValue(registerName, 0);
              addAdditionalRegister(registerName);
            }
            // Accepting the RTD prompt also resets RTD_OR_ANALOG_IN to 0, in addition to the
            // listed registers.
            addAdditionalRegister(RegisterNamesFC.RTD_OR_ANALOG_IN.ToString());
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.RTD_OR_ANALOG_IN.ToString(), 0);
          }
          else
          {
            // There is no return here, so the analog-input-1 check below still runs and can show a
            // second prompt after this decline.
            myCheckBoxAss2.IsChecked = false;
          }
        }

        str = string.Empty;
        listSettedAssignment = AssignmentsWindowCheckings.checkAnalogs(_appConfig, ref str, 1);
        if (listSettedAssignment.Count > 0)
        {
          MessageBoxResult result = MessageBox.Show(str + "assigned to analog input 1!" + "\r\n" + "If you continue, " + str.Remove(str.Length - 5, 5) + " will be assigned to \"None\"." + "\r\n" + "Do you want to continue?", "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);
          if (result == MessageBoxResult.Yes)
          {

            foreach (string registerName in listSettedAssignment)
            {
              _appConfig.modbusTableFunctions.setElementValue(registerName, 0);
              addAdditionalRegister(registerName);
            }

          }
          else
          {
            myCheckBoxAss2.IsChecked = false;
          }
        }
      }
      // Analog 5 is the ELITE_EXP input tied to box 2. A false result means the user declined or
      // the main meter blocks the change.
      if (!checkFrequensyAnalogsEliteEXP(5))
      {
        myCheckBoxAss2.IsChecked = false;
      }
    }
    /// <summary>
    /// Checks whether ELITE_EXP input 5 or 6 can be used and returns false if it cannot. Input 5
    /// maps to ANALOG_IN5_MODE with frequency code 1; input 6 maps to ANALOG_IN6_MODE with code 2;
    /// any other number falls back to the input 5 pair. For models other than ELITE_EXP, nothing is
    /// checked and the result is true.
    /// </summary>
    private bool checkFrequensyAnalogsEliteEXP(int analog)
    {
      bool output = true;
      RegisterNamesFC analogAssign = RegisterNamesFC.ANALOG_IN5_MODE;
      int valuefreq = 1;
      if (analog == 6)
      {
        analogAssign = RegisterNamesFC.ANALOG_IN6_MODE;
        valuefreq = 2;
      }
      if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
      {
        string str = string.Empty;
        // The conflict list is gathered here but only used after the main-meter test, which may
        // return first.
        List<string> listSettedAssignment = AssignmentsWindowCheckings.checkAnalogs(_appConfig, ref str, analog);

        // The main meter blocks the change when FLOW_EQ_TYPE is 2, AGA7_FREQ_IO equals valuefreq
        // minus 1, and the analog mode is 1. For input 6 that means AGA7_FREQ_IO is 1 and
        // ANALOG_IN6_MODE is 1. The method then returns false without showing the conflict prompt.
        if (_appConfig.getUInt16(RegisterNamesFC.FLOW_EQ_TYPE) == 2 && _appConfig.getInt16(RegisterNamesFC.AGA7_FREQ_IO) == valuefreq - 1 && _appConfig.getInt16(analogAssign) == 1)
        {
          MessageBox.Show("Your Main Meter is assigned as Frequency Input." + "\r\n" + "You cannot set Status Input." + "\r\n" + "If you want to set Status Input, you need to change Main Meter!", "WARNING", MessageBoxButton.OK, MessageBoxImage.Exclamation);
          return false;
        }

        if (listSettedAssignment.Count > 0)
        {
          // The same prompt pattern as the checkbox handlers: Yes zeroes and records every
          // conflicting register, and the five-character trim at the end of str applies here too.
          MessageBoxResult result = MessageBox.Show(str + "assigned to analog input " + analog + "!" + "\r\n" + "If you continue, " + str.Remove(str.Length - 5, 5) + " will be assigned to \"None\"." + "\r\n" + "Do you want to continue?", "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);
          if (result == MessageBoxResult.Yes)
          {

            foreach (string registerName in listSettedAssignment)
            {
              _appConfig.modbusTableFunctions.setElementValue(registerName, 0);
              addAdditionalRegister(registerName);
            }

          }
          else
          {
            // A decline only marks the result as false. The frequency check below still runs and
            // may prompt again.
            output = false;
          }
        }


        // This applies only while the analog mode is 1. If either auxiliary frequency register
        // holds this input's code, the user is asked to clear it. Yes zeroes whichever register
        // matches, or both: for input 5 with AUX2_FREQ_IO equal to 1, only AUX2_FREQ_IO becomes 0.
        if (_appConfig.getInt16(analogAssign) == 1)
        {
          if (_appConfig.getInt16(RegisterNamesFC.AUX1_FREQ_IO) == valuefreq || _appConfig.getInt16(RegisterNamesFC.AUX2_FREQ_IO) == valuefreq)
          {
            MessageBoxResult result = MessageBox.Show("Frequency is assigned to analog input " + analog + "!" + "\r\n" + "If you continue Frequensy will be assigned to \"None\"." + "\r\n" + "Do you want to continue?", "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);
            if (result == MessageBoxResult.Yes)
            {
              if (_appConfig.getInt16(RegisterNamesFC.AUX1_FREQ_IO) == valuefreq)
              {
                addAdditionalRegister(RegisterNamesFC.AUX1_FREQ_IO.ToString());
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.AUX1_FREQ_IO.ToString(), 0);
              }
              if (_appConfig.getInt16(RegisterNamesFC.AUX2_FREQ_IO) == valuefreq)
              {
                addAdditionalRegister(RegisterNamesFC.AUX2_FREQ_IO.ToString());
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.AUX2_FREQ_IO.ToString(), 0);
              }
            }
            else
            {
              output = false;
            }
          }
        }
      }
      return output;
    }
    /// <summary>
    /// Mirrors myCheckBoxAss2_Checked for the third box: analog input 2 on ECHART_PLUS (after the
    /// same RTD check), and ELITE_EXP input 6 through checkFrequensyAnalogsEliteEXP(6).
    /// </summary>
    private void myCheckBoxAss3_Checked(object sender, RoutedEventArgs e)
    {
      if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS)
      {
        string str = string.Empty;
        List<string> listSettedAssignment = checkRTD(ref str, 4);
        if (listSettedAssignment.Count > 0)
        {
          MessageBoxResult result = MessageBox.Show(str + "assigned as RTD input!" + "\r\n" + "If you continue, " + str.Remove(str.Length - 5, 5) + " will be assigned to \"None\"." + "\r\n" + "Do you want to continue?", "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);
          if (result == MessageBoxResult.Yes)
          {

            foreach (string registerName in listSettedAssignment)
            {
              addAdditionalRegister(registerName);
              _appConfig.modbusTableFunctions.setElementValue(registerName, 0);
            }
            addAdditionalRegister(RegisterNamesFC.RTD_OR_ANALOG_IN.ToString());
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.RTD_OR_ANALOG_IN.ToString(), 0);
          }
          else
          {
            myCheckBoxAss3.IsChecked = false;
          }
        }

        str = string.Empty;
        listSettedAssignment = AssignmentsWindowCheckings.checkAnalogs(_appConfig, ref str, 2);
        if (listSettedAssignment.Count > 0)
        {
          MessageBoxResult result = MessageBox.Show(str + "assigned to analog input 2!" + "\r\n" + "If you continue, " + str.Remove(str.Length - 5, 5) + " will be assigned to \"None\"." + "\r\n" + "Do you want to continue?", "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);
          if (result == MessageBoxResult.Yes)
          {

            foreach (string registerName in listSettedAssignment)
            {
              addAdditionalRegister(registerName);
              _appConfig.modbusTableFunctions.setElementValue(registerName, 0);
            }

          }
          else
          {
            myCheckBoxAss3.IsChecked = false;
          }
        }
      }
      if (!checkFrequensyAnalogsEliteEXP(6))
      {
        myCheckBoxAss3.IsChecked = false;
      }
    }
    /// <summary>
    /// The fourth box acts only on ECHART_PLUS and only checks analog input 3. There is no RTD
    /// check and no ELITE_EXP step, so on other models checking it never triggers a prompt.
    /// </summary>
    private void myCheckBoxAss4_Checked(object sender, RoutedEventArgs e)
    {
      if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS)
      {
        string str = string.Empty;
        List<string> listSettedAssignment = AssignmentsWindowCheckings.checkAnalogs(_appConfig, ref str, 3);
        if (listSettedAssignment.Count > 0)
        {
          MessageBoxResult result = MessageBox.Show(str + "assigned to analog input 3!" + "\r\n" + "If you continue, " + str.Remove(str.Length - 5, 5) + " will be assigned to \"None\"." + "\r\n" + "Do you want to continue?", "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);
          if (result == MessageBoxResult.Yes)
          {

            foreach (string registerName in listSettedAssignment)
            {
              addAdditionalRegister(registerName);
              _appConfig.modbusTableFunctions.setElementValue(registerName, 0);
            }

          }
          else
          {
            myCheckBoxAss4.IsChecked = false;
          }
        }
      }
    }
    /// <summary>
    /// Loads drawing 7 for ECHART, ECHART_PLUS and FLOW_PRO, and drawing 8 for ELITE_EXP; other
    /// models load no drawing here. Then binds the K-factor text box: auxiliary 1 always uses
    /// AUX_MTR_K_FACTOR. Otherwise AUX_2_K_FACTOR is bound only on ECHART_PLUS, FLOW_PRO or
    /// ELITE_EXP, so on ECHART the box stays unbound.
    /// </summary>
    private void initializeFormAuxiliary()
    {
      switch (_appConfig.flowComputerID)
      {
        case FlowComputer.ECHART:
        case FlowComputer.ECHART_PLUS:
        case FlowComputer.FLOW_PRO:
          LoadDrawingImage(7);
          break;
        case FlowComputer.ELITE_EXP:
          LoadDrawingImage(8);
          break;
      }
      if (_meterType == MeterTypeForAssignment.AUXILIARY_1)
      {
        setElement(textBoxFCKFactor, RegisterNamesFC.AUX_MTR_K_FACTOR);
      }
      else
      {
        switch (_appConfig.flowComputerID)
        {
          case FlowComputer.ECHART_PLUS:
          case FlowComputer.FLOW_PRO:
          case FlowComputer.ELITE_EXP:
            setElement(textBoxFCKFactor, RegisterNamesFC.AUX_2_K_FACTOR);
            break;
        }
      }
    }
    /// <summary>
    /// Writes the input chosen in the combo box for an auxiliary meter. Value 1 or 2 selects the
    /// register: STATUS_ASSIGN = 5 or SWITCH1_ASSIGN = 55 on ECHART_PLUS and FLOW_PRO, or mode 1 on
    /// ANALOG_IN5/ANALOG_IN6 on ELITE_EXP. Any other value, including a null selection (which
    /// Convert turns into 0), writes nothing.
    /// </summary>
    private void setUserDefinedValuesAux()
    {
      if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS || _appConfig.flowComputerID == FlowComputer.FLOW_PRO)
      {
        if (Convert.ToUInt16(myComboBoxAssignments.SelectedValue) == 1)
          _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.STATUS_ASSIGN.ToString(), 5);
        if (Convert.ToUInt16(myComboBoxAssignments.SelectedValue) == 2)
          _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.SWITCH1_ASSIGN.ToString(), 55);
      }
      if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
      {
        if (Convert.ToUInt16(myComboBoxAssignments.SelectedValue) == 1)
          _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_IN5_MODE.ToString(), 1);
        if (Convert.ToUInt16(myComboBoxAssignments.SelectedValue) == 2)
          _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_IN6_MODE.ToString(), 1);
      }
    }
    /// <summary>
    /// Acts only for an ECHART auxiliary 1 meter with a positive K factor; every other case returns
    /// true. A non-numeric myText makes Convert.ToDecimal throw. If the main meter uses the status
    /// input as slow pulse (FLOW_EQ_TYPE 2 and STATUS_ASSIGN 6), the method warns, zeroes
    /// AUX_MTR_K_FACTOR and returns false. Otherwise it forces STATUS_ASSIGN to 5 and tells the
    /// user when that changes the stored value.
    /// </summary>
    internal override bool checkUserDefined()
    {
      if (_appConfig.flowComputerID == FlowComputer.ECHART && _meterType == MeterTypeForAssignment.AUXILIARY_1 && Convert.ToDecimal(textBoxFCKFactor.myText) > 0)
      {
        if (_appConfig.getUInt16(RegisterNamesFC.FLOW_EQ_TYPE) == 2 && _appConfig.getUInt16(RegisterNamesFC.STATUS_ASSIGN) == 6)
        {
          MessageBox.Show("Main meter is assigned as \"Slow Pulse Input\"" + "\r\n" + "If you want Auxiliary meter to be assigned as Frequency you need to change Main meter settings.", "WARNING", MessageBoxButton.OK, MessageBoxImage.Exclamation);
          _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.AUX_MTR_K_FACTOR.ToString(), 0);
          return false;
        }
        if (_appConfig.getUInt16(RegisterNamesFC.STATUS_ASSIGN) != 5)
        {
          _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.STATUS_ASSIGN.ToString(), 5);
          MessageBox.Show("Status Input will be assigned as \"Frequency\"", "WARNING", MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }
      }
      return true;
    }
    /// <summary>
    /// Runs the writer for the current meter type. The type checks are separate ifs, but _meterType
    /// holds one value, so at most one of the switch, status or auxiliary writers runs. Temperature
    /// and pressure meters zero both override registers except on ELITE.
    /// </summary>
    internal override void setUserDefinedValues()
    {
      if (_meterType == MeterTypeForAssignment.SWITCH)
      {
        setUserDefinedValuesSW();
      }
      if (_meterType == MeterTypeForAssignment.STATUS)
      {
        setUserDefinedValuesStatus();
      }
      if (_meterType == MeterTypeForAssignment.AUXILIARY_1 || _meterType == MeterTypeForAssignment.AUXILIARY_2)
      {
        setUserDefinedValuesAux();
      }
      if (_meterType == MeterTypeForAssignment.TEMPERATURE && _appConfig.flowComputerID != FlowComputer.ELITE)
      {
        addRegisterForSetElements(RegisterNamesFC.OVERRIDE_1_MULTIVARIABLE_TEMPERATURE);
        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.OVERRIDE_1_MULTIVARIABLE_TEMPERATURE.ToString(), 0);
        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.OVERRIDE_2_TEMPERATURE.ToString(), 0);
        addRegisterForSetElements(RegisterNamesFC.OVERRIDE_2_TEMPERATURE);
      }
      if (_meterType == MeterTypeForAssignment.PRESSURE && _appConfig.flowComputerID != FlowComputer.ELITE)
      {
        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.OVERRIDE_1_MULTIVARIABLE_PRESSURE.ToString(), 0);
        addRegisterForSetElements(RegisterNamesFC.OVERRIDE_1_MULTIVARIABLE_PRESSURE);
        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.OVERRIDE_2_PRESSURE.ToString(), 0);
        addRegisterForSetElements(RegisterNamesFC.OVERRIDE_2_PRESSURE);
      }
      // RTD_OR_ANALOG_IN is added on these three models whatever the meter type, so a reset made
      // by the RTD prompt is included.
      if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS || _appConfig.flowComputerID == FlowComputer.FLOW_PRO || _appConfig.flowComputerID == FlowComputer.ELITE_EXP)
      {
        addRegisterForSetElements(RegisterNamesFC.RTD_OR_ANALOG_IN);
      }
      if (_appConfig.flowComputerID == FlowComputer.EPLUS_TS)
      {
        if (_meterType == MeterTypeForAssignment.ANALOG_OUTPUT)
        {
          changeElementTypeEPlusTS(false);
        }
      }
      // The order matters. The ELITE_EXP step still adds registers, and moveAdditionalRegisters
      // comes after every step here that records registers through addAdditionalRegister. Defaults
      // are applied before base.setUserDefinedValues, which runs last.
      setUserDefineEliteExp();
      moveAdditionalRegisters();
      DefaultValues.setDefaultValues(_appConfig);
      base.setUserDefinedValues();
    }
    /// <summary>
    /// On ELITE_EXP, this adds ANALOG_IN5_MODE or ANALOG_IN6_MODE for combo values 5 or 6. For a
    /// MAIN_METER_FRQ meter, the combo values 0 and 1 instead map to inputs 5 and 6 and set their
    /// mode to 1, for example value 1 sets ANALOG_IN6_MODE to 1.
    /// </summary>
    private void setUserDefineEliteExp()
    {
      if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
      {
        ushort index = Convert.ToUInt16(myComboBoxAssignments.SelectedValue);
        if (index == 5)
        {
          addRegisterForSetElements(RegisterNamesFC.ANALOG_IN5_MODE);
        }
        if (index == 6)
        {
          addRegisterForSetElements(RegisterNamesFC.ANALOG_IN6_MODE);
        }
        if (_meterType == MeterTypeForAssignment.MAIN_METER_FRQ)
        {
          if (index == 0)
          {
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_IN5_MODE.ToString(), 1);
            addRegisterForSetElements(RegisterNamesFC.ANALOG_IN5_MODE);
          }
          if (index == 1)
          {
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_IN6_MODE.ToString(), 1);
            addRegisterForSetElements(RegisterNamesFC.ANALOG_IN6_MODE);
          }
        }
      }
    }

    /// <summary>
    /// Accepts a new selection only if checkAssigns passes. Then it switches the tab, initializes
    /// the page for the selected value, runs the PID check for analog outputs and stores the index.
    /// On failure it restores _rememberIndex. That assignment raises SelectionChanged again if the
    /// index differs, so checkAssigns is called again on re-entry.
    /// </summary>
    private void myComboBoxAssignments_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (checkAssigns())
      {
        chooseTab();
        chooseInitialization(Convert.ToUInt16(myComboBoxAssignments.SelectedValue));
        if (_meterType == MeterTypeForAssignment.ANALOG_OUTPUT)
        {
          checkIfPID();
        }
        _rememberIndex = myComboBoxAssignments.SelectedIndex;
      }
      else
      {
        myComboBoxAssignments.SelectedIndex = _rememberIndex;
      }
    }
    /// <summary>
    /// Meter types with a fixed page (analog output, switch, status, auxiliary) go to tabs 10, 8, 9
    /// and 11; MAIN_METER_FRQ changes no tab. All other types pick a tab from the combo value, with
    /// model-specific tabs for values 1, 4 and 5.
    /// </summary>
    private void chooseTab()
    {

      // A null SelectedValue converts to 0, which falls to the default case and shows tab 0.
      int assignMeter = Convert.ToInt32(this.myComboBoxAssignments.SelectedValue);
      if (this._meterType != MeterTypeForAssignment.MAIN_METER_FRQ && this._meterType != MeterTypeForAssignment.ANALOG_OUTPUT && this._meterType != MeterTypeForAssignment.SWITCH && this._meterType != MeterTypeForAssignment.STATUS && this._meterType != MeterTypeForAssignment.AUXILIARY_1 && this._meterType != MeterTypeForAssignment.AUXILIARY_2)
      {
        switch (assignMeter)
        {
          case 1:
            // Value 1 shows tab 4 on ELITE and tab 1 on all other models.
            if (this._appConfig.flowComputerID == FlowComputer.ELITE)
            {
              this.tabControl1.SelectedIndex = 4;
              return;

            }
            this.tabControl1.SelectedIndex = 1;
            return;
          case 2:
            this.tabControl1.SelectedIndex = 2;
            return;
          case 3:
            this.tabControl1.SelectedIndex = 3;
            return;
          case 4:
            // Tabs 12 and 13 serve different values depending on the model: on ELITE_EXP, values 4
            // and 5 use tabs 12 and 13; elsewhere, value 5 uses tab 12 and value 4 uses tab 4.
            if (this._appConfig.flowComputerID == FlowComputer.ELITE_EXP)
            {
              this.tabControl1.SelectedIndex = 12;

            }
            else
            {
              this.tabControl1.SelectedIndex = 4;

            }
            return;
          case 5:
            if (this._appConfig.flowComputerID == FlowComputer.ELITE_EXP)
            {
              this.tabControl1.SelectedIndex = 13;

            }
            else
            {
              this.tabControl1.SelectedIndex = 12;
            }
            return;
          case 6:
            this.tabControl1.SelectedIndex = 14;
            return;
          case 7:
            this.tabControl1.SelectedIndex = 4;
            return;
          // Value 10 picks a tab by meter kind: for example, M2_PRESSURE shows tab 6 and SPARE3
          // shows tab 5. BSW, M3_BSW and types not listed keep the current tab.
          case 10:
            switch (this._meterType)
            {
              case MeterTypeForAssignment.BSW:
              case MeterTypeForAssignment.M3_BSW:
              case MeterTypeForAssignment.MAIN_METER_FRQ:
              case MeterTypeForAssignment.SWITCH:
                return;
              case MeterTypeForAssignment.TEMPERATURE:
              case MeterTypeForAssignment.M1_TEMPERATURE:
              case MeterTypeForAssignment.M2_TEMPERATURE:
              case MeterTypeForAssignment.M3_TEMPERATURE:
              case MeterTypeForAssignment.M4_TEMPERATURE:
                this.tabControl1.SelectedIndex = 7;
                return;
              case MeterTypeForAssignment.PRESSURE:
              case MeterTypeForAssignment.M1_PRESSURE:
              case MeterTypeForAssignment.M2_PRESSURE:
              case MeterTypeForAssignment.M3_PRESSURE:
              case MeterTypeForAssignment.M4_PRESSURE:
                this.tabControl1.SelectedIndex = 6;
                return;
              case MeterTypeForAssignment.MAIN_METER_DP:
              case MeterTypeForAssignment.M1_MAIN_METER_DP:
              case MeterTypeForAssignment.M2_MAIN_METER_DP:
              case MeterTypeForAssignment.SPARE1:
              case MeterTypeForAssignment.SPARE2:
              case MeterTypeForAssignment.SPARE3:
              case MeterTypeForAssignment.SPARE4:
                this.tabControl1.SelectedIndex = 5;
                return;
              default:
                return;
            }
          case 11:
            // Values 11 and 12 change the tab only for the SPARE1–4 types, showing tab 6 or tab 7;
            // any other meter type keeps the current tab.
            if (this._meterType != MeterTypeForAssignment.SPARE1 && this._meterType != MeterTypeForAssignment.SPARE2 && this._meterType != MeterTypeForAssignment.SPARE3 && this._meterType != MeterTypeForAssignment.SPARE4)
            {
              return;
            }
            this.tabControl1.SelectedIndex = 6;
            break;
          case 12:
            if (this._meterType == MeterTypeForAssignment.SPARE1 || this._meterType == MeterTypeForAssignment.SPARE2 || this._meterType == MeterTypeForAssignment.SPARE3 || this._meterType == MeterTypeForAssignment.SPARE4)
            {
              this.tabControl1.SelectedIndex = 7;
              return;
            }
            break;
          default:
            this.tabControl1.SelectedIndex = 0;
            return;
        }
      }
      else
      {
        if (this._meterType == MeterTypeForAssignment.ANALOG_OUTPUT)
        {
          this.tabControl1.SelectedIndex = 10;
        }
        if (this._meterType == MeterTypeForAssignment.SWITCH)
        {
          this.tabControl1.SelectedIndex = 8;
        }
        if (this._meterType == MeterTypeForAssignment.STATUS)
        {
          this.tabControl1.SelectedIndex = 9;
        }
        if (this._meterType == MeterTypeForAssignment.AUXILIARY_1 || this._meterType == MeterTypeForAssignment.AUXILIARY_2)
        {
          this.tabControl1.SelectedIndex = 11;
        }
      }
    }

  }
}
