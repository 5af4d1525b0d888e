using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Dynacom.WiringDrawings.Components
{
    /// <summary>
    /// The numbered terminals of a connector drawing, 1 to terminals, in a row or a column
    /// (Orientation). Each terminal is 20 units square, so the drawings can line their wires up
    /// with terminal n at 20 * (n - 1) + 10 from the block's start.
    /// </summary>
    public class TerminalBlock : StackPanel
    {
        public int terminals
        {
            get { return Children.Count; }
            set
            {
                Children.Clear();
                for (int i = 1; i <= value; i++)
                {
                    Label terminal = new Label();
                    terminal.Content = i.ToString();
                    terminal.Width = 20;
                    terminal.Height = 20;
                    terminal.Padding = new Thickness(0);
                    terminal.FontSize = 10;
                    terminal.Foreground = Brushes.Black;
                    terminal.BorderBrush = Brushes.Black;
                    terminal.BorderThickness = new Thickness(1);
                    terminal.HorizontalContentAlignment = HorizontalAlignment.Center;
                    terminal.VerticalContentAlignment = VerticalAlignment.Center;
                    Children.Add(terminal);
                }
            }
        }
    }
}
