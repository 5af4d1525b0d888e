/*
 * Four static pressure units with implicit values 0 to 3 in declared order.
 */
namespace CFXGenerator
{
    public enum StaticPressureUnit {kPa_P, psi_Q, Bar_E, kgPercm2_N};
}
