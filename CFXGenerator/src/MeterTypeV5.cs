/*
 * Seven meter types valued 0 to 6; here Cone_V is 6, after Liquids_L and Dummy_D.
 */
namespace CFXGenerator
{
    public enum MeterTypeV5
    {
        Orifice_O, Positive_P, Turbine_T, Ultrasonic_U, Liquids_L, Dummy_D, Cone_V
    }
}
