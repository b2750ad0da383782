using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zalvatec
{
	/// <summary>
	/// A small window with the whole map and a frame round the part the main window shows. A click
	/// moves the main view so that it is centred on the clicked point.
	/// </summary>
	public partial class frmOverview : Form
	{
		// The map rectangle as DrawOverview placed it in the last paint: X, Y, width, height.
		int[] mapRect;

		public frmOverview()
		{
			InitializeComponent();
		}

		public void UpdateOverviewMap()
		{
			this.Invalidate();
		}

		private void frmOverview_Paint(object sender, PaintEventArgs e)
		{
			if (frmMain.mainMap != null)
				mapRect = frmMain.mainMap.DrawOverview(e.Graphics, this.ClientRectangle);
		}

		private void frmOverview_Resize(object sender, EventArgs e)
		{
			this.Invalidate();
		}

		private void frmOverview_MouseDown(object sender, MouseEventArgs e)
		{
			frmMain main = this.Owner as frmMain;
			if (main == null || frmMain.mainMap == null || mapRect == null || mapRect[2] <= 0 || mapRect[3] <= 0)
				return;
			Map map = frmMain.mainMap;
			// Overview point to map pixel, then the scroll value that centres the view on it.
			int x = (int)((e.X - mapRect[0]) * ((float)map.mapImage.Width / mapRect[2])) - map.srcRect.Width / 2;
			int y = (int)((e.Y - mapRect[1]) * ((float)map.mapImage.Height / mapRect[3])) - map.srcRect.Height / 2;
			if (main.hScrollBar1.Enabled)
				main.hScrollBar1.Value = Math.Max(main.hScrollBar1.Minimum, Math.Min(x, main.hScrollBar1.Maximum - main.hScrollBar1.LargeChange + 1));
			if (main.vScrollBar1.Enabled)
				main.vScrollBar1.Value = Math.Max(main.vScrollBar1.Minimum, Math.Min(y, main.vScrollBar1.Maximum - main.vScrollBar1.LargeChange + 1));
		}
	}
}
