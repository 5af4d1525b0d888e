/*
 * Converts between a resistance reading in ohms and a temperature in both directions, in
 * Fahrenheit when DegreeType is 1 and in Celsius otherwise. Above 100 ohms, or at and above zero
 * degrees, one quadratic is used; below that a second one, so the two branches meet at 100 ohms
 * and 0 degrees.
 */
using System;

namespace Dynacom.BasicClasses {
    public static class Converter {
        
        //convertions Ohms - Degrees
        public static double OhmsToDegrees(string Ohms, int DegreeType) {
            double ohms = 0.0;
            // A string that does not parse gives 0.0, a value a valid conversion could also
            // return.
            if (!double.TryParse(Ohms, out ohms))
                return 0.0;
            return OhmsToDegrees(ohms, DegreeType);
        }
        public static double OhmsToDegrees(double Ohms, int DegreeType) {
            double temp = 0.0;
            // Example: 138.5 ohms gives sqrt(0.1758481 - 0.0319935) ≈ 0.37928, then (-0.39083 +
            // 0.37928) / -0.0001155 ≈ 100 degrees Celsius.
            if (Ohms > 100.0) {
                temp = 0.000231 * Ohms;
                temp = Math.Sqrt(0.1758481 - temp);
                temp = (-0.39083 + temp) / (-0.0001155);
            }
            else {
                // At exactly 100 ohms this gives 4000 * 2500 - 10000000 = 0, so 0 degrees,
                // matching the other branch.
                double tt = 4000.0 * (25.0 * Ohms) - 10000000.0;
                tt = tt + tt * tt / 204081600.0;
                tt = tt / 39300.0;

                temp = tt;
            }

            if (DegreeType == 1)		// if degree is Fahrenheit
                temp = temp * 1.8 + 32.0;

            return temp;
        }
        public static bool DegreeToOhms(double Degrees, int DegreeType, out double Ohms) {
            Ohms = 0;
            try {
                if (DegreeType == 1)		// if degree is Fahrenheit
                    Degrees = (Degrees - 32.0) / 1.8;
                double temp = 0;
                if (Degrees >= 0) {
                    temp = Degrees * (-0.0001155) + 0.39083;		// temp in this point contains Y in the equation for the cubic regression
                    temp = 0.1758481 - temp * temp;
                    temp = temp / 0.000231;
                }
                else {
                    temp = Degrees * 39300.0;
                    // A negative discriminant means no real resistance exists for this
                    // temperature, so false is returned with Ohms left at 0.
                    if (41649311703456900 + 816326520 * temp < 0)
                        return false;
                    temp = (-204081600.0 + Math.Sqrt(41649311703456900 + 816326520 * temp)) / 2;
                    temp = (temp + 10000000) / 100000;
                }
                Ohms = temp;
                return true;
            }
            catch (Exception ) {
                return false;
            }
        }
        public static  bool DegreeToOhms(decimal Degrees, int DegreeType, out decimal Ohms)
        {
            bool res = false;
            double ohms = 0;
            res = DegreeToOhms(Convert.ToDouble(Degrees), DegreeType, out ohms);
            Ohms = (decimal)ohms; 
            return res;
        }
      
    }
}
