/*
 * Four pipe length units, imperial then metric, with implicit values 0 to 3.
 */
namespace CFXGenerator
{
    public enum PipeLengthUnit {Miles_l, Feet_f, Kilometers_o, Meters_e}
}
