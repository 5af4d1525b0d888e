/*
 * Lists two mass heating value units, with implicit values 0 and 1.
 */
namespace CFXGenerator
{
    public enum MassHeatingValueUnit
    {
        MegajoulesPerKilogram_1,
        BtuPerPound_2
    }
}
