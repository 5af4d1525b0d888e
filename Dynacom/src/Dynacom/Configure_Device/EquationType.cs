/*
 * Translates between meter types and the numeric equation-type codes a flow computer keeps in its
 * FLOW_EQ_TYPE register, and keeps the MAIN_METER_TYPE register consistent with that code.
 * getEquationTypeValue maps a meter type to a code for a given model, and getMainMeter maps a code
 * back to a meter type. CheckCalcTypeAndMeterTypeAreOK reads both registers through AppConfig and
 * rewrites the meter type when it does not fit the code. The mapping is many-to-one: several meter
 * types share the linear code 2, so converting to a code and back can return a different meter
 * type than the one that went in.
 */
using System;
using System.Windows.Controls;
using Dynacom;

namespace Dynacom.Configure_Device
{
    /// <summary>
    /// Holds no state; every method works only on its arguments or the AppConfig passed in.
    /// </summary>
    public static class EquationType
    {
        //Return the Equation Type of MODBUS. Because the order in the GUI is different than the real for some Meter Type
        public static ushort getEquationTypeValue(MainMeterType mainMeterType, FlowComputer flowComputerID)
        {
            // Each model numbers its equation codes differently, so the model picks the table; any
            // model not named here uses the last table.
            if(flowComputerID == FlowComputer.ECHART)
                switch(mainMeterType)
                {
                    // E-Chart table: codes 0 to 8, with ISO5167_2003 at 7 and ACCELABAR at 8.
                    // Meter types this model has no code for, such as WEDGE, fall to default and
                    // get 0, the same code as API_14_3.
                    case MainMeterType.API_14_3:            return 0;
                    case MainMeterType.ISO5167_1991:        return 1;
                    case MainMeterType.TURBIN:
                    case MainMeterType.ULTRASONIC:
                    case MainMeterType.MASS_METER:
                    case MainMeterType.MAG_METER:
                    case MainMeterType.VORTEX:
                    // Six meter types share code 2, so getMainMeter cannot tell them apart and
                    // returns a single meter type for 2.
                    case MainMeterType.OTHERS:              return 2;
                    case MainMeterType.SMART_CONE:          return 3;
                    case MainMeterType.SLOTTED_DP:          return 4;
                    case MainMeterType.ANNUBAR:             return 5;
                    case MainMeterType.VERABAR:             return 6;
                    case MainMeterType.ISO5167_2003:        return 7;
                    case MainMeterType.ACCELABAR:           return 8;
                    default:                                return 0;
                }
            else if(flowComputerID == FlowComputer.ELITE)
                switch(mainMeterType)
                {
                    // Elite table: there is no linear code 2, and WEDGE takes code 4, where other
                    // models place SLOTTED_DP. A TURBIN meter on this model therefore gets 0.
                    case MainMeterType.API_14_3:            return 0;
                    case MainMeterType.ISO5167_1991:        return 1;
                    case MainMeterType.SMART_CONE:          return 3;
                    case MainMeterType.WEDGE:               return 4;
                    case MainMeterType.ANNUBAR:             return 5;
                    case MainMeterType.VERABAR:             return 6;
                    default:                                return 0;
                }
            else if(flowComputerID == FlowComputer.ELITE_EXP)
            {
                switch(mainMeterType)
                {
                    // Elite EXP mixes both layouts. It has the linear code 2 and WEDGE at 4 like
                    // Elite, and adds VEN_CONE at 7 and ACCELABAR at 8.
                    case MainMeterType.API_14_3:            return 0;
                    case MainMeterType.ISO5167_1991:        return 1;
                    case MainMeterType.TURBIN:
                    case MainMeterType.ULTRASONIC:
                    case MainMeterType.MASS_METER:
                    case MainMeterType.MAG_METER:
                    case MainMeterType.VORTEX:
                    case MainMeterType.OTHERS:              return 2;
                    case MainMeterType.SMART_CONE:          return 3;
                    case MainMeterType.WEDGE:               return 4;
                    case MainMeterType.ANNUBAR:             return 5;
                    case MainMeterType.VERABAR:             return 6;
                    case MainMeterType.VEN_CONE:            return 7;
                    case MainMeterType.ACCELABAR:           return 8;
                    default:                                return 0;
                }
            }
            else if(flowComputerID == FlowComputer.EPLUS_TS)
                switch(mainMeterType)
                {
                    // E Plus TS has only three codes, 0 to 2, in its own order; for example
                    // SMART_CONE gives 2 here but 3 on the other models.
                    case MainMeterType.API_14_3:            return 0;
                    case MainMeterType.WEDGE:               return 1;
                    case MainMeterType.SMART_CONE:          return 2;
                    default:                                return 0;
                }
            else
                switch(mainMeterType)
                {
                    // Table for every other model, including ECHART_PLUS and FLOW_PRO. It matches
                    // the Equation_Type enum value for value, so for example ISO5167_2003 gives 8
                    // and ACCELABAR gives 12.
                    case MainMeterType.API_14_3:            return 0;
                    case MainMeterType.ISO5167_1991:        return 1;
                    case MainMeterType.TURBIN:
                    case MainMeterType.ULTRASONIC:
                    case MainMeterType.MASS_METER:
                    case MainMeterType.MAG_METER:
                    case MainMeterType.VORTEX:
                    case MainMeterType.OTHERS:              return 2;
                    case MainMeterType.SMART_CONE:          return 3;
                    case MainMeterType.SLOTTED_DP:          return 4;
                    case MainMeterType.ANNUBAR:             return 5;
                    case MainMeterType.VERABAR:             return 6;
                    case MainMeterType.VENTURI:             return 7;
                    case MainMeterType.ISO5167_2003:        return 8;
                    case MainMeterType.VEN_CONE:            return 9;
                    case MainMeterType.CHOKE:               return 10;
                    case MainMeterType.GE_RHM80_MASS:       return 11;
                    case MainMeterType.ACCELABAR:           return 12;
                    default:                                return 0;
                }
        }

        //Return the MeterType knowing the value of MODBUS. Because the order in the GUI is defferent than the real for some Meter Type
        public static MainMeterType getMainMeter(int meterNumber, FlowComputer flowComputerID)
        {
            // Each named branch inverts one table of getEquationTypeValue, and codes outside a
            // table fall back to API_14_3. Round trip on E-Chart: ACCELABAR gives 8, and 8 gives
            // ACCELABAR back. Models not named here cast the number straight to MainMeterType,
            // which raises no error even for a number with no named member.
            if(flowComputerID == FlowComputer.ECHART)
                switch(meterNumber)
                {
                    case 0: return MainMeterType.API_14_3;
                    case 1: return MainMeterType.ISO5167_1991;
                    case 2: return MainMeterType.TURBIN; //Also Mass, US, MagMeter, Vortex, Others
                    case 3: return MainMeterType.SMART_CONE;
                    case 4: return MainMeterType.SLOTTED_DP;
                    case 5: return MainMeterType.ANNUBAR;
                    case 6: return MainMeterType.VERABAR;
                    case 7: return MainMeterType.ISO5167_2003;
                    case 8: return MainMeterType.ACCELABAR;
                    default: return MainMeterType.API_14_3;
                }
            else if (flowComputerID == FlowComputer.ECHART_PLUS || flowComputerID == FlowComputer.FLOW_PRO)
                switch (meterNumber)
                {
                    // ECHART_PLUS and FLOW_PRO read codes with the full 0 to 12 table, the same
                    // one getEquationTypeValue applies to them in its last branch.
                    case 0: return MainMeterType.API_14_3;
                    case 1: return MainMeterType.ISO5167_1991;
                    case 2: return MainMeterType.TURBIN; //Also Mass, US, MagMeter, Vortex, Others
                    case 3: return MainMeterType.SMART_CONE;
                    case 4: return MainMeterType.SLOTTED_DP;
                    case 5: return MainMeterType.ANNUBAR;
                    case 6: return MainMeterType.VERABAR;
                    case 7: return MainMeterType.VENTURI;
                    case 8: return MainMeterType.ISO5167_2003;
                    case 9: return MainMeterType.VEN_CONE;
                    case 10: return MainMeterType.CHOKE;
                    case 11: return MainMeterType.GE_RHM80_MASS;
                    case 12: return MainMeterType.ACCELABAR;
                    default: return MainMeterType.API_14_3;
                }
            else if (flowComputerID == FlowComputer.ELITE)
                switch (meterNumber)
                {
                    case 0: return MainMeterType.API_14_3;
                    case 1: return MainMeterType.ISO5167_1991;
                    // Code 2 has no meter type of its own on Elite and maps to API_14_3, the same
                    // result as default.
                    case 2: return MainMeterType.API_14_3;
                    case 3: return MainMeterType.SMART_CONE;
                    case 4: return MainMeterType.WEDGE;
                    case 5: return MainMeterType.ANNUBAR;
                    case 6: return MainMeterType.VERABAR;
                    default: return MainMeterType.API_14_3;
                }
            else if (flowComputerID == FlowComputer.ELITE_EXP)
                switch (meterNumber)
                {
                    case 0: return MainMeterType.API_14_3;
                    case 1: return MainMeterType.ISO5167_1991;
                    case 2: return MainMeterType.TURBIN; //Also Mass, US, MagMeter, Vortex, Others                    
                    case 3: return MainMeterType.SMART_CONE;
                    case 4: return MainMeterType.WEDGE;
                    case 5: return MainMeterType.ANNUBAR;
                    case 6: return MainMeterType.VERABAR;
                    case 7: return MainMeterType.VEN_CONE;
                    case 8: return MainMeterType.ACCELABAR;
                    default: return MainMeterType.API_14_3;
                }
            else if (flowComputerID == FlowComputer.EPLUS_TS)
                switch (meterNumber)
                {
                    // Inverse of the E Plus TS table: 1 is WEDGE and 2 is SMART_CONE.
                    case 0: return MainMeterType.API_14_3;
                    case 1: return MainMeterType.WEDGE;
                    case 2: return MainMeterType.SMART_CONE;
                    default: return MainMeterType.API_14_3;
                }
            else
                return (MainMeterType)meterNumber; //the order is the same in other Fc
        }

        //Check if the calculation type and the meter type are in an accepted value for the equipment. If not, change it.
        public static void CheckCalcTypeAndMeterTypeAreOK(ref AppConfig _appConfig)
        {
            // Both registers are read once into locals. Every check below therefore compares
            // against the values as they stood on entry, not against a meter type this method has
            // just written.
            ushort equationType = _appConfig.getUInt16(RegisterNamesFC.FLOW_EQ_TYPE);
            ushort mainMeterType = _appConfig.getUInt16(RegisterNamesFC.MAIN_METER_TYPE);

            // EPLUS_TS uses its own numbering for codes 1 and 2.
            if (_appConfig.flowComputerID == FlowComputer.EPLUS_TS && (equationType == 1 || equationType == 2))
            {
                // E Plus TS code 1 or 2 goes through that model's own table; for example, code 1
                // gives WEDGE. The method then returns at once, so the shared checks, which read 1
                // and 2 as ISO5167_1991 and linear, never run for these codes. Code 0 on this
                // model falls through to the API_14_3 check.
                MainMeterType expectedMeterType = getMainMeter(equationType, FlowComputer.EPLUS_TS);
                if (mainMeterType != Convert.ToUInt16(expectedMeterType))
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(expectedMeterType));
                return;
            }

            // These first checks compare against Equation_Type values for all other cases, before the
            // model-specific checks below.
            if (equationType == (int)Equation_Type.API_14_3)
                if (mainMeterType != Convert.ToUInt16(MainMeterType.API_14_3))
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(MainMeterType.API_14_3));

            // Each check writes the register only when the stored meter type differs, through
            // setElementValue keyed by the register name, so a pair that already matches leaves
            // the table untouched.
            if (equationType == (int)Equation_Type.ISO5167_1991_EPRD)
                if (mainMeterType != Convert.ToUInt16(MainMeterType.ISO5167_1991))
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(MainMeterType.ISO5167_1991));

            // The linear code accepts any of six meter types; any other stored type is replaced by
            // TURBIN. Example: code 2 with ANNUBAR stored becomes TURBIN, while code 2 with VORTEX
            // stored is kept.
            if (equationType == (int)Equation_Type.LINEAR)
                if (mainMeterType != Convert.ToUInt16(MainMeterType.TURBIN) &&
                    mainMeterType != Convert.ToUInt16(MainMeterType.MAG_METER) &&
                    mainMeterType != Convert.ToUInt16(MainMeterType.MASS_METER) &&
                    mainMeterType != Convert.ToUInt16(MainMeterType.ULTRASONIC) &&
                    mainMeterType != Convert.ToUInt16(MainMeterType.VORTEX) &&
                    mainMeterType != Convert.ToUInt16(MainMeterType.OTHERS))
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(MainMeterType.TURBIN));

            if (equationType == (int)Equation_Type.SMART_CONE)
                if (mainMeterType != Convert.ToUInt16(MainMeterType.SMART_CONE))
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(MainMeterType.SMART_CONE));

            // Code 4 means WEDGE on both Elite models and SLOTTED_DP on every other model,
            // mirroring getEquationTypeValue.
            if (equationType == (int)Equation_Type.SLOTTED_DP)
                if (_appConfig.flowComputerID == FlowComputer.ELITE || _appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                {
                    if (mainMeterType != Convert.ToUInt16(MainMeterType.WEDGE))
                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(MainMeterType.WEDGE));
                }
                else
                    if (mainMeterType != Convert.ToUInt16(MainMeterType.SLOTTED_DP))
                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(MainMeterType.SLOTTED_DP));

            if (equationType == (int)Equation_Type.ANNUBAR)
                if (mainMeterType != Convert.ToUInt16(MainMeterType.ANNUBAR))
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(MainMeterType.ANNUBAR));

            if (equationType == (int)Equation_Type.VERABAR)
                if (mainMeterType != Convert.ToUInt16(MainMeterType.VERABAR))
                    _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(MainMeterType.VERABAR));

            // E-Chart codes 7 and 8 differ from Equation_Type, so they are looked up through
            // getEquationTypeValue rather than the enum: 7 forces ISO5167_2003 and 8 forces
            // ACCELABAR. No other code above 6 is checked for this model.
            if (_appConfig.flowComputerID == FlowComputer.ECHART)
            {
                if (equationType == getEquationTypeValue(MainMeterType.ISO5167_2003, FlowComputer.ECHART))
                    if (mainMeterType != Convert.ToUInt16(MainMeterType.ISO5167_2003))
                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(MainMeterType.ISO5167_2003));

                if (equationType == getEquationTypeValue(MainMeterType.ACCELABAR, FlowComputer.ECHART))
                    if (mainMeterType != Convert.ToUInt16(MainMeterType.ACCELABAR))
                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(MainMeterType.ACCELABAR));
            }
            else
            {
                // Outside E-Chart, codes 7 and above follow Equation_Type. The exception is Elite
                // EXP, where 7 means VEN_CONE and 8 means ACCELABAR, matching its table in
                // getEquationTypeValue.
                if (equationType == (int)Equation_Type.VENTURI)
                    if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                    {
                        if (mainMeterType != Convert.ToUInt16(MainMeterType.VEN_CONE))
                            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(MainMeterType.VEN_CONE));
                    }
                    else
                        if (mainMeterType != Convert.ToUInt16(MainMeterType.VENTURI))
                            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(MainMeterType.VENTURI));

                if (equationType == (int)Equation_Type.GAS_AGA3_92_EPRD_2003)
                    if (_appConfig.flowComputerID == FlowComputer.ELITE_EXP)
                    {
                        if (mainMeterType != Convert.ToUInt16(MainMeterType.ACCELABAR))
                            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(MainMeterType.ACCELABAR));
                    }
                    else
                        if (mainMeterType != Convert.ToUInt16(MainMeterType.ISO5167_2003))
                            _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(MainMeterType.ISO5167_2003));

                // Codes 9 to 12 use the enum numbering directly for every model that reaches this
                // branch.
                if (equationType == (int)Equation_Type.VEN_CONE)
                    if (mainMeterType != Convert.ToUInt16(MainMeterType.VEN_CONE))
                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(MainMeterType.VEN_CONE));

                if (equationType == (int)Equation_Type.CHOKE)
                    if (mainMeterType != Convert.ToUInt16(MainMeterType.CHOKE))
                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(MainMeterType.CHOKE));

                if (equationType == (int)Equation_Type.GE_RHM80)
                    if (mainMeterType != Convert.ToUInt16(MainMeterType.GE_RHM80_MASS))
                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(MainMeterType.GE_RHM80_MASS));

                if (equationType == (int)Equation_Type.ACCELABAR)
                    if (mainMeterType != Convert.ToUInt16(MainMeterType.ACCELABAR))
                        _appConfig.modbusTableFunctions.setElementValue(RegisterNamesFC.MAIN_METER_TYPE.ToString(), Convert.ToUInt16(MainMeterType.ACCELABAR));
            }
        }


    }
    /// <summary>
    /// The FLOW_EQ_TYPE codes in the numbering all models but E-Chart share (getEquationTypeValue's
    /// last table).
    /// </summary>
    public enum Equation_Type
    {
        API_14_3 = 0,
        ISO5167_1991_EPRD = 1,
        /// <summary>
        /// The one code shared by TURBIN, ULTRASONIC, MASS_METER, MAG_METER, VORTEX and OTHERS.
        /// </summary>
        LINEAR = 2,
        SMART_CONE = 3,
        SLOTTED_DP = 4,
        ANNUBAR = 5,
        VERABAR = 6,
        VENTURI = 7,
        /// <summary>
        /// On Elite EXP, CheckCalcTypeAndMeterTypeAreOK pairs this code with ACCELABAR rather than
        /// ISO5167_2003.
        /// </summary>
        GAS_AGA3_92_EPRD_2003 = 8,
        VEN_CONE = 9,
        CHOKE = 10,
        GE_RHM80 = 11,
        ACCELABAR = 12
    }
}
