/*
 * Holds one V5 history record as public fields that a caller fills in directly; the numbers start
 * at zero, userField holds eight zeroed floats and userField2 holds two space-filled strings.
 */
using System;

namespace CFXGenerator.V5
{
    public class CFXV5HistoryType1
    {
        public Int32 when = 0;
        public float flowTime = 0;
        public float avgDiffOrPuls = 0;
        public float avgPressure = 0;
        public float avgTemperature = 0;
        public float avgExtension = 0;
        public float baseEnergy = 0;

        public float totalVolume = 0;
        public float totalEnergy = 0;
        public float cumulativeVolume = 0;
        public float avgFpv = 0;
        public float indexReadingBegin = 0;
        public float indexReadingEnd = 0;
        public float frequency = 0;
        public float cumulativePulses = 0;
        public float[] userField = new float[8];
        public string[] userField2 = { "          ", "          " };
    }
}
