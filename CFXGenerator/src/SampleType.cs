/*
 * Three sample kinds, spot, online or composite, valued 0 to 2.
 */
namespace CFXGenerator
{
    public enum SampleType {Spot_S, Online_O, Composite_C};
}
