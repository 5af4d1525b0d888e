/*
 * Seven meter types; unlike MeterTypeV5, Cone_V is 4, with Coriolis_C 5 and LinePack_I 6.
 */
namespace CFXGenerator
{
    public enum MeterTypeV8
    {
        Orifice_O,
        Positive_P,
        Turbine_T,
        Ultrasonic_U,
        Cone_V,
        Coriolis_C,
        LinePack_I
    }
}
