using System.Windows.Controls;

namespace Dynacom.WiringDrawings.Components
{
	/// <summary>
	/// Interaction logic for LoadingSource.xaml
	/// Represents a loading source, depicted with an ellipse and bars.
	/// </summary>
	public partial class LoadingSource : UserControl
	{
		public LoadingSource()
		{
			// Builds the ellipse and three bars declared in the markup; it must run before any
			// named element is used.
			this.InitializeComponent();
		}
	}
}
