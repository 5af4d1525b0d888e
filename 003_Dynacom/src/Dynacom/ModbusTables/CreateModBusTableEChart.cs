using ModBusDriver;
using System.Windows;
using PRIVORA.Dynacom.LanguageManager;
using System.Collections;
using Tools_WPF;

namespace Dynacom.ModbusTables
{
    public partial class CreateModBusTableEChart:MBusTable
    {
        /// <summary>
        /// Passes the caller's list by reference to the base, which fills it in.
        /// </summary>
        public CreateModBusTableEChart(ref ArrayList modbusTable)
            : base(ref modbusTable)
        {
        }
    }
}
