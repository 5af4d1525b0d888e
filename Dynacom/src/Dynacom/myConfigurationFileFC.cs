/*
 * Serializable configuration file that holds the Modbus table entries marked as configuration,
 * stored as address and value pairs. Saving and loading go through the base class's saveConfFile
 * and loadConfFile. A second, non-serialized list keeps the values taken when the file was first
 * loaded, so that areEquals can tell whether anything changed. setConfValuesToModBusTable pushes
 * the stored values back into the live table.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows;

namespace Dynacom
{
    [Serializable()]
    public class ConfigurationFileFC : BasicClasses.SerialiseDeserialise
    {
        #region private Fields
        /// <summary>
        /// The list written to the file; it is filled by setValues.
        /// </summary>
        ArrayList _configureFileModbusTable = new ArrayList();
        /// <summary>
        /// Not written to the file. openFile gives the loaded object a new empty list, and
        /// setInitialValues fills it.
        /// </summary>
        [NonSerialized()]
        ArrayList _configureFileModbusTableInitial = new ArrayList();
        #endregion

        #region Constructors
        public ConfigurationFileFC()
        {
            setToDefaultValues();
        }
        #endregion

        #region properties
        public FlowComputer flowComputerID { get; set; }
        #endregion

        #region public methods
        public bool saveFile(string fileName)
        {
            bool res = this.saveConfFile(fileName);

            Logger.Logger.Info("Save: "+fileName, "Configuration File");

            return res;
        }
        public ConfigurationFileFC openFile(string fileName)
        {
            // A null result passes through as null. A loaded object that is not a
            // ConfigurationFileFC fails the cast below, and null is returned.
            object res = this.loadConfFile(fileName);

            if (res != null)
            {
                try
                {
                    ((ConfigurationFileFC)res)._configureFileModbusTableInitial = new ArrayList();
                }
                catch (Exception )
                {
                    return null;
                }

                Logger.Logger.Info("Open: "+fileName, "Configuration File");
            }
            return (ConfigurationFileFC)res;
        }
        public void setConfValuesToModBusTable(ref AppConfig appConfig)
        {
            foreach (ConfigurationFileElement el in _configureFileModbusTable)
            {
                // liveReading is set to false before each write of an element value into the
                // table.
                appConfig.modbusTableFunctions.liveReading = false;
                appConfig.modbusTableFunctions.setElementValue(el.address, el.value);
            }
        }
        /// <summary>
        /// Returns false when the counts differ. Otherwise it compares values pairwise by index
        /// through ToString, without looking at addresses, so 5 and "5" count as equal. Two empty
        /// lists are equal.
        /// </summary>
        public bool areEquals()
        {
            int i = 0;

            if (_configureFileModbusTable.Count == _configureFileModbusTableInitial.Count)
            {
                foreach (ConfigurationFileElement el in _configureFileModbusTable)
                {
                    if (((ConfigurationFileElement)_configureFileModbusTableInitial[i]).value.ToString()!=el.value.ToString())
                    {
                        return false;
                    }
                    i++;
                }
                return true;
            }
            else
            {
                return false;
            }
        }
        public void setValues(ArrayList array)
        {
            setValues(array,false);
        }
        public void setInitialValues(ArrayList array)
        {
            setValues(array, true);
        }
        /// <summary>
        /// Clears the chosen list, then copies only the elements flagged isCFG, with address and
        /// valueCFG.
        /// </summary>
        private void setValues(ArrayList array,bool initial)
        {
            if (initial)
                _configureFileModbusTableInitial.Clear();
            else
                _configureFileModbusTable.Clear();

            // Every entry of array is cast to ModBusTableElement, so an entry of another type
            // throws.
            foreach (MBusTable.ModBusTableElement em in array)
            {
                if (em.isCFG)
                {
                    ConfigurationFileElement cfe = new ConfigurationFileElement();
                    cfe.address = em.address;
                    cfe.value = em.valueCFG;
                    if (initial)
                        _configureFileModbusTableInitial.Add(cfe);
                    else
                        _configureFileModbusTable.Add(cfe);
                }
            }
        }
        /// <summary>
        /// Called from the constructor; a new file defaults to ECHART_PLUS.
        /// </summary>
        public override void setToDefaultValues()
        {
            flowComputerID = FlowComputer.ECHART_PLUS;
        }
        #endregion
    }
    /// <summary>
    /// One stored configuration entry: a register address and its value, kept as object.
    /// </summary>
    [Serializable()]
    public class ConfigurationFileElement
    {
        #region Properties
        public UInt16 address { get; set; }
        public object value { get; set; }
        #endregion
        #region Constructor Destructor
        public ConfigurationFileElement()
            : base()
        {
        }
        #endregion
    }
}
