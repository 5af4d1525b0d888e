/*
 * Groups a USMetric code, flow and DP unit codes and a main meter type in one settable object.
 */
namespace Dynacom.Configure_Device
{
    public class MeterUnits
    {
        public ushort  USMetric { get; set; }
        public ushort FlowUnits { get; set; }
        public ushort DPUnit { get; set; }
        public MainMeterType meterType { get; set; }
    }
}
