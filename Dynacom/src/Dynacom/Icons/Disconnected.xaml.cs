using System.Windows;
using System.Windows.Controls;

namespace Dynacom.Icons
{
	/// <summary>
	/// Interaction logic for Disconnected.xaml
	/// </summary>
	public partial class Disconnected : UserControl
	{
		public Disconnected()
		{
			// Loads the paired XAML layout; without this call the control renders empty.
			InitializeComponent();
		}
	}
}
