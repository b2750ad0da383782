using System;
using System.Windows.Forms;

namespace Zalvatec
{
	/// <summary>
	/// Lets the user pick one of the campaign's range circle types to add to a unit.
	/// </summary>
	public partial class frmCreateRangeCircle : Form
	{
		public frmCreateRangeCircle()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Lists the campaign's range circle types; the form is reused, so this runs before each
		/// showing.
		/// </summary>
		public void UpdateList()
		{
			cboCircles.Items.Clear();
			foreach (Circle c in frmMain.colRangeCircles)
			{
				cboCircles.Items.Add(c.Type);
			}
			if (cboCircles.Items.Count > 0)
				cboCircles.SelectedIndex = 0;
		}
	}
}
