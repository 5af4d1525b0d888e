/*
 * A WPF radio button tied to one ModBusTableElement: assigning the element sets IsChecked from its
 * valueCFG, and setMyValue writes IsChecked back through a private ModBusTable, zeroing the
 * element's values if that write throws.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using MBusTable;
using ModBusDriver;

namespace Dynacom.MyControls
{
    class MyRadioButton : RadioButton
    {
        ModBusTableElement _element;
        ModBusTable _mbsFunctions = new ModBusTable(new ModBusParameter(), new System.Collections.ArrayList());

        public MyRadioButton()
        {

        }

        public ModBusTableElement element
        {
            get
            {
                return _element;
            }
            set
            {
                _element = value;
                // Assigning null only clears the element and leaves IsChecked as it was.
                if (_element != null)
                {
                    setValueToRadioButton();
                }
            }
        }

        void setValueToRadioButton()
        {
            this.IsChecked = Convert.ToBoolean(_element.valueCFG);
        }

        public void setMyValue()
        {
            setValueToModbusTable();
        }

        /// <summary>
        /// Sets value back to variable _element
        /// </summary>
        void setValueToModbusTable()
        {
            try
            {
                // setValue returns the element that replaces _element, so later reads of element
                // get that returned object.
                _element = _mbsFunctions.setValue(_element, this.IsChecked);
            }
            catch (System.Exception ex)
            {
                _element.valueCFG = 0;
                _element.valueStringCFG = "0";
            }
        }
    }
}
