/*
 * Three power source kinds with implicit values 0 to 2 in order.
 */
namespace CFXGenerator
{
    public enum PowerSources {AC_A, Battery_B, Solar_S};
}
