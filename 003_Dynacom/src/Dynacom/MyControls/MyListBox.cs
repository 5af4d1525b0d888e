namespace Dynacom.MyControls
{
    /// <summary>
    /// Behaves exactly as ListBox: the windows fill Items and read SelectedItem.
    /// </summary>
    class MyListBox : System.Windows.Controls.ListBox
    {
        public MyListBox()
        {
        }
    }
}
