using System;
using System.Windows.Forms;

namespace Zalvatec
{
	/// <summary>
	/// Lets the user pick a unit's HQ among the other units of its force, by name.
	/// </summary>
	public partial class frmAssignHQ : Form
	{
		public frmAssignHQ()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Fills the list with the names of the units of force, leaving out the unit itself.
		/// </summary>
		public void UpdateList(string force, string unitName)
		{
			cmbUnitlist.Items.Clear();
			foreach (Unit u in frmMain.colUnits)
			{
				if (u.force == force && u.unitName != unitName)
					cmbUnitlist.Items.Add(u.unitName);
			}
		}
	}
}
