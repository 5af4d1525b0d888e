/*
 * Shows caller-supplied UI elements in a panel inside a border, which callers clear and refill
 * message by message.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Dynacom.ConfigurationFile
{
    public partial class ConfigurationValidatorListControl : UserControl
    {
        public ConfigurationValidatorListControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Write-only; the brush colours the border's outline, not the control's background.
        /// </summary>
        public SolidColorBrush ConfigurationValidatorControlBackground
        {
            set
            {
                borderControl.BorderBrush = value;
            }
        }

        public void ClearMessages()
        {
            stackPanelMessages.Children.Clear();
        }

        /// <summary>
        /// Elements stack in the order added; WPF rejects an element that already has another
        /// parent.
        /// </summary>
        public void AddMessage(UIElement message)
        {
            stackPanelMessages.Children.Add(message);
        }
    }
}
