/*
 * Collects quality, alarm, event and volume rows in memory and writes each kind as comma-separated
 * text to its own report file. Callers add rows through the Add methods, then call a Save method.
 * That method builds a header line plus one line per row and hands the text to writeToFile. The
 * four lists keep their rows across saves until a Clear method empties them, so saving twice
 * without clearing writes the same rows again. The report directory, base name and write mode come
 * from the AppConfig passed in at construction.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Dynacom;
using System.Windows;

namespace Dynacom.CFX_PRIRONOR
{
    public class PRIRONOR
    {
        //Types of reports
        private enum ReportType { QUALITY = 0, ALARM = 1, EVENT = 2, VOLUME = 3 };
        /// <summary>
        /// Read only by writeToFile, for the report directory, base name and overwrite flag; the
        /// ReportType enum above only picks the file extension.
        /// </summary>
        private AppConfig _appConfig;

        /// <summary>
        /// Pending rows for each report. Each list is filled by its Add method and read in
        /// insertion order by the matching Save method, which leaves the list intact.
        /// </summary>
        private List<PRIRONORQuality> _PRIRONORQuality = new List<PRIRONORQuality>();
        private List<PRIRONORAlarm> _PRIRONORAlarm = new List<PRIRONORAlarm>();
        private List<PRIRONOREvent> _PRIRONOREvent = new List<PRIRONOREvent>();
        private List<PRIRONORVolumeDefinition> _PRIRONORVolumeDefinition = new List<PRIRONORVolumeDefinition>();

        /// <summary>
        /// Only keeps the reference; nothing is read from the config until a report is written.
        /// </summary>
        public PRIRONOR(AppConfig appConfig)
        {
            _appConfig = appConfig;
        }

        #region PRIRONOR Manage

        /// <summary>
        /// Elements are stored by reference without checks, so a change to the object before saving
        /// shows up in the report, and a null entry would throw when the Save loop reads its
        /// MeterId.
        /// </summary>
        public void AddQualityElement(PRIRONORQuality element)
        {
            _PRIRONORQuality.Add(element);
        }

        public void AddAlarmElement(PRIRONORAlarm element)
        {
            _PRIRONORAlarm.Add(element);
        }

        public void AddEventElement(PRIRONOREvent element)
        {
            _PRIRONOREvent.Add(element);
        }

        public void AddPRIRONORVolumeDefinition(PRIRONORVolumeDefinition element)
        {
            _PRIRONORVolumeDefinition.Add(element);
        }

        public void ClearQualityElements()
        {
            _PRIRONORQuality.Clear();
        }

        public void ClearAlarmElements()
        {
            _PRIRONORAlarm.Clear();
        }

        public void ClearEventElements()
        {
            _PRIRONOREvent.Clear();
        }

        public void ClearPRIRONORVolumeDefinitions()
        {
            _PRIRONORVolumeDefinition.Clear();
        }

        /// <summary>
        /// Empties all four lists, for example before collecting a new batch; report files already
        /// written are not touched.
        /// </summary>
        public void ClearElements()
        {
            ClearQualityElements();
            ClearAlarmElements();
            ClearEventElements();
            ClearPRIRONORVolumeDefinitions();
        }
        #endregion

        #region Reports to File

        /// <summary>
        /// Builds the .ana text: a header line starting with a semicolon, then one row per quality
        /// element. Each row holds the meter id, date and time, sample details, the component mole
        /// values, gravity, base pressure and heating value. It always returns true, because a file
        /// error comes out of writeToFile as an exception rather than as false.
        /// </summary>
        public bool SaveQualityReport()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("; Northwind Metering - PRIRONOR Gas Quality Report");
            if (_PRIRONORQuality != null)
            {
                String line;
                foreach (PRIRONORQuality element in _PRIRONORQuality)
                {
                    // Values are appended as they are, with no quoting. Date and Time are joined
                    // by a space into one column, so meter "A", date "d" and time "t" give a row
                    // starting "A,d t,".
                    line = String.Empty;
                    line += element.MeterId + ",";
                    line += element.Date + " ";
                    line += element.Time + ",";
                    line += element.EffectDate + ",";
                    line += element.SampleType + ",";
                    line += element.SampleId + ",";
                    line += element.Methane_Mol + ",";
                    line += element.Ethane_Mol + ",";
                    line += element.Propane_Mol + ",";
                    line += element.IButane_Mol + ",";
                    line += element.NButane_Mol + ",";
                    line += element.IPentane_Mol + ",";
                    line += element.NPentane_Mol + ",";
                    line += element.NHexane_Mol + ",";
                    line += element.NHeptane_Mol + ",";
                    line += element.NOctane_Mol + ",";
                    line += element.NNonane_Mol + ",";
                    line += element.NDecane_Mol + ",";
                    line += element.N2_Mol + ",";
                    line += element.CO2_Mol + ",";
                    line += element.H2O_Mol + ",";
                    line += element.H2S_Mol + ",";
                    line += element.H2_Mol + ",";
                    line += element.CO_Mol + ",";
                    line += element.O2_Mol + ",";
                    line += element.He_Mol + ",";
                    line += element.Ar_Mol + ",";
                    line += element.Gravity + ",";
                    line += element.BasePress + ",";
                    line += element.HeatingValue + ",";
                    // Pads the row with empty columns after the heating value.
                    line += ",,,,,,,,,,,";
                    sb.AppendLine(line);
                }
            }
            writeToFile(sb, ReportType.QUALITY);
            return true;
        }

        /// <summary>
        /// Uses the same layout rules as the quality report, with six fields per alarm row, written
        /// to the .arm file.
        /// </summary>
        public bool SaveAlarmReport()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("; Northwind Metering - PRIRONOR Alarm Report");
            if (_PRIRONORAlarm != null)
            {
                String line;
                foreach (PRIRONORAlarm element in _PRIRONORAlarm)
                {
                    line = String.Empty;
                    line += element.MeterId + ",";
                    line += element.Date + " ";
                    line += element.Time + ",";
                    line += element.PriorityLevel + ",";
                    line += element.Alarm_Text + ",";
                    line += element.TriggerValue + ",";
                    sb.AppendLine(line);
                }
            }
            writeToFile(sb, ReportType.ALARM);
            return true;
        }

        /// <summary>
        /// Each event row carries the changed column name with its new and old values, then the
        /// priority and the event text, and goes to the .evt file.
        /// </summary>
        public bool SaveEventReport()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("; Northwind Metering - PRIRONOR Event Report");
            if (_PRIRONOREvent != null)
            {
                String line;
                foreach (PRIRONOREvent element in _PRIRONOREvent)
                {
                    line = String.Empty;
                    line += element.MeterId + ",";
                    line += element.Date + " ";
                    line += element.Time + ",";
                    line += element.MeterCalcColumn + ",";
                    line += element.NewValue + ",";
                    line += element.OldValue + ",";
                    line += element.PriorityLevel + ",";
                    line += element.Event + ",";
                    sb.AppendLine(line);
                }
            }
            writeToFile(sb, ReportType.EVENT);
            return true;
        }

        /// <summary>
        /// The period string appears only in the header line; rows are not filtered by it.
        /// </summary>
        public bool SaveVolumeDefinitionReport(String period)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("; Northwind Metering - PRIRONOR Volume Definition Report (" + period + ")");
            if (_PRIRONORVolumeDefinition != null)
            {
                String line;
                foreach (PRIRONORVolumeDefinition element in _PRIRONORVolumeDefinition)
                {
                    line = String.Empty;
                    line += element.MeterId + ",";
                    line += element.SampleDateStart + " ";
                    line += element.SampleDateEnd + ",";
                    line += element.MinutesFlowingTime + ",";
                    line += element.EFMVolume + ",";
                    line += element.EFMEnergy + ",";
                    line += element.FlowExtention + ",";
                    line += element.DiffPressure + ",";
                    line += element.GaugePressure + ",";
                    line += element.TemperatureDegress_F + ",";
                    line += element.RotaryCurrentUncoVol + ",";
                    line += element.RotaryPreviousUncoVol + ",";
                    line += element.RotaryAverageFrequency + ",";
                    line += element.C_PRME + ",";
                    line += element.FA + ",";
                    line += element.FB + ",";
                    line += element.FG + ",";
                    line += element.FPB + ",";
                    line += element.FPM + ",";
                    line += element.FPV + ",";
                    line += element.FR + ",";
                    line += element.FTB + ",";
                    line += element.FTF + ",";
                    line += element.Y + ",";
                    line += element.F_Mass + ",";
                    line += element.C_D_FT + ",";
                    line += element.RHO_T_P + ",";
                    line += element.RHO_B_GAS + ",";
                    line += element.N2_Mol + ",";
                    line += element.CO2_Mol + ",";
                    line += element.Gravity + ",";
                    // No comma is appended here. The run of commas on the next line supplies the
                    // separator and the empty columns before the BasePress block.
                    line += element.Energy_Factor;
                    line += ",,,,,,,,,,,,,,,,,,,";
                    line += element.BasePress + ",";
                    line += element.BackFlow + ",";
                    line += element.LithiumAlarmFlag + ",";
                    line += element.BatteryVoltage + ",";
                    // This component block is ordered differently from the quality report:
                    // methane, ethane and propane come first, and the butane-to-decane values
                    // follow O2.
                    line += element.Methane_Mol + ",";
                    line += element.Ethane_Mol + ",";
                    line += element.Propane_Mol + ",";
                    line += element.H2O_Mol + ",";
                    line += element.H2S_Mol + ",";
                    line += element.H2_Mol + ",";
                    line += element.CO_Mol + ",";
                    line += element.O2_Mol + ",";
                    line += element.IButane_Mol + ",";
                    line += element.NButane_Mol + ",";
                    line += element.IPentane_Mol + ",";
                    line += element.NPentane_Mol + ",";
                    line += element.NHexane_Mol + ",";
                    line += element.NHeptane_Mol + ",";
                    line += element.NOctane_Mol + ",";
                    line += element.NNonane_Mol + ",";
                    line += element.NDecane_Mol + ",";
                    line += element.He_Mol + ",";
                    line += element.Ar_Mol + ",";
                    sb.AppendLine(line);
                }
            }
            writeToFile(sb, ReportType.VOLUME);
            return true;
        }

        /// <summary>
        /// Maps the report type to its extension and builds the path from the report directory, a
        /// slash, the configured report name and the extension. It then writes the whole text in
        /// one call.
        /// </summary>
        private void writeToFile(StringBuilder sb, ReportType reportType)
        {
            String extension = String.Empty;
            switch (reportType)
            {
                case ReportType.QUALITY: extension = ".ana"; break;
                case ReportType.ALARM: extension = ".arm"; break;
                case ReportType.EVENT: extension = ".evt"; break;
                case ReportType.VOLUME: extension = ".vol"; break;
            }
            // With overwrite set, StreamWriter creates or truncates the file, so it holds only
            // this save. Otherwise File.AppendText adds to the end and creates the file if needed,
            // so each save adds another header line followed by its rows.
            if (_appConfig.appParameters.historicalReports.overwrite)
            {
                // The using block flushes and closes the file before the method returns.
                using (StreamWriter outfile = new System.IO.StreamWriter(_appConfig.appParameters.reportTemplates.defaultDirForReports + "/" + _appConfig.appParameters.historicalReports.reportName + extension))
                {
                    outfile.Write(sb.ToString());
                }
            }
            else
                using (StreamWriter outfile = File.AppendText(_appConfig.appParameters.reportTemplates.defaultDirForReports + "/" + _appConfig.appParameters.historicalReports.reportName + extension))
                {
                    outfile.Write(sb.ToString());
                }
        }
        #endregion
    }
}
