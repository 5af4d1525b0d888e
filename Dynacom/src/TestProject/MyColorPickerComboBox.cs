/*
 * Combo box that lists every public static Colors property except Transparent by name, with the
 * Color as the selected value. The field initializer builds the name-to-color table by reflection
 * before the constructor body runs. The constructor then turns that table into items.
 * SelectedColor returns black when nothing is selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Media;

namespace TestProject
{
    class MyColorPickerComboBox : ComboBox
    {
        public readonly Dictionary<string, Color> _KnownColors = GetKnownColors();

        public MyColorPickerComboBox()
        {
            ItemsSource = CreateAvailableColors();
            DisplayMemberPath = "MyContent";
            SelectedValuePath = "MyKey";
        }

        public Color SelectedColor
        {
            get
            {
                return SelectedValue == null ? Colors.Black : (Color)SelectedValue;
            }
        }

        private static Dictionary<string, Color> GetKnownColors()
        {
            PropertyInfo[] colorProperties = typeof(Colors).GetProperties(BindingFlags.Static | BindingFlags.Public);
            // GetValue takes null as the target because these are static properties with no
            // instance.
            return colorProperties.ToDictionary(p => p.Name, p => (Color)p.GetValue(null, null));
        }

        private List<ComboboxObject> CreateAvailableColors()
        {

            List<ComboboxObject> availableColors = new List<ComboboxObject>();
            foreach (var entry in _KnownColors)
            {
                // The comparison is ordinal and case-sensitive, so only the exact name
                // "Transparent" is skipped.
                if (!string.Equals(entry.Key, "Transparent"))
                    availableColors.Add(new ComboboxObject() { MyContent = entry.Key, MyKey = entry.Value });
            }

            return availableColors;
        }
    }
}
