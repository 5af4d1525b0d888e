using System.Collections;

namespace Dynacom.ModbusTables
{
    public partial class CreateModBusTableEPlus : MBusTable
    {
        /// <summary>
        /// Passes the caller's list by ref so the base receives that same ArrayList.
        /// </summary>
        public CreateModBusTableEPlus(ref ArrayList modbusTable)
            : base(ref modbusTable)
        {}
    }
}
