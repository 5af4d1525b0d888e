using System.Windows;
using System.Windows.Controls;

namespace Dynacom.Icons
{
	/// <summary>
	/// Interaction logic for FlowPro.xaml
	/// </summary>
	public partial class FlowPro : UserControl
	{
		public FlowPro()
		{
			// Builds the element tree from the paired XAML; named elements stay null until this
			// call returns.
			InitializeComponent();
		}
	}
}
