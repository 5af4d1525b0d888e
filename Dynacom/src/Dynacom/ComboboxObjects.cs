/*
 * Integer key and display text pairs used as items in combo and list boxes.
 */
namespace Dynacom
{
    public class ComboboxObject
    {
        public int MyKey { get; set; }
        public string MyText { get; set; }
    }

    public class ListBoxObject
    {
        public int MyKey { get; set; }
        public string MyText { get; set; }
    }
}
