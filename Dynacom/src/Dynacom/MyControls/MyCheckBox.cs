/*
 * Binds a check box to one Modbus table element. Assigning element sets IsChecked from the
 * element's configured value, and setMyValue writes IsChecked back through a table instance the
 * box builds for itself.
 */
using ModBusDriver;
using MBusTable;
using System;
using System.Collections;

namespace Dynacom.MyControls
{
    class MyCheckBox : System.Windows.Controls.CheckBox
    {
        #region Fields
        private MBusTable.ModBusTableElement _element;
        /// <summary>
        /// Built with a fresh parameter object and an empty list, and used only for its setValue
        /// call.
        /// </summary>
        private MBusTable.ModBusTable _mbsFunctions = new MBusTable.ModBusTable(new ModBusParameter(), new ArrayList());
        #endregion

        #region Properties
        public MBusTable.ModBusTableElement element
        {

            get
            {
                return _element;
            }
            set
            {
                _element = value;
                if (_element!=null)
                {
                    setValueToCheckBox();
                }
            }
        }
        #endregion

        #region Constructors
        public MyCheckBox(): base()
        {
        }
        #endregion

        #region Privates methods
        private void setValueToCheckBox()
        {
            // Convert.ToBoolean maps a nonzero number to true and parses "True" or "False"
            // strings; other strings throw FormatException.
            this.IsChecked = System.Convert.ToBoolean(_element.valueCFG);
        }
        #endregion

        #region Methods
        public void setMyValue()
        {
            this.setValueToModbusTable();
        }
        #endregion

        #region Modbus Table functions
        private void setValueToModbusTable()
        {
            try
            {
                _element = _mbsFunctions.setValue(_element, this.IsChecked);
            }
            catch (Exception)
            {
                // On any failure in setValue the configured value is reset to numeric 0 and its
                // string to "0", so the box's checked state is not kept.
                _element.valueCFG = 0;
                _element.valueStringCFG = "0";
            }
        }
        #endregion
    }
}
