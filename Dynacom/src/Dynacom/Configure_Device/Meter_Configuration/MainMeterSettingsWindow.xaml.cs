/*
 * Edits the main meter setup of a flow computer: which meter type it measures with and the
 * registers that type needs, all held in the shared _appConfig register table. setUploadDownloadFC
 * lists registers for every meter type the model supports. On save, setUserDefinedValues narrows
 * that list to the selected meter through setDownloadGroups and rewrites the equation type and
 * input assignments before calling the base class. initializeForm first runs setMeter to settle
 * _meterValue, then one initializeForm method binds the matching controls to registers with
 * setElement. A user pick from a meter drawing or the equation-type combo box goes through
 * setMainMeter, which sets _isEvent and rebuilds the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Dynacom.MyControls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Dynacom.BasicClasses;

namespace Dynacom.Configure_Device.Meter_Configuration
{
    /// <summary>
    /// Interaction logic for MainMeterSettingsWindow.xaml
    /// </summary>
    public partial class MainMeterSettingsWindow : WindowBase
    {
        /// <summary>
        /// The meter type the whole form is built around. It starts as API_14_3, then setMeter
        /// replaces it with the value read from MAIN_METER_TYPE, or setMainMeter sets it directly
        /// on a user pick. The download list, tab, drawing panels, bindings, unit labels and save
        /// steps all switch on this one value, so it must be final before any of them runs.
        /// </summary>
        MainMeterType _meterValue;
        /// <summary>
        /// The equation-type key that setOrificeSelectedIndex puts into
        /// myComboBoxOrificeEquationType. Each orifice initializer sets its own key before that
        /// call, for example 0x0001 for ISO5167_1991. setMeter resets it to 0 when it falls back to
        /// API 14.3.
        /// </summary>
        UInt16 _orificeSelectedValue;
        /// <summary>
        /// Handshake between setMainMeter and setMeter. True means _meterValue already holds a
        /// fresh user pick, so setMeter must not reload it from the register. setMeter clears it on
        /// its next pass, so it affects exactly one initializeForm call.
        /// </summary>
        bool _isEvent;
        /// <summary>
        /// Raised by setOrificeSelectedIndex just before a programmatic SelectedValue change, and
        /// lowered at the end of the equation-type SelectionChanged handler.
        /// </summary>
        bool _blockSelectionChanged;
        /// <summary>
        /// Index of the last equation-type entry that setMainMeter accepted, used to put the combo
        /// box back when a pick is rejected. It begins at 0, the first list entry, which is always
        /// API 14.3.
        /// </summary>
        int _orificeSelectedOldIndex;

        /// <summary>
        /// The config reaches the base class by ref, and every method here reads and writes
        /// registers through _appConfig and its modbusTableFunctions table.
        /// </summary>
        public MainMeterSettingsWindow(ref AppConfig appConfig, Window owner) : base(ref appConfig, owner)
        {
            Owner = owner;
            // InitializeComponent creates the named controls. It must run before setForm and
            // before any method that touches the tabs, panels, labels or text boxes.
            InitializeComponent();
            // API_14_3 is only a starting value. setMeter replaces it from MAIN_METER_TYPE the
            // first time the form is initialized, because no user pick is pending then.
            _meterValue = MainMeterType.API_14_3;
            setForm(this.windowGrid);
            _helpID = "Meter Settings.htm";
        }

        //Related to form
        #region -> All Basic Functions <-

        //Upload and Download Group and Registers
        internal override void setUploadDownloadFC()
        {

            // The upload list covers every meter type the model supports, so a read brings back
            // the data for any meter. Downloads use setDownloadGroups, which covers only the
            // selected meter.
            clearGroupsAndRegs();
           
            // These two registers are listed for every model, including those that reach the
            // default case, so a read always brings back the stored meter type and equation type
            // even when no meter-specific groups apply.
            addRegister(RegisterNamesFC.MAIN_METER_TYPE);
            addRegister(RegisterNamesFC.FLOW_EQ_TYPE);
            // Each case lists the helper for every meter type the model can hold, so a read
            // returns data for whichever meter is stored. Adding a meter type to a model means
            // adding its helper here, in that model's download method, and in the model checks of
            // setMeter and setMainMeter. Otherwise the upload and download lists disagree with
            // what the form lets the user choose.
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ELITE_EXP:
                    setUploadDownloadFCOrifice();
                    setUploadDownloadSmartCone();
                    setUploadDownloadAnnubar();
                    setUploadDownloadVerabar();
                    setUploadDownloadWedge();
                    setUploadDownloadVenCone();
                    setUploadDownloadFrequency();
                    setUploadDownloadAccelabar();
                    break;
                case FlowComputer.ECHART_PLUS:
                    setUploadDownloadFCOrifice();
                    // On ECHART_PLUS the orifice set also needs CFG_3.
                    // setUploadDownloadFCEChartPlus adds the same group for the orifice types on
                    // download, so both lists match.
                    addGroup(GroupsFC.CFG_3);
                    setUploadDownloadVenCone();
                    setUploadDownloadSmartCone();
                    setUploadDownloadSlotted();
                    setUploadDownloadVenturi();
                    setUploadDownloadChoke();
                    setUploadDownloadAnnubar();
                    setUploadDownloadAccelabar();
                    setUploadDownloadVerabar();
                    setUploadDownloadFrequency();
                    setUploadDownloadDigital();
                    break;
                case FlowComputer.FLOW_PRO:
                    setUploadDownloadFCOrifice();
                    setUploadDownloadFrequency();
                    setUploadDownloadSmartCone();
                    break;
                case FlowComputer.ECHART:
                    setUploadDownloadFCOrifice();
                    setUploadDownloadSmartCone();
                    setUploadDownloadSlotted();
                    setUploadDownloadAnnubar();
                    setUploadDownloadAccelabar();
                    setUploadDownloadVerabar();
                    setUploadDownloadFrequency();
                    break;
                case FlowComputer.ELITE:
                    setUploadDownloadFCOrifice();
                    setUploadDownloadSmartCone();
                    setUploadDownloadAnnubar();
                    setUploadDownloadVerabar();
                    setUploadDownloadWedge();
                    break;
                // EPLUS_TS reads only the orifice set. It has no case in setDownloadGroups, so a
                // download for it carries just MAIN_METER_TYPE and the unit-dependent registers.
                case FlowComputer.EPLUS_TS:
                    setUploadDownloadFCOrifice();
                    break;
                // Any model not named above gets only the two registers added before the switch.
                default:
                    break;
            }
            
        }
        //Download Groups and Registers
        void setDownloadGroups()
        {
            // Clearing first replaces the wide upload list from setUploadDownloadFC with the
            // narrower list for the current meter. Without it, a save would also send the groups
            // of every meter the model supports.
            clearGroupsAndRegs();
            addRegister(RegisterNamesFC.MAIN_METER_TYPE);
            // The unit-dependent registers are always sent, because the values below are stored in
            // the current units.
            foreach (var val in DefaultValues.GetUnitDependingRegisters())
            {
                addRegister(val);
            }
            // _meterValue must already be final here, because each model method below chooses one
            // helper from it. A model with no case, such as EPLUS_TS, adds nothing beyond the
            // registers above.
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ELITE_EXP:
                    setUploadDownloadFCELiteEXP();
                    break;
                case FlowComputer.ELITE:
                    setUploadDownloadFCELite();
                    break;
                case FlowComputer.ECHART_PLUS:
                    setUploadDownloadFCEChartPlus();
                    break;
                case FlowComputer.FLOW_PRO:
                    setUploadDownloadFCFlowPro();
                    break;
                case FlowComputer.ECHART:
                    setUploadDownloadFCEchart();
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Download list for ECHART_PLUS. It has one helper per meter type and covers every type
        /// its setMainMeter branch accepts, which is every type except WEDGE. OTHERS and any
        /// unlisted value add no meter registers, so only the meter type and unit registers are
        /// sent.
        /// </summary>
        void setUploadDownloadFCEChartPlus()
        {
            switch (_meterValue)
            {
                case MainMeterType.API_14_3:
                case MainMeterType.ISO5167_1991:
                case MainMeterType.ISO5167_2003:
                    setUploadDownloadFCOrifice();
                    addGroup(GroupsFC.CFG_3);
                    break;
                case MainMeterType.VEN_CONE:
                    setUploadDownloadVenCone();
                    break;
                case MainMeterType.SMART_CONE:
                    setUploadDownloadSmartCone();
                    break;
                case MainMeterType.SLOTTED_DP:
                    setUploadDownloadSlotted();
                    break;
                case MainMeterType.VENTURI:
                    setUploadDownloadVenturi();
                    break;
                case MainMeterType.CHOKE:
                    setUploadDownloadChoke();
                    break;
                case MainMeterType.ANNUBAR:
                    setUploadDownloadAnnubar();
                    break;
                case MainMeterType.ACCELABAR:
                    setUploadDownloadAccelabar();
                    break;
                case MainMeterType.VERABAR:
                    setUploadDownloadVerabar();
                    break;
                // The five frequency meter types share one register set. They differ only in the
                // MAIN_METER_TYPE value written on save.
                case MainMeterType.TURBIN:
                case MainMeterType.ULTRASONIC:
                case MainMeterType.MASS_METER:
                case MainMeterType.MAG_METER:
                case MainMeterType.VORTEX:
                    setUploadDownloadFrequency();
                    break;
                case MainMeterType.GE_RHM80_MASS:
                    setUploadDownloadDigital();
                    break;
                case MainMeterType.OTHERS:
                default:
                    break;
            }
        }
        /// <summary>
        /// Download list for FLOW_PRO. Only API_14_3, SMART_CONE and the five frequency types add
        /// registers, the same seven types setMeter keeps for FLOW_PRO. The DP types listed at the
        /// end fall into the empty default.
        /// </summary>
        void setUploadDownloadFCFlowPro()
        {
            switch (_meterValue)
            {
                case MainMeterType.API_14_3:
                    setUploadDownloadFCOrifice();
                    break;
                case MainMeterType.SMART_CONE:
                    setUploadDownloadSmartCone();
                    break;
                case MainMeterType.TURBIN:
                case MainMeterType.ULTRASONIC:
                case MainMeterType.MASS_METER:
                case MainMeterType.MAG_METER:
                case MainMeterType.VORTEX:
                    setUploadDownloadFrequency();
                    break;
                case MainMeterType.VEN_CONE:
                case MainMeterType.VENTURI:
                case MainMeterType.CHOKE:
                case MainMeterType.ANNUBAR:
                case MainMeterType.VERABAR:
                default:
                    break;
            }        
        }
        /// <summary>
        /// Download list for ECHART. VEN_CONE, VENTURI, CHOKE and GE_RHM80_MASS, which setMeter and
        /// setMainMeter turn away on ECHART, add nothing here. ISO5167_2003 uses the same orifice
        /// set as the other orifice equations, even though initializeFormOrificeISO5167_2003 shows
        /// ECHART a calibration-factor form for it.
        /// </summary>
        void setUploadDownloadFCEchart()
        {
            switch (_meterValue)
            {
                case MainMeterType.API_14_3:
                case MainMeterType.ISO5167_1991:
                case MainMeterType.ISO5167_2003:
                    setUploadDownloadFCOrifice();
                    break;
                case MainMeterType.SMART_CONE:
                    setUploadDownloadSmartCone();
                    break;
                case MainMeterType.SLOTTED_DP:
                    setUploadDownloadSlotted();
                    break;
                case MainMeterType.ANNUBAR:
                    setUploadDownloadAnnubar();
                    break;
                case MainMeterType.ACCELABAR:
                    setUploadDownloadAccelabar();
                    break;
                case MainMeterType.VERABAR:
                    setUploadDownloadVerabar();
                    break;
                case MainMeterType.TURBIN:
                case MainMeterType.ULTRASONIC:
                case MainMeterType.MASS_METER:
                case MainMeterType.MAG_METER:
                case MainMeterType.VORTEX:
                    setUploadDownloadFrequency();
                    break;
                case MainMeterType.VEN_CONE:
                case MainMeterType.VENTURI:
                case MainMeterType.CHOKE:
                case MainMeterType.OTHERS:
                case MainMeterType.GE_RHM80_MASS:
                default:
                    break;
            }
        }
        /// <summary>
        /// Download list for ELITE. It covers API_14_3, ISO5167_1991, SMART_CONE, ANNUBAR, VERABAR
        /// and WEDGE, the same six types the ELITE branch of setMainMeter accepts.
        /// </summary>
        void setUploadDownloadFCELite()
        {
            switch (_meterValue)
            {
                case MainMeterType.API_14_3:
                case MainMeterType.ISO5167_1991:
                    setUploadDownloadFCOrifice();
                    break;
                case MainMeterType.SMART_CONE:
                    setUploadDownloadSmartCone();
                    break;
                case MainMeterType.ANNUBAR:
                    setUploadDownloadAnnubar();
                    break;
                case MainMeterType.VERABAR:
                    setUploadDownloadVerabar();
                    break;
                case MainMeterType.WEDGE:
                    setUploadDownloadWedge();
                    break;
                case MainMeterType.ISO5167_2003:
                case MainMeterType.SLOTTED_DP:
                default:
                    break;
            }
        }
        /// <summary>
        /// Download list for ELITE_EXP. It covers the thirteen types its setMainMeter branch
        /// accepts: the two orifice equations, Smart Cone, Ven Cone, Annubar, Verabar, Accelabar,
        /// Wedge and the five frequency types.
        /// </summary>
        void setUploadDownloadFCELiteEXP()
        {
            switch (_meterValue)
            {
                case MainMeterType.API_14_3:
                case MainMeterType.ISO5167_1991:
                    setUploadDownloadFCOrifice();
                    break;
                case MainMeterType.SMART_CONE:
                    setUploadDownloadSmartCone();
                    // Only on ELITE_EXP does the Smart Cone download add MASS_OF_AIR explicitly.
                    // initializeFormSmartCone binds the viscosity text box to that register.
                    addRegister(RegisterNamesFC.MASS_OF_AIR);
                    break;
                case MainMeterType.ANNUBAR:
                    setUploadDownloadAnnubar();
                    break;
                case MainMeterType.VERABAR:
                    setUploadDownloadVerabar();
                    break;
                case MainMeterType.WEDGE:
                    setUploadDownloadWedge();
                    break;
                case MainMeterType.VEN_CONE:
                    setUploadDownloadVenCone();
                    break;
                case MainMeterType.TURBIN:
                case MainMeterType.ULTRASONIC:
                case MainMeterType.MASS_METER:
                case MainMeterType.MAG_METER:
                case MainMeterType.VORTEX:
                    setUploadDownloadFrequency();
                    break;
                case MainMeterType.ACCELABAR:
                    setUploadDownloadAccelabar();
                    break;
                case MainMeterType.ISO5167_2003:
                case MainMeterType.SLOTTED_DP:

                case MainMeterType.VENTURI:
                case MainMeterType.CHOKE:
                case MainMeterType.OTHERS:
                case MainMeterType.GE_RHM80_MASS:
                case MainMeterType.NONE:
                default:                    
                    break;
            }
        }
                
        //initializing forms with basic settings related with meter type
        internal override void initializeForm(bool fill)
        {
            // setMeter runs first because it may replace _meterValue with the stored type or with
            // the API 14.3 fallback, and the switch below must dispatch on the final value.
            setMeter();

            // The form is always rebuilt with its combo box lists filled, whatever the caller
            // passes.
            fill = true;
            // Each initializer clears the previous bindings and binds its own controls. OTHERS,
            // NONE and unknown values call no initializer, so the controls bound for the previous
            // meter stay bound.
            switch (_meterValue)
            {
                case MainMeterType.API_14_3:
                    initializeFormOrificeAPI_14_3(fill);                   
                    break;
                case MainMeterType.ISO5167_1991:
                    initializeFormOrificeISO5167_1991(fill);                    
                    break;
                case MainMeterType.ISO5167_2003:
                    initializeFormOrificeISO5167_2003(fill);                    
                    break;
                case MainMeterType.VEN_CONE:
                    initializeFormVenCone(fill);                    
                    break;
                case MainMeterType.SMART_CONE:
                    initializeFormSmartCone(fill);                    
                    break;
                case MainMeterType.SLOTTED_DP:
                    initializeFormSlotted(fill);
                    break;
                case MainMeterType.VENTURI:
                    initializeFormVenturi(fill);
                    break;
                case MainMeterType.CHOKE:
                    initializeFormChoke(fill);
                    break;
                case MainMeterType.ANNUBAR:
                    initializeFormAnnubar(fill);
                    break;
                case MainMeterType.ACCELABAR:
                    initializeFormAccelabar(fill);
                    break;
                case MainMeterType.VERABAR:
                    initializeFormVerabar(fill);
                    break;
                case MainMeterType.WEDGE:
                    initializeFormWedge(fill);
                    break;
                case MainMeterType.TURBIN:
                case MainMeterType.ULTRASONIC:
                case MainMeterType.MASS_METER:
                case MainMeterType.MAG_METER:
                case MainMeterType.VORTEX:
                    initializeFormFrequency(fill);
                    break;
                case MainMeterType.GE_RHM80_MASS:
                    initializeFormDigital(fill);
                    break;
                case MainMeterType.OTHERS:
                case MainMeterType.NONE:
                default:
                    break;
            }
                        
        }
        
        //Set Meter
        void setMeter()
        {
            // The register is read only when this call does not come from a user's meter pick.
            // setMainMeter sets _isEvent before calling initializeForm so the new choice in
            // _meterValue is kept, and this branch clears the flag so the next load reads the
            // register again.
            if (!_isEvent)
            {
                // The calculation type and meter type are reconciled in the config before
                // MAIN_METER_TYPE is read, so the cast below sees the reconciled value.
                EquationType.CheckCalcTypeAndMeterTypeAreOK(ref _appConfig);
                // The raw register number is cast straight to MainMeterType, so a number with no
                // matching member still passes through and reaches the unit and model checks
                // below.
                _meterValue = (MainMeterType)_appConfig.getUInt16(RegisterNamesFC.MAIN_METER_TYPE);
                // If the current units cannot serve the stored meter, the window falls back to API
                // 14.3. Both MAIN_METER_TYPE and FLOW_EQ_TYPE are rewritten so the config matches
                // what the form shows.
                if (!UnitSupport.checkUnitSupport(_appConfig, _meterValue, true))
                {
                    // 0 is also the key that initializeFormOrificeAPI_14_3 uses for API 14.3, so
                    // the equation-type combo box agrees with the fallback.
                    _orificeSelectedValue = 0;
                    _meterValue = MainMeterType.API_14_3;
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(_meterValue));
                    // Each fallback in this method pairs API 14.3 with FLOW_EQ_TYPE 0.
                    // setUserDefinedValues computes FLOW_EQ_TYPE again from the meter type on
                    // save.
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.FLOW_EQ_TYPE.ToString(), 0);
                }
            }
            else
            {
                // A user pick is used once. Clearing the flag makes the next initializeForm call,
                // for example after a units change, read MAIN_METER_TYPE again.
                _isEvent = false;
            }

            // Each flow computer model has its own set of meter types it accepts. A stored type
            // outside that set is replaced by API 14.3 here, so the tab, drawings and registers
            // never show a type that model does not take. These lists must stay in line with the
            // switches in setMainMeter and setDownloadGroups.
            if (_appConfig.flowComputerID == FlowComputer.FLOW_PRO && _meterValue != MainMeterType.API_14_3 && _meterValue != MainMeterType.SMART_CONE && _meterValue != MainMeterType.MAG_METER && _meterValue != MainMeterType.MASS_METER
                 && _meterValue != MainMeterType.TURBIN && _meterValue != MainMeterType.ULTRASONIC && _meterValue != MainMeterType.VORTEX)
            {
                // For example, a FLOW_PRO config that stores ANNUBAR lands here. The form then
                // shows API 14.3, and both registers in the config are set to match before any
                // save.
                _meterValue = MainMeterType.API_14_3;
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(_meterValue));
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.FLOW_EQ_TYPE.ToString(), 0);
            }
            // ECHART drops the four types its setMainMeter branch rejects. ACCELABAR and the
            // frequency types stay.
            if (_appConfig.flowComputerID == FlowComputer.ECHART && (_meterValue == MainMeterType.VEN_CONE || _meterValue == MainMeterType.VENTURI || _meterValue == MainMeterType.CHOKE || _meterValue == MainMeterType.GE_RHM80_MASS))
            {
                _meterValue = MainMeterType.API_14_3;
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(_meterValue));
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.FLOW_EQ_TYPE.ToString(), 0);
            }
            // The eleven types listed here fall back to API 14.3 on ELITE.
            if (_appConfig.flowComputerID == FlowComputer.ELITE && (_meterValue == MainMeterType.VEN_CONE || _meterValue == MainMeterType.ACCELABAR || _meterValue == MainMeterType.CHOKE || 
                _meterValue == MainMeterType.GE_RHM80_MASS || _meterValue == MainMeterType.ISO5167_2003 || _meterValue == MainMeterType.MAG_METER || _meterValue == MainMeterType.MASS_METER || 
                _meterValue == MainMeterType.TURBIN || _meterValue == MainMeterType.ULTRASONIC || _meterValue == MainMeterType.VORTEX || _meterValue == MainMeterType.SLOTTED_DP))
            {
                _meterValue = MainMeterType.API_14_3;
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(_meterValue));
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.FLOW_EQ_TYPE.ToString(), 0);
            }
            
            // ELITE_EXP falls back only for CHOKE, GE_RHM80_MASS, ISO5167_2003 and SLOTTED_DP. It
            // keeps the frequency types and Ven Cone, which ELITE drops.
            if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP && (_meterValue == MainMeterType.CHOKE || _meterValue == MainMeterType.GE_RHM80_MASS || 
                _meterValue == MainMeterType.ISO5167_2003 || _meterValue == MainMeterType.SLOTTED_DP))
            {
                _meterValue = MainMeterType.API_14_3;
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(_meterValue));
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.FLOW_EQ_TYPE.ToString(), 0);
            }

            // The drawings and the tab depend on the final _meterValue, so both are set only after
            // every fallback above has run.
            selectMeterDrawing();
            setMeterTab();
        }
        //Set tab related with meter
        void setMeterTab()
        {
            // Stays empty for OTHERS, NONE and unknown types. Those leave the tab as it was and
            // give the title the text " Settings".
            string text = string.Empty;
            switch (_meterValue)
            {
                case MainMeterType.API_14_3:
                case MainMeterType.ISO5167_1991:
                case MainMeterType.ISO5167_2003:
                    this.tabControlMeterSettings.SelectedIndex = 0;
                    // Each drawing's Tag holds a two-character numeric meter code followed by the
                    // display name. Removing the first two characters leaves the name; for
                    // example, a Tag of "12Name" gives "Name". A Tag shorter than two characters
                    // makes Remove throw.
                    text = Convert.ToString(this.orificeMeter1.Tag).Remove(0, 2);
                    break;
                case MainMeterType.VEN_CONE:
                    // SelectedIndex values are positions in tabControlMeterSettings, so the tabs
                    // must keep this order: orifice 0, Ven Cone 1, Smart Cone 2, and so on up to
                    // Wedge 11.
                    this.tabControlMeterSettings.SelectedIndex = 1;
                    text = Convert.ToString(this.coneMeter1.Tag).Remove(0, 2);
                    break;
                case MainMeterType.SMART_CONE:
                    this.tabControlMeterSettings.SelectedIndex = 2;
                    text = Convert.ToString(this.SmartConeMeter.Tag).Remove(0, 2);
                    break;
                case MainMeterType.SLOTTED_DP:
                    this.tabControlMeterSettings.SelectedIndex = 3;
                    text = Convert.ToString(this.slottedDPMeter1.Tag).Remove(0, 2);
                    break;
                case MainMeterType.VENTURI:
                    this.tabControlMeterSettings.SelectedIndex = 4;
                    text = Convert.ToString(this.VenturiMeter.Tag).Remove(0, 2);
                    break;
                case MainMeterType.CHOKE:
                    this.tabControlMeterSettings.SelectedIndex = 5;
                    text = Convert.ToString(this.chokeMeter1.Tag).Remove(0, 2);
                    break;
                case MainMeterType.ANNUBAR:
                    this.tabControlMeterSettings.SelectedIndex = 6;
                    text = Convert.ToString(this.annubarMeter1.Tag).Remove(0, 2);
                    break;
                case MainMeterType.ACCELABAR:
                    this.tabControlMeterSettings.SelectedIndex = 7;
                    text = Convert.ToString(this.accelabarMeter1.Tag).Remove(0, 2);
                    break;
                // All frequency meter types share tab 8. Only the title text differs between them.
                case MainMeterType.ULTRASONIC:
                    this.tabControlMeterSettings.SelectedIndex = 8;
                    text = Convert.ToString(this.UltrasonicMeter.Tag).Remove(0, 2);
                    break;
                case MainMeterType.VORTEX:
                    this.tabControlMeterSettings.SelectedIndex = 8;
                    text = Convert.ToString(this.VortexMeter.Tag).Remove(0, 2);
                    break;
                case MainMeterType.MASS_METER:
                    this.tabControlMeterSettings.SelectedIndex = 8;
                    text = Convert.ToString(this.MassMeter.Tag).Remove(0, 2);
                    break;
                case MainMeterType.MAG_METER:
                    this.tabControlMeterSettings.SelectedIndex = 8;
                    text = Convert.ToString(this.MAGMeter.Tag).Remove(0, 2);
                    break;
                case MainMeterType.TURBIN:
                    this.tabControlMeterSettings.SelectedIndex = 8;
                    text = Convert.ToString(this.TurbineMeter.Tag).Remove(0, 2);
                    break;
                case MainMeterType.GE_RHM80_MASS:
                    // GE RHM80 has tab 9 and Verabar tab 10, so the tab numbers do not follow the
                    // order of the cases in this switch.
                    this.tabControlMeterSettings.SelectedIndex = 9;
                    text = Convert.ToString(this.digitalGERHM80Meter1.Tag).Remove(0, 2);
                    break;
                case MainMeterType.VERABAR:
                    this.tabControlMeterSettings.SelectedIndex = 10;
                    text = Convert.ToString(this.verabarMeter.Tag).Remove(0, 2);
                    break;
                case MainMeterType.WEDGE:
                    this.tabControlMeterSettings.SelectedIndex = 11;
                    text = Convert.ToString(this.wedgeMeter2.Tag).Remove(0, 2);
                    break;
            }
            // The title is built from the Tag of the selected drawing, which is why every case
            // reads a Tag.
            this.myTextBlockMainTitle.Text = text + " Settings";
        }
        //Select Meter Drawing 
        void selectMeterDrawing()
        {
            switch (_meterValue)
            {
                case MainMeterType.API_14_3:
                case MainMeterType.ISO5167_1991:
                case MainMeterType.ISO5167_2003:
                case MainMeterType.SLOTTED_DP:
                case MainMeterType.SMART_CONE:
                case MainMeterType.VEN_CONE:
                case MainMeterType.VENTURI:
                case MainMeterType.CHOKE:
                case MainMeterType.ANNUBAR:
                case MainMeterType.VERABAR:
                case MainMeterType.ACCELABAR:
                case MainMeterType.WEDGE:
                    // Only the group that holds the current meter is expanded. OTHERS and NONE
                    // leave the panels as they are.
                    stackPanelFrequencyMeters.Visibility = Visibility.Collapsed;
                    stackPanelDPMeters.Visibility = Visibility.Visible;
                    stackPanelOthers.Visibility = Visibility.Collapsed;
                    break;
                case MainMeterType.TURBIN:
                case MainMeterType.ULTRASONIC:
                case MainMeterType.MASS_METER:
                case MainMeterType.MAG_METER:
                case MainMeterType.VORTEX:
                    stackPanelFrequencyMeters.Visibility = Visibility.Visible;
                    stackPanelDPMeters.Visibility = Visibility.Collapsed;
                    stackPanelOthers.Visibility = Visibility.Collapsed;
                    break;
                case MainMeterType.GE_RHM80_MASS:
                    stackPanelFrequencyMeters.Visibility = Visibility.Collapsed;
                    stackPanelDPMeters.Visibility = Visibility.Collapsed;
                    stackPanelOthers.Visibility = Visibility.Visible;
                    break;
                case MainMeterType.OTHERS:
                case MainMeterType.NONE:
                default:
                    break;
            }
        }

        #endregion

        //orifice Functions
        #region -> Orifice Related Functions <-
        
        //Upload and Download Group and Registers for Orifice
        void setUploadDownloadFCOrifice()
        {
            // ELITE and ELITE_EXP do not get the auxiliary orifice plates group.
            addGroup(GroupsFC.METER_DATA);
            addGroup(GroupsFC.CFG_2);
            if (_appConfig.flowComputerID != FlowComputer.ELITE && _appConfig.flowComputerID != FlowComputer.ELITE_EXP)
            {
                addGroup(GroupsFC.AUX_ORIFICE_PLATES);
            }
            // Y_FACTOR is listed for all orifice equations because the ISO forms bind their
            // temperature and pressure location to the same register that API 14.3 uses for its Y
            // factor.
            addRegister(RegisterNamesFC.Y_FACTOR);
            // FLOW_EQ_TYPE is included because setUserDefinedValues always writes a new value into
            // it on save.
            addRegister(RegisterNamesFC.FLOW_EQ_TYPE);
            // Adds the slow-pulse and assignment registers on ECHART, ECHART_PLUS and FLOW_PRO.
            // Saving a non-frequency meter can release those assignments through
            // resetUserDefineValuesFrequency, and the changes must be sent.
            setUploadDownloadCommonFqInputs();
        }
        //orifice 14.3
        void initializeFormOrificeAPI_14_3(bool fill)
        {
            // initializeOrificeCommon clears the old bindings, loads defaults and binds the shared
            // pipe and orifice fields. Only the API-specific Y factor is bound here.
            initializeOrificeCommon(fill);
            // _orificeSelectedValue is the equation-type key that setOrificeSelectedIndex
            // selects in the Equation Type combo box.
            _orificeSelectedValue = 0x0000;
            if (fill)
            {
                // The list is replaced only when fill is true. initializeForm always passes true,
                // so in practice the list is rebuilt on every initialization.
                comboBoxYFactor.ItemsSource = ComboboxDataYFactor();
                comboBoxYFactor.DisplayMemberPath = "MyText";
                comboBoxYFactor.SelectedValuePath = "MyKey";
            }
            setElement(comboBoxYFactor, RegisterNamesFC.Y_FACTOR);
            // Of the optional orifice rows, API 14.3 shows only the Y factor. It hides the ISO
            // location, tap, plate age, roughness, edge and distance rows and the ECHART
            // calibration row.
            this.stackPanelYFactor.Visibility = Visibility.Visible;
            this.stackPanelTfPfLocation.Visibility = Visibility.Collapsed;
            this.stackPanelTapType.Visibility = Visibility.Collapsed;
            this.stackPanelPlateAge.Visibility = Visibility.Collapsed;
            this.stackPanelPipeInternalRoug.Visibility = Visibility.Collapsed;
            this.stackPanelOrificeEdge.Visibility = Visibility.Collapsed;
            this.stackPanelUpstreamDistance.Visibility = Visibility.Collapsed;
            this.stackPanelDownStreamDistance.Visibility = Visibility.Collapsed;
            this.stackPanelCalibrationFactor.Visibility = Visibility.Collapsed;
            this.myButtonMoreThan1Plate.Visibility = Visibility.Visible;
            // The combo box is set last, after every binding, so its selection reflects the key
            // chosen above and not an earlier meter.
            setOrificeSelectedIndex();
        }
        //orifice 1991
        void initializeFormOrificeISO5167_1991(bool fill)
        {
            initializeOrificeCommon(fill);
            // If the list from ComboboxDataOrificeEquationType has no entry with this key for the
            // current model, setting SelectedValue in setOrificeSelectedIndex matches nothing and
            // the combo box shows no selection.
            _orificeSelectedValue = 0x0001;
            if (fill)
            {
                comboBoxSelectTempandPressureLocation.ItemsSource = ComboboxDataLocation();
                comboBoxSelectTempandPressureLocation.DisplayMemberPath = "MyText";
                comboBoxSelectTempandPressureLocation.SelectedValuePath = "MyKey";
            }
            // On ISO forms the temperature and pressure location is stored in the Y_FACTOR
            // register, the same register the API 14.3 Y-factor list uses.
            setElement(comboBoxSelectTempandPressureLocation, RegisterNamesFC.Y_FACTOR);
            // ISO 1991 adds the two tapping distances. Tap type, plate age, roughness and edge
            // radius stay hidden.
            setElement(textBoxDistanceofUpstreamTapping, RegisterNamesFC.UPSTRM_TAP);
            setElement(textBoxDistanceofDownstreamTapping, RegisterNamesFC.DNSTRM_TAP);
            this.stackPanelYFactor.Visibility = Visibility.Collapsed;
            this.stackPanelTfPfLocation.Visibility = Visibility.Visible;
            this.stackPanelTapType.Visibility = Visibility.Collapsed;
            this.stackPanelPlateAge.Visibility = Visibility.Collapsed;
            this.stackPanelPipeInternalRoug.Visibility = Visibility.Collapsed;
            this.stackPanelOrificeEdge.Visibility = Visibility.Collapsed;
            this.stackPanelUpstreamDistance.Visibility = Visibility.Visible;
            this.stackPanelDownStreamDistance.Visibility = Visibility.Visible;
            this.stackPanelCalibrationFactor.Visibility = Visibility.Collapsed;
            // Hidden, unlike Collapsed, keeps the button's space in the layout while hiding it.
            // The ISO 1991 form offers no way to open the extra-plates window.
            this.myButtonMoreThan1Plate.Visibility = Visibility.Hidden;
            setOrificeSelectedIndex();
        }
        //orifice 2003
        void initializeFormOrificeISO5167_2003(bool fill)
        {
            initializeOrificeCommon(fill);
            // On ECHART, ISO5167_2003 is shown as its own form with only a calibration factor,
            // which is stored in A_CONSTANT. Every other model gets the full ISO 2003 field set.
            if (_appConfig.flowComputerID != FlowComputer.ECHART)
            {
                // 0x0008 is the ISO 2003 key on models other than ECHART. ECHART uses 0x0007 in
                // the branch below.
                _orificeSelectedValue = 0x0008;
                if (fill)
                {
                    comboBoxSelectTempandPressureLocation.ItemsSource = ComboboxDataLocation();
                    comboBoxSelectTempandPressureLocation.DisplayMemberPath = "MyText";
                    comboBoxSelectTempandPressureLocation.SelectedValuePath = "MyKey";
                    comboBoxSelectTapType.ItemsSource = ComboboxDataTapType();
                    comboBoxSelectTapType.DisplayMemberPath = "MyText";
                    comboBoxSelectTapType.SelectedValuePath = "MyKey";
                }
                // The full ISO 2003 set binds seven registers: temperature and pressure location,
                // tap type, plate age, pipe roughness, orifice edge radius and both tapping
                // distances.
                setElement(comboBoxSelectTempandPressureLocation, RegisterNamesFC.Y_FACTOR);
                setElement(comboBoxSelectTapType, RegisterNamesFC.ISO_TAP_TYPE);
                setElement(textBoxOrificePlateAge, RegisterNamesFC.ISO_PLATE_AGE);
                setElement(textBoxPipeInternalRoughness, RegisterNamesFC.ISO_ROUGHNESS);
                setElement(textBoxOrificeUpstreamedgeradius, RegisterNamesFC.ISO_ORIF_EDGE);
                setElement(textBoxDistanceofUpstreamTapping, RegisterNamesFC.UPSTRM_TAP);
                setElement(textBoxDistanceofDownstreamTapping, RegisterNamesFC.DNSTRM_TAP);
                this.stackPanelYFactor.Visibility = Visibility.Collapsed;
                this.stackPanelTfPfLocation.Visibility = Visibility.Visible;
                this.stackPanelTapType.Visibility = Visibility.Visible;
                this.stackPanelPlateAge.Visibility = Visibility.Visible;
                this.stackPanelPipeInternalRoug.Visibility = Visibility.Visible;
                this.stackPanelOrificeEdge.Visibility = Visibility.Visible;
                this.stackPanelUpstreamDistance.Visibility = Visibility.Visible;
                this.stackPanelDownStreamDistance.Visibility = Visibility.Visible;
                this.stackPanelCalibrationFactor.Visibility = Visibility.Collapsed;
                this.myButtonMoreThan1Plate.Visibility = Visibility.Hidden;
            }
            else
            {
                _orificeSelectedValue = 0x0007;
                // On ECHART the calibration factor text box edits A_CONSTANT, the same register
                // that the Wedge form uses for its flow coefficient.
                setElement(textBoxCalibrationFactor, RegisterNamesFC.A_CONSTANT);
                try
                {
                    // A stored calibration factor of exactly 0.7933 is shown as 1.0000. If the
                    // text cannot be parsed, the value is left as it is.
                    if (Convert.ToDouble(textBoxCalibrationFactor.myText) == 0.7933)
                    {
                        // (int)1 formatted with "0.0000" gives "1.0000". The comparison is an
                        // exact double match, so a stored 0.79330001 is shown unchanged.
                        textBoxCalibrationFactor.myText = ((int)1).ToString("0.0000");
                    }
                }
                catch (Exception) { }
                this.stackPanelYFactor.Visibility = Visibility.Collapsed;
                this.stackPanelTfPfLocation.Visibility = Visibility.Collapsed;
                this.stackPanelTapType.Visibility = Visibility.Collapsed;
                this.stackPanelPlateAge.Visibility = Visibility.Collapsed;
                this.stackPanelPipeInternalRoug.Visibility = Visibility.Collapsed;
                this.stackPanelOrificeEdge.Visibility = Visibility.Collapsed;
                this.stackPanelUpstreamDistance.Visibility = Visibility.Collapsed;
                this.stackPanelDownStreamDistance.Visibility = Visibility.Collapsed;
                this.stackPanelCalibrationFactor.Visibility = Visibility.Visible;
                this.myButtonMoreThan1Plate.Visibility = Visibility.Visible;
            }
            // Runs after either branch, once the key for this model has been chosen.
            setOrificeSelectedIndex();
        }
        //orifice Index selection
        void setOrificeSelectedIndex()
        {
            // The flag makes the SelectionChanged handler skip this programmatic assignment.
            // Without it, loading the form would call setMainMeter again.
            this._blockSelectionChanged = true;
            // SelectedValue is matched against the MyKey values, because initializeOrificeCommon
            // set SelectedValuePath to "MyKey".
            this.myComboBoxOrificeEquationType.SelectedValue = this._orificeSelectedValue;
        }
        //orifice common functions to avoid code duplicate
        void initializeOrificeCommon(bool fill)
        {
            // Old bindings are cleared and defaults are applied before new elements are bound, so
            // the text boxes show the defaults for this meter type.
            clearElements();
            // Defaults are applied for the current _meterValue before any control is bound, so
            // each orifice equation gets its own defaults.
            DefaultValues.setDefaultValues(_appConfig, _meterValue);
            // Labels are chosen before binding from _meterValue and US_OR_METRIC. For ISO 1991
            // they always read millimeters.
            setUnitOrifice();           
            if (_appConfig.flowComputerID == FlowComputer.FLOW_PRO)
            {
                this.myButtonMoreThan1Plate.Visibility = Visibility.Hidden;
            }
            else
            {
                this.myButtonMoreThan1Plate.Visibility = Visibility.Visible;
            }
            
            if (fill)
            {
                // The entries depend on the model. FLOW_PRO, for example, gets only API 14.3.
                myComboBoxOrificeEquationType.ItemsSource = ComboboxDataOrificeEquationType();
                myComboBoxOrificeEquationType.DisplayMemberPath = "MyText";
                myComboBoxOrificeEquationType.SelectedValuePath = "MyKey";
            }
            // These seven registers are shared by all three orifice equations. Each equation's own
            // initializer binds the rest.
            setElement(textBoxFCPipeID, RegisterNamesFC.PIPE_ID);
            setElement(textBoxFCOrificeID, RegisterNamesFC.ORIFICE_ID);
            setElement(textBoxFCDPCutOff, RegisterNamesFC.DP_CUTOFF);
            setElement(textBoxReferenceTemperatureOfOrifice, RegisterNamesFC.ORIF_REF_T);
            setElement(textBoxOrificeThermalExpansionCoeff, RegisterNamesFC.ORIF_THERM);
            setElement(textBoxReferenceTemperatureofPipe, RegisterNamesFC.PIPE_REF_T);
            setElement(textBoxPipeThermalExpansionCoeff, RegisterNamesFC.PIPE_THERM);
        }
        //orifice Combobox Selection Change
        private void myComboBoxOrificeEquationType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // _blockSelectionChanged is raised just before the code sets SelectedValue, so a
            // programmatic change is not taken as a user pick. The flag is cleared after any run
            // of this handler.
            if (!_blockSelectionChanged && myComboBoxOrificeEquationType.SelectedValue != null)
            {
                // The selected key is an equation-type value, which EquationType maps back to a
                // meter type for the current model. If setMainMeter rejects it, the combo box
                // returns to the last accepted index.
                if(!setMainMeter(EquationType.getMainMeter(Convert.ToUInt16(myComboBoxOrificeEquationType.SelectedValue), _appConfig.flowComputerID),""))
                {
                    (sender as ComboBox).SelectedIndex = _orificeSelectedOldIndex;
                }
                else
                {
                    // Only an accepted pick moves the restore point, so a later rejection returns
                    // to the last meter type that actually took effect.
                    _orificeSelectedOldIndex = (sender as ComboBox).SelectedIndex;
                }
            }
            _blockSelectionChanged = false;
        }
        //orifice unit display
        void setUnitOrifice()
        {
            // Only API 14.3, and ISO 2003 on ECHART, follow the US/metric setting. The other
            // orifice equations always show millimeters.
            if (_meterValue == MainMeterType.API_14_3 || (_meterValue == MainMeterType.ISO5167_2003 && _appConfig.flowComputerID == FlowComputer.ECHART))
            {
                // For example, US_OR_METRIC equal to US_CUSTOMARY on an API 14.3 form gives the
                // Inches labels, while the same setting on an ISO 1991 form still shows
                // millimeters.
                if (_appConfig.getUInt16(RegisterNamesFC.US_OR_METRIC) == (ushort)MeterDrawings.MeasurementSystem.US_CUSTOMARY)
                {
                    myLabelPipeID.Content = "Pipe Inside Diameter (Inches)";
                    myLabelOrificeID.Content = "Orifice Inside Diameter (Inches)";
                }
                else
                {
                    myLabelPipeID.Content = "Pipe Inside Diameter (Milimeters)";
                    myLabelOrificeID.Content = "Orifice Inside Diameter (Milimeters)";
                }
            }
            else
            {
                myLabelPipeID.Content = "Pipe Inside Diameter (Milimeters)"; 
                myLabelOrificeID.Content = "Orifice Inside Diameter (Milimeters)";
            }
        }
        //orifice re assigning RHM80 temperature etc... textbox register
        void refreshTextBoxesWithDefaultValues()
        {
            // After a unit change, each text box is unbound and bound again to the same register,
            // so it shows the value in the new units.
            switch (_meterValue)
            {
                case MainMeterType.API_14_3:
                case MainMeterType.ISO5167_1991:
                case MainMeterType.ISO5167_2003:
                    // Removing each box before binding it again makes it read its register anew
                    // instead of keeping the value shown from the earlier binding.
                    removeElement(textBoxOrificeThermalExpansionCoeff);
                    removeElement(textBoxReferenceTemperatureOfOrifice);
                    removeElement(textBoxReferenceTemperatureofPipe);
                    removeElement(textBoxPipeThermalExpansionCoeff);
                    setElement(textBoxReferenceTemperatureOfOrifice, RegisterNamesFC.ORIF_REF_T);
                    setElement(textBoxOrificeThermalExpansionCoeff, RegisterNamesFC.ORIF_THERM);
                    setElement(textBoxReferenceTemperatureofPipe, RegisterNamesFC.PIPE_REF_T);
                    setElement(textBoxPipeThermalExpansionCoeff, RegisterNamesFC.PIPE_THERM);
                    break;
                // Ven Cone maps its cone fields to ORIF_THERM and ORIF_REF_T, the registers the
                // orifice plate uses, and its pipe fields to PIPE_THERM and PIPE_REF_T.
                case MainMeterType.VEN_CONE:
                    removeElement(textBoxPipeThermalExpCoeff);
                    removeElement(textBoxReferenceTemperatureofPipeVenCone);
                    removeElement(textBoxConeThermalExpCoeff);
                    removeElement(textBoxReferenceTemperatureOfCone);
                    setElement(textBoxPipeThermalExpCoeff, RegisterNamesFC.PIPE_THERM);
                    setElement(textBoxReferenceTemperatureofPipeVenCone, RegisterNamesFC.PIPE_REF_T);
                    setElement(textBoxConeThermalExpCoeff, RegisterNamesFC.ORIF_THERM);
                    setElement(textBoxReferenceTemperatureOfCone, RegisterNamesFC.ORIF_REF_T);
                    break;
                // The Smart Cone form binds no reference temperature boxes, so only its two
                // expansion coefficients are rebound.
                case MainMeterType.SMART_CONE:
                    removeElement(textBoxPipeThermalExpCoeffSM);
                    removeElement(textBoxConeThermalExpCoeffSM);
                    setElement(textBoxPipeThermalExpCoeffSM, RegisterNamesFC.PIPE_THERM);
                    setElement(textBoxConeThermalExpCoeffSM, RegisterNamesFC.ORIF_THERM);
                    break;
                case MainMeterType.VENTURI:
                    removeElement(textBoxBoreRefTemperature);
                    removeElement(textBoxPipeCoeffCornerTap);
                    removeElement(textBoxThermalCoeffofPE);
                    setElement(textBoxBoreRefTemperature, RegisterNamesFC.ORIF_REF_T);
                    setElement(textBoxPipeCoeffCornerTap, RegisterNamesFC.PIPE_THERM);
                    setElement(textBoxThermalCoeffofPE, RegisterNamesFC.ORIF_THERM);
                    break;
                case MainMeterType.ANNUBAR:
                    removeElement(textBoxOrificeReferenceTemperature);
                    removeElement(textBoxTemperatureExpansionCoefficient);
                    setElement(textBoxOrificeReferenceTemperature, RegisterNamesFC.ORIF_REF_T);
                    setElement(textBoxTemperatureExpansionCoefficient, RegisterNamesFC.ORIF_THERM);
                    break;
                case MainMeterType.VERABAR:
                    removeElement(textBoxReferenceTemperature);
                    removeElement(textBoxThermalExpansionCoeff);
                    setElement(textBoxReferenceTemperature, RegisterNamesFC.ORIF_REF_T);
                    setElement(textBoxThermalExpansionCoeff, RegisterNamesFC.ORIF_THERM);
                    break;
                // Slotted DP, Choke, and every type that reaches default bind none of these
                // temperature registers in their initializers, so nothing is rebound for them.
                case MainMeterType.SLOTTED_DP:
                case MainMeterType.CHOKE:
                default:
                    break;
            }
        }
        //orifice additional orifice plates button click
        private void myButtonMoreThan1Plate_Click(object sender, RoutedEventArgs e)
        {

            // The orifice plates window gets the US/metric flag as 0 or 1. Any nonzero register
            // value counts as metric.
            MeterUnits meterUnit = new MeterUnits();
            if (_appConfig.getUInt16(RegisterNamesFC.US_OR_METRIC) == (ushort)MeterDrawings.MeasurementSystem.US_CUSTOMARY)
            {
                meterUnit.USMetric = (ushort)MeterDrawings.MeasurementSystem.US_CUSTOMARY;
            }
            else
            {
                meterUnit.USMetric = (ushort)MeterDrawings.MeasurementSystem.METRIC;
            }
            // The dialog gets this window's owner rather than this window, and ShowDialog blocks
            // until it closes.
            AdditionalOrificePlates window = new AdditionalOrificePlates(ref _appConfig, meterUnit, this.Owner);
            window.ShowDialog();
        }

        #endregion

        //Ven Cone Functions
        #region -> Ven Cone Related Functions <- 

        //Upload and Download Group and Registers for Vencone
        void setUploadDownloadVenCone()
        {
            // The same groups as the orifice set, without AUX_ORIFICE_PLATES.
            addGroup(GroupsFC.METER_DATA);
            addGroup(GroupsFC.CFG_2);
            addRegister(RegisterNamesFC.Y_FACTOR);
            addRegister(RegisterNamesFC.FLOW_EQ_TYPE);
            setUploadDownloadCommonFqInputs();
        }
        //ven cone
        void initializeFormVenCone(bool fill)
        {
            // Old bindings go first. Ven Cone defaults are then written into the config, so the
            // fields bound below show them.
            clearElements();
            DefaultValues.setDefaultValues(_appConfig, MainMeterType.VEN_CONE);
            if (fill)
            {
                comboBoxYFactorType.ItemsSource = ComboboxDataYFactorVenCone();
                comboBoxYFactorType.DisplayMemberPath = "MyText";
                comboBoxYFactorType.SelectedValuePath = "MyKey";
            }
            // On this form Y_FACTOR holds the compressibility choice, keys 0 and 1 from
            // ComboboxDataYFactorVenCone.
            setElement(comboBoxYFactorType, RegisterNamesFC.Y_FACTOR);
            setElement(textBoxPipeID, RegisterNamesFC.PIPE_ID);
            setElement(textBoxOrificeID, RegisterNamesFC.ORIFICE_ID);
            setElement(textBoxDPCutOff, RegisterNamesFC.DP_CUTOFF);
            // Ven Cone stores its outflow coefficient in the VISCOSITY register. Smart Cone uses
            // the same register for its flow coefficient.
            setElement(textBoxOutflowCoeficientoftheMeter, RegisterNamesFC.VISCOSITY);
            setElement(textBoxPipeThermalExpCoeff, RegisterNamesFC.PIPE_THERM);
            setElement(textBoxConeThermalExpCoeff, RegisterNamesFC.ORIF_THERM);
            setElement(textBoxReferenceTemperatureofPipeVenCone, RegisterNamesFC.PIPE_REF_T);
            setElement(textBoxReferenceTemperatureOfCone, RegisterNamesFC.ORIF_REF_T);
            // Labels are set after binding. They depend only on US_OR_METRIC.
            setUnitVenCone();
        }
        //ven cone unit display
        void setUnitVenCone()
        {
            // Any US_OR_METRIC value other than US_CUSTOMARY gives the millimeter labels.
            if (_appConfig.getUInt16(RegisterNamesFC.US_OR_METRIC) == (ushort)MeterDrawings.MeasurementSystem.US_CUSTOMARY)
            {
                myLabelPipeIDVenCone.Content = "Pipe Inside Diameter (Inches)";
                myLabelOrificeIDVenCone.Content = "Ven Cone Inside Diameter (Inches)";
            }
            else
            {
                myLabelPipeIDVenCone.Content = "Pipe Inside Diameter (Milimeters)";
                myLabelOrificeIDVenCone.Content = "Ven Cone Inside Diameter (Milimeters)";
            }
        }

        #endregion

        //Smart Cone Functions
        #region -> Smart Cone Related Functions <-

        //Upload and Download Group and Registers for smart Cone
        void setUploadDownloadSmartCone()
        {
            // Adds VCON_LINE on top of the groups that Ven Cone uses.
            addGroup(GroupsFC.METER_DATA);
            addGroup(GroupsFC.VCON_LINE);
            addGroup(GroupsFC.CFG_2);
            addRegister(RegisterNamesFC.Y_FACTOR);
            addRegister(RegisterNamesFC.FLOW_EQ_TYPE);
            setUploadDownloadCommonFqInputs();
        }
        //smart cone
        void initializeFormSmartCone(bool fill)
        {
            clearElements();
            DefaultValues.setDefaultValues(_appConfig, MainMeterType.SMART_CONE);
            if (fill)
            {
                comboBoxYFactorTypeSM.ItemsSource = ComboboxDataYFactorSmartCone();
                comboBoxYFactorTypeSM.DisplayMemberPath = "MyText";
                comboBoxYFactorTypeSM.SelectedValuePath = "MyKey";
            }
            // On this form Y_FACTOR takes keys 0 to 2 from ComboboxDataYFactorSmartCone. The third
            // key is the one Ven Cone lacks.
            setElement(comboBoxYFactorTypeSM, RegisterNamesFC.Y_FACTOR);
            setElement(textBoxMeterID, RegisterNamesFC.PIPE_ID);
            setElement(textBoxConeOD, RegisterNamesFC.ORIFICE_ID);
            setElement(textBoxDPCutOffSM, RegisterNamesFC.DP_CUTOFF);
            setElement(textBoxFlowCoefficientofMeter, RegisterNamesFC.VISCOSITY);
            setElement(textBoxPipeThermalExpCoeffSM, RegisterNamesFC.PIPE_THERM);
            setElement(textBoxConeThermalExpCoeffSM, RegisterNamesFC.ORIF_THERM);
            // Smart Cone stores the viscosity field in the MASS_OF_AIR register.
            setElement(textBoxViscosity, RegisterNamesFC.MASS_OF_AIR);
            // The six threshold boxes and six linear factor boxes are bound in numbered pairs,
            // each to its own V_CONE register.
            setElement(textBoxTreshold1, RegisterNamesFC.V_CONE_THRESHOLD_1);
            setElement(textBoxTreshold2, RegisterNamesFC.V_CONE_THRESHOLD_2);
            setElement(textBoxTreshold3, RegisterNamesFC.V_CONE_THRESHOLD_3);
            setElement(textBoxTreshold4, RegisterNamesFC.V_CONE_THRESHOLD_4);
            setElement(textBoxTreshold5, RegisterNamesFC.V_CONE_THRESHOLD_5);
            setElement(textBoxTreshold6, RegisterNamesFC.V_CONE_THRESHOLD_6);
            setElement(textBoxLinearFactor1, RegisterNamesFC.V_CONE_LINEAR_1);
            setElement(textBoxLinearFactor2, RegisterNamesFC.V_CONE_LINEAR_2);
            setElement(textBoxLinearFactor3, RegisterNamesFC.V_CONE_LINEAR_3);
            setElement(textBoxLinearFactor4, RegisterNamesFC.V_CONE_LINEAR_4);
            setElement(textBoxLinearFactor5, RegisterNamesFC.V_CONE_LINEAR_5);
            setElement(textBoxLinearFactor6, RegisterNamesFC.V_CONE_LINEAR_6);
            // Diameter labels are set last, from US_OR_METRIC only.
            setUnitSmartCone();
        }
        //smart cone unit set
        void setUnitSmartCone()
        {
            if (_appConfig.getUInt16(RegisterNamesFC.US_OR_METRIC) == (ushort)MeterDrawings.MeasurementSystem.US_CUSTOMARY)
            {
                myLabelMeterID.Content = "Meter Inside Diameter (Inches)";
                myLabelConeOD.Content = "Cone Outside Diameter (Inches)";
            }
            else
            {
                myLabelMeterID.Content = "Meter Inside Diameter (Milimeters)";
                myLabelConeOD.Content = "Cone Outside Diameter (Milimeters)";
            }
        }

        #endregion

        //Slotted Functions
        #region -> Slotted Related Functions <-

        //Upload and Download Group and Registers for slotted
        void setUploadDownloadSlotted()
        {

            // Slotted DP lists DP_CUTOFF and VISCOSITY as single registers and uses METER_DATA,
            // with no CFG_2 group.
            addRegister(RegisterNamesFC.DP_CUTOFF);
            addRegister(RegisterNamesFC.VISCOSITY);
            addGroup(GroupsFC.METER_DATA);
            addRegister(RegisterNamesFC.FLOW_EQ_TYPE);
            setUploadDownloadCommonFqInputs();
        }
        //Slotted
        void initializeFormSlotted(bool fill)
        {
            // Unlike most initializers, Slotted DP applies no defaults, so the fields show what
            // the config already holds, apart from the VISCOSITY substitution below.
            clearElements();
            setElement(textBoxPipeIDSlotted, RegisterNamesFC.PIPE_ID);
            setElement(textBoxDPCutOffSlotted, RegisterNamesFC.DP_CUTOFF);
            // Slotted DP stores Beta in ORIFICE_ID.
            setElement(textBoxBeta, RegisterNamesFC.ORIFICE_ID);
            // The A, B, E and F constants each have their own register. They have no shared
            // defaults here.
            setElement(textBoxAConstant, RegisterNamesFC.A_CONSTANT);
            setElement(textBoxBConstant, RegisterNamesFC.B_CONSTANT);
            setElement(textBoxEConstant, RegisterNamesFC.E_CONSTANT);
            setElement(textBoxFConstant, RegisterNamesFC.F_CONSTANT);
            setElement(textBoxMassof1Ft3ofAir, RegisterNamesFC.MASS_OF_AIR);
            // If VISCOSITY still holds exactly 10268/1000000 (0.010268), it is replaced with 1.4
            // before binding, so the Slotted DP form shows 1.4 instead.
            if (Convert.ToSingle(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.VISCOSITY.ToString()).valueCFG) == 10268f / 1000000f)
            { 
                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.VISCOSITY.ToString(), 1.4f);
            }
            // Bound after the substitution, so in that case the box opens showing 1.4.
            setElement(textBoxFluidAbsoluteViscosity, RegisterNamesFC.VISCOSITY);
            setElement(textBoxFPV, RegisterNamesFC.SLOTTED_FPV);
            setElement(textBoxDP_PRatioLimit, RegisterNamesFC.DP_P_RATIO);
        }

        #endregion

        //Venturi Functions
        #region -> Venturi Related Functions <-

        //Upload and Download Group and Registers for venturi
        void setUploadDownloadVenturi()
        {
            // The Ven Cone groups plus M1_ANNUBAR_K.
            addGroup(GroupsFC.METER_DATA);
            addGroup(GroupsFC.CFG_2);
            addRegister(RegisterNamesFC.M1_ANNUBAR_K);
            addRegister(RegisterNamesFC.Y_FACTOR);
            addRegister(RegisterNamesFC.FLOW_EQ_TYPE);
            setUploadDownloadCommonFqInputs();
        }
        //Venturi
        void initializeFormVenturi(bool fill)
        {
            clearElements();
            DefaultValues.setDefaultValues(_appConfig, MainMeterType.VENTURI);
            if (fill)
            {
                // Venturi reuses the API 14.3 Y-factor list, keys 0 to 2, stored in Y_FACTOR.
                comboBoxYFactorTypeVenturi.ItemsSource = ComboboxDataYFactor();
                comboBoxYFactorTypeVenturi.DisplayMemberPath = "MyText";
                comboBoxYFactorTypeVenturi.SelectedValuePath = "MyKey";
            }
            setElement(comboBoxYFactorTypeVenturi, RegisterNamesFC.Y_FACTOR);
            setElement(textBoxPipeIDVenturi, RegisterNamesFC.PIPE_ID);
            setElement(textBoxBoreID, RegisterNamesFC.ORIFICE_ID);
            setElement(textBoxDPCutOffVenturi, RegisterNamesFC.DP_CUTOFF);
            setElement(textBoxBoreRefTemperature, RegisterNamesFC.ORIF_REF_T);
            setElement(textBoxPipeCoeffCornerTap, RegisterNamesFC.PIPE_THERM);
            setElement(textBoxThermalCoeffofPE, RegisterNamesFC.ORIF_THERM);
            // The Venturi discharge coefficient C is stored in M1_ANNUBAR_K, which is why
            // setUploadDownloadVenturi adds that register.
            setElement(textBoxDischargeCoefficientC, RegisterNamesFC.M1_ANNUBAR_K);
            // Labels come after binding and, unlike the other unit methods, also cover the DP
            // cut-off and bore temperature.
            setUnitVenturi();
        }
        //venturi unit
        void setUnitVenturi()
        {
            // For example, metric with DP_UNITS 0 labels the cut-off mBAR, and metric with any
            // other DP_UNITS value labels it KPA. US labels ignore DP_UNITS.
            if (_appConfig.getUInt16(RegisterNamesFC.US_OR_METRIC) == (ushort)MeterDrawings.MeasurementSystem.US_CUSTOMARY)
            {
                myLabelPipeIDVenturi.Content = "Pipe Inside Diameter (Inches)";
                myLabelBoreID.Content = "Bore Inside Diameter (Inches)";
                myLabelDPCutOff.Content = "DP Cut Off (In H2O Inches)";
                myLabelBoreRefTemperature.Content = "Bore Ref. Temperature (°F)";
            }
            else
            {
                myLabelPipeIDVenturi.Content = "Pipe Inside Diameter (Milimeters)";
                myLabelBoreID.Content = "Bore Inside Diameter (Milimeters)";
                myLabelBoreRefTemperature.Content = "Bore Ref. Temperature (°C)";
                if (_appConfig.getUInt16(RegisterNamesFC.DP_UNITS) == 0)
                {
                    myLabelDPCutOff.Content = "DP Cut Off (mBAR)";
                }
                else
                {
                    myLabelDPCutOff.Content = "DP Cut Off (KPA)";
                }
            }
        }

        #endregion

        //Choke Functions
        #region -> Choke Related Functions <-

        //Upload and Download Group and Registers for Choke
        void setUploadDownloadChoke()
        {

            // K_FACTOR is listed because initializeFormChoke and setUserDefinedValuesChoke pass
            // the choke coefficient through it on its way to and from CHOKE_K2.
            addRegister(RegisterNamesFC.K_FACTOR);
            addRegister(RegisterNamesFC.DP_CUTOFF);
            addGroup(GroupsFC.CHOKE);
            addGroup(GroupsFC.CHOKE_K2);
            addRegister(RegisterNamesFC.FLOW_EQ_TYPE);
            setUploadDownloadCommonFqInputs();
        }
        //Choke
        void initializeFormChoke(bool fill)
        {
            // No defaults are applied for Choke. The conversion below works on whatever CHOKE_K2
            // holds.
            clearElements();
            if (fill)
            {
                comboBoxUpstreamPressureAssignment.ItemsSource = ComboboxDataUpstream();
                comboBoxUpstreamPressureAssignment.DisplayMemberPath = "MyText";
                comboBoxUpstreamPressureAssignment.SelectedValuePath = "MyKey";
                // Both pressure assignment combo boxes use the same four spare entries, in
                // separate list instances.
                comboBoxDownstreamPressureAssignment.ItemsSource = ComboboxDataUpstream();
                comboBoxDownstreamPressureAssignment.DisplayMemberPath = "MyText";
                comboBoxDownstreamPressureAssignment.SelectedValuePath = "MyKey";
            }
            // The device keeps the choke coefficient in CHOKE_K2, scaled by 1000, while the text
            // box edits K_FACTOR. For example, CHOKE_K2 = 12345 shows as 12.345. The maximum of
            // 65.535 keeps the value at or below 65535 once it is multiplied back by 1000 on save.
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.K_FACTOR.ToString(), Convert.ToSingle(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.CHOKE_K2.ToString()).valueCFG) / 1000d);
            _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.K_FACTOR.ToString()).valueMax = 65.535;
            setElement(textBoxChokeCoefficient, RegisterNamesFC.K_FACTOR);
            setElement(textBoxDPCutOffChoke, RegisterNamesFC.DP_CUTOFF);
            // Keys 0 to 3 are stored in CHOKE_UPSTREAM and CHOKE_DOWNSTREAM. The Configure buttons
            // map them to spares 1 to 4.
            setElement(comboBoxUpstreamPressureAssignment, RegisterNamesFC.CHOKE_UPSTREAM);
            setElement(comboBoxDownstreamPressureAssignment, RegisterNamesFC.CHOKE_DOWNSTREAM);
        }
        //Choke user defined check
        void setUserDefinedValuesChoke()
        {
            // This reverses the scaling in initializeFormChoke; for example, 12.345 becomes 12345
            // in CHOKE_K2. The K_FACTOR maximum is reset so other meter types that use K_FACTOR
            // are not held to the choke limit.
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.CHOKE_K2.ToString(), Convert.ToSingle(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.K_FACTOR.ToString()).valueCFG) * 1000d);
            _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.K_FACTOR.ToString()).valueMax = float.MaxValue;
            // The choke always writes equation type 10. This overrides the value set earlier in
            // setUserDefinedValues.
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.FLOW_EQ_TYPE.ToString(), 10);
        }
        //Upstream and DownStream Choke Button Click
        private void myButtonConfigureUp_Click(object sender, RoutedEventArgs e)
        {
            // With no selection, the button does nothing.
            if (comboBoxUpstreamPressureAssignment.SelectedValue != null)
            {
                MeterTypeForAssignment MyMeterType;
                // Key values 0 to 3 choose spare inputs 1 to 4. Any other value opens spare 1.
                switch (Convert.ToUInt16(comboBoxUpstreamPressureAssignment.SelectedValue))
                {
                    case 0:
                        MyMeterType = MeterTypeForAssignment.SPARE1;
                        break;
                    case 1:
                        MyMeterType = MeterTypeForAssignment.SPARE2;
                        break;
                    case 2:
                        MyMeterType = MeterTypeForAssignment.SPARE3;
                        break;
                    case 3:
                        MyMeterType = MeterTypeForAssignment.SPARE4;
                        break;
                    default:
                        MyMeterType = MeterTypeForAssignment.SPARE1;
                        break;
                }
                // This window is the owner here, while the extra-plates dialog is given
                // this.Owner.
                AssignmentsWindow window = new AssignmentsWindow(ref _appConfig, MyMeterType, this);
                window.ShowDialog();
            }
        }
        private void myButtonConfigureDown_Click(object sender, RoutedEventArgs e)
        {
            if (comboBoxDownstreamPressureAssignment.SelectedValue != null)
            {
                MeterTypeForAssignment MyMeterType;
                // The same mapping as the upstream button. For example, key 2 opens the
                // assignments window for SPARE3.
                switch (Convert.ToUInt16(comboBoxDownstreamPressureAssignment.SelectedValue))
                {
                    case 0:
                        MyMeterType = MeterTypeForAssignment.SPARE1;
                        break;
                    case 1:
                        MyMeterType = MeterTypeForAssignment.SPARE2;
                        break;
                    case 2:
                        MyMeterType = MeterTypeForAssignment.SPARE3;
                        break;
                    case 3:
                        MyMeterType = MeterTypeForAssignment.SPARE4;
                        break;
                    default:
                        MyMeterType = MeterTypeForAssignment.SPARE1;
                        break;
                }
                AssignmentsWindow window = new AssignmentsWindow(ref _appConfig, MyMeterType, this);
                window.ShowDialog();
            }
        }

        #endregion

        //Annubar Functions
        #region -> Annubar Related Functions <-

        //Upload and Download Group and Registers for Annubar
        void setUploadDownloadAnnubar()
        {
            // Annubar adds the whole ANNUBAR group. Verabar, whose form binds only M1_ANNUBAR_K
            // among the M1 registers, lists that one register instead.
            addGroup(GroupsFC.METER_DATA);
            addGroup(GroupsFC.ANNUBAR);
            addGroup(GroupsFC.CFG_2);
            addRegister(RegisterNamesFC.FLOW_EQ_TYPE);
            setUploadDownloadCommonFqInputs();

        }
        //Annubar
        void initializeFormAnnubar(bool fill)
        {
            // Annubar defaults are written before any field is bound.
            clearElements();
            DefaultValues.setDefaultValues(_appConfig, MainMeterType.ANNUBAR);
            setElement(textBoxPipeIDAnnubar, RegisterNamesFC.PIPE_ID);
            // Annubar and Verabar store the blockage number in ORIFICE_ID.
            setElement(textBoxAnnubarBlockageNumber, RegisterNamesFC.ORIFICE_ID);
            setElement(textBoxDPCutOffAnnubar, RegisterNamesFC.DP_CUTOFF);
            // The five Annubar factors go to the M1_ANNUBAR registers: flow coefficient, Reynolds
            // number factor, manometer, gage location and thermal expansion.
            setElement(textBoxFlowCoefficientK, RegisterNamesFC.M1_ANNUBAR_K);
            setElement(textBoxReynoldsNumberFactor, RegisterNamesFC.M1_ANNUBAR_FRA);
            setElement(textBoxManometerFactor, RegisterNamesFC.M1_ANNUBAR_MANOM);
            setElement(textBoxGageLocationFactor, RegisterNamesFC.M1_ANNUBAR_LOCAT);
            setElement(textBoxThermalExpansionFactor, RegisterNamesFC.M1_ANNUBAR_THERM);
            setElement(textBoxOrificeReferenceTemperature, RegisterNamesFC.ORIF_REF_T);
            setElement(textBoxTemperatureExpansionCoefficient, RegisterNamesFC.ORIF_THERM);
        }

        #endregion

        //Accelabar Functions
        #region -> Accelabar Related Functions <-

        //Upload and Download Group and Registers for Accelabar
        void setUploadDownloadAccelabar()
        {
            // FLOW_PRO has no Accelabar registers and no Accelabar form.
            if (_appConfig.flowComputerID != FlowComputer.FLOW_PRO)
            {
                addGroup(GroupsFC.ACCELABAR);
                addRegister(RegisterNamesFC.DP_CUTOFF);
                setUploadDownloadCommonFqInputs();
            }
        }
        //Accelabar
        void initializeFormAccelabar(bool fill)
        {
            // FLOW_PRO never reaches here with ACCELABAR, because setMeter falls back for it and
            // setMainMeter rejects it on that model.
            if (_appConfig.flowComputerID != FlowComputer.FLOW_PRO)
            {
                clearElements();
                if (fill)
                {
                    comboBoxAccelabarSize.ItemsSource = ComboBoxAccelabarSize();
                    comboBoxAccelabarSize.DisplayMemberPath = "MyText";
                    comboBoxAccelabarSize.SelectedValuePath = "MyKey";
                    comboBoxPipeMaterial.ItemsSource = ComboBoxPipeMaterial();
                    comboBoxPipeMaterial.DisplayMemberPath = "MyText";
                    comboBoxPipeMaterial.SelectedValuePath = "MyKey";
                }
                // Size keys 0 to 6 and pipe material keys 0 to 5 are stored as they are.
                setElement(comboBoxAccelabarSize, RegisterNamesFC.ACCELABAR_SIZE);
                setElement(comboBoxPipeMaterial, RegisterNamesFC.ACCELABAR_PIPE_MATERIAL);
                setElement(textBoxDPCutOffAccelabar, RegisterNamesFC.DP_CUTOFF);
            }
        }

        #endregion

        //Verabar Functions
        #region -> Verabar Related Functions <-

        //Upload and Download Group and Registers for Verabar
        void setUploadDownloadVerabar()
        {
            // Verabar uses the orifice-style groups plus M1_ANNUBAR_K, which holds its flow
            // coefficient.
            addGroup(GroupsFC.METER_DATA);
            addGroup(GroupsFC.CFG_2);
            addRegister(RegisterNamesFC.FLOW_EQ_TYPE);
            addRegister(RegisterNamesFC.M1_ANNUBAR_K);
            setUploadDownloadCommonFqInputs();
        }
        //Verabar
        void initializeFormVerabar(bool fill)
        {
            clearElements();
            // Verabar defaults come first. The blockage number then shares ORIFICE_ID, as it does
            // on Annubar.
            DefaultValues.setDefaultValues(_appConfig, MainMeterType.VERABAR);
            setElement(textBoxPipeIDVerabar, RegisterNamesFC.PIPE_ID);
            setElement(textBoxBlockageNumber, RegisterNamesFC.ORIFICE_ID);
            setElement(textBoxDPCutOffVerabar, RegisterNamesFC.DP_CUTOFF);
            setElement(textBoxFlowCoefficientKVerabar, RegisterNamesFC.M1_ANNUBAR_K);
            setElement(textBoxReferenceTemperature, RegisterNamesFC.ORIF_REF_T);
            setElement(textBoxThermalExpansionCoeff, RegisterNamesFC.ORIF_THERM);
        }

        #endregion

        //wedge Functions
        #region -> Wedge Related Functions <-

        //Upload and Download Group and Registers for Wedge
        void setUploadDownloadWedge()
        {
            // Wedge does not call setUploadDownloadCommonFqInputs. On ELITE and ELITE_EXP, the
            // models whose lists include Wedge, that helper would add nothing anyway.
            addGroup(GroupsFC.METER_DATA);
            addGroup(GroupsFC.CFG_2);
            addRegister(RegisterNamesFC.FLOW_EQ_TYPE);
        }
        //wedge
        void initializeFormWedge(bool fill)
        {
            // No defaults are applied. Only the cut-off and the two A and B constants are bound.
            clearElements();
            setElement(textBoxDPCutOffWedge, RegisterNamesFC.DP_CUTOFF);
            // Wedge stores its flow coefficient in A_CONSTANT and its reference expansion factor
            // in B_CONSTANT.
            setElement(textBoxFlowCoefficientKWedge, RegisterNamesFC.A_CONSTANT);
            setElement(textBoxReferenceExpansionFactorWedge, RegisterNamesFC.B_CONSTANT);
        }

        #endregion

        //Frequency Functions
        #region -> Frequency Related Functions <-

        //Upload and Download Group and Registers for Frequency
        void setUploadDownloadFrequency()
        {
            // ELITE_EXP takes its frequency setup from the meter data, CFG_4 (slow pulse),
            // analog-mode and assignment groups. Other models use the separate AGA7 and slow-pulse
            // registers.
            if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
            {
                addRegister(RegisterNamesFC.FLOW_UNITS);
                addRegister(RegisterNamesFC.K_FACTOR);
                addGroup(GroupsFC.METER_DATA);
                addGroup(GroupsFC.CFG_4);
                addGroup(GroupsFC.CFG_2_2);
                addGroup(GroupsFC.CFG_3);
                addGroup(GroupsFC.AI_MODE_EXP);
                addGroup(GroupsFC.ASSIGNS);
                addGroup(GroupsFC.ASSIGNS3);
            }
            else
            {
                addRegister(RegisterNamesFC.AGA7_FREQ_IO);
                addRegister(RegisterNamesFC.FLOW_CUTOFF);
                addRegister(RegisterNamesFC.SLOW_PULSE_CUTOFF);
                addRegister(RegisterNamesFC.USE_SLOW_PULSE);
                addRegister(RegisterNamesFC.FLOW_EQ_TYPE);
                addRegister(RegisterNamesFC.AGA7_BOUNCE);
                addRegister(RegisterNamesFC.FLOW_UNITS);
                addGroup(GroupsFC.METER_DATA);
                addGroup(GroupsFC.CFG_2);
                addGroup(GroupsFC.ASSIGNS);
            }
        }
        //Common references for slow pulsee inputs!!
        void setUploadDownloadCommonFqInputs()
        {
            // Only these three models have the slow-pulse, status and switch assignment registers.
            // Every meter type adds them so that the reassignments made on save are also sent.
            switch (_appConfig.flowComputerID)
            {
                case FlowComputer.ECHART:
                case FlowComputer.ECHART_PLUS:
                case FlowComputer.FLOW_PRO:
                    addRegister(RegisterNamesFC.USE_SLOW_PULSE);
                    addRegister(RegisterNamesFC.STATUS_ASSIGN);
                    addRegister(RegisterNamesFC.SWITCH1_ASSIGN);
                    break;
            }
        }
        //Frequency
        void initializeFormFrequency(bool fill)
        {
            // Old bindings go first. Frequency meters apply no defaults.
            clearElements();
            // This sets a first label from FLOW_UNITS, where codes 1 and 3 mean M3 and the others
            // mean CF. setUnitFrequency then overwrites it at the end of this method.
            UInt16 value = Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.FLOW_UNITS.ToString()).valueCFG);
            switch (value)
            {
                case 0:
                case 2:
                    myLabelKFactor.Content = "K Factor (Pulses/CF)";
                    break;
                case 1:
                case 3:
                    myLabelKFactor.Content = "K Factor (Pulses/M3)";
                    break;
                default:
                    myLabelKFactor.Content = "K Factor (Pulses/CF)";
                    break;
            }

            if (fill)
            {
                comboBoxFrequencyIOPosition.ItemsSource = ComboboxDataFrequency();                
                comboBoxFrequencyIOPosition.DisplayMemberPath = "MyText";
                comboBoxFrequencyIOPosition.SelectedValuePath = "MyKey";
            }
            // ECHART has no frequency position choice, so the combo box is not bound to
            // AGA7_FREQ_IO there.
            if (_appConfig.flowComputerID == FlowComputer.ECHART)
            {
                this.stackPanelFrequency.Visibility = Visibility.Collapsed;
            }
            else
            {
                // On other models the position combo box edits AGA7_FREQ_IO. Its keys 0 and 1 mean
                // Frequency 1 and Frequency 2.
                setElement(comboBoxFrequencyIOPosition, RegisterNamesFC.AGA7_FREQ_IO);
                this.stackPanelFrequency.Visibility = Visibility.Visible;
            }
            // K factor, meter factor and flow cut-off are bound on every model.
            setElement(textBoxKFactor, RegisterNamesFC.K_FACTOR);
            setElement(textBoxMeterFactor, RegisterNamesFC.MTR_FACTOR);
            setElement(textBoxFlowCutOffFrequency, RegisterNamesFC.FLOW_CUTOFF);
            if (_appConfig.flowComputerID != FlowComputer.FLOW_PRO)
            {
                // Four gross flow-rate thresholds pair with four linear factors, each with its own
                // register.
                groupBoxGrossFlowrate.Visibility = Visibility.Visible;
                setElement(textBoxGrossFlowrateTreshold1, RegisterNamesFC.THRESHOLD1);
                setElement(textBoxGrossFlowrateTreshold2, RegisterNamesFC.THRESHOLD2);
                setElement(textBoxGrossFlowrateTreshold3, RegisterNamesFC.THRESHOLD3);
                setElement(textBoxGrossFlowrateTreshold4, RegisterNamesFC.THRESHOLD4);
                setElement(textBoxGrossLinearFactor1, RegisterNamesFC.LINEARFAC1);
                setElement(textBoxGrossLinearFactor2, RegisterNamesFC.LINEARFAC2);
                setElement(textBoxGrossLinearFactor3, RegisterNamesFC.LINEARFAC3);
                setElement(textBoxGrossLinearFactor4, RegisterNamesFC.LINEARFAC4);
            }
            else
            {
                // FLOW_PRO has no linearization table, and slow pulse cannot be edited there.
                groupBoxGrossFlowrate.Visibility = Visibility.Collapsed;
                // IsEnabled only blocks the user. The check box is still bound to USE_SLOW_PULSE
                // just below.
                checkBoxUseSlowPulse.IsEnabled = false;
            }
            // Bound on every model. The ECHART, ECHART_PLUS and FLOW_PRO block below then sets
            // IsChecked from two registers.
            setElement(checkBoxUseSlowPulse, RegisterNamesFC.USE_SLOW_PULSE);
            // On ELITE_EXP the slow-pulse box shows the register value but cannot be changed.
            if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
            {
                checkBoxUseSlowPulse.IsEnabled = false;
            }

            if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS || _appConfig.flowComputerID == FlowComputer.FLOW_PRO || _appConfig.flowComputerID == FlowComputer.ECHART)
            {
                // On these models the check box shows slow pulse as on only when USE_SLOW_PULSE is
                // set and Status Input 1 has code 6, which the messages call "Slow Pulse Input". A
                // set flag on its own is not enough.
                if (Convert.ToBoolean(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.USE_SLOW_PULSE.ToString()).valueCFG) && Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.STATUS_ASSIGN.ToString()).valueCFG) == 6)
                {
                    checkBoxUseSlowPulse.IsChecked = true;
                }
                else
                {
                    checkBoxUseSlowPulse.IsChecked = false;
                }
            }
            // checkCheckBox must follow the IsChecked values set above, because it binds or
            // unbinds the slow-pulse boxes according to that state.
            checkCheckBox();
            // setUnitFrequency runs last and replaces the label chosen from FLOW_UNITS at the top.
            setUnitFrequency();
        }
        //check Use checkbox if it is checked or not
        void checkCheckBox()
        {
            // The slow-pulse text boxes are bound to their registers only while the box is
            // checked. Removing them when it is unchecked keeps their values out of what gets
            // saved.
            if (checkBoxUseSlowPulse.IsChecked == true)
            {
                setElement(textBoxFlowrateCutOffFrequency, RegisterNamesFC.SLOW_PULSE_CUTOFF);
                setElement(textBoxDebounceTimesw, RegisterNamesFC.AGA7_BOUNCE);
                // The whole slow-pulse grid follows the check box, so disabled fields match
                // unbound ones.
                gridSlowPulse.IsEnabled = true;
            }
            else
            {
                removeElement(textBoxFlowrateCutOffFrequency);
                removeElement(textBoxDebounceTimesw);
                gridSlowPulse.IsEnabled = false;
            }
        }
        //User define check user input
        bool setCheckUserDefineFrequency()
        {
            // Holds each parsed field in turn. It is reused for the cut-off and then for the
            // debounce.
            uint value;
            if (checkBoxUseSlowPulse.IsChecked == true)
            {
                // The slow-pulse fields are checked only when slow pulse is on, because they are
                // not bound to registers otherwise. The cut-off must be an integer from 0 to 99
                // and the debounce an integer from 1 to 40. Text that is empty or not numeric
                // fails TryParse and is rejected.
                if (uint.TryParse(textBoxFlowrateCutOffFrequency.myText, out value))
                {
                    // For example, 100 fails this range check and 99 passes. Text such as -1
                    // already fails uint.TryParse and reaches the other message.
                    if (value < 0 || value > 99)
                    {
                        MessageBox.Show("Please enter a valid unsigned integer number in range 0-99", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                        textBoxFlowrateCutOffFrequency.setFocus();
                        textBoxFlowrateCutOffFrequency.textBoxFC.SelectAll();
                        return false;
                    }
                }
                else
                {
                    MessageBox.Show("Please enter a valid unsigned integer number!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                    textBoxFlowrateCutOffFrequency.setFocus();
                    textBoxFlowrateCutOffFrequency.textBoxFC.SelectAll();
                    return false;
                }
                if (uint.TryParse(textBoxDebounceTimesw.myText, out value))
                {
                    // A debounce of 0 or 41 is rejected. 1 and 40 are the limits that pass.
                    if (value < 1 || value > 40)
                    {
                        MessageBox.Show("Please enter a valid unsigned integer number in range 1-40!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                        textBoxDebounceTimesw.setFocus();
                        textBoxDebounceTimesw.textBoxFC.SelectAll();
                        return false;
                    }
                }
                else
                {
                    MessageBox.Show("Please enter a valid unsigned integer number!", "ERROR", MessageBoxButton.OK, MessageBoxImage.Hand);
                    textBoxDebounceTimesw.setFocus();
                    textBoxDebounceTimesw.textBoxFC.SelectAll();
                    return false;
                }
            }
            // With slow pulse off, nothing is checked and the save goes on.
            return true;
        }
        //use checkbox click events
        private void checkBoxUseSlowPulse_Click(object sender, RoutedEventArgs e)
        {
            // Each click binds or unbinds the slow-pulse boxes, so a value typed while the box is
            // unchecked stays out of the saved registers.
            checkCheckBox();
        }
        //rate unit K-Factor(Pulse/CF)
        void setUnitFrequency()
        {
            // unitUS is true only for US_CUSTOMARY. Any other value counts as metric here.
            bool unitUS = _appConfig.getUInt16(RegisterNamesFC.US_OR_METRIC) == (ushort)MeterDrawings.MeasurementSystem.US_CUSTOMARY;
            bool unitGas = _appConfig.getUInt16(RegisterNamesFC.GAS_OR_LIQUID) == 0;
            string unitConstTankUnit = "CF";
            // For gas, FLOW_UNITS code 4 gives barrels and every other code follows the US/metric
            // setting. Liquid always uses barrels or M3.
            if (unitGas)
            {
                switch (_appConfig.getUInt16(RegisterNamesFC.FLOW_UNITS))
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    default:
                        // For example, gas in metric with FLOW_UNITS 1 gives "K Factor
                        // (Pulses/M3)". Gas with FLOW_UNITS 4 gives BBL whatever the unit system.
                        unitConstTankUnit = unitUS ? "CF" : "M3";
                        break;
                    case 4:
                        unitConstTankUnit = "BBL";
                        break;
                }

            }
            else
            {
                // For liquid, US gives BBL and metric gives M3, regardless of FLOW_UNITS.
                unitConstTankUnit = unitUS ? "BBL" : "M3";
            }
            myLabelKFactor.Content = "K Factor (Pulses/" + unitConstTankUnit + ")";
        }
        //Set user defined values
        void setUserDefineValuesFrequency()
        {
            // On ECHART, Status Input 1 takes code 6 for slow pulse and code 5 for frequency.
            // Switching to slow pulse also zeroes the auxiliary meter K factor, as the warning
            // says.
            if (_appConfig.flowComputerID == FlowComputer.ECHART)
            {
                // Each assignment is written only when it differs from the wanted code, so a
                // warning appears only when something actually changes.
                if (checkBoxUseSlowPulse.IsChecked == true)
                {
                    if (_appConfig.getUInt16(RegisterNamesFC.STATUS_ASSIGN) != 6)
                    {
                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.STATUS_ASSIGN.ToString(), 6);
                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.AUX_MTR_K_FACTOR.ToString(), 0);
                        MessageBox.Show("Status Input will be assigned as \"Slow Pulse Input\"\r\nAuxiliary meter K factor will be set to zero!", "WARNING", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
                else
                {
                    if (_appConfig.getUInt16(RegisterNamesFC.STATUS_ASSIGN) != 5)
                    {
                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.STATUS_ASSIGN.ToString(), 5);
                        MessageBox.Show("Status Input will be assigned as \"Frequency\"", "WARNING", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
                
            }
            // ECHART_PLUS and FLOW_PRO also manage Switch Output 1 and the auxiliary meters'
            // frequency I/O, because Frequency 2 is taken through that switch.
            if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS || _appConfig.flowComputerID == FlowComputer.FLOW_PRO)
            {
                if (checkBoxUseSlowPulse.IsChecked == true)
                {
                    if (_appConfig.getUInt16(RegisterNamesFC.STATUS_ASSIGN) != 6)
                    {
                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.STATUS_ASSIGN.ToString(), 6);
                        MessageBox.Show("Status Input 1 will be assigned as \"Slow Pulse Input\"\r\nIf Auxiliary meters are assigned as Frequency 1, they will be assigned as None.", "WARNING", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        // An auxiliary meter using frequency I/O 1 would clash with slow pulse on
                        // Status Input 1, so it is set to 0. The warning calls this "None".
                        if (_appConfig.getUInt16(RegisterNamesFC.AUX1_FREQ_IO) == 1)
                        {
                            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.AUX1_FREQ_IO.ToString(), 0);
                        }
                        if (_appConfig.getUInt16(RegisterNamesFC.AUX2_FREQ_IO) == 1)
                        {
                            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.AUX2_FREQ_IO.ToString(), 0);
                        }
                    }
                    // Frequency position index 1 (Frequency 2) needs Switch Output 1 set to code
                    // 55, which the message calls "Frequency".
                    if (comboBoxFrequencyIOPosition.SelectedIndex == 1)
                    {
                        if (_appConfig.getUInt16(RegisterNamesFC.SWITCH1_ASSIGN) != 55)
                        {
                            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.SWITCH1_ASSIGN.ToString(), 55);
                            MessageBox.Show("Switch Output 1 will be assigned as \"Frequency\"", "WARNING", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }
                    }
                }
                else
                {
                    // With slow pulse off, Frequency 1 claims Status Input 1 as code 5.
                    if (comboBoxFrequencyIOPosition.SelectedIndex == 0)
                    {
                        if (_appConfig.getUInt16(RegisterNamesFC.STATUS_ASSIGN) != 5)
                        {
                            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.STATUS_ASSIGN.ToString(), 5);
                            MessageBox.Show("Status Input 1 will be assigned as \"Frequency\"", "WARNING", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }
                    }
                    else
                    {
                        // Messages are collected in text so both changes appear in one warning
                        // box. No box appears when neither register changed.
                        string text = string.Empty;  
                        if (_appConfig.getUInt16(RegisterNamesFC.SWITCH1_ASSIGN) != 55)                      
                        {
                            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.SWITCH1_ASSIGN.ToString(), 55);
                            text += "Switch Output 1 will be assigned as \"Frequency\"!\r\n";
                        }
                        // Moving to Frequency 2 frees Status Input 1 if it still held slow pulse.
                        if (_appConfig.getUInt16(RegisterNamesFC.STATUS_ASSIGN) == 6)
                        {
                            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.STATUS_ASSIGN.ToString(), 0);
                            text += "Status Input 1 will be assigned as \"None\"!";
                        }
                        if (text != string.Empty)
                        {
                            MessageBox.Show(text, "WARNING", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        }
                    }
                }
            }
            if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
            {
                // v receives register names that the Yes branch below sets to 0 one by one with
                // setElementValue.
                List<string> v;
                string text = string.Empty;
                // On ELITE_EXP, Frequency 1 uses analog input 5 and Frequency 2 uses analog input
                // 6. Any other index is treated as Frequency 2. The chosen input's mode is set to
                // 1, and anything else assigned to that input is cleared if the user agrees.
                switch (comboBoxFrequencyIOPosition.SelectedIndex)
                {
                    case 0:
                        v = AssignmentsWindowCheckings.checkAnalogs(_appConfig, ref text, 5);
                        // A mode above 1 means Status is on analog input 5. Both Yes and the other
                        // answers end with mode 1, but only Yes also clears STATUS_ASSIGN.
                        if (_appConfig.getInt16(RegisterNamesFC.ANALOG_IN5_MODE) > 1)
                        {
                            MessageBoxResult messageResult = MessageBox.Show("Status is assigned to analog input 5!\r\nIf you continue, Status will be disabled.\r\nDo you want to continue?", "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);                            
                            if (messageResult == MessageBoxResult.Yes)
                            {
                                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.STATUS_ASSIGN.ToString(), 0);
                                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_IN5_MODE.ToString(), 1);
                            }
                            else
                            {
                                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_IN5_MODE.ToString(), 1);
                            }
                        }
                        if (v.Count > 0)
                        {
                            // checkAnalogs fills text with the names it found. The last five
                            // characters are cut off to make the list for the second sentence, so
                            // text needs at least five characters whenever v is not empty.
                            MessageBoxResult messageResult = MessageBox.Show(text + "assigned to analog input 5!\r\nIf you continue, " + text.Remove(text.Length - 5, 5) + " will be assigned to \"None\".\r\nDo you want to continue?", "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);
                            // No or Cancel keeps those assignments. The analog mode then changes
                            // only if the status block above already set it to 1.
                            if (messageResult == MessageBoxResult.Yes)
                            {
                                foreach (var s in v)
                                {
                                    _appConfig.modbusTableFunctions.setElementValue(s, 0);
                                }
                                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_IN5_MODE.ToString(), 1);
                            }
                        }
                        else
                        {
                            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_IN5_MODE.ToString(), 1);
                        }
                        break;
                    case 1:
                    default:
                        v = AssignmentsWindowCheckings.checkAnalogs(_appConfig, ref text, 6);
                        // Analog input 6 pairs with STATUS2_ASSIGN, where input 5 pairs with
                        // STATUS_ASSIGN.
                        if (_appConfig.getInt16(RegisterNamesFC.ANALOG_IN6_MODE) > 1)
                        {
                            MessageBoxResult messageResult = MessageBox.Show("Status is assigned to analog input 6!\r\nIf you continue, Status will be disabled.\r\nDo you want to continue?", "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);
                            if (messageResult == MessageBoxResult.Yes)
                            {
                                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.STATUS2_ASSIGN.ToString(), 0);
                                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_IN6_MODE.ToString(), 1);
                            }
                            else
                            {
                                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_IN6_MODE.ToString(), 1);
                            }
                        }
                        if (v.Count > 0)
                        {
                            MessageBoxResult messageResult = MessageBox.Show(text + "assigned to analog input 6!\r\nIf you continue, " + text.Remove(text.Length - 5, 5) + " will be assigned to \"None\".\r\nDo you want to continue?", "WARNING", MessageBoxButton.YesNoCancel, MessageBoxImage.Exclamation);
                            if (messageResult == MessageBoxResult.Yes)
                            {
                                foreach (var s in v)
                                {
                                    _appConfig.modbusTableFunctions.setElementValue(s, 0);
                                }
                                _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_IN6_MODE.ToString(), 1);
                            }
                        }
                        else
                        {
                            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.ANALOG_IN6_MODE.ToString(), 1);
                        }
                        break;
                }
            }
        }
        //resset user defined values
        void resetUserDefineValuesFrequency()
        {
            if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS || _appConfig.flowComputerID == FlowComputer.FLOW_PRO)
            {
                // Status Input 1 is released only when neither auxiliary meter uses frequency I/O
                // 1. Switch Output 1 is released only when neither uses I/O 2.
                if (_appConfig.getUInt16(RegisterNamesFC.AUX1_FREQ_IO) != 1 && _appConfig.getUInt16(RegisterNamesFC.AUX2_FREQ_IO) != 1)
                {
                    if (_appConfig.getUInt16(RegisterNamesFC.STATUS_ASSIGN) == 6)
                    {
                        MessageBox.Show("Main Meter is not one of frequency types\r\nStatus Input 1 will be assigned from \"Slow Pulse Input\" to None.", "WARNING", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.STATUS_ASSIGN.ToString(), 0);
                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.USE_SLOW_PULSE.ToString(), 0);
                    }
                    // The check for code 6 runs first. Once it writes 0, the check for 5 cannot
                    // match, so at most one Status Input message appears.
                    if (_appConfig.getUInt16(RegisterNamesFC.STATUS_ASSIGN) == 5)
                    {
                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.STATUS_ASSIGN.ToString(), 0); 
                        MessageBox.Show("Main Meter is not one of frequency types\r\nStatus Input 1 will be assigned to None", "WARNING", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
                if (_appConfig.getUInt16(RegisterNamesFC.AUX1_FREQ_IO) != 2 && _appConfig.getUInt16(RegisterNamesFC.AUX2_FREQ_IO) != 2)
                {
                    if (_appConfig.getUInt16(RegisterNamesFC.SWITCH1_ASSIGN) == 55)
                    {
                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.SWITCH1_ASSIGN.ToString(), 0); 
                        MessageBox.Show("Main Meter is not one of frequency types\r\n\"Switch Output 1\" will be assigned to None", "WARNING", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }                
                }
            }
            // ECHART releases Status Input 1 without looking at the auxiliary meters' frequency
            // I/O and has no Switch Output 1 step.
            if (_appConfig.flowComputerID == FlowComputer.ECHART)
            {
                if (_appConfig.getUInt16(RegisterNamesFC.STATUS_ASSIGN) == 6)
                {
                    MessageBox.Show("Main Meter is not one of frequency types\r\nStatus Input 1 will be assigned from \"Slow Pulse Input\" to None.", "WARNING", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.STATUS_ASSIGN.ToString(), 0);
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.USE_SLOW_PULSE.ToString(), 0);
                }
                if (_appConfig.getUInt16(RegisterNamesFC.STATUS_ASSIGN) == 5)
                {
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.STATUS_ASSIGN.ToString(), 0);
                    MessageBox.Show("Main Meter is not one of frequency types\r\nStatus Input 1 will be assigned to None", "WARNING", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }

        }
        //reset user defined values for frequency 1
        void resetFrequency_1()
        {
            // Releases Status Input 1 when Frequency 2 is chosen, on ECHART_PLUS and FLOW_PRO
            // only, with the same auxiliary-meter guard and order as in
            // resetUserDefineValuesFrequency.
            if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS || _appConfig.flowComputerID == FlowComputer.FLOW_PRO)
            {
                if (_appConfig.getUInt16(RegisterNamesFC.AUX1_FREQ_IO) != 1 && _appConfig.getUInt16(RegisterNamesFC.AUX2_FREQ_IO) != 1)
                {
                    if (_appConfig.getUInt16(RegisterNamesFC.STATUS_ASSIGN) == 6)
                    {
                        MessageBox.Show("Status Input 1 will be assigned from \"Slow Pulse Input\" to None.", "WARNING", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.STATUS_ASSIGN.ToString(), 0);
                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.USE_SLOW_PULSE.ToString(), 0);
                    }
                    if (_appConfig.getUInt16(RegisterNamesFC.STATUS_ASSIGN) == 5)
                    {
                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.STATUS_ASSIGN.ToString(), 0);
                        MessageBox.Show("Status Input 1 will be assigned to None", "WARNING", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
            }
        }
        //reset user defined value for Switch Output 1
        void resetFrequency_2()
        {
            // Releases Switch Output 1 when Frequency 1 is chosen, if it holds code 55 and no
            // auxiliary meter uses frequency I/O 2. It acts on ECHART_PLUS and FLOW_PRO only.
            if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS || _appConfig.flowComputerID == FlowComputer.FLOW_PRO)
            {
                if (_appConfig.getUInt16(RegisterNamesFC.AUX1_FREQ_IO) != 2 && _appConfig.getUInt16(RegisterNamesFC.AUX2_FREQ_IO) != 2)
                {
                    if (_appConfig.getUInt16(RegisterNamesFC.SWITCH1_ASSIGN) == 55)
                    {
                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.SWITCH1_ASSIGN.ToString(), 0);
                        MessageBox.Show("Switch Output 1\" will be assigned to None", "WARNING", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
            }
        }
        //Frequency types index selection change
        private void comboBoxFrequencyIOPosition_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Choosing Frequency 2 turns off slow pulse and disables it, then releases Status
            // Input 1. Choosing Frequency 1, or having no selection, enables slow pulse again and
            // releases Switch Output 1.
            switch (comboBoxFrequencyIOPosition.SelectedIndex)
            {
                case 0:
                default:
                    // IsChecked is left as it was. The user decides whether to turn slow pulse on
                    // again.
                    checkBoxUseSlowPulse.IsEnabled = true;
                    resetFrequency_2();
                    break;
                case 1:
                    // Unchecking in code does not raise Click, so checkCheckBox is called directly
                    // to unbind the slow-pulse boxes.
                    checkBoxUseSlowPulse.IsChecked = false;
                    checkBoxUseSlowPulse.IsEnabled = false;
                    checkCheckBox();
                    // These releases write the config as soon as the selection changes, not at
                    // save time.
                    resetFrequency_1();
                    break;
            }
        }

        #endregion
        //Digital GERHM80
        #region -> Digital GERHM80 Related Functions <-

        //Upload and Download Group and Registers for Digital GERHM80
        void setUploadDownloadDigital()
        {
            // GE RHM80 lists DIGITAL_RH, DP_CUTOFF for the mass cut-off, and the three spare
            // assignment registers its combo boxes edit.
            addGroup(GroupsFC.DIGITAL_RH);
            addRegister(RegisterNamesFC.DP_CUTOFF);
            addRegister(RegisterNamesFC.SPARE1_ASSIGN);
            addRegister(RegisterNamesFC.SPARE2_ASSIGN);
            addRegister(RegisterNamesFC.SPARE3_ASSIGN);
            addRegister(RegisterNamesFC.FLOW_EQ_TYPE);
        }
        //Digital GERHM80
        void initializeFormDigital(bool fill)
        {
            // No defaults are applied. The three spare combo boxes and twenty Z and S constants
            // are each bound to their own register.
            clearElements();
            if (fill)
            {
                // Each combo box gets its own list from a separate call.
                myComboBoxSpareInput1.ItemsSource = ComboboxDataSpareEPlus();
                myComboBoxSpareInput2.ItemsSource = ComboboxDataSpareEPlus();
                myComboBoxSpareInput3.ItemsSource = ComboboxDataSpareEPlus();
                myComboBoxSpareInput1.DisplayMemberPath = "MyText";
                myComboBoxSpareInput1.SelectedValuePath = "MyKey";
                myComboBoxSpareInput2.DisplayMemberPath = "MyText";
                myComboBoxSpareInput2.SelectedValuePath = "MyKey";
                myComboBoxSpareInput3.DisplayMemberPath = "MyText";
                myComboBoxSpareInput3.SelectedValuePath = "MyKey";
            }
            setElement(myComboBoxSpareInput1, RegisterNamesFC.SPARE1_ASSIGN);
            setElement(myComboBoxSpareInput2, RegisterNamesFC.SPARE2_ASSIGN);
            setElement(myComboBoxSpareInput3, RegisterNamesFC.SPARE3_ASSIGN);
            setElement(textBoxZ0Constant, RegisterNamesFC.RHM80_Z0);
            setElement(textBoxZ01Constant, RegisterNamesFC.RHM80_Z01);
            setElement(textBoxZ10Constant, RegisterNamesFC.RHM80_Z10);
            setElement(textBoxZ11Constant, RegisterNamesFC.RHM80_Z11);
            setElement(textBoxZ20Constant, RegisterNamesFC.RHM80_Z20);
            setElement(textBoxZ02Constant, RegisterNamesFC.RHM80_Z02);
            setElement(textBoxZ21Constant, RegisterNamesFC.RHM80_Z21);
            setElement(textBoxZ12Constant, RegisterNamesFC.RHM80_Z12);
            setElement(textBoxZ30Constant, RegisterNamesFC.RHM80_Z30);
            setElement(textBoxZ03Constant, RegisterNamesFC.RHM80_Z03);
            setElement(textBoxS0Constant, RegisterNamesFC.RHM80_S0);
            setElement(textBoxS01Constant, RegisterNamesFC.RHM80_S01);
            setElement(textBoxS10Constant, RegisterNamesFC.RHM80_S10);
            setElement(textBoxS11Constant, RegisterNamesFC.RHM80_S11);
            setElement(textBoxS20Constant, RegisterNamesFC.RHM80_S20);
            setElement(textBoxS02Constant, RegisterNamesFC.RHM80_S02);
            setElement(textBoxS21Constant, RegisterNamesFC.RHM80_S21);
            setElement(textBoxS12Constant, RegisterNamesFC.RHM80_S12);
            setElement(textBoxS30Constant, RegisterNamesFC.RHM80_S30);
            setElement(textBoxS03Constant, RegisterNamesFC.RHM80_S03);
            // On the digital meter form, the mass cut-off is stored in DP_CUTOFF.
            setElement(textBoxMassCutOff, RegisterNamesFC.DP_CUTOFF);
        }

        #endregion
        //Common Function
        #region -> Common Functions <-

        //Meter Type selections left and right top buttons
        private void buttonDP_Click(object sender, RoutedEventArgs e)
        {
            // Each group button folds its own list if it is open. Otherwise it opens its list and
            // closes the other two, so only one meter group shows at a time.
            if (stackPanelDPMeters.Visibility == Visibility.Visible)
            {
                stackPanelDPMeters.Visibility = Visibility.Collapsed;
            }
            else
            {
                stackPanelDPMeters.Visibility = Visibility.Visible;
                stackPanelFrequencyMeters.Visibility = Visibility.Collapsed;
                stackPanelOthers.Visibility = Visibility.Collapsed;
            }
        }
        private void buttonFrequency_Click(object sender, RoutedEventArgs e)
        {
            if (stackPanelFrequencyMeters.Visibility == Visibility.Visible)
            {
                stackPanelFrequencyMeters.Visibility = Visibility.Collapsed;
            }
            else
            {
                stackPanelFrequencyMeters.Visibility = Visibility.Visible;
                stackPanelDPMeters.Visibility = Visibility.Collapsed;
                stackPanelOthers.Visibility = Visibility.Collapsed;
            }
        }
        private void buttonOther_Click(object sender, RoutedEventArgs e)
        {
            if (stackPanelOthers.Visibility == Visibility.Visible)
            {
                stackPanelOthers.Visibility = Visibility.Collapsed;
            }
            else
            {
                stackPanelOthers.Visibility = Visibility.Visible;
                stackPanelFrequencyMeters.Visibility = Visibility.Collapsed;
                stackPanelDPMeters.Visibility = Visibility.Collapsed;
            }
        }
        //Meter Click event to calculation and others
        void Meter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // This handler reads the meter code from the first two characters of the drawing's Tag
            // and the meter name from the rest. If the Tag is too short or its prefix is not
            // numeric, the code falls back to 0, and tipString keeps the whole Tag as the name.
            UInt16 meterValue = 0;
            string tipString = Convert.ToString((sender as UserControl).Tag);
            try
            {
                // Remove(2, Length - 2) keeps the first two characters. For example, a Tag of
                // "07Abc" gives meter code 7 and the name "Abc".
                meterValue = Convert.ToUInt16(tipString.Remove(2, tipString.Length - 2));
                tipString = tipString.Remove(0, 2);
            }
            catch (Exception )
            {
                meterValue = 0;
            }

            // A code of 0 from a bad Tag is still passed on, and setMainMeter decides whether the
            // model accepts it.
            setMainMeter((MainMeterType)meterValue, tipString);
        }
        //Set Main Meter Change
        bool setMainMeter(MainMeterType meterValue, string meterName)
        {
            // Each model accepts only some meter types, and then only if UnitSupport accepts the
            // current units. On success the register is written, _isEvent is set and the form is
            // rebuilt, and the method returns true. A return of false lets the equation-type combo
            // box go back to its previous index.
            if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS)
            {
                // ECHART_PLUS accepts every type except WEDGE.
                if (meterValue != MainMeterType.WEDGE)
                {
                    // checkUnitSupport is called here without the third argument that setMeter
                    // passes as true.
                    if (UnitSupport.checkUnitSupport(_appConfig, meterValue))
                    {
                        _meterValue = meterValue;
                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(_meterValue));
                        // _isEvent must be set before initializeForm. Otherwise setMeter would
                        // reload MAIN_METER_TYPE and run its reconciliation instead of keeping
                        // this pick.
                        _isEvent = true;
                        initializeForm(true);
                        return true;
                    }
                }
                else
                {
                    // When the unit check fails, no message is shown here. Any message comes from
                    // UnitSupport itself.
                    MessageBox.Show(_appConfig.flowComputerName + " does not support " + meterName + " meter!", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }              
            }
            else if (_appConfig.flowComputerID == FlowComputer.FLOW_PRO)
            {
                // The accepted FLOW_PRO types are the same seven that setMeter keeps for FLOW_PRO.
                switch (meterValue)
                {
                    case MainMeterType.API_14_3:
                    case MainMeterType.SMART_CONE:
                    case MainMeterType.TURBIN:
                    case MainMeterType.ULTRASONIC:
                    case MainMeterType.MASS_METER:
                    case MainMeterType.MAG_METER:
                    case MainMeterType.VORTEX:
                        if (UnitSupport.checkUnitSupport(_appConfig, meterValue))
                        {
                            _meterValue = meterValue;
                            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(_meterValue));
                            _isEvent = true;
                            initializeForm(true);
                            return true;
                        }
                        // The break leads to return false, which the equation-type handler uses to
                        // restore the previous index.
                        break;
                    case MainMeterType.ISO5167_1991:
                    case MainMeterType.ISO5167_2003:
                    case MainMeterType.VEN_CONE:
                    case MainMeterType.SLOTTED_DP:
                    case MainMeterType.VENTURI:
                    case MainMeterType.CHOKE:
                    case MainMeterType.ANNUBAR:
                    case MainMeterType.VERABAR:
                    case MainMeterType.ACCELABAR:
                    case MainMeterType.WEDGE:
                    case MainMeterType.GE_RHM80_MASS:
                    case MainMeterType.OTHERS:
                    case MainMeterType.NONE:
                    default:
                        MessageBox.Show(_appConfig.flowComputerName + " does not support " + meterName + " meter!", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        break;
                }
                
            }
            else if (_appConfig.flowComputerID == FlowComputer.ECHART)
            {
                // ECHART accepts thirteen types, including ACCELABAR and ISO5167_2003.
                switch (meterValue)
                {
                    case MainMeterType.API_14_3:
                    case MainMeterType.ISO5167_1991:
                    case MainMeterType.ISO5167_2003:
                    case MainMeterType.SLOTTED_DP:
                    case MainMeterType.SMART_CONE:
                    case MainMeterType.ANNUBAR:
                    case MainMeterType.VERABAR:
                    case MainMeterType.TURBIN:
                    case MainMeterType.ULTRASONIC:
                    case MainMeterType.MASS_METER:
                    case MainMeterType.MAG_METER:
                    case MainMeterType.VORTEX:
                    case MainMeterType.ACCELABAR:
                        if (UnitSupport.checkUnitSupport(_appConfig, meterValue))
                        {
                            _meterValue = meterValue;
                            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(_meterValue));
                            _isEvent = true;
                            initializeForm(true);
                            return true;
                        }
                        break;
                    case MainMeterType.VEN_CONE:
                    case MainMeterType.VENTURI:
                    case MainMeterType.CHOKE:                    
                    case MainMeterType.WEDGE:
                    case MainMeterType.GE_RHM80_MASS:
                    case MainMeterType.OTHERS:
                    case MainMeterType.NONE:
                    default:
                        MessageBox.Show(_appConfig.flowComputerName + " does not support " + meterName + " meter!", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        break;
                }                
            }
            else if (_appConfig.flowComputerID == FlowComputer.ELITE)
            {
                // ELITE accepts six types. Each of the others gets the "does not support" message.
                switch (meterValue)
                {
                    case MainMeterType.API_14_3:
                    case MainMeterType.ISO5167_1991:
                    case MainMeterType.SMART_CONE:
                    case MainMeterType.ANNUBAR:
                    case MainMeterType.VERABAR:
                    case MainMeterType.WEDGE:
                        if (UnitSupport.checkUnitSupport(_appConfig, meterValue))
                        {
                            _meterValue = meterValue;
                            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(_meterValue));
                            _isEvent = true;
                            initializeForm(true);
                            return true;
                        }
                        break;
                    case MainMeterType.ISO5167_2003:
                    case MainMeterType.SLOTTED_DP:
                    case MainMeterType.VEN_CONE:
                    case MainMeterType.VENTURI:
                    case MainMeterType.CHOKE:
                    case MainMeterType.ACCELABAR:
                    case MainMeterType.GE_RHM80_MASS:
                    case MainMeterType.TURBIN:
                    case MainMeterType.ULTRASONIC:
                    case MainMeterType.MASS_METER:
                    case MainMeterType.MAG_METER:
                    case MainMeterType.VORTEX:
                    case MainMeterType.OTHERS:
                    case MainMeterType.NONE:
                    default:
                        MessageBox.Show(_appConfig.flowComputerName + " does not support " + meterName + " meter!", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        break;
                }
            }
            else if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
            {
                // ELITE_EXP accepts the same thirteen types its download method covers.
                switch (meterValue)
                {
                    case MainMeterType.API_14_3:
                    case MainMeterType.ISO5167_1991:
                    case MainMeterType.SMART_CONE:
                    case MainMeterType.VEN_CONE:
                    case MainMeterType.ANNUBAR:
                    case MainMeterType.VERABAR:
                    case MainMeterType.TURBIN:
                    case MainMeterType.ULTRASONIC:
                    case MainMeterType.MASS_METER:
                    case MainMeterType.MAG_METER:
                    case MainMeterType.VORTEX:
                    case MainMeterType.ACCELABAR:
                    case MainMeterType.WEDGE:
                        if (UnitSupport.checkUnitSupport(_appConfig, meterValue))
                        {
                            _meterValue = meterValue;
                            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(_meterValue));
                            _isEvent = true;
                            initializeForm(true);
                            return true;
                        }
                        break;
                    case MainMeterType.ISO5167_2003:
                    case MainMeterType.SLOTTED_DP:
                    case MainMeterType.VENTURI:
                    case MainMeterType.CHOKE:
                    case MainMeterType.OTHERS:
                    case MainMeterType.GE_RHM80_MASS:
                    case MainMeterType.NONE:
                    default:                        
                        MessageBox.Show(_appConfig.flowComputerName + " does not support " + meterName + " meter!", "Information", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        break;
                }
            }
            else
            {
                // Models without a branch, such as EPLUS_TS, accept any type that passes the unit
                // check, with no model list.
                if (UnitSupport.checkUnitSupport(_appConfig, meterValue))
                {
                    _meterValue = meterValue;
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(_meterValue));
                    _isEvent = true;
                    initializeForm(true);
                    return true;
                }
            }
            
            // Reached on every rejection and on every failed unit check. Nothing in the config or
            // the form has changed in that case.
            return false;
        }
        //User defined check
        internal override void setUserDefinedValues()
        { 
            // The register list is rebuilt for the selected meter only before values are written,
            // so a download sends just that meter's groups plus the unit-dependent registers.
            setDownloadGroups();
            // FLOW_EQ_TYPE is derived from the meter type and the model every time, so it cannot
            // drift from MAIN_METER_TYPE.
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.FLOW_EQ_TYPE.ToString(), EquationType.getEquationTypeValue(_meterValue, _appConfig.flowComputerID));
            // MAIN_METER_TYPE is written again from _meterValue, so the saved type matches the
            // form even after a fallback in setMeter.
            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(_meterValue));
            // Leaving a frequency meter type releases the status input and switch assignments that
            // the frequency setup had claimed.
            if (_meterValue == MainMeterType.MAG_METER || _meterValue == MainMeterType.MASS_METER || _meterValue == MainMeterType.TURBIN || _meterValue == MainMeterType.ULTRASONIC || _meterValue == MainMeterType.VORTEX)
            {
                setUserDefineValuesFrequency();
            }
            else
            {
                resetUserDefineValuesFrequency();
            }
            // The choke step runs after the frequency step, so its FLOW_EQ_TYPE of 10 is the value
            // that gets saved.
            if (_meterValue == MainMeterType.CHOKE)
            {
                setUserDefinedValuesChoke();
            }
            // The base call runs last so it sees every register change made above.
            base.setUserDefinedValues();
            
        }
        //pre user defined frequency checks
        internal override bool preCheckUserDefined()
        {
            // Only frequency meters have extra input checks before saving. Every other type defers
            // to the base class.
            if (_meterValue == MainMeterType.MAG_METER || _meterValue == MainMeterType.MASS_METER || _meterValue == MainMeterType.TURBIN || _meterValue == MainMeterType.ULTRASONIC || _meterValue == MainMeterType.VORTEX)
            {
                // A false result stops the save at the first bad slow-pulse field, which is left
                // focused and selected.
                return setCheckUserDefineFrequency();                
            }
            return base.preCheckUserDefined();
        }
        //Orifice Equation Types
        public List<ComboboxObject> ComboboxDataYFactor()
        {
            // Keys 0 to 2 are the Y_FACTOR values. API 14.3 and Venturi both use this list.
            List<ComboboxObject> _list = new List<ComboboxObject>();
            _list.Clear();
            _list.Add(new ComboboxObject() { MyText = "0  - None", MyKey = 0 });
            _list.Add(new ComboboxObject() { MyText = "1  - Upstream", MyKey = 1 });
            _list.Add(new ComboboxObject() { MyText = "2  - Downstream", MyKey = 2 });
            return _list;
        }
        public List<ComboboxObject> ComboboxDataOrificeEquationType()
        {
            List<ComboboxObject> _list = new List<ComboboxObject>();
            _list.Clear();
            // The API 14.3 key is always taken from the ECHART_PLUS mapping. The ISO entries use
            // each model's own mapping.
            _list.Add(new ComboboxObject() { MyText = "API 14.3", MyKey = EquationType.getEquationTypeValue(MainMeterType.API_14_3, FlowComputer.ECHART_PLUS) });           
            // FLOW_PRO, and any model not named in these checks, gets only the API 14.3 entry.
            if (_appConfig.flowComputerID == FlowComputer.ECHART_PLUS)
            {
                _list.Add(new ComboboxObject() { MyText = "ISO5167 - 1991", MyKey = EquationType.getEquationTypeValue(MainMeterType.ISO5167_1991, FlowComputer.ECHART_PLUS) });
                _list.Add(new ComboboxObject() { MyText = "ISO5167 - 2003 (GOST)", MyKey = EquationType.getEquationTypeValue(MainMeterType.ISO5167_2003, FlowComputer.ECHART_PLUS) });
            }
            if (_appConfig.flowComputerID == FlowComputer.ECHART)
            {
                // ECHART labels its ISO5167_2003 entry "ISO5167 - 1595". The key comes from
                // ECHART's own mapping for that type.
                _list.Add(new ComboboxObject() { MyText = "ISO5167", MyKey = EquationType.getEquationTypeValue(MainMeterType.ISO5167_1991, FlowComputer.ECHART) });
                _list.Add(new ComboboxObject() { MyText = "ISO5167 - 1595", MyKey = EquationType.getEquationTypeValue(MainMeterType.ISO5167_2003, FlowComputer.ECHART) });
            }
            if (_appConfig.flowComputerID == FlowComputer.ELITE || _appConfig.flowComputerID == FlowComputer.ELITE_EXP)
            {
                // ELITE also uses the ELITE_EXP mapping for its ISO entry.
                _list.Add(new ComboboxObject() { MyText = "ISO5167", MyKey = EquationType.getEquationTypeValue(MainMeterType.ISO5167_1991, FlowComputer.ELITE_EXP) });
            }
            return _list;
        }
        public List<ComboboxObject> ComboboxDataLocation()
        {
            // Keys 0 to 4 are written to Y_FACTOR by the ISO forms.
            List<ComboboxObject> _list = new List<ComboboxObject>();
            _list.Clear();
            _list.Add(new ComboboxObject() { MyText = "0 - None", MyKey = 0 });
            _list.Add(new ComboboxObject() { MyText = "1 - Temp. and Press. Upstream", MyKey = 1 });
            _list.Add(new ComboboxObject() { MyText = "2 - Temp. and Press. Downstream", MyKey = 2 });
            _list.Add(new ComboboxObject() { MyText = "3 - Temp. Upstream and Press. Downstream", MyKey = 3 });
            _list.Add(new ComboboxObject() { MyText = "4 - Temp. Downstream and Press. Upstream", MyKey = 4 });
            return _list;
        }
        public List<ComboboxObject> ComboboxDataTapType()
        {
            // Keys 0 to 2 are stored in ISO_TAP_TYPE.
            List<ComboboxObject> _list = new List<ComboboxObject>();
            _list.Clear();
            _list.Add(new ComboboxObject() { MyText = "0 - Angular Pressure Tap", MyKey = 0 });
            _list.Add(new ComboboxObject() { MyText = "1 - Three-Radius Pressure Tap", MyKey = 1 });
            _list.Add(new ComboboxObject() { MyText = "2 - Flanged Tap", MyKey = 2 });
            return _list;
        }
        //Ven Cone Equation Types
        public List<ComboboxObject> ComboboxDataYFactorVenCone()
        {
            // Keys 0 and 1 are stored in Y_FACTOR on the Ven Cone form.
            List<ComboboxObject> _list = new List<ComboboxObject>();
            _list.Clear();
            _list.Add(new ComboboxObject() { MyText = "0 - Non-compressible", MyKey = 0 });
            _list.Add(new ComboboxObject() { MyText = "1 - Compressible Fluids", MyKey = 1 });
            return _list;
        }
        //Smart Cone Equation Types
        public List<ComboboxObject> ComboboxDataYFactorSmartCone()
        {
            // Keys 0 to 2 are stored in Y_FACTOR on the Smart Cone form.
            List<ComboboxObject> _list = new List<ComboboxObject>();
            _list.Clear();
            _list.Add(new ComboboxObject() { MyText = "0 - Non-compressible", MyKey = 0 });
            _list.Add(new ComboboxObject() { MyText = "1 - Compressible Fluids - Precision Tube", MyKey = 1 });
            _list.Add(new ComboboxObject() { MyText = "2 - Compressible Fluids - Wafer & Cone", MyKey = 2 });
            return _list;
        }
        //Choke Upstream Downsteam Spare Inputs
        public List<ComboboxObject> ComboboxDataUpstream()
        {
            // Keys 0 to 3 are stored in CHOKE_UPSTREAM or CHOKE_DOWNSTREAM and mapped to SPARE1
            // through SPARE4 by the Configure buttons.
            List<ComboboxObject> _list = new List<ComboboxObject>();
            _list.Clear();
            _list.Add(new ComboboxObject() { MyText = "0  - Spare 1", MyKey = 0 });
            _list.Add(new ComboboxObject() { MyText = "1  - Spare 2", MyKey = 1 });
            _list.Add(new ComboboxObject() { MyText = "2  - Spare 3", MyKey = 2 });
            _list.Add(new ComboboxObject() { MyText = "3  - Spare 4", MyKey = 3 });
            return _list;
        }
        //Accelabar size
        public List<ComboboxObject> ComboBoxAccelabarSize()
        {
            // Keys 0 to 6 are stored in ACCELABAR_SIZE. The text shows the size each key selects.
            List<ComboboxObject> _list = new List<ComboboxObject>();
            _list.Clear();
            _list.Add(new ComboboxObject() { MyText = "0  - 2 Inches", MyKey = 0 });
            _list.Add(new ComboboxObject() { MyText = "1  - 3 Inches", MyKey = 1 });
            _list.Add(new ComboboxObject() { MyText = "2  - 4 Inches", MyKey = 2 });
            _list.Add(new ComboboxObject() { MyText = "3  - 6 Inches", MyKey = 3 });
            _list.Add(new ComboboxObject() { MyText = "4  - 8 Inches", MyKey = 4 });
            _list.Add(new ComboboxObject() { MyText = "5  - 10 Inches", MyKey = 5 });
            _list.Add(new ComboboxObject() { MyText = "6  - 12 Inches", MyKey = 6 });
            return _list;
        }
        //Accelabar Pipe Material
        public List<ComboboxObject> ComboBoxPipeMaterial()
        {
            // Keys 0 to 5 are stored in ACCELABAR_PIPE_MATERIAL.
            List<ComboboxObject> _list = new List<ComboboxObject>();
            _list.Clear();
            _list.Add(new ComboboxObject() { MyText = "0 - CS", MyKey = 0 });
            _list.Add(new ComboboxObject() { MyText = "1 - SS", MyKey = 1 });
            _list.Add(new ComboboxObject() { MyText = "2 - Chrome - Molly", MyKey = 2 });
            _list.Add(new ComboboxObject() { MyText = "3 - P91", MyKey = 3 });
            _list.Add(new ComboboxObject() { MyText = "4 - Monel", MyKey = 4 });
            _list.Add(new ComboboxObject() { MyText = "5 - Other", MyKey = 5 });
            return _list;
        }
        //Frequency
        public List<ComboboxObject> ComboboxDataFrequency()
        {
            // Keys 0 and 1 equal the item positions. The handlers test SelectedIndex rather than
            // the key, so the two must stay aligned.
            List<ComboboxObject> _list = new List<ComboboxObject>();
            _list.Clear();
            _list.Add(new ComboboxObject() { MyText = "Frequency 1", MyKey = 0 });
            _list.Add(new ComboboxObject() { MyText = "Frequency 2", MyKey = 1 });
            return _list;
        }
        //Spare RHM
        public List<ComboboxObject> ComboboxDataSpareEPlus()
        {
            // Used for all three GE RHM80 spare input combo boxes.
            List<ComboboxObject> _list = new List<ComboboxObject>();
            _list.Clear();
            _list.Add(new ComboboxObject() { MyText = "0  - None", MyKey = 0 });
            _list.Add(new ComboboxObject() { MyText = "1  - Analog Input 1", MyKey = 1 });
            _list.Add(new ComboboxObject() { MyText = "2  - Analog Input 2", MyKey = 2 });
            _list.Add(new ComboboxObject() { MyText = "3  - Analog Input 3", MyKey = 3 });
            _list.Add(new ComboboxObject() { MyText = "4  - RTD", MyKey = 7 });
            // The keys are the device's own assignment codes, so they do not match the list
            // positions. For example, "4 - RTD" has key 7.
            _list.Add(new ComboboxObject() { MyText = "10 - Multivariable DP", MyKey = 10 });
            _list.Add(new ComboboxObject() { MyText = "11 - Multivariable Pressure", MyKey = 11 });
            _list.Add(new ComboboxObject() { MyText = "12 - Multivariable Temperature", MyKey = 12 });
            _list.Add(new ComboboxObject() { MyText = "13 - Tube Temperature", MyKey = 13 });
            _list.Add(new ComboboxObject() { MyText = "14 - GE Zero Point", MyKey = 14 });
            _list.Add(new ComboboxObject() { MyText = "15 - GE  Sensitivity", MyKey = 15 });
            return _list;
        }
        //Set Unit forms
        void buttonSetUnits_Click(object sender, RoutedEventArgs e)
        {
            // After the units dialog, the labels are always updated. The form is fully rebuilt
            // only when the dialog asks for it; otherwise the bound text boxes are refreshed if
            // the units changed.
            UnitsForm window = new UnitsForm(ref _appConfig, this, _meterValue);
            // ShowDialog blocks, so the flags below are read only after the dialog has closed.
            window.ShowDialog();
            setUnitLabels();
            if (window.needToRefreshForm)
            {
                initializeForm(true);
            }
            else if (window.needToRefreshUnits)
            {
                // Rebinding refreshes only the temperature and expansion fields of the current
                // meter type.
                refreshTextBoxesWithDefaultValues();
            }
        }
        //set unit labels
        void setUnitLabels()
        {
            // Only meter types with unit-dependent labels have a case. The others keep their
            // labels.
            switch (_meterValue)
            {
                case MainMeterType.API_14_3:
                case MainMeterType.ISO5167_1991:
                case MainMeterType.ISO5167_2003:
                    setUnitOrifice();
                    break;
                case MainMeterType.VEN_CONE:
                    setUnitVenCone();
                    break;
                case MainMeterType.SMART_CONE:
                    setUnitSmartCone();
                    break;
                case MainMeterType.VENTURI:
                    setUnitVenturi();
                    break;
                case MainMeterType.TURBIN:
                case MainMeterType.ULTRASONIC:
                case MainMeterType.MASS_METER:
                case MainMeterType.MAG_METER:
                case MainMeterType.VORTEX:
                    setUnitFrequency();
                    break;
                case MainMeterType.SLOTTED_DP:
                case MainMeterType.CHOKE:
                case MainMeterType.ANNUBAR:
                case MainMeterType.VERABAR:
                default:
                    break;
            }
        }

        #endregion

        //Eventss
        #region -> Events <-

        //Orifice Events
        private void orificeMeter1_MouseEnter(object sender, MouseEventArgs e)
        {
            (sender as UserControl).ToolTip = Convert.ToString((sender as UserControl).Tag).Remove(0, 2);
        }
        #endregion

        
    }
}
