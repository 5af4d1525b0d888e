using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using MBusTable;

namespace Dynacom
{
    /// <summary>
    /// Fills the report, snapshot and raw data HTML templates with values from the register table.
    /// A placeholder is "^" followed by a register address (e.g. ^3529), by a register name
    /// (e.g. ^METER_NAME), or by a four-digit unit code up to 200 (e.g. ^0101 for the net volume
    /// unit, the unitName values), which is replaced by the unit text.
    /// </summary>
    public class HTMLParser
    {
        private static readonly Regex _placeholder = new Regex(@"\^(\d+|[A-Z][A-Z0-9_]*)");
        private AppConfig _appConfig;
        private Units _units;

        public HTMLParser(ref AppConfig appConfig)
        {
            _appConfig = appConfig;
        }

        /// <summary>
        /// Adds to the lists, once each, the addresses of the placeholders the table knows (unit
        /// codes included) and the groups holding those registers, so the caller can read them.
        /// Placeholders the table does not know are left out and stay in the page as written.
        /// </summary>
        public void findRegisters(string html, ref List<string> groups, ref List<ushort> registers)
        {
            foreach (Match match in _placeholder.Matches(html))
            {
                ushort register;
                ModBusTableElement element;
                if (!tryGetRegister(match.Groups[1].Value, out register, out element))
                    continue;
                if (!registers.Contains(register))
                    registers.Add(register);
                if (element != null && element.group != null && !groups.Contains(element.group))
                    groups.Add(element.group);
            }
        }

        /// <summary>
        /// Returns the page with each placeholder of the listed registers replaced by the register's
        /// live value, or by its unit text for a unit code.
        /// </summary>
        public string replaceRegWithValues(string html, List<ushort> registers)
        {
            return fillPlaceholders(html, registers, false);
        }

        /// <summary>
        /// The unit text for a unit code (a unitName value), "N/A" when the code is unknown.
        /// </summary>
        public string getUnit(ushort register)
        {
            return units().getUnit(register);
        }

        /// <summary>
        /// Register view: returns the page with each placeholder of the listed registers replaced
        /// by the register's address in brackets, whether it names the register by address or by
        /// name (^3529 and ^METER_NAME both become [3529] when METER_NAME is at 3529), and each unit
        /// code by its unit text. Other placeholders stay as written.
        /// </summary>
        public string replaceRegWithAddresses(string html, List<ushort> registers)
        {
            return fillPlaceholders(html, registers, true);
        }

        /// <summary>
        /// Replaces each placeholder of the listed registers by the register's live value, or by
        /// its address in brackets when addresses is set, and each unit code by its unit text.
        /// Other placeholders stay as written.
        /// </summary>
        private string fillPlaceholders(string html, List<ushort> registers, bool addresses)
        {
            // Unit texts follow the unit registers just read, so for values they are worked out
            // again once per page; the register view shows them as they are.
            bool unitsUpdated = addresses;
            StringBuilder page = new StringBuilder();
            int position = 0;
            foreach (Match match in _placeholder.Matches(html))
            {
                page.Append(html, position, match.Index - position);
                position = match.Index + match.Length;
                ushort register;
                ModBusTableElement element;
                if (!tryGetRegister(match.Groups[1].Value, out register, out element) || !registers.Contains(register))
                {
                    page.Append(match.Value);
                    continue;
                }
                if (element != null)
                {
                    if (addresses)
                    {
                        page.Append("[" + register.ToString() + "]");
                    }
                    else
                    {
                        page.Append(element.valueStringLive);
                    }
                    continue;
                }
                if (!unitsUpdated)
                {
                    units().updateValues();
                    unitsUpdated = true;
                }
                page.Append(units().getUnit(register));
            }
            page.Append(html, position, html.Length - position);
            return page.ToString();
        }

        private Units units()
        {
            if (_units == null)
                _units = new Units(ref _appConfig);
            return _units;
        }

        /// <summary>
        /// A number up to 200 is a unit code (no element); a larger number or a name must be a
        /// register of the table, found by address or by name.
        /// </summary>
        private bool tryGetRegister(string token, out ushort register, out ModBusTableElement element)
        {
            element = null;
            if (Char.IsDigit(token[0]))
            {
                if (!UInt16.TryParse(token, out register))
                    return false;
                if (register <= 200)
                    return true;
                element = _appConfig.modbusTableFunctions.getElement(register);
            }
            else
            {
                element = _appConfig.modbusTableFunctions.getElement(token);
                register = element == null ? (ushort)0 : element.address;
            }
            return element != null && register > 200;
        }
    }
}
