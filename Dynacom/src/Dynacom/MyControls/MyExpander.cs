namespace Dynacom.MyControls
{
    /// <summary>
    /// Behaves exactly as Expander: the screens set Header and IsExpanded and handle Expanded and
    /// Collapsed.
    /// </summary>
    class MyExpander : System.Windows.Controls.Expander
    {
        public MyExpander()
        {
        }
    }
}
