using System;

namespace Dynacom.Configure_Device
{
    /// <summary>
    /// Class built to set final values in calibration processes for secondary variables
    /// mainly used in pressure calibration and tunning
    /// </summary>
    public class CalibrationPopupTagInfo
    {
        /// <summary>
        /// Public fields with no validation; assigned is an unsigned 16-bit value, 0 to 65535.
        /// </summary>
        public CalibrationMeter calibrationMeter;
        public UInt16 assigned;
        public CalibrationTarget target;
    }
}
