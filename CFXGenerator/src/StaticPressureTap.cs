/*
 * Whether static pressure is tapped upstream, value 0, or downstream, value 1.
 */
namespace CFXGenerator
{
    public enum StaticPressureTap {Upstream_U, Downstream_D};
}
