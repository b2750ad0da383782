using System;
using System.Windows.Forms;

namespace Zalvatec
{
	/// <summary>
	/// Picks one of the campaign's attributes and its value for a unit; for Edit > Create/upate
	/// attributes the name can also be typed and the attribute deleted.
	/// </summary>
	public partial class frmAssignAttribute : Form
	{
		public frmAssignAttribute()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Lists the campaign's attributes. editAttributes allows new names and shows Delete.
		/// </summary>
		public void UpdateList(bool editAttributes)
		{
			cboAttribute.Items.Clear();
			foreach (Attribute a in frmMain.colAttributes)
			{
				cboAttribute.Items.Add(a.name);
			}
			cboAttribute.DropDownStyle = editAttributes ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
			cmdDelete.Visible = editAttributes;
			cboAttribute.Text = "";
			txtValue.Text = "";
			if (!editAttributes && cboAttribute.Items.Count > 0)
				cboAttribute.SelectedIndex = 0;
		}

		private void cboAttribute_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cboAttribute.SelectedIndex >= 0)
				txtValue.Text = frmMain.colAttributes[cboAttribute.SelectedIndex].value;
		}

		private void cmdDelete_Click(object sender, EventArgs e)
		{
			if (cboAttribute.SelectedIndex >= 0)
			{
				frmMain.colAttributes.RemoveAt(cboAttribute.SelectedIndex);
				UpdateList(true);
			}
		}
	}
}
