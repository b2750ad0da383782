using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Zalvatec
{
	/// <summary>
	/// Lets the user pick one of the campaign's colour schemes for a unit, with the unit's symbol
	/// shown in the chosen scheme's colours.
	/// </summary>
	public partial class frmSelectColorScheme : Form
	{
		public ColorScheme selectedScheme = null;

		public frmSelectColorScheme()
		{
			InitializeComponent();
			// Listed as frmColorScheme lists them, so the guid can be read back after "ID:".
			foreach (ColorScheme scheme in frmMain.colColorShceme)
			{
				cboScheme.Items.Add(scheme.name + "                                                                 ID:" + scheme.guid.ToString());
			}
		}

		private void cboScheme_TextChanged(object sender, EventArgs e)
		{
			int id = cboScheme.Text.IndexOf("ID:");
			if (id < 0)
				return;
			string guid = cboScheme.Text.Substring(id + 3);
			foreach (ColorScheme scheme in frmMain.colColorShceme)
			{
				if (scheme.guid.ToString().Equals(guid))
				{
					selectedScheme = scheme;
					break;
				}
			}
			this.Invalidate();
		}

		private void frmSelectColorScheme_Paint(object sender, PaintEventArgs e)
		{
			if (pictureBox1.Image == null)
				return;
			// The symbol is recoloured as frmCreateUnit does: white to the back colour (or
			// transparent) and black to the fore colour.
			Bitmap picture = new Bitmap(pictureBox1.Image);
			ColorMap[] map = new ColorMap[2];
			map[0] = new ColorMap();
			map[1] = new ColorMap();
			if (selectedScheme != null)
			{
				if (selectedScheme.transparency)
					picture.MakeTransparent(Color.White);
				else
				{
					map[0].OldColor = Color.White;
					map[0].NewColor = Color.FromArgb(selectedScheme.backColorValue);
				}
				map[1].OldColor = Color.Black;
				map[1].NewColor = Color.FromArgb(selectedScheme.foreColorValue);
			}
			ImageAttributes attr = new ImageAttributes();
			attr.SetRemapTable(map);
			Rectangle rect = new Rectangle(pictureBox1.Left, pictureBox1.Top, picture.Width, picture.Height);
			e.Graphics.DrawImage(picture, rect, 0, 0, picture.Width, picture.Height, GraphicsUnit.Pixel, attr);
		}
	}
}
