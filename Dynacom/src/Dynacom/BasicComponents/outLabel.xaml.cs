/*
 * Wraps one label element so callers can set its text with setLabel or read and write it through
 * the labeltext property.
 */
namespace Dynacom.BasicComponents
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for outLabel.xaml
    /// </summary>
    public partial class outLabel : UserControl
    {
        public outLabel()
        {
            InitializeComponent();
        }

        public void setLabel(String label)
        {
            labelLabel.Content = label;
        }

        public String labeltext
        {
            // Returns the string form of whatever the label currently holds.
            get { return labelLabel.Content.ToString(); }
            set { labelLabel.Content = value; }
        }
    }
}
