/*
 * Seven observed density units, from mass per volume to relative and API degree scales, valued 0
 * to 6.
 */
namespace CFXGenerator
{
    public enum ObservedDensityUnit
    {
        KilogramsPerCubicMeter_K,
        GramsPerCubicCentimeter_C,
        PoundsPerBarrel_B,
        PoundsPerGallon_G,
        PoundsPerCubicFoot_F,
        RelativeToWater_R,
        APIDegrees_A
    }
}
