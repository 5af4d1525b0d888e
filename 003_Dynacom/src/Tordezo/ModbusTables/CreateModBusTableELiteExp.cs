using System.Collections;
using System.Windows;

namespace Dynacom.ModbusTables
{
    internal partial class CreateModBusTableELiteExp: MBusTable  
   {
        /// <summary>
        /// Registers nothing itself; the table is filled by the MBusTable base.
        /// </summary>
        public CreateModBusTableELiteExp(ref ArrayList modbusTable):base(ref modbusTable)
        {
        }
    }
}
