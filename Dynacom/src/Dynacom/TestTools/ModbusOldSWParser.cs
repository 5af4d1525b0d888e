/*
 * Reads a text file line by line and turns each line containing MBUS_CFG or MBUS_PVL into a
 * ModbusTableElementOldSW. To do this it removes the macro name and all parentheses, then splits
 * the remaining text into seven comma-separated fields. The result is the instance's own list, so
 * a second getModbusTable call appends to the entries already returned.
 */
using System;
using System.Collections;
using System.IO;

namespace Dynacom.TestTools
{
    class ParseModbusTable
    {
        private ArrayList _modbusTable;

        public ParseModbusTable()
        {
            _modbusTable = new ArrayList();
        }

        public ArrayList getModbusTable(string path)
        {
            int j = 0;
            using (StreamReader sr = new StreamReader(path))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    if (line.Contains("MBUS_CFG") || line.Contains("MBUS_PVL"))
                    {
                        addElement(line);
                        j++;
                    }
                }
            }

            return _modbusTable;
        }

        private void addElement(string line)
        {
            ModbusTableElementOldSW element = new ModbusTableElementOldSW();
            string elementLIne = string.Empty;
            // MBUS_CFG is checked first, so a line containing both markers counts as CFG and keeps
            // the PVL text.
            if (line.Contains("MBUS_CFG"))
            {
                elementLIne =   line.Replace("MBUS_CFG", "");
                element.isCFG = true;
            }
            else if (line.Contains("MBUS_PVL"))
            {
                elementLIne =   line.Replace("MBUS_PVL", "");
                element.isCFG = false;
            }

            elementLIne = elementLIne.Replace("(", "");
            elementLIne = elementLIne.Replace(")", "");

            // For example, "MBUS_CFG(NAME, 100, 4, INT, RW, G1, m_x)" gives registerName "NAME",
            // address 100, 4 bytes, type "INT", permission "RW", group "G1" and variable "m_x".
            // Fewer than seven fields, or a non-integer address or size, throws.
            string[] elementOldsw = elementLIne.Split(',');

            element.registerName = elementOldsw[0].Trim();
            element.registerAddress = Convert.ToInt32(elementOldsw[1].Trim());
            element.numberOfBytes = Convert.ToInt32(elementOldsw[2].Trim());
            element.valueType = elementOldsw[3].Trim();
            element.permission = elementOldsw[4].Trim();
            element.group = elementOldsw[5].Trim();
            // All spaces and tabs are removed, so "m_a [0]" becomes "m_a[0]".
            element.variableName = elementOldsw[6].Trim().Replace("\t","").Replace(" ", ""); 

            _modbusTable.Add(element);

        }
    }

    public struct ModbusTableElementOldSW
    {
        public string registerName;
        public int registerAddress;
        public int numberOfBytes;
        public string valueType;
        public string permission;
        public string group;
        public string variableName;

        //dodato da bi znali da li je iz CFG ili PVL
        public bool isCFG;

        public ModbusTableElementOldSW(string regName, int regAddress, int numOfBytes, string type, string readWrite, string regGroup, string varName,bool cfg)
        {
            registerName = regName;
            registerAddress = regAddress;
            numberOfBytes = numOfBytes;
            valueType = type;
            permission = readWrite;
            group = regGroup;
            variableName=varName;
            isCFG = cfg;
        }
    }
}
