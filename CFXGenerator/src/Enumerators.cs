namespace CFXGenerator
{
    /// <summary>
    /// BTU base
    /// </summary>
    public enum BtuBase
    {
        Wet_W = 0,
        Dry_D = 1,
        As_Delivered_A = 2
    }

    /// <summary>
    /// V5/V5.5/V7 are combined into a single set.
    /// </summary>
    public enum CalculationMethodV5
    {
        /// <summary>
        /// No explicit values are given, so the members take 0 to 4 in declaration order.
        /// Reordering them changes the stored codes.
        /// </summary>
        AGA_3_1985_0,
        AGA_3_1992_1,
        AGA_5_5,
        AGA_7_7,
        V_Cone_V
    }

    /// <summary>
    /// V8 calculation methods
    /// </summary>
    public enum CalculationMethodV8
    {
        /// <summary>
        /// The first four values match CalculationMethodV5, so those methods keep the same numbers
        /// in both versions.
        /// </summary>
        AGA_3_1985_0 = 0,
        AGA_3_1992_1 = 1,
        AGA_5_5 = 2,
        AGA_7_7 = 3,
        V_Cone_V = 4,
        AGA_11_C = 5,
        LinePack_I = 6,
        ISO_5176_S = 7,
        LinearVolumetric_API_12_2_A = 8,
        OrificeMass_API_14_3_3 = 9,
        LinearInferredMass_API_14_7_B = 10,
        OrificeVolume_API_14_3_4 = 11,
        LinearDirectMass_D = 12,
        DataOnly_NoCalcs_E = 13
    }

    /// <summary>
    /// Chart or EFM indicator
    /// </summary>
    public enum ChartOrEFMIndicator
    {
        Chart_C = 0,
        EFM_E = 1,
        Both_B = 2
    }

    /// <summary>
    /// Data resolution
    /// </summary>
    public enum DataResolution
    {
        /// <summary>
        /// These values are not consecutive. Keep them as listed when adding members.
        /// </summary>
        FifteenMinutes = 70,
        Hourly = 72,
        Daily = 68,
        Weekly = 87,
        Monthly = 77
    }

    /// <summary>
    /// Data span
    /// </summary>
    public enum DataSpan
    {
        Leading_L = 0,
        Trailing_T = 1
    }

    /// <summary>
    /// Diameter unit
    /// </summary>
    public enum DiameterUnit
    {
        Millimeters_M = 0,
        Inches_I = 1
    }

    /// <summary>
    /// Differential pressure unit
    /// </summary>
    public enum DifferentialPressureUnit
    {
        kPa_P = 0,
        inWC_W = 1,
        mbar_H = 2,
        mmWC_m = 3
    }

    /// <summary>
    /// Energy unit
    /// </summary>
    public enum EnergyUnit
    {
        Gigajoules_G = 0,
        Dekatherms_D = 1,
        Therms_T = 2
    }

    /// <summary>
    /// Expansion factor method
    /// </summary>
    public enum ExpansionFactorMethod
    {
        A_1992_A = 0,
        B_2011_B = 1
    }

    /// <summary>
    /// Extension definition
    /// </summary>
    public enum ExtensionDefinition
    {
        One_0 = 0,
        Two_2 = 1,
        Three_3 = 2,
        Four_4 = 3
    }

    /// <summary>
    /// Fitting type
    /// </summary>
    public enum FittingType
    {
        Senior_S = 0,
        Junior_J = 1,
        Simplex_X = 2,
        Flange_F = 3
    }

    /// <summary>
    /// FPV method
    /// </summary>
    public enum FpvMethod
    {
        NX_19_N = 0,
        AGA_8_DETAIL_D = 1,
        AGA8_GROSS_1_1 = 2,
        AGA8_GROSS_2_2 = 3,
        KJARSTAD_1993_K = 4,
        SGERG_88_S = 5
    }

    /// <summary>
    /// Gas volume K factor unit
    /// </summary>
    public enum GasVolumeKFactorUnit
    {
        PulsesPerAcf_c = 0,
        PulsesPerM3_q = 1,
        PulsesPerCacf_t = 2,
        PulsesPer102m3_h = 3,
        PulsesPerMacf_s = 4,
        PulsesPerE3M3_T = 5,
        PulsesPerMMacf_S = 6,
        PulsesPerE6M3_d = 7,
        AcfPerPulse_n = 8,
        M3PerPulse_x = 9,
        CacfPerPulse_z = 10,
        w_102m3PerPulse_w = 11,
        MacfPerPulse_y = 12,
        E3M3PerPulse_v = 13
    }

    /// <summary>
    /// Heating value unit
    /// </summary>
    public enum HeatingValueUnit
    {
        MegajoulesPerCubicMeter_m = 0,
        BtuPerStandardCubicFoot_u = 1
    }

    /// <summary>
    /// Liquid volume K factor unit
    /// </summary>
    public enum LiquidVolumeKFactorUnit
    {
        PulsesPerGal_g = 0,
        PulsesPerBbl_b = 1,
        PulsesPerL_l = 2,
        PulsesPerM3_q = 3
    }

    /// <summary>
    /// Liquid volume unit
    /// </summary>
    public enum LiquidVolumeUnit
    {
        Gallons_g = 0,
        MGallons_n = 1,
        Barrels_b = 2,
        CubicMeters_q = 3,
        Liter_l = 4
    }

    /// <summary>
    /// Meter factor / K factor curve type
    /// </summary>
    public enum MFKFCurveType
    {
        ConstKFConstMF_0 = 0,
        AvgKFConsMF_1 = 1,
        ConstKFAvgMF_2 = 2
    }
}
