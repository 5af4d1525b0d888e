/*
 * A plain Button subclass whose constructor only calls the base constructor.
 */
using ModBusDriver;
using MBusTable;

namespace Dynacom.MyControls
{
    class MyButton : System.Windows.Controls.Button
    {
        #region Constructors
        public MyButton(): base()
        { }
        #endregion
    }
}
