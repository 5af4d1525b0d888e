/*
 * Lists four mass K-factor units, valued 0 to 3 in declared order.
 */
namespace CFXGenerator
{
    public enum MassKFactorUnit
    {
        PulsesPerKg_3,
        PulsesPerLbm_4,
        PulsesPerKlbm_m,
        PulsesPerT_o
    }
}
