/*
 * Holds one metering record entirely as text: a meter identifier, a sample start and end, flow,
 * pressure, temperature and rotary readings, a run of factor fields, and per-component _Mol
 * fields. No parsing, validation or unit conversion happens here, and every value is kept exactly
 * as assigned. The constructor sets every property to an empty string, so a fresh instance returns
 * no null from any getter unless a caller later assigns null.
 */
using System;

namespace Dynacom.CFX_PRIRONOR
{
    /// <summary>
    /// Plain property bag with no behaviour beyond its constructor, so any rule about the values,
    /// such as format, range or units, has to be enforced by whoever fills or reads it.
    /// </summary>
    public class PRIRONORVolumeDefinition
    {
        /// <summary>
        /// Sets all properties to String.Empty so they can be concatenated, trimmed or compared
        /// without null checks on a record whose fields were never filled.
        /// </summary>
        public PRIRONORVolumeDefinition()
        {
            // Assignment order here follows the property declarations only loosely; the order has
            // no effect because each assignment is independent.
            MeterId = String.Empty;
            SampleDateStart = String.Empty;
            SampleDateEnd = String.Empty;
            MinutesFlowingTime = String.Empty;
            EFMVolume = String.Empty;
            EFMEnergy = String.Empty;
            FlowExtention = String.Empty;
            DiffPressure = String.Empty;
            GaugePressure = String.Empty;
            TemperatureDegress_F = String.Empty;
            RotaryCurrentUncoVol = String.Empty;
            RotaryPreviousUncoVol = String.Empty;
            RotaryAverageFrequency = String.Empty;
            C_PRME = String.Empty;
	        FA = String.Empty;
	        FB = String.Empty;
            FG = String.Empty;
	        FPB = String.Empty;
	        FPM = String.Empty;
	        FPV = String.Empty;
	        FR = String.Empty;
            FTB = String.Empty;
	        FTF = String.Empty;
            Y = String.Empty;
	        F_Mass = String.Empty; 
	        C_D_FT = String.Empty;
	        RHO_T_P = String.Empty;
	        RHO_B_GAS = String.Empty;
	        N2_Mol = String.Empty;
	        CO2_Mol = String.Empty;
	        Gravity = String.Empty;
	        Energy_Factor = String.Empty;
	        BasePress = String.Empty;
	        BackFlow = String.Empty;
            // Even this flag is a string, so its true or false meaning depends on whatever text
            // the caller stores.
            LithiumAlarmFlag = String.Empty;
            BatteryVoltage = String.Empty;
	        Methane_Mol = String.Empty; 
	        Ethane_Mol = String.Empty;
	        Propane_Mol = String.Empty;
	        H2O_Mol = String.Empty;
	        H2S_Mol = String.Empty; 
	        H2_Mol = String.Empty;
	        CO_Mol = String.Empty;
            O2_Mol = String.Empty;
	        IButane_Mol = String.Empty; 
	        NButane_Mol = String.Empty;
	        IPentane_Mol = String.Empty;
	        NPentane_Mol = String.Empty;
	        NHexane_Mol = String.Empty;
            NHeptane_Mol = String.Empty;
	        NOctane_Mol = String.Empty;
            NNonane_Mol = String.Empty;
	        NDecane_Mol = String.Empty;
	        He_Mol = String.Empty;     
	        Ar_Mol = String.Empty; 
        }

        /// <summary>
        /// Setters are public and unchecked, so null, blank or non-numeric text can be stored in
        /// any property.
        /// </summary>
        public string MeterId { get; set; } 
        /// <summary>
        /// The start and end are stored as free text, and nothing checks that either parses as a
        /// date or that start precedes end.
        /// </summary>
        public string SampleDateStart { get; set; }
        public string SampleDateEnd { get; set; }
        public string MinutesFlowingTime { get; set; }
        /// <summary>
        /// Numeric readings such as this one stay as strings, so a caller must parse them before
        /// doing arithmetic, and the parse can fail on blank or malformed values.
        /// </summary>
        public string EFMVolume { get; set; }
        public string EFMEnergy { get; set; }
        public string FlowExtention { get; set; }
        public string DiffPressure { get; set; }
        public string GaugePressure { get; set; }
        public string TemperatureDegress_F { get; set; }
        public string RotaryCurrentUncoVol { get; set; }
        public string RotaryPreviousUncoVol { get; set; }
        public string RotaryAverageFrequency { get; set; }
        public string C_PRME { get; set; }
        public string FA { get; set; }
        public string FB { get; set; }
        public string FG { get; set; }
        public string FPB { get; set; }
        public string FPM { get; set; }
        public string FPV { get; set; }
        public string FR { get; set; }
        public string FTB { get; set; }
        public string FTF { get; set; }
        public string Y { get; set; }
        public string F_Mass { get; set; }
        public string C_D_FT { get; set; }
        public string RHO_T_P { get; set; }
        public string RHO_B_GAS { get; set; }
        /// <summary>
        /// The _Mol fields are independent strings, and nothing here checks that they parse or that
        /// they add up to any total.
        /// </summary>
        public string N2_Mol { get; set; }
        public string CO2_Mol { get; set; }
        public string Gravity { get; set; }
        public string Energy_Factor { get; set; }
        public string BasePress { get; set; }
        public string BackFlow { get; set; }
        public string LithiumAlarmFlag { get; set; }
        public string BatteryVoltage { get; set; }
        public string Methane_Mol { get; set; }
        public string Ethane_Mol { get; set; }
        public string Propane_Mol { get; set; }
        public string H2O_Mol { get; set; }
        public string H2S_Mol { get; set; }
        public string H2_Mol { get; set; }
        public string CO_Mol { get; set; }
        public string O2_Mol { get; set; }
        public string IButane_Mol { get; set; }
        public string NButane_Mol { get; set; }
        public string IPentane_Mol { get; set; }
        public string NPentane_Mol { get; set; }
        public string NHexane_Mol { get; set; }
        public string NHeptane_Mol { get; set; }
        public string NOctane_Mol { get; set; }
        public string NNonane_Mol { get; set; }
        public string NDecane_Mol { get; set; }
        public string He_Mol { get; set; }
        public string Ar_Mol { get; set; }


    }


}
