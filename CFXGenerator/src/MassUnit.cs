/*
 * Lists eight mass units, plain and scaled pounds and kilograms, then tons; implicit values run 0
 * to 7.
 */
namespace CFXGenerator
{
    public enum MassUnit
    {
        Pounds_l,
        Kilograms_k,
        PoundsMultiplyBy100_C,
        KilogramsMultiplyBy100_h,
        PoundsMultiplyBy1000_m,
        KilogramsMultiplyBy1000_u,
        ShortTons_s,
        Tonnes_o
    }
}
