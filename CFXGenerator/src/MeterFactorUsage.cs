/*
 * Where a meter factor is applied: corrected volume, raw volume or pulses, valued 0 to 2.
 */
namespace CFXGenerator
{
    public enum MeterFactorUsage
    {
        AppliedToCorrectedVolume_1,
        AppliedToRawVolume_2,
        AppliedToPulses_3
    }
}
