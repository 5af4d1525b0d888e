using System.Collections;

namespace Dynacom.ModbusTables
{
	public partial class CreateModBusTableFlowPro : MBusTable
	{
		#region Constructors
	
		/// <summary>
		/// Passes the shared register list by reference to MBusTable; the constructor adds nothing
		/// itself.
		/// </summary>
		public CreateModBusTableFlowPro(ref ArrayList modbusTable) : base(ref modbusTable) 
		{}

		#endregion
		
	}
}
