using System.Windows;
using System.Windows.Controls;

namespace Dynacom.Icons
{
	/// <summary>
	/// Interaction logic for Disconected.xaml
	/// </summary>
	public partial class Disconected : UserControl
	{
		public Disconected()
		{
			// Loads the paired XAML layout; without this call the control renders empty.
			InitializeComponent();
		}
	}
}
