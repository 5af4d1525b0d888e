namespace Dynacom.ModbusTables
{
    using System.Collections;

    public partial class CreateModBusTableEPlusTS : MBusTable
    {
        /// <summary>
        /// Passes the caller's list by reference so the base works on it directly.
        /// </summary>
        public CreateModBusTableEPlusTS(ref ArrayList modbusTable)
            : base(ref modbusTable)
        {
        }
    }
}
