namespace Dynacom.MyControls {
    /// <summary>
    /// Behaves exactly as Label; the empty constructor adds nothing.
    /// </summary>
    class MyLabel : System.Windows.Controls.Label {
        public MyLabel() {
            

        }
    }
}
