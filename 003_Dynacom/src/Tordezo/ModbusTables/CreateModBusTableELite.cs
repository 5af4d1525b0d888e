namespace Dynacom.ModbusTables
{
    public partial class CreateModBusTableELite : MBusTable
    {
        /// <summary>
        /// Hands the caller's table by reference to MBusTable; adds nothing itself.
        /// </summary>
        public CreateModBusTableELite(ref System.Collections.ArrayList modbusTable)
            : base(ref modbusTable)
        { }
    }
}
