using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zalvatec
{
	/// <summary>
	/// Colour, width, dash style and arrow of the lines to draw, and single lines or poly lines.
	/// </summary>
	public partial class frmLine : Form
	{
		// In the order of the dash style names in cboDashStyle.
		static readonly DashStyle[] dashStyles = { DashStyle.Solid, DashStyle.Dash, DashStyle.DashDot, DashStyle.DashDotDot, DashStyle.Dot };
		public Color lineColor = Color.Black;

		public frmLine()
		{
			InitializeComponent();
			cboDashStyle.SelectedIndex = 0;
			cmdColor.BackColor = lineColor;
		}

		public DashStyle dashStyle
		{
			get { return dashStyles[Math.Max(0, cboDashStyle.SelectedIndex)]; }
		}

		private void cmdColor_Click(object sender, EventArgs e)
		{
			ColorDialog dialog = new ColorDialog();
			dialog.Color = lineColor;
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				lineColor = dialog.Color;
				cmdColor.BackColor = lineColor;
			}
		}
	}
}
