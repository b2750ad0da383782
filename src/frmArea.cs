using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zalvatec
{
	/// <summary>
	/// Type, fill, hatch style, colour and border of the areas to draw. It stays open beside the
	/// map while the user draws; Draw hands the settings to the main window and starts drawing.
	/// </summary>
	public partial class frmArea : Form
	{
		Color areaColor = Color.Black;

		public frmArea()
		{
			InitializeComponent();
			foreach (string s in Enum.GetNames(typeof(HatchStyle)))
			{
				cboHatchStyle.Items.Add(s);
			}
			cboHatchStyle.SelectedIndex = 0;
			cmdColor.BackColor = areaColor;
		}

		private void cmdColor_Click(object sender, EventArgs e)
		{
			ColorDialog dialog = new ColorDialog();
			dialog.Color = areaColor;
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				areaColor = dialog.Color;
				cmdColor.BackColor = areaColor;
			}
		}

		private void cmdOk_Click(object sender, EventArgs e)
		{
			frmMain main = (frmMain)Owner;
			// Lower case, as Area.Draw and Area.WriteXml expect.
			frmMain.areaType = rbEllipse.Checked ? "ellipse" : (rbPolygon.Checked ? "polygon" : "rectangle");
			frmMain.areaFillStyle = rbFillOutline.Checked ? "outline" : (rbFillHatch.Checked ? "hatch" : "solid");
			main.areaColor = Color.FromArgb(scrlTransparency.Value, areaColor);
			main.areaHatchStyle = (HatchStyle)Enum.Parse(typeof(HatchStyle), cboHatchStyle.Text);
			main.areaBorder = chkBorder.Checked;
			main.drawAreaRectangle = frmMain.areaType == "rectangle";
			main.drawAreaEllipse = frmMain.areaType == "ellipse";
			main.drawAreaPolygon = frmMain.areaType == "polygon";
			main.drawAreaStart = true;
			main.toolStripStatusLabelSelectedTool.Text = "Drawing areas: " + frmMain.areaType + ".";
			main.toolStripStatusLabelSelectedTool.Visible = true;
		}

		private void cmdExit_Click(object sender, EventArgs e)
		{
			frmMain main = (frmMain)Owner;
			main.drawAreaRectangle = false;
			main.drawAreaEllipse = false;
			main.drawAreaPolygon = false;
			main.toolStripStatusLabelSelectedTool.Visible = false;
			Hide();
		}

		private void frmArea_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The main window keeps this form, so closing it only hides it.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				cmdExit_Click(sender, e);
			}
		}
	}
}
