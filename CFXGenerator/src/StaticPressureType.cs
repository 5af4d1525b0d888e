/*
 * Whether static pressure is gauge, value 0, or absolute, value 1.
 */
namespace CFXGenerator
{

    public enum StaticPressureType {Gauge_G, Absolute_A};
}
