using System.Windows.Controls;
using Dynacom.BasicComponents;


namespace Dynacom.BasicClasses
{
    /// <summary>
    /// Contains all elements which are on the tab
    /// tabIndex: index of the TabItem there the elemnts are
    /// </summary>
    public class elementOnTab
    {
        /// <summary>
        /// Groups a text box with the tab control that holds it; tabIndex selects the TabItem
        /// within tabControl.
        /// </summary>
        public TextBoxFC textBox;
        public TabControl tabControl;
        public short tabIndex;

    }
}
