/*
 * Ties a text box to one Modbus table element and, when setMyValue is called, writes the box's
 * Text into that element. The write goes through a private table instance built with a fresh
 * parameter object and an empty list. Assigning element only stores it, and Text is not filled
 * from the element.
 */
using System;
using System.Windows.Controls;
using ModBusDriver;
using MBusTable;
using System.Collections;
using System.Windows;

namespace Dynacom.MyControls
{
    class MyMultiLineTextBox : TextBox
    {
        #region Fields
        private MBusTable.ModBusTableElement _element;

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
                if (_element != null)
                {
                    this.setValueToMyMultiLineTextBox();            
                }
            }
        }
        #endregion

        #region Constructors
        public MyMultiLineTextBox(): base()
        {
        }
        #endregion

        #region Privates methods
        private void setValueToMyMultiLineTextBox()
        {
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
                // The result of setValue replaces the stored element, so the element property
                // returns the updated object afterwards.
                _element = _mbsFunctions.setValue(_element, this.Text);
            }
            catch (Exception)
            {
                // On any failure both the configured value and its string become empty strings,
                // unlike the check box, which resets them to 0.
                _element.valueCFG = "";
                _element.valueStringCFG = "";
            }

        }
        #endregion

    }
}
