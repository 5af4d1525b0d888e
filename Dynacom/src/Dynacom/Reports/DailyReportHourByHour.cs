/*
 * Builds an hour-by-hour daily report from flow-computer registers held in the live Modbus table.
 * The caller calls setDateAndStartHour, then generateFirstPartOfDay, then generateSecondPartOfDay,
 * and finally getHtml. The first generate call records the extra-hour count that the second one
 * uses. Each generate step reads the registers for one hour at a time into DataBasic records.
 * DataBasic unpacks the 16-bit and 8-bit fields of those registers and scales them into display
 * strings. getHtml reverses the collected hours, assigns each one the report date or the following
 * day, and appends HTML table rows. When enabled in the settings, it also adds CFX V5 and V8
 * history records.
 */
using CFXGenerator.V5;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Controls;

namespace Dynacom.Reports
{
    public class DailyReportHourByHour
    {
        /// <summary>
        /// One hour of history. It reads four registers for the given hour index, unpacks them and
        /// stores display strings; the "0" defaults remain only until the constructor overwrites
        /// them.
        /// </summary>
        public class DataBasic
        {
            public string netTotal = "0";
            public string DP = "0";
            public string temperature = "0";
            public string pressure = "0";
            public string DP_EXP = "0";
            public string flowTime = "0";
            public string hourIndication = "0";
            public string grossTotal = "0";

            public DataBasic(AppConfig appConfig, int hour)
            {
                // The register name is built by removing the trailing four characters of the
                // hour-01 name and adding a two-digit hour and a word suffix. For example, hour 5
                // gives the prefix plus "05_1" through "05_4".
                string registerName = RegisterNamesFC.HOUR_HOUR_DATE_01_1.ToString();
                string registerName1 = RegisterNamesFC.HOUR_HOUR_DATE_01_1.ToString();
                string registerName2 = RegisterNamesFC.HOUR_HOUR_DATE_01_1.ToString();
                string registerName3 = RegisterNamesFC.HOUR_HOUR_DATE_01_1.ToString();
                registerName = registerName.Remove(registerName.Length - 4);
                registerName1 = registerName1.Remove(registerName1.Length - 4);
                registerName2 = registerName2.Remove(registerName2.Length - 4);
                registerName3 = registerName3.Remove(registerName3.Length - 4);
                registerName = registerName + hour.ToString().PadLeft(2, '0') + "_1";
                registerName1 = registerName1 + hour.ToString().PadLeft(2, '0') + "_2";
                registerName2 = registerName2 + hour.ToString().PadLeft(2, '0') + "_3";
                registerName3 = registerName3 + hour.ToString().PadLeft(2, '0') + "_4";
                int row_1 = 0;
                int row_2 = 0;
                int row_3 = 0;
                short row_4 = 0;

                decimal flowTimeRaw = 0;
                decimal dpRaw = 0;
                decimal netRaw = 0;
                decimal temperatureRaw = 0;
                decimal dpExtensionRaw = 0;
                decimal pressureRaw = 0;
                decimal hourRaw = 0;
                decimal grossRaw = 0;
                bool flowEqType = false;

                // A FLOW_EQ_TYPE value of 2 changes the meaning of two fields. The low word of the
                // third register becomes the gross total, and DP is reported as 0.
                if (Convert.ToUInt16(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.FLOW_EQ_TYPE.ToString()).valueLive) == 2)
                {
                    flowEqType = true;
                }

                row_1 = Convert.ToInt32(appConfig.modbusTableFunctions.getElement(registerName).valueLive);
                row_2 = Convert.ToInt32(appConfig.modbusTableFunctions.getElement(registerName1).valueLive);
                row_3 = Convert.ToInt32(appConfig.modbusTableFunctions.getElement(registerName2).valueLive);
                row_4 = Convert.ToInt16(appConfig.modbusTableFunctions.getElement(registerName3).valueLive);

                // Register layout: the first register holds net in its high word and DP in its low
                // word; the second holds temperature in its high word and pressure in its low
                // word; the third register is the extension; the fourth, a 16-bit value, holds
                // flow time in its high byte and the hour in its low byte. The masks and shifts
                // give unsigned words from 0 to 65535.
                if (flowEqType == true)
                {
                    dpRaw = 0;
                    netRaw = 0;
                    grossRaw = (decimal)((row_3 & 0x0000ffff) >> 0);
                }
                else
                {
                    dpRaw = (decimal)((row_1 & 0x0000ffff) >> 0);
                    grossRaw = 0;
                }

                //Net
                netRaw = (decimal)((row_1 & 0xffff0000) >> 16);

                //Pressure
                pressureRaw = (decimal)((row_2 & 0x0000ffff) >> 0);

                //Temperature
                temperatureRaw = (decimal)((row_2 & 0xffff0000) >> 16);
                // The temperature word is signed, so it is sign-extended before scaling. For
                // example, 65526 becomes -10 and is shown as "-1".
                temperatureRaw = checkIsNegative(temperatureRaw);

                // The whole third register is used here, not one of its words, and it is later
                // divided by 10000.
                dpExtensionRaw = (decimal)row_3; //DP_EXP

                // row_4 is a short. The mask keeps only the high byte after sign extension, so the
                // flow time is between 0 and 255 and is shown in hundredths: 100 is shown as "1".
                flowTimeRaw = (decimal)((row_4 & 0xff00) >> 8);
                hourRaw = (decimal)((row_4 & 0x00ff) >> 0);

                // Net, DP, temperature and gross are stored in tenths of their display units.
                this.netTotal = (netRaw / 10).ToString();
                this.DP = (dpRaw / 10).ToString();
                this.temperature = (temperatureRaw / 10).ToString();
                // A US_OR_METRIC value of 0 means pressure is in tenths. Otherwise PRESSURE_UNITS
                // decides: 2 means the raw value is used as is, and any other value means
                // hundredths.
                if (Convert.ToUInt16(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.US_OR_METRIC.ToString()).valueLive) == 0)
                {
                    this.pressure = (pressureRaw / 10).ToString();
                }
                else
                {
                    ushort pressureUnits = Convert.ToUInt16(appConfig.modbusTableFunctions.getElement(RegisterNamesFC.PRESSURE_UNITS.ToString()).valueLive);
                    if (pressureUnits == 2)
                    {
                        this.pressure = pressureRaw.ToString();
                    }
                    else
                    {
                        this.pressure = (pressureRaw / 100).ToString();
                    }
                }
                this.DP_EXP = (dpExtensionRaw / 10000).ToString();
                this.grossTotal = (grossRaw / 10).ToString();
                this.flowTime = (flowTimeRaw / 100).ToString();
                // Padded to two digits because getHtml compares this text with "23".
                this.hourIndication = hourRaw.ToString().PadLeft(2, '0');
            }

            /// <summary>
            /// Checks if the temperature data is negative and fix it if it is.
            /// This method is used only for the temperature variable T.
            /// </summary>
            /// <param name="temperature">Raw Temperature from FC.</param>
            /// <returns>Corrected Temperature (fixed if is negative value.)</returns>
            private decimal checkIsNegative(decimal temperature)
            {
                // -65536 is 0xFFFF0000 as an int. OR-ing it into a value whose bit 15 is set
                // copies that sign bit into the upper word.
                decimal upperWordSignMask = -65536;
                decimal temp = temperature;

                // Only bit 15 is tested, so values from 0 to 32767 pass through unchanged.
                if ((Convert.ToInt32(temperature) & 32768) == 32768)
                {
                    temp = Convert.ToInt32(upperWordSignMask) | Convert.ToInt32(temperature);
                }
                return temp;
            }
        }

        public void setDateAndStartHour()
        {
            // The date register packs a six-digit date number in its upper 24 bits and the report
            // start hour in its low byte.
            MBusTable.ModBusTableElement dateElement = _appConfig.modbusTableFunctions.getElement(RegisterNamesFC.HOUR_HOUR_DATE.ToString());
            int dateInteger = Convert.ToInt32(dateElement.valueLive);

            decimal DD = (decimal)((dateInteger & 0xffffff00) >> 8);
            decimal HH = (decimal)((dateInteger & 0x000000ff) >> 0);


            // The number is zero-padded to six digits. Its pairs become the first, second and last
            // parts of the date, and "20" is added before the year, giving the MM/dd/yyyy text
            // that addDay parses.
            string tempDate = String.Format("{0:000000}", DD);

            date = tempDate.Substring(0, 2) + "/" + tempDate.Substring(2, 2) + "/20" + tempDate.Substring(4, 2);
            // Stored for the caller; getHtml does not use it.
            startHour = HH.ToString().PadLeft(2, '0');

            //mm/dd/yyyy
        }

        AppConfig _appConfig;

        /// <summary>
        /// The low byte of HOUR_HOUR_ADDITIONAL, stored by generateFirstPartOfDay and used as the
        /// bound of generateSecondPartOfDay's loop.
        /// </summary>
        int additionalHours;
        List<DataBasic> _reportData = new List<DataBasic>();
        /// <summary>
        /// Replaced by setDateAndStartHour. If that method was not called, this dotted text fails
        /// addDay's parse and is used unchanged.
        /// </summary>
        string date = "01.01.2000";
        string startHour = "00";

        public DailyReportHourByHour(AppConfig appConfig)
        {
            this._appConfig = appConfig;
        }

        public int generateFirstPartOfDay() //hours from 1-24
        {
            // Adds hour indices 1 to 17 in order, reading each hour's registers at this moment.
            for (int i = 1; i < 18; i++) //hours 1-17
            {
                _reportData.Add(new DataBasic(this._appConfig, i));
            }

            // Must run before generateSecondPartOfDay; the returned count tells the caller how
            // many extra hours to expect.
            additionalHours = Convert.ToInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.HOUR_HOUR_ADDITIONAL.ToString()).valueLive) & 0xFF;

            return additionalHours;
        }

        public void generateSecondPartOfDay() //hours 18-23 + (0 or 1 additional hour)
        {
            // The indices start again at 1, so the same register names are read again from
            // whatever the live table holds now. An extra-hour count of 0 adds 7 records and a
            // count of 1 adds 8.
            for (int i = 1; i < 8 + additionalHours; i++)//hours 1-7 or 1-8
            {
                _reportData.Add(new DataBasic(this._appConfig, i));
            }
        }

        public void getHtml(ref string htmlTable, ref CFXGenerator.V5.CFXV5 _cfx, ref CFXGenerator.V8.CFXV8 _cfxV8)
        {
            bool datePartResolver = true; //true hours 1 - 24
            string tempDate = string.Empty;

            // Reverses the list in place, so the rows come out in the opposite order from
            // collection. A second call would reverse them back.
            _reportData.Reverse();

            foreach (DataBasic data in _reportData)
            {
                // Rows up to the first one whose hour is "23" are given the next day. From that
                // row on, the flag stays false and every remaining row is given the report date
                // itself.
                if ((data.hourIndication != "23") && (datePartResolver != false))
                {
                    tempDate = addDay(date);
                }
                else
                {
                    datePartResolver = false;
                    tempDate = date;
                }

                htmlTable = htmlTable + "<tr>\n";
                htmlTable = htmlTable + "<td width=\"50\"><div align=\"center\">" + tempDate + "</div></td>\n"; //time
                htmlTable = htmlTable + "<td width=\"50\"><div align=\"center\">" + data.hourIndication + "</div></td>\n"; //hourIndication
                htmlTable = htmlTable + "<td width=\"50\"><div align=\"right\">" + data.flowTime + "</div></td>\n"; //FLOWTIME
                htmlTable = htmlTable + "<td width=\"50\"><div align=\"right\">" + data.netTotal + "</div></td>\n"; //NET
                htmlTable = htmlTable + "<td width=\"50\"><div align=\"right\">" + data.DP + "</div></td>\n"; //DP
                htmlTable = htmlTable + "<td width=\"50\"><div align=\"right\">" + data.temperature + "</div></td>\n"; //T
                htmlTable = htmlTable + "<td width=\"50\"><div align=\"right\">" + data.pressure + "</div></td>\n"; //PF

                // The register is read again for each row. Type 2 shows the gross total in the
                // last column and every other type shows the DP extension.
                if (Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.FLOW_EQ_TYPE.ToString()).valueLive) == 2)
                {//Volume or Mass Type
                    htmlTable = htmlTable + "<td width=\"50\"><div align=\"right\">" + data.grossTotal + "</div></td>\n"; //GROSS
                }
                else
                {
                    htmlTable = htmlTable + "<td width=\"50\"><div align=\"right\">" + data.DP_EXP + "</div></td>\n"; //DP - gross not used, repaced with DP
                }

                htmlTable = htmlTable + "</tr>\n";

                // The V5 record uses the same strings as the HTML row, parsed back into floats.
                if (_appConfig.appParameters.historicalReports.cfxFormat == true)
                {
                    CFXV5HistoryType1 historyRecord = new CFXV5HistoryType1();
                    historyRecord.when = CFXGenerator.CFXHelper.ConvertToCFXDate(tempDate, data.hourIndication + ":00:00");
                    historyRecord.flowTime = Convert.ToSingle(data.flowTime);
                    historyRecord.avgDiffOrPuls = Convert.ToSingle(data.DP);
                    // The MH_ATPRESS register's string value is added to the report pressure
                    // before it is stored.
                    historyRecord.avgPressure = Convert.ToSingle(data.pressure) + Convert.ToSingle(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MH_ATPRESS.ToString()).valueStringLive);
                    historyRecord.avgTemperature = Convert.ToSingle(data.temperature);
                    if (Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.FLOW_EQ_TYPE.ToString()).valueLive) == 2)
                    {//Volume or Mass Type
                        historyRecord.avgExtension = Convert.ToSingle(data.grossTotal);
                    }
                    else
                    {
                        historyRecord.avgExtension = Convert.ToSingle(data.DP_EXP);
                    }
                    historyRecord.totalVolume = Convert.ToSingle(data.netTotal);
                    _cfx.AddHistory(historyRecord);
                }

                // Separate from the V5 block, so either history format, both or neither can be
                // filled.
                if (_appConfig.appParameters.historicalReports.cfxV8Format == true)
                {
                    CFXGenerator.V8.CFXV8HistoryType1 historyRecordV8 = new CFXGenerator.V8.CFXV8HistoryType1();
                    historyRecordV8.TimeStamp = CFXGenerator.CFXHelper.ConvertToCFXDate(tempDate, data.hourIndication + ":00:00");
                    // The flow-time string is parsed as a decimal and then rounded to a whole
                    // number, because the V8 field is an integer.
                    historyRecordV8.FlowTime = Convert.ToInt32(Convert.ToDecimal(data.flowTime));
                    historyRecordV8.DifferentialPressurePulses = Convert.ToSingle(data.DP);
                    historyRecordV8.Pressure = Convert.ToSingle(data.pressure) + Convert.ToSingle(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.MH_ATPRESS.ToString()).valueStringLive);
                    historyRecordV8.Temperature = Convert.ToSingle(data.temperature);
                    if (Convert.ToUInt16(_appConfig.modbusTableFunctions.getElement(RegisterNamesFC.FLOW_EQ_TYPE.ToString()).valueLive) == 2)
                    {//Volume or Mass Type
                        historyRecordV8.ExtensionRawVolumeRawMass = Convert.ToSingle(data.grossTotal);
                    }
                    else
                    {
                        historyRecordV8.ExtensionRawVolumeRawMass = Convert.ToSingle(data.DP_EXP);
                    }
                    historyRecordV8.Volume = Convert.ToSingle(data.netTotal);
                    _cfxV8.AddHistory(historyRecordV8);
                }
            }
        }

        /// <summary>
        /// Adds one calendar day, so month and year changes follow DateTime's rules.
        /// </summary>
        private string addDay(string date)
        {
            try
            {
                DateTime a = DateTime.ParseExact(date, "MM/dd/yyyy", CultureInfo.InvariantCulture);
                a = a.AddDays(1);
                return a.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                // On a failed parse the input is returned unchanged, so the row keeps the report
                // date instead of raising an error.
                return date;
            }
        }
    }
}
