/*
 * Immutable holder that pairs an audit code with a table and an offset; the constructor sets all
 * three, and read-only properties expose them.
 */
namespace CFXGenerator
{
	public class AuditToEventElementCFX
	{
		public AuditToEventElementCFX(int auditCode, short table, short offset)
		{
			this._auditCode = auditCode;
			this._table = table;
			this._offset = offset;
		}

		public int auditCode
		{
			get
			{
				return this._auditCode;
			}
		}

		public short offset
		{
			get
			{
				return this._offset;
			}
		}

		public short table
		{
			get
			{
				return this._table;
			}
		}

		private int _auditCode;

		private short _offset;

		private short _table;
	}
}
