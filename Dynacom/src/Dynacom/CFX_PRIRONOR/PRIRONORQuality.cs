/*
 * Holds one gas quality sample as plain text fields, which SaveQualityReport in PRIRONOR joins
 * with commas into one row of the quality report. The constructor fills every field before any
 * caller sets one, and the properties do no checking, so whatever text is assigned goes into the
 * file unchanged.
 */
using System;

namespace Dynacom.CFX_PRIRONOR
{
    /// <summary>
    /// Every field starts as an empty string, so an unset field becomes an empty column rather than
    /// the text "null".
    /// </summary>
    public class PRIRONORQuality
    {
        public PRIRONORQuality()
        {
            // The constructor and the property list must name the same fields; a property added
            // below without a line here is not given this starting value.
            MeterId = String.Empty;
            Date = String.Empty;
            Time = String.Empty;
            EffectDate = String.Empty;
            SampleType = String.Empty;
            SampleId = String.Empty;
            Methane_Mol = String.Empty;
            Ethane_Mol = String.Empty;
            Propane_Mol = String.Empty;
            IButane_Mol = String.Empty;
            NButane_Mol = String.Empty;
            IPentane_Mol = String.Empty;
            NPentane_Mol = String.Empty;
            NHexane_Mol = String.Empty;
            NHeptane_Mol = String.Empty;
            NOctane_Mol = String.Empty;
            NNonane_Mol = String.Empty;
            NDecane_Mol = String.Empty;
            N2_Mol = String.Empty;
            CO2_Mol = String.Empty;
            H2O_Mol = String.Empty;
            H2S_Mol = String.Empty;
            H2_Mol = String.Empty;
            CO_Mol = String.Empty;
            O2_Mol = String.Empty;
            He_Mol = String.Empty;
            Ar_Mol = String.Empty;
            Gravity = String.Empty;
            BasePress = String.Empty;
            HeatingValue = String.Empty;
        }
        public String MeterId { get; set; }
        /// <summary>
        /// Date and Time are stored apart but written into a single column joined by a space.
        /// </summary>
        public String Date { get; set; }
        public String Time { get; set; }
        public String EffectDate { get; set; }
        public String SampleType { get; set; }
        public String SampleId { get; set; }
        /// <summary>
        /// Mole fraction values are kept as text and written without any formatting.
        /// </summary>
        public String Methane_Mol { get; set; }
        public String Ethane_Mol { get; set; }
        public String Propane_Mol { get; set; }
        public String IButane_Mol { get; set; }
        public String NButane_Mol { get; set; }
        public String IPentane_Mol { get; set; }
        public String NPentane_Mol { get; set; }
        public String NHexane_Mol { get; set; }
        public String NHeptane_Mol { get; set; }
        public String NOctane_Mol { get; set; }
        public String NNonane_Mol { get; set; }
        public String NDecane_Mol { get; set; }
        /// <summary>
        /// The row order comes from SaveQualityReport, which names each property, so reordering
        /// these declarations does not move any column in the file.
        /// </summary>
        public String N2_Mol { get; set; }
        public String CO2_Mol { get; set; }
        public String H2O_Mol { get; set; }
        public String H2S_Mol { get; set; }
        public String H2_Mol { get; set; }
        public String CO_Mol { get; set; }
        public String O2_Mol { get; set; }
        public String He_Mol { get; set; }
        public String Ar_Mol { get; set; }
        /// <summary>
        /// Gravity, BasePress and HeatingValue are the last values in each row; only empty padding
        /// columns follow them.
        /// </summary>
        public String Gravity { get; set; }
        public String BasePress { get; set; }
        public String HeatingValue { get; set; }
    }
}
