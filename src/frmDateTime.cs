using System;
using System.Windows.Forms;

namespace Zalvatec
{
	/// <summary>
	/// Asks for the campaign's current date and time.
	/// </summary>
	public partial class frmDateTime : Form
	{
		public frmDateTime()
		{
			InitializeComponent();
		}
	}
}
