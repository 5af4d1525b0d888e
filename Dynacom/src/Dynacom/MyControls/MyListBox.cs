namespace Dynacom.MyControls
{
    /// <summary>
    /// Behaves exactly as ListBox, like the other My* controls; HistoricalDatabase moves its items
    /// between two of them.
    /// </summary>
    class MyListBox : System.Windows.Controls.ListBox
    {
    }
}
