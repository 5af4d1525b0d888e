/*
 * Plain group box subclass; its constructor adds no behavior.
 */
namespace Dynacom.MyControls {
    class MyGroupBox : System.Windows.Controls.GroupBox {
        public MyGroupBox() {
            

        }
    }
}
