/*
 * Helpers for custom reports: one maps a variable index to its display label, the other scales a
 * raw value into display text according to the variable type.
 */
namespace Dynacom.Reports
{
    public static class CustomReportData
    {
        public static string getVariableName(int value)
        {
            switch (value)
            {
                case 0: return "Pressure";
                case 1: return "DP";
                case 2: return "Temperature";
                case 3: return "Net Flow";
                case 4: return "Spare Input 1";
                case 5: return "Spare Input 2";

                default: return "N/A";
            }
        }

        /// <summary>
        /// Type 3, labelled Net Flow above, is shown unscaled. Every other type is treated as
        /// tenths: for example, 1234 becomes "123.4" with one decimal place in the current culture.
        /// </summary>
        public static string getVariableInferredValue(decimal value, int variableType)
        {
            switch (variableType)
            {
                case 3: return value.ToString();
                default: return (value / 10).ToString("0.0");
            }
        }
    }
}
