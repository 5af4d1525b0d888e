/*
 * Turns packed audit flag integers from two device families into readable event text, and reports
 * through an out flag whether the caller should also show the old and new values. Each decoder
 * pulls an item byte and a parameter byte out of the flag. It builds a prefix from the item,
 * either a fixed label or a tag read live from _appConfig.modbusTableFunctions, and adds a hyphen.
 * It then appends or assigns parameter text from a switch. The PRIRONOR setting in
 * _appConfig.appParameters.historicalReports lets a short table claim some codes first, and
 * whether a case assigns or appends decides if the prefix survives. Power-fail, date and time
 * events rewrite the raw old and new strings in place through the shared date/time helper and
 * clear showValues.
 */
using CFXGenerator;
using PRIVORA.Dynacom.LanguageManager;
using Logger;
using Microsoft.Win32;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using System.Windows;
using System.Windows.Controls;
using Tools_WPF;

namespace Dynacom.Reports
{
    /// <summary>
    /// Interaction logic for ReportsGenerateWindow.xaml
    /// </summary>
    public partial class ReportsGenerateWindow : System.Windows.Window
    {
        /// <summary>
        /// Decodes one flag for the ELite device family. Power-fail, date and time events return at
        /// once from the first switch. Every other flag goes through the item prefix, the optional
        /// PRIRONOR table and then the main parameter table. For example, flag 0x00CA0600 gives
        /// item 0xCA = 202, which is reduced to 2, and value 6. With PRIRONOR off, that yields
        /// "ANALOG IN 2- PIPE ID". With PRIRONOR on, it yields just "TUBE_DIAMETER".
        /// </summary>
        private string convertAuditFlagToStringELiteExp(int flag, string oldValue, string newValue, out bool showValues)
        {
            // Records whether the PRIRONOR table produced the text. Only when it stays false does
            // the main table below run and append its own suffix.
            bool found = false;
            string auditStatus = string.Empty;
            string multivariableName = string.Empty;
            // Shared by parameter codes 18-21, whose gas component depends on the density equation
            // type. It has no leading space, so these entries sit directly after the hyphen.
            string molText = "MOL % OF";
            // Bits 16-23 select the item that changed, and bits 8-15 (next line) select the
            // parameter. For 0x00CA3C00, the item is 0xCA = 202 and the value is 0x3C = 60. Bits
            // 0-7 and 24-31 are not read, so whatever they hold does not change the text.
            int flagItem = (flag & 0x00FF0000) >> 16;
            // flagValue is always 0-255 because of the mask. That is why the event codes 254 and
            // 255 and the calibration range 211-216 fit in this byte.
            int flagValue = (flag & 0x0000FF00) >> 8;
            // Every path must assign the out parameter before returning. It starts true and is
            // cleared only in the event branches, where the values are already folded into the
            // text.
            showValues = true;

            int calcType;
            // This switch runs before any item decoding or register read. Power-fail, date and
            // time events therefore ignore the item byte and the PRIRONOR setting, and they never
            // touch the live register table.
            switch (flagValue)
            {
                case 180: //180 - Start Meter (Does not belong to any parameter no need to describe)
                    {
                        // The helper rewrites both strings by reference: oldValue becomes a
                        // slash-separated date and newValue becomes a colon-separated time. For
                        // example, oldValue "10524" and newValue "93000" become "System Start
                        // (Power Fail at 01/05/2024  09:30:00)", with the two spaces taken from
                        // the literal.
                        convertToDateTime(ref oldValue, ref newValue);
                        auditStatus = "System Start (Power Fail at " + oldValue +"  " + newValue + ")";
                        showValues = false;
                        return auditStatus;
                    }
                case 254: //254 - Date Change (Old Date)
                    {
                        // Only the old date appears in the text, but the helper converts both
                        // strings. newValue must therefore also parse as an unsigned number, or
                        // the conversion throws before any text is built.
                        convertToDateTime(ref oldValue, ref newValue);
                        auditStatus = "Date Change (Old Date " + oldValue + ")";
                        showValues = false;
                        return auditStatus;
                    }
                case 255: //255 - Time Change (Old Time)
                    {
                        // The arguments are swapped on purpose. This puts oldValue in the position
                        // that gets colon formatting, so the old time reads as a time, while
                        // newValue receives the date formatting and is not shown. For example,
                        // oldValue "93000" gives "Time Change (Old Time 09:30:00)".
                        convertToDateTime(ref newValue, ref oldValue);
                        auditStatus = "Time Change (Old Time " + oldValue + ")";
                        showValues = false;
                        return auditStatus;
                    }
                default:
                    break;
            }

            // Item numbers 201-255 map onto 1-55, so 205 and 5 produce the same prefix. 200 and
            // below pass through unchanged. This reduction happens after the event switch, so it
            // has no bearing on events 180, 254 and 255.
            if (flagItem > 200)
            {
                flagItem -= 200;
            }

            // Items 2-7 get fixed labels. Items 8 and 11-13 read a tag register on every call.
            // Every other item number, including 0, 1, 9, 10 and anything above 13 after the
            // reduction, falls to the meter name in the default branch.
            switch (flagItem)
            {
                case 2://2 - ANALOG IN 2
                    {
                        auditStatus = "ANALOG IN 2";
                    }
                    break;
                case 3://3 - ANALOG IN 3
                    {
                        auditStatus = "ANALOG IN 3";
                    }
                    break;
                case 4://4 - ANALOG IN 4
                    {
                        auditStatus = "ANALOG IN 4";
                    }
                    break;
                case 5://5 - ANALOG IN 5
                    {
                        auditStatus = "ANALOG IN 5";
                    }
                    break;
                case 6://6 - ANALOG IN 6
                    {
                        auditStatus = "ANALOG IN 6";
                    }
                    break;
                case 7://7 - ANALOG OUTPUT
                    {
                        auditStatus = "ANALOG OUT";
                    }
                    break;
                case 8://8 - ANALOG OUTPUT TAG
                    {
                        // The tag is read from the live register table at decode time, so a report
                        // generated after the tag changes shows the new tag even for older
                        // records. An empty tag falls back to the fixed label.
                        multivariableName = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.ANALOG_OUT_TAG.ToString()).valueStringLive;
                        if (multivariableName.Length > 0)
                            auditStatus = multivariableName;
                        else
                            auditStatus = "Analog Output 1 ";
                    }
                    break;
                case 11://11 - MV STAT PROBE
                    {
                        // On ELite, item 11 is the pressure probe. The EPlus decoder places
                        // pressure at item 12 and DP at item 11, so a change to one item table
                        // must be checked against the other family before it is copied across.
                        multivariableName = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MV_PF_TAG.ToString()).valueStringLive;
                        if (multivariableName.Length > 0)
                            auditStatus = multivariableName;
                        else
                            auditStatus = "Multivariable Pressure ";
                        break;
                    }
                case 12://12 - MV TEMP PROBE
                    {
                        multivariableName = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MV_TF_TAG.ToString()).valueStringLive;
                        if (multivariableName.Length > 0)
                            auditStatus = multivariableName;
                        else
                            auditStatus = "Multivariable Temperature ";
                        break;
                    }
                // Item 13 is DP on ELite. The same number means the temperature probe on EPlus.
                case 13://13 - MV DIFF PROBE
                    {
                        multivariableName = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MV_DP_TAG.ToString()).valueStringLive;
                        if (multivariableName.Length > 0)
                            auditStatus = multivariableName;
                        else
                            auditStatus = "Multivariable DP ";
                        break;
                    }
                default: //METERING
                    {
                        // This branch covers any item not listed above. The fallback labels end in
                        // a space, so with no tag set a result reads "Meter 1 - DP CUT OFF". A tag
                        // such as "M1" gives "M1- DP CUT OFF", with no space before the hyphen.
                        multivariableName = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.METER_NAME.ToString()).valueStringLive;
                        if (multivariableName.Length > 0)
                            auditStatus = multivariableName;
                        else
                            auditStatus = "Meter 1 ";
                    }
                    break;
            }

            // The hyphen separates the item name from the parameter text. PRIRONOR-format names that
            // assign rather than append drop this whole prefix.
            auditStatus += "-";

            found = false;
            // In PRIRONOR format a small set of codes get a fixed identifier that replaces the item
            // prefix, except calibration data, which keeps the prefix. Any other code clears found
            // and falls through to the normal table below, so both tables must stay consistent for
            // codes 6, 7, 39-41 and 211-216.
            if (_appConfig.appParameters.historicalReports.PRIRONORFormat)
            {
                // The code is assumed to be claimed. Only the default branch resets this, which
                // hands the code on to the main table.
                found = true;
                switch (flagValue)
                {
                    // Cases that assign instead of append discard the item prefix and the hyphen,
                    // so the text is exactly "TUBE_DIAMETER" whatever item byte the flag carried.
                    case 6://6 - TUBE_DIAMETER
                        {
                            auditStatus = "TUBE_DIAMETER";
                        }
                        break;
                    case 7://7 - ORIFICE_SIZE
                        {
                            auditStatus = "ORIFICE_SIZE";
                        }
                        break;
                    case 39://39 - TEMP_BASE
                        {
                            auditStatus = "TEMP_BASE";
                        }
                        break;
                    case 40://40 - CONTRACT_PRES_BASE
                        {
                            auditStatus = "CONTRACT_PRES_BASE";
                        }
                        break;
                    case 41://41 - SITE_ATMOS_PRES
                        {
                            auditStatus = "SITE_ATMOS_PRES";
                        }
                        break;
                    // Code 155 appears only in this table on ELite. With PRIRONOR off it falls
                    // into the main table's default branch, and the text is just the prefix, for
                    // example "Meter 1 -".
                    case 155://155 - NORMALIZE_Y_FACTOR
                        {
                            auditStatus = "NORMALIZE_Y_FACTOR";
                        }
                        break;
                    // All six codes share one text, so the report cannot tell 211 from 216 by the
                    // message. The item prefix is the only part that varies, for example "ANALOG
                    // IN 3- CALIBRATION DATA".
                    case 211://211 - CALIBRATION DATA
                    case 212:
                    case 213:
                    case 214:
                    case 215:
                    case 216:
                        {
                            auditStatus += " CALIBRATION DATA";
                        }
                        break;
                    default:
                        {
                            // Any code not listed here goes on to the main table. That includes
                            // the ordinary parameter codes and any code with no entry in either
                            // table.
                            found = false;
                            break;
                        }
                }
            }
            // Reached when PRIRONOR format is off, or when it is on but the code was not one of
            // the few it claims.
            if (!found)
            {
                // The density equation type is read on every pass through this branch, but only
                // codes 18-21 use it. If the live value cannot be converted, Convert.ToInt32
                // throws and the method leaves before any parameter text is added, even for codes
                // like DP CUT OFF that do not need it.
                calcType = Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.DENS_EQ_TYPE.ToString()).valueLive);
                switch (flagValue)
                {
                    // Codes 1-17 each append a fixed suffix that starts with a space, giving text
                    // such as "ANALOG IN 2- DP CUT OFF".
                    case 1://1 - DP CUT OFF
                        {
                            auditStatus += " DP CUT OFF";
                        }
                        break;
                    case 2://2 - DP OVERRIDE
                        {
                            auditStatus += " DP OVERRIDE";
                        }
                        break;
                    case 3://3 - HEATING VALUE
                        {
                            auditStatus += " HEATING VALUE";
                        }
                        break;
                    case 4://4 - FLOW DENSITY OVERRIDE
                        {
                            auditStatus += " FLOW DENSITY OVERRIDE";
                        }
                        break;
                    case 5://5 - BASE DENSITY OVERRIDE
                        {
                            auditStatus += " BASE DENSITY OVERRIDE";
                        }
                        break;
                    case 6://6 - PIPE ID
                        {
                            auditStatus += " PIPE ID";
                        }
                        break;
                    case 7://7 - ORIFICE ID
                        {
                            auditStatus += " ORIFICE ID";
                        }
                        break;
                    case 8://8 - TEMPERATURE OVERRIDE
                        {
                            auditStatus += " TEMPERATURE OVERRIDE";
                        }
                        break;
                    case 9://9 - PRESSURE OVERRIDE
                        {
                            auditStatus += " PRESSURE OVERRIDE";
                        }
                        break;
                    case 10://10 - DENSITY DRY AIR
                        {
                            auditStatus += " DENSITY DRY AIR";
                        }
                        break;
                    case 11://11 - BASE SG
                        {
                            auditStatus += " BASE SG";
                        }
                        break;
                    case 12://12 - HEAT RATIO
                        {
                            auditStatus += " HEAT RATIO";
                        }
                        break;
                    case 13://13 - VISCOSITY
                        {
                            auditStatus += " VISCOSITY";
                        }
                        break;
                    case 14://14 - PIPE THERMAL E-6
                        {
                            auditStatus += " PIPE THERMAL E-6";
                        }
                        break;
                    case 15://15 - ORIFICE THERMAL E-6
                        {
                            auditStatus += " ORIFICE THERMAL E-6";
                        }
                        break;
                    case 16://16 - REFERENCE TEMP OF PIPE
                        {
                            auditStatus += " REFERENCE TEMP OF PIPE";
                        }
                        break;
                    case 17://17 - REFERENCE TEMP OF ORIFICE
                        {
                            auditStatus += " REFERENCE TEMP OF ORIFICE";
                        }
                        break;
                    // The component named by code 18 depends on calcType. It is CO2 for 1, N2 for
                    // 2, and METHANE otherwise. Codes 19-21 follow the same pattern with their own
                    // lists. For example, code 18 with calcType 0 gives "Meter 1 -MOL % OF
                    // METHANE".
                    case 18://18 - MOL % OF
                        {
                            auditStatus += molText;
                            // Only calcType values 1 and 2 are singled out. Any other value,
                            // including 0 or a value outside the expected set, takes the default
                            // component.
                            switch (calcType)
                            {
                                case 1://1 - CO2
                                    {
                                        auditStatus += " CO2";
                                    }
                                    break;
                                case 2://2 - N2
                                    {
                                        auditStatus += " N2";
                                    }
                                    break;
                                default: //METHANE
                                    {
                                        auditStatus += " METHANE";
                                    }
                                    break;
                            }//End Switch Calc Type (<18>)
                        }
                        break;
                    // For code 19, calcType 1 gives HYDROGEN, 2 gives CO2, and anything else gives
                    // N2. So with calcType 2, the text is "Meter 1 -MOL % OF CO2".
                    case 19://19 - MOL % OF
                        {
                            auditStatus += molText;
                            switch (calcType)
                            {
                                case 1://1 - HYDROGEN
                                    {
                                        auditStatus += " HYDROGEN";
                                    }
                                    break;
                                case 2://2 - CO2
                                    {
                                        auditStatus += " CO2";
                                    }
                                    break;
                                default: //N2
                                    {
                                        auditStatus += " N2";
                                    }
                                    break;
                            }//End Switch Calc Type (<19>)
                        }
                        break;
                    // For code 20, calcType 1 gives CO, 2 gives HYDROGEN, and anything else gives
                    // CO2.
                    case 20://20 - MOL % OF
                        {
                            auditStatus += molText;
                            switch (calcType)
                            {
                                case 1://1 - CO
                                    {
                                        auditStatus += " CO";
                                    }
                                    break;
                                case 2://2 - HYDROGEN
                                    {
                                        auditStatus += " HYDROGEN";
                                    }
                                    break;
                                default: //CO2
                                    {
                                        auditStatus += " CO2";
                                    }
                                    break;
                            }//End Switch Calc Type (<20>)
                        }
                        break;
                    // Code 21 has no case for calcType 1, so calcType 1 gives ETHANE, the same as
                    // the default. Only calcType 2 changes the component, to CO.
                    case 21://21 - MOL % OF
                        {
                            auditStatus += molText;
                            switch (calcType)
                            {
                                case 2://2 - CO
                                    {
                                        auditStatus += " CO";
                                    }
                                    break;
                                default: //ETHANE
                                    {
                                        auditStatus += " ETHANE";
                                    }
                                    break;
                            }//End Switch Calc Type (<21>)
                        }
                        break;
                    // From code 22 on, each component text is fixed and does not depend on
                    // calcType.
                    case 22://22 - MOL % OF PROPANE
                        {
                            auditStatus += " MOL % OF PROPANE";
                        }
                        break;
                    case 23://23 - MOL % OF WATER
                        {
                            auditStatus += " MOL % OF WATER";
                        }
                        break;
                    case 24://24 - MOL % OF H2S
                        {
                            auditStatus += " MOL % OF H2S";
                        }
                        break;
                    case 25://25 - MOL % OF HYDROGEN
                        {
                            auditStatus += " MOL % OF HYDROGEN";
                        }
                        break;
                    case 26://26 - MOL % OF CO
                        {
                            auditStatus += " MOL % OF CO";
                        }
                        break;
                    case 27://27 - MOL % OF OXYGEN
                        {
                            auditStatus += " MOL % OF OXYGEN";
                        }
                        break;
                    case 28://28 - MOL % OF I-BUTANE
                        {
                            auditStatus += " MOL % OF I-BUTANE";
                        }
                        break;
                    case 29://29 - MOL % OF N-BUTANE
                        {
                            auditStatus += " MOL % OF N-BUTANE";
                        }
                        break;
                    case 30://30 - MOL % OF I-PENTANE
                        {
                            auditStatus += " MOL % OF I-PENTANE";
                        }
                        break;
                    case 31://31 - MOL % OF N-PENTANE
                        {
                            auditStatus += " MOL % OF N-PENTANE";
                        }
                        break;
                    case 32://32 - MOL % OF N-HEXANE
                        {
                            auditStatus += " MOL % OF N-HEXANE";
                        }
                        break;
                    case 33://33 - MOL % OF N-HEPTANE
                        {
                            auditStatus += " MOL % OF N-HEPTANE";
                        }
                        break;
                    case 34://34 - MOL % OF N-OCTANE
                        {
                            auditStatus += " MOL % OF N-OCTANE";
                        }
                        break;
                    case 35://35 - MOL % OF N-NONANE
                        {
                            auditStatus += " MOL % OF N-NONANE";
                        }
                        break;
                    case 36://36 - MOL % OF N-DECANE
                        {
                            auditStatus += " MOL % OF N-DECANE";
                        }
                        break;
                    case 37://37 - MOL % OF HELIUM
                        {
                            auditStatus += " MOL % OF HELIUM";
                        }
                        break;
                    case 38://38 - MOL % OF ARGON
                        {
                            auditStatus += " MOL % OF ARGON";
                        }
                        break;
                    // Codes 39-41 reach this table only when PRIRONOR format is off. With it on,
                    // the PRIRONOR table above claims them and replaces the whole text.
                    case 39://39 - BASE TEMPERATURE
                        {
                            auditStatus += " BASE TEMPERATURE";
                        }
                        break;
                    case 40://40 - BASE PRESSURE
                        {
                            auditStatus += " BASE PRESSURE";
                        }
                        break;
                    case 41://41 - ATMOSPHERIC PRESSURE
                        {
                            auditStatus += " ATMOSPHERIC PRESSURE";
                        }
                        break;
                    case 42://42 - MV. DP OVERRIDE
                        {
                            auditStatus += " MV. DP OVERRIDE";
                        }
                        break;
                    case 43://43 - MV. PRESSURE OVERRIDE
                        {
                            auditStatus += " MV. PRESSURE OVERRIDE";
                        }
                        break;
                    case 44://44 - MV. TEMPERATURE OVERRIDE
                        {
                            auditStatus += " MV. TEMPERATURE OVERRIDE";
                        }
                        break;
                    // The 4 mA and 20 mA texts do not name the input. The item prefix supplies it,
                    // so flag item 204 with code 45 reads "ANALOG IN 4- @ 4MA".
                    case 45://45 - @ 4MA
                        {
                            auditStatus += " @ 4MA";
                        }
                        break;
                    case 46://46 - @ 20MA
                        {
                            auditStatus += " @ 20MA";
                        }
                        break;
                    case 47://47 - MAINTENANCE
                        {
                            auditStatus += " MAINTENANCE";
                        }
                        break;
                    case 48://48 - FAIL CODE
                        {
                            auditStatus += " FAIL CODE";
                        }
                        break;
                    case 49://49 - METRIC DP UNIT
                        {
                            auditStatus += " METRIC DP UNIT";
                        }
                        break;
                    case 50://50 - BS&W
                        {
                            auditStatus += " BS&W";
                        }
                        break;
                    case 51://51 - ANALOG IN 1 @ 4MA
                        {
                            auditStatus += " ANALOG IN 1 @ 4MA";
                        }
                        break;
                    case 52://52 - ANALOG IN 1 @ 20MA
                        {
                            auditStatus += " ANALOG IN 1 @ 20MA";
                        }
                        break;
                    // The text written is the shortened literal "ANALOG IN 1 MAINTENA.", not the
                    // longer wording in the case comment. Codes 57 and 66 are shortened the same
                    // way.
                    case 53://53 - ANALOG IN 1 MAINTENANCE OVERRIDE
                        {
                            auditStatus += " ANALOG IN 1 MAINTENA.";
                        }
                        break;
                    case 54://54 - RTD MAINTENANCE
                        {
                            auditStatus += " RTD MAINTENANCE";
                        }
                        break;
                    case 55://55 - MV DP MAINTENANCE
                        {
                            auditStatus += " MV DP MAINTENANCE";
                        }
                        break;
                    case 56://56 - MV PRESSURE MAINTENANCE
                        {
                            auditStatus += " MV PRESSURE MAINTENANCE";
                        }
                        break;
                    case 57://57 - MV TEMPERATURE MAINTENANCE
                        {
                            auditStatus += " MV TEMPER. MAINTENANCE";
                        }
                        break;
                    // Codes 58-61 are graphic setup limits on ELite. On EPlus, 58 is a density
                    // correction factor and 60-62 are base conditions, so the same number decodes
                    // differently per family.
                    case 58://58 - GRAPHIC SETUP-DP MAX
                        {
                            auditStatus += " GRAPHIC SETUP-DP MAX";
                        }
                        break;
                    case 59://59 - GRAPHIC SETUP-PRESS MAX
                        {
                            auditStatus += " GRAPHIC SETUP-PRESS MAX";
                        }
                        break;
                    case 60://60 - GRAPHIC SETUP-TEMP MAX.
                        {
                            auditStatus += " GRAPHIC SETUP-TEMP MAX.";
                        }
                        break;
                    case 61://61 - GRAPHIC SETUP-FLOW MAX.
                        {
                            auditStatus += " GRAPHIC SETUP-FLOW MAX.";
                        }
                        break;
                    case 62://62 - RTD FAIL CODE
                        {
                            auditStatus += " RTD FAIL CODE";
                        }
                        break;
                    case 63://63 - ANALOG IN 1 FAIL CODE
                        {
                            auditStatus += " ANALOG IN 1 FAIL CODE";
                        }
                        break;
                    case 64://64 - MV DP FAIL CODE
                        {
                            auditStatus += " MV DP FAIL CODE";
                        }
                        break;
                    case 65://65 - MV PRESSURE FAIL CODE
                        {
                            auditStatus += " MV PRESSURE FAIL CODE";
                        }
                        break;
                    case 66://66 - MV TEMPERATURE FAIL CODE
                        {
                            auditStatus += " MV TEMPERAT. FAIL CODE";
                        }
                        break;
                    case 67://67 - FLOWRATE DISPLAY
                        {
                            auditStatus += " FLOWRATE DISPLAY";
                        }
                        break;
                    case 68://68 - DAY START HOUR
                        {
                            auditStatus += " DAY START HOUR";
                        }
                        break;
                    case 69://69 - DISABLE ALARMS
                        {
                            auditStatus += " DISABLE ALARMS";
                        }
                        break;
                    case 70://70 - CALCULATION TYPE
                        {
                            auditStatus += " CALCULATION TYPE";
                        }
                        break;
                    case 71://71 - Y FACTOR SELECT
                        {
                            auditStatus += " Y FACTOR SELECT";
                        }
                        break;
                    case 72://72 - DENSITY CALC.TYPE
                        {
                            auditStatus += " DENSITY CALC. TYPE";
                        }
                        break;
                    case 73://73 - PRESSURE UNIT
                        {
                            auditStatus += " PRESSURE UNIT";
                        }
                        break;
                    case 74://74 - FLOW UNIT
                        {
                            auditStatus += " FLOW UNIT";
                        }
                        break;
                    case 75://75 - GAS OR LIQUID APP.
                        {
                            auditStatus += " GAS OR LIQUID APP.";
                        }
                        break;
                    case 76://76 - FLOW CUT OFF
                        {
                            auditStatus += " FLOW CUT OFF";
                        }
                        break;
                    case 77://77 - K FACTOR
                        {
                            auditStatus += " K FACTOR";
                        }
                        break;
                    case 78://78 - METER FACTOR
                        {
                            auditStatus += " METER FACTOR";
                        }
                        break;
                    case 79://79 - FLOW RATE THRESHOLD 1
                        {
                            auditStatus += " FLOW RATE THRESHOLD 1";
                        }
                        break;
                    case 80://80 - FLOW RATE THRESHOLD 2
                        {
                            auditStatus += " FLOW RATE THRESHOLD 2";
                        }
                        break;
                    case 81://81 - FLOW RATE THRESHOLD 3
                        {
                            auditStatus += " FLOW RATE THRESHOLD 3";
                        }
                        break;
                    case 82://82 - FLOW RATE THRESHOLD 4
                        {
                            auditStatus += " FLOW RATE THRESHOLD 4";
                        }
                        break;
                    case 83://83 - LINEARIZATION FACTOR 1
                        {
                            auditStatus += " LINEARIZATION FACTOR 1";
                        }
                        break;
                    case 84://84 - LINEARIZATION FACTOR 2
                        {
                            auditStatus += " LINEARIZATION FACTOR 2";
                        }
                        break;
                    case 85://85 - LINEARIZATION FACTOR 3
                        {
                            auditStatus += " LINEARIZATION FACTOR 3";
                        }
                        break;
                    case 86://86 - LINEARIZATION FACTOR 4
                        {
                            auditStatus += " LINEARIZATION FACTOR 4";
                        }
                        break;
                    case 87://87 - PULSE OUTPUT 1 VOLUME
                        {
                            auditStatus += " PULSE OUTPUT 1 VOLUME";
                        }
                        break;
                    case 88://88 - PULSE OUTPUT 2 VOLUME
                        {
                            auditStatus += " PULSE OUTPUT 2 VOLUME";
                        }
                        break;
                    // This gives the same suffix as the PRIRONOR branch, so calibration text is
                    // the same whether PRIRONOR format is on or off.
                    case 211://211 - CALIBRATION DATA
                    case 212:
                    case 213:
                    case 214:
                    case 215:
                    case 216:
                        {
                            auditStatus += " CALIBRATION DATA";
                        }
                        break;
                    // An unknown code appends nothing. The result is only the prefix and hyphen,
                    // for example "Meter 1 -" for code 100.
                    default:
                        {
                            found = false;
                            break;
                        }
                }//End Switch Flag Value
            }//End if not found

            // The result can be just the prefix when neither table knows the code. Callers receive
            // a non-empty string either way.
            return auditStatus;
        }//End Function convertAuditFlagToStringELiteExp

        /// <summary>
        /// Decodes one audit flag for the EPlus device family, with the same bit layout as the
        /// ELite decoder: item in bits 16-23 and parameter in bits 8-15. The code tables differ, so
        /// a given number can mean something else here. For example, 60 is the base temperature
        /// here but a graphic setup limit on ELite. Power-fail, date and time events are handled
        /// inside the parameter switch rather than up front, so they are reached only when the PRIRONOR
        /// table did not claim the code. showValues is cleared for those events.
        /// </summary>
        private string convertAuditFlagToStringEPlus(int flag, string oldValue, string newValue, out bool showValues)
        {
            bool found = false;
            string auditStatus = string.Empty;
            string multivariableName = string.Empty;
            string molText = "MOL % OF";
            // The bit layout is the same as in the ELite decoder. For example, 0x00080700 gives
            // item 8, the meter name, and code 7, so the result is "Meter 1 - ORIFICE ID" when no
            // meter name is set.
            int flagItem = (flag & 0x00FF0000) >> 16;
            int flagValue = (flag & 0x0000FF00) >> 8;
            showValues = true;

            // Item numbers 201-255 fold onto 1-55 here as well. Unlike the ELite decoder, the
            // event codes have not been handled yet at this point, so events also pass through
            // this step and the item switch.
            if (flagItem > 200)
            {
                flagItem -= 200;
            }

            int calcType;
            // This item table differs from ELite. Item 2 is "ANALOG IN 1" here, not "ANALOG IN 2",
            // and item 5 is the RTD input. Item 6 has no case, so it gets the meter name from the
            // default branch.
            switch (flagItem)
            {
                case 2://2 - ANALOG IN 1
                    {
                        auditStatus = "ANALOG IN 1";
                    }
                    break;
                case 3://3 - ANALOG IN 2
                    {
                        auditStatus = "ANALOG IN 2";
                    }
                    break;
                case 4://4 - ANALOG IN 3
                    {
                        auditStatus = "ANALOG IN 3";
                    }
                    break;
                case 5://5 - RTD INPUT
                    {
                        auditStatus = "RTD INPUT";
                    }
                    break;
                case 7://7 - ANALOG OUTPUT
                    {
                        auditStatus = "ANALOG OUT";
                        // The label shown comes from the ANALOG_OUT_TAG register when it is
                        // non-empty. Otherwise it is "Analog Output 1 ".
                        multivariableName = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.ANALOG_OUT_TAG.ToString()).valueStringLive;
                        if (multivariableName.Length > 0)
                            auditStatus = multivariableName;
                        else
                            auditStatus = "Analog Output 1 ";
                    }
                    break;
                case 8://8 - METERING 1
                    {
                        // Item 8 names the meter explicitly. The default branch gives the same
                        // result for any unlisted item.
                        multivariableName = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.METER_NAME.ToString()).valueStringLive;
                        if (multivariableName.Length > 0)
                            auditStatus = multivariableName;
                        else
                            auditStatus = "Meter 1 ";
                    }
                    break;
                case 12://12 - MV STAT PROBE
                    {
                        // On EPlus, item 12 is pressure, 13 is temperature and 11 is DP, in that
                        // order. This is a different numbering from ELite.
                        multivariableName = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MV_PF_TAG.ToString()).valueStringLive;
                        if (multivariableName.Length > 0)
                            auditStatus = multivariableName;
                        else
                            auditStatus = "Multivariable Pressure ";
                        break;
                    }
                case 13://13 - MV TEMP PROBE
                    {
                        multivariableName = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MV_TF_TAG.ToString()).valueStringLive;
                        if (multivariableName.Length > 0)
                            auditStatus = multivariableName;
                        else
                            auditStatus = "Multivariable Temperature ";
                        break;
                    }
                case 11://11 - MV DIFF PROBE
                    {
                        multivariableName = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MV_DP_TAG.ToString()).valueStringLive;
                        if (multivariableName.Length > 0)
                            auditStatus = multivariableName;
                        else
                            auditStatus = "Multivariable DP ";
                        break;
                    }
                default: //METERING
                    {
                        multivariableName = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.METER_NAME.ToString()).valueStringLive;
                        if (multivariableName.Length > 0)
                            auditStatus = multivariableName;
                        else
                            auditStatus = "Meter 1 ";
                    }
                    break;
            }

            // The hyphen is added even for events. Those events later replace the whole string by
            // assignment, so the hyphen does not appear in their text.
            auditStatus += "-";

            found = false;
            // The PRIRONOR override works as in the ELite decoder, but base temperature, pressure and
            // atmospheric pressure sit at codes 60-62 here. Code 155 is claimed by PRIRONOR as
            // NORMALIZE_Y_FACTOR, so the "Y FACTOR SELECT" entry for 155 below shows only when
            // PRIRONOR format is off.
            if (_appConfig.appParameters.historicalReports.PRIRONORFormat)
            {
                // The code is assumed to be claimed. Only the default branch hands it on, and the
                // event codes 180, 254 and 255 are not listed, so they always reach the main
                // table.
                found = true;
                switch (flagValue)
                {
                    case 6://6 - TUBE_DIAMETER
                        {
                            auditStatus = "TUBE_DIAMETER";
                        }
                        break;
                    case 7://7 - ORIFICE_SIZE
                        {
                            auditStatus = "ORIFICE_SIZE";
                        }
                        break;
                    // On EPlus, the base temperature, contract pressure base and site atmospheric
                    // pressure identifiers are tied to codes 60-62 instead of 39-41.
                    case 60://60 - TEMP_BASE
                        {
                            auditStatus = "TEMP_BASE";
                        }
                        break;
                    case 61://61 - CONTRACT_PRES_BASE
                        {
                            auditStatus = "CONTRACT_PRES_BASE";
                        }
                        break;
                    case 62://62 - SITE_ATMOS_PRES
                        {
                            auditStatus = "SITE_ATMOS_PRES";
                        }
                        break;
                    case 155://155 - NORMALIZE_Y_FACTOR
                        {
                            auditStatus = "NORMALIZE_Y_FACTOR";
                        }
                        break;
                    case 211:
                    case 212:
                    case 213:
                    case 214:
                    case 215:
                    case 216:
                        {
                            // Calibration keeps the item prefix here as well, giving for example
                            // "RTD INPUT- CALIBRATION DATA" for item 5.
                            auditStatus += " CALIBRATION DATA";
                        }break;
                    default:
                        {
                            found = false;
                            break;
                        }
                }
            }
            if (!found)
            {
                // This is read on every non-PRIRONOR decode, including power-fail and date/time
                // events, so a conversion failure here also blocks those messages.
                calcType = Convert.ToInt32(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.DENS_EQ_TYPE.ToString()).valueLive);
                // The EPlus table has gaps. Codes such as 4, 30-57, 59, 74-130, 136, 141, 150-152,
                // 156-160, 172, 174-179 and 188-210 have no case, so they produce only the prefix
                // and hyphen.
                switch (flagValue)
                {
                    case 1://1 - DP CUT OFF
                        {
                            auditStatus += " DP CUT OFF";
                        }
                        break;
                    // Code 2 means US or metric units on EPlus, while on ELite the same code is DP
                    // OVERRIDE.
                    case 2://2 - US OR METRIC UNITS
                        {
                            auditStatus += " US OR METRIC UNITS";
                        }
                        break;
                    case 3://3 - HEATING VALUE
                        {
                            auditStatus += " HEATING VALUE";
                        }
                        break;
                    case 5://5 - BASE DENSITY OVERRIDE
                        {
                            auditStatus += " BASE DENSITY OVERRIDE";
                        }
                        break;
                    case 6://6 - PIPE ID
                        {
                            auditStatus += " PIPE ID";
                        }
                        break;
                    case 7://7 - ORIFICE ID
                        {
                            auditStatus += " ORIFICE ID";
                        }
                        break;
                    case 8://8 - TEMPERATURE OVERRIDE
                        {
                            auditStatus += " TEMPERATURE OVERRIDE";
                        }
                        break;
                    case 9://9 - PRESSURE OVERRIDE
                        {
                            auditStatus += " PRESSURE OVERRIDE";
                        }
                        break;
                    case 10://10 - DENSITY DRY AIR
                        {
                            auditStatus += " DENSITY DRY AIR";
                        }
                        break;
                    case 11://11 - BASE SG
                        {
                            auditStatus += " BASE SG";
                        }
                        break;
                    case 12://12 - HEAT RATIO
                        {
                            auditStatus += " HEAT RATIO";
                        }
                        break;
                    case 13://13 - VISCOSITY
                        {
                            auditStatus += " VISCOSITY";
                        }
                        break;
                    case 14://14 - PIPE THERMAL E-6
                        {
                            auditStatus += " PIPE THERMAL E-6";
                        }
                        break;
                    case 15://15 - ORIFICE THERMAL E-6
                        {
                            auditStatus += " ORIFICE THERMAL E-6";
                        }
                        break;
                    case 16://16 - REFERENCE TEMP OF PIPE
                        {
                            auditStatus += " REFERENCE TEMP OF PIPE";
                        }
                        break;
                    case 17://17 - REFERENCE TEMP OF ORIFICE
                        {
                            auditStatus += " REFERENCE TEMP OF ORIFICE";
                        }
                        break;
                    // This uses the same calcType rule as the ELite decoder. Only 1 and 2 pick a
                    // different component, and any other value gives METHANE for code 18.
                    case 18://18 - MOL % OF
                        {
                            auditStatus += molText;
                            switch (calcType)
                            {
                                case 1://1 - CO2
                                    {
                                        auditStatus += " CO2";
                                    }
                                    break;
                                case 2://2 - N2
                                    {
                                        auditStatus += " N2";
                                    }
                                    break;
                                default: //METHANE
                                    {
                                        auditStatus += " METHANE";
                                    }
                                    break;
                            }//End Switch Calc Type (<18>)
                        }
                        break;
                    // For code 19, calcType 1 gives HYDROGEN, 2 gives CO2, and anything else gives
                    // N2, the same as on ELite.
                    case 19://19 - MOL % OF
                        {
                            auditStatus += molText;
                            switch (calcType)
                            {
                                case 1://1 - HYDROGEN
                                    {
                                        auditStatus += " HYDROGEN";
                                    }
                                    break;
                                case 2://2 - CO2
                                    {
                                        auditStatus += " CO2";
                                    }
                                    break;
                                default: //N2
                                    {
                                        auditStatus += " N2";
                                    }
                                    break;
                            }//End Switch Calc Type (<19>)
                        }
                        break;
                    case 20://20 - MOL % OF
                        {
                            auditStatus += molText;
                            switch (calcType)
                            {
                                case 1://1 - CO
                                    {
                                        auditStatus += " CO";
                                    }
                                    break;
                                case 2://2 - HYDROGEN
                                    {
                                        auditStatus += " HYDROGEN";
                                    }
                                    break;
                                default: //CO2
                                    {
                                        auditStatus += " CO2";
                                    }
                                    break;
                            }//End Switch Calc Type (<20>)
                        }
                        break;
                    // Code 21 has no calcType 1 case, so only calcType 2 changes ETHANE to CO.
                    case 21://21 - MOL % OF
                        {
                            auditStatus += molText;
                            switch (calcType)
                            {
                                case 2://2 - CO
                                    {
                                        auditStatus += " CO";
                                    }
                                    break;
                                default: //ETHANE
                                    {
                                        auditStatus += " ETHANE";
                                    }
                                    break;
                            }//End Switch Calc Type (<21>)
                        }
                        break;
                    case 22://22 - MOL % OF PROPANE
                        {
                            auditStatus += " MOL % OF PROPANE";
                        }
                        break;
                    case 23://23 - MOL % OF WATER
                        {
                            auditStatus += " MOL % OF WATER";
                        }
                        break;
                    case 24://24 - MOL % OF H2S
                        {
                            auditStatus += " MOL % OF H2S";
                        }
                        break;
                    case 25://25 - MOL % OF HYDROGEN
                        {
                            auditStatus += " MOL % OF HYDROGEN";
                        }
                        break;
                    case 26://26 - MOL % OF CO
                        {
                            auditStatus += " MOL % OF CO";
                        }
                        break;
                    case 27://27 - MOL % OF OXYGEN
                        {
                            auditStatus += " MOL % OF OXYGEN";
                        }
                        break;
                    case 28://28 - MOL % OF I-BUTANE
                        {
                            auditStatus += " MOL % OF I-BUTANE";
                        }
                        break;
                    case 29://29 - MOL % OF N-BUTANE
                        {
                            auditStatus += " MOL % OF N-BUTANE";
                        }
                        break;
                    // Code 58 is a density correction factor on EPlus. The ELite table uses 58 for
                    // a graphic setup limit.
                    case 58://58 - DENSITY CORRECTION FACTOR
                        {
                            auditStatus += " DENSITY CORRECTION FACTOR";
                        }
                        break;
                    // Codes 60-62 reach this table only when PRIRONOR format is off. With it on,
                    // the fixed identifiers above replace the whole text.
                    case 60://60 - BASE TEMPERATURE
                        {
                            auditStatus += " BASE TEMPERATURE";
                        }
                        break;
                    case 61://61 - BASE PRESSURE
                        {
                            auditStatus += " BASE PRESSURE";
                        }
                        break;
                    case 62://62 - ATMOSPHERIC PRESSURE
                        {
                            auditStatus += " ATMOSPHERIC PRESSURE";
                        }
                        break;
                    case 63://63 - PULSE OUTPUT #1 VOLUME
                        {
                            auditStatus += " PULSE OUTPUT #1 VOLUME";
                        }
                        break;
                    case 64://64 - PULSE OUTPUT #2 VOLUME
                        {
                            auditStatus += " PULSE OUTPUT #2 VOLUME";
                        }
                        break;
                    // The heavier components sit at codes 65-73 on EPlus, where ELite uses 30-38.
                    // A flag carrying code 30 on EPlus therefore decodes to the prefix alone.
                    case 65://65 - MOL % OF I-PENTANE
                        {
                            auditStatus += " MOL % OF I-PENTANE";
                        }
                        break;
                    case 66://66 - MOL % OF N-PENTANE
                        {
                            auditStatus += " MOL % OF N-PENTANE";
                        }
                        break;
                    case 67://67 - MOL % OF N-HEXANE
                        {
                            auditStatus += " MOL % OF N-HEXANE";
                        }
                        break;
                    case 68://68 - MOL % OF N-HEPTANE
                        {
                            auditStatus += " MOL % OF N-HEPTANE";
                        }
                        break;
                    case 69://69 - MOL % OF N-OCTANE
                        {
                            auditStatus += " MOL % OF N-OCTANE";
                        }
                        break;
                    case 70://70 - MOL % OF N-NONANE
                        {
                            auditStatus += " MOL % OF N-NONANE";
                        }
                        break;
                    case 71://71 - MOL % OF N-DECANE
                        {
                            auditStatus += " MOL % OF N-DECANE";
                        }
                        break;
                    case 72://72 - MOL % OF HELIUM
                        {
                            auditStatus += " MOL % OF HELIUM";
                        }
                        break;
                    case 73://73 - MOL % OF ARGON
                        {
                            auditStatus += " MOL % OF ARGON";
                        }
                        break;
                    // Codes 131-140 describe input settings whose input comes from the item
                    // prefix. Codes 134 and 137 both write " MAINTENANCE", and 135 and 138 both
                    // write " OVERRIDE", so two flags that differ only in these codes produce the
                    // same text.
                    case 131://131 - FAIL CODE
                        {
                            auditStatus += " FAIL CODE";
                        }
                        break;
                    case 132://132 - @ 4MA
                        {
                            auditStatus += " @ 4MA";
                        }
                        break;
                    case 133://133 - @ 20MA
                        {
                            auditStatus += " @ 20MA";
                        }
                        break;
                    case 134://134 - MAINTENANCE
                        {
                            auditStatus += " MAINTENANCE";
                        }
                        break;
                    case 135://135 - OVERRIDE
                        {
                            auditStatus += " OVERRIDE";
                        }
                        break;
                    case 137://137 - MAINTENANCE
                        {
                            auditStatus += " MAINTENANCE";
                        }
                        break;
                    case 138://138 - OVERRIDE
                        {
                            auditStatus += " OVERRIDE";
                        }
                        break;
                    case 139://139 - LOW LIMIT
                        {
                            auditStatus += " LOW LIMIT";
                        }
                        break;
                    case 140://140 - HIGH LIMIT
                        {
                            auditStatus += " HIGH LIMIT";
                        }
                        break;
                    // The threshold and linearization texts are shortened literals, for example
                    // "FLOWRATE THRESHOLD#1" and "LINEAR.FACTOR#1", which is what appears in the
                    // output.
                    case 142://142 - FLOWRATE THRESHOLD #1
                        {
                            auditStatus += " FLOWRATE THRESHOLD#1";
                        }
                        break;
                    case 143://143 - FLOWRATE THRESHOLD #2
                        {
                            auditStatus += " FLOWRATE THRESHOLD#2";
                        }
                        break;
                    case 144://144 - FLOWRATE THRESHOLD #3
                        {
                            auditStatus += " FLOWRATE THRESHOLD#3";
                        }
                        break;
                    case 145://145 - FLOWRATE THRESHOLD #4
                        {
                            auditStatus += " FLOWRATE THRESHOLD#4";
                        }
                        break;
                    case 146://146 - LINEARIZATION FACTOR #1
                        {
                            auditStatus += " LINEAR.FACTOR#1";
                        }
                        break;
                    case 147://147 - LINEARIZATION FACTOR #2
                        {
                            auditStatus += " LINEAR.FACTOR#2";
                        }
                        break;
                    case 148://148 - LINEARIZATION FACTOR #3
                        {
                            auditStatus += " LINEAR.FACTOR#3";
                        }
                        break;
                    case 149://149 - LINEARIZATION FACTOR #4
                        {
                            auditStatus += " LINEAR.FACTOR#4";
                        }
                        break;
                    case 153://153 - FLOWRATE DISPLAY
                        {
                            auditStatus += " FLOWRATE DISPLAY";
                        }
                        break;
                    case 154://154 - CALCULATION TYPE
                        {
                            auditStatus += " CALCULATION TYPE";
                        }
                        break;
                    // This entry appears only when PRIRONOR format is off. With it on, the
                    // PRIRONOR table claims 155 as NORMALIZE_Y_FACTOR.
                    case 155://155 - Y FACTOR SELECT
                        {
                            auditStatus += " Y FACTOR SELECT";
                        }
                        break;
                    case 161://161 - DAY START HOUR
                        {
                            auditStatus += " DAY START HOUR";
                        }
                        break;
                    case 162://162 - DISABLE ALARMS
                        {
                            auditStatus += " DISABLE ALARMS";
                        }
                        break;
                    case 163://163 - CUSTOM DATA - MODE
                        {
                            auditStatus += " CUSTOM DATA - MODE";
                        }
                        break;
                    case 164://164 - DENSITY CALC. TYPE
                        {
                            auditStatus += " DENSITY CALC. TYPE";
                        }
                        break;
                    case 165://165 - CUSTOM DATA - NUM. VARS
                        {
                            auditStatus += " CUSTOM DATA - NUM. VARS";
                        }
                        break;
                    case 166://166 - CUSTOM DATA - INTERVAL
                        {
                            auditStatus += " CUSTOM DATA - INTERVAL";
                        }
                        break;
                    case 167://167 - CUSTOM DATA - VAR. 1
                        {
                            auditStatus += " CUSTOM DATA - VAR. 1";
                        }
                        break;
                    case 168://168 - CUSTOM DATA - VAR. 2
                        {
                            auditStatus += " CUSTOM DATA - VAR. 2";
                        }
                        break;
                    case 169://169 - CUSTOM DATA - VAR. 3
                        {
                            auditStatus += " CUSTOM DATA - VAR. 3";
                        }
                        break;
                    case 170://170 - CUSTOM DATA - VAR. 4
                        {
                            auditStatus += " CUSTOM DATA - VAR. 4";
                        }
                        break;
                    case 171://171 - PRESSURE UNIT
                        {
                            auditStatus += " PRESSURE UNIT";
                        }
                        break;
                    case 173://173 - FLOW UNIT
                        {
                            auditStatus += " FLOW UNIT";
                        }
                        break;
                    // Unlike the ELite decoder, this event is decoded after the item prefix was
                    // built. The assignment discards that prefix, so the text is the same as on
                    // ELite, for example "System Start (Power Fail at 01/05/2024  09:30:00)".
                    case 180://180 - START METER (Power Fail)
                        {
                            convertToDateTime(ref oldValue, ref newValue);
                            auditStatus = "System Start (Power Fail at " + oldValue + "  " + newValue + ")";
                            showValues = false;
                        }
                        break;
                    case 181://181 - FLOW CUT OFF
                        {
                            auditStatus += " FLOW CUT OFF";
                        }
                        break;
                    case 182://182 - K FACTOR
                        {
                            auditStatus += " K FACTOR";
                        }
                        break;
                    case 183://183 - METER FACTOR
                        {
                            auditStatus += " METER FACTOR";
                        }
                        break;
                    case 184://184 - GRAPHIC SETUP-DP MAX
                        {
                            auditStatus += " GRAPHIC SETUP-DP MAX";
                        }
                        break;
                    case 185://185 - GRAPHIC SETUP-PRESS MAX
                        {
                            auditStatus += " GRAPHIC SETUP-PRESS MAX";
                        }
                        break;
                    case 186://186 - GRAPHIC SETUP-TEMP MAX.
                        {
                            auditStatus += " GRAPHIC SETUP-TEMP MAX.";
                        }
                        break;
                    case 187://187 - GRAPHIC SETUP-FLOW MAX.
                        {
                            auditStatus += " GRAPHIC SETUP-FLOW MAX.";
                        }
                        break;
                    /* CALIBRATION DATA */
                    case 211:
                    case 212:
                    case 213:
                    case 214:
                    case 215:
                    case 216:
                        {
                            auditStatus += " CALIBRATION DATA";
                        }break;
                    // Both values are converted, so newValue must also parse as an unsigned number
                    // even though only the old date is shown.
                    case 254://254 - Date Change (Old Date)
                        {
                            convertToDateTime(ref oldValue, ref newValue);
                            auditStatus = "Date Change (Old Date "+ oldValue + ")";
                            showValues = false;
                        }
                        break;
                    // The swapped argument order gives oldValue the colon-separated time format,
                    // as in the ELite decoder. newValue is formatted as a date and then not used.
                    case 255://255 - Time Change (Old Time)
                        {
                            convertToDateTime(ref newValue, ref oldValue);
                            auditStatus = "Time Change (Old Time " + oldValue + ")";
                            showValues = false;
                        }
                        break;
                    // Any unlisted code leaves the prefix and hyphen as the whole result.
                    default:
                        {
                            found = false;
                            break;
                        }
                }//End Switch Flag Value
            }//End if not found

            // The result is either prefix plus suffix, a PRIRONOR identifier, an event sentence,
            // or the bare prefix for unknown codes.
            return auditStatus;
        }//End Function convertAuditFlagToStringEPlus

        /// <summary>
        /// Rewrites two numeric strings in place: the first as a date with "20" before its last
        /// pair of digits, and the second as a colon-separated time. Both must parse as an unsigned
        /// 32-bit integer, or Convert.ToUInt32 throws and the calling decoder does not return text.
        /// For example, "10524" and "93000" become "01/05/2024" and "09:30:00".
        /// </summary>
        private void convertToDateTime(ref string oldValue, ref string newValue)
        {
            // Zero-padding to six digits means the Substring calls below always have six
            // characters to read. For example, 93000 becomes "093000". A value above 999999 keeps
            // all its digits, and only the first six are used, so 1234567 formats as "12/34/2056".
            oldValue = string.Format("{0:000000}", Convert.ToUInt32(oldValue));
            newValue = string.Format("{0:000000}", Convert.ToUInt32(newValue));

            // The digits are split into three pairs without checking them, so "019999" becomes
            // "01/99/2099" unchanged.
            oldValue = oldValue.Substring(0, 2) + "/" + oldValue.Substring(2, 2) + "/20" + oldValue.Substring(4, 2);
            // The same pair split applies with colons. For example, "235959" becomes "23:59:59",
            // and the pairs are not checked against clock ranges.
            newValue = newValue.Substring(0, 2) + ":" + newValue.Substring(2, 2) + ":" + newValue.Substring(4, 2);
        }
    }//End Class ReportsGenerateWindow
}//End Namespace Reports
