/*
 * Eight volume units, metric then imperial, each running from millions down to single units,
 * valued 0 to 7.
 */
namespace CFXGenerator
{
    public enum VolumeUnit
    {
        MillionCubicMeters_d,
        ThousandCubicMeters_T,
        HundredCubicMeters_h,
        CubicMeters_q,
        MillionCubicFeet_S,
        ThousandCubicFeet_s,
        HundredCubicFeet_t,
        CubicFeet_c
    };
}
