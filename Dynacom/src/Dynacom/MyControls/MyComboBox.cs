/*
 * Combo box bound to one Modbus table element. Assigning element selects the item whose value
 * equals the element's configured value, and setMyValue writes the current selection back into the
 * element.
 */
using System;

using MBusTable;
using ModBusDriver;

namespace Dynacom.MyControls {
    class MyComboBox : System.Windows.Controls.ComboBox {
        ModBusTableElement _element;
        ModBusTable _mbsFunctions = new ModBusTable(new ModBusParameter(), new System.Collections.ArrayList());

        //it is used to set selected element value after is has changed
        public ModBusTableElement element {
            get { return _element; }
            set {
                _element = value;
                if (_element != null) {
                    setValueToComboBox();
                }
            }
        }
        private void setValueToComboBox() {

            // Convert.ToUInt16 needs valueCFG to be between 0 and 65535. With no matching item
            // SelectedIndex becomes -1, so the first item is chosen instead.
            this.SelectedValue = Convert.ToUInt16(_element.valueCFG);


            if (this.SelectedIndex < 0)
                this.SelectedIndex = 0;
        }

        public void setMyValue() {
            setValueToModbusTable();
        }
        private void setValueToModbusTable() {

            try {
                _element = _mbsFunctions.setValue(_element, this.SelectedValue);
            }
            catch (Exception) {
                // If setValue throws, the element is reset to 0 in both its numeric and string
                // form.
                _element.valueCFG = 0;
                _element.valueStringCFG = "0";
            }

        }
    }
}
