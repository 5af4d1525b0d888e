/*
 * Combo item pairing a Color value with its display name.
 */
using System.Windows.Media;

namespace TestProject
{
    public class ComboboxObject
    {
        public Color MyKey { get; set; }

        public string MyContent { get; set; }
    }
}
