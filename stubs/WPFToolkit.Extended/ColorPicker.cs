// STAND-IN for the ColorPicker of the Extended WPF Toolkit (assembly WPFToolkit.Extended), which
// no package registry serves here. Only what the skin editor uses: SelectedColor and the routed
// event SelectedColorChanged. It is a combo box of the named colours of System.Windows.Media.Colors;
// a colour that is not among them (read from a skin file) is added to the list as #AARRGGBB.
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Microsoft.Windows.Controls
{
    /// <summary>
    /// Derives from ComboBox, so it exposes ComboBox's Items, SelectedItem and selection events;
    /// the toolkit's ColorPicker is a Control with its own popup of colour palettes.
    /// </summary>
    public class ColorPicker : ComboBox
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
            "SelectedColor", typeof(Color), typeof(ColorPicker),
            new FrameworkPropertyMetadata(Colors.Black, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedColorChanged));

        public static readonly RoutedEvent SelectedColorChangedEvent = EventManager.RegisterRoutedEvent(
            "SelectedColorChanged", RoutingStrategy.Bubble, typeof(RoutedPropertyChangedEventHandler<Color>), typeof(ColorPicker));

        public ColorPicker()
        {
            // Each entry shows a swatch and the colour's name, in the list and in the closed box.
            FrameworkElementFactory swatch = new FrameworkElementFactory(typeof(Rectangle));
            swatch.SetValue(Rectangle.WidthProperty, 14.0);
            swatch.SetValue(Rectangle.HeightProperty, 12.0);
            swatch.SetValue(Rectangle.MarginProperty, new Thickness(0, 0, 4, 0));
            swatch.SetValue(Rectangle.StrokeProperty, Brushes.Gray);
            swatch.SetBinding(Rectangle.FillProperty, new Binding("Brush"));
            FrameworkElementFactory name = new FrameworkElementFactory(typeof(TextBlock));
            name.SetBinding(TextBlock.TextProperty, new Binding("Name"));
            FrameworkElementFactory entry = new FrameworkElementFactory(typeof(StackPanel));
            entry.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            entry.AppendChild(swatch);
            entry.AppendChild(name);
            ItemTemplate = new DataTemplate { VisualTree = entry };

            foreach (PropertyInfo p in typeof(Colors).GetProperties(BindingFlags.Public | BindingFlags.Static))
                Items.Add(new NamedColor(p.Name, (Color)p.GetValue(null, null)));
            SelectItemOf(SelectedColor);
        }

        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        public event RoutedPropertyChangedEventHandler<Color> SelectedColorChanged
        {
            add { AddHandler(SelectedColorChangedEvent, value); }
            remove { RemoveHandler(SelectedColorChangedEvent, value); }
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            NamedColor item = SelectedItem as NamedColor;
            if (item != null)
                SelectedColor = item.Color;
        }

        private static void OnSelectedColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ColorPicker picker = (ColorPicker)d;
            picker.SelectItemOf((Color)e.NewValue);
            picker.RaiseEvent(new RoutedPropertyChangedEventArgs<Color>((Color)e.OldValue, (Color)e.NewValue, SelectedColorChangedEvent));
        }

        private void SelectItemOf(Color color)
        {
            NamedColor item = Items.Cast<NamedColor>().FirstOrDefault(i => i.Color == color);
            if (item == null)
                Items.Add(item = new NamedColor(color.ToString(), color));
            SelectedItem = item;
        }

        private class NamedColor
        {
            public NamedColor(string name, Color color)
            {
                Name = name;
                Color = color;
                Brush = new SolidColorBrush(color);
            }

            public string Name { get; private set; }
            public Color Color { get; private set; }
            public Brush Brush { get; private set; }
        }
    }
}
