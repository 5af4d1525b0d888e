using System.Windows.Controls;

namespace Dynacom.WiringDrawings.Components
{
	/// <summary>
	/// Interaction logic for LeftLabel.xaml
	/// Represents a label with a text.
	/// </summary>
	public partial class LeftLabel : UserControl
	{
		public LeftLabel()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Text is stored as the inner label's Content and read back through ToString.
		/// </summary>
		public string labeltext
		{
			get { return this.labelLabel.Content.ToString(); }
			set { this.labelLabel.Content = value; }
		}
	}
}
