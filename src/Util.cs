using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zalvatec
{
	/// <summary>
	/// Rubber-band drawing for the map tools. Every shape is drawn reversibly (XOR), so drawing the
	/// same shape a second time removes it again. The points are in the main window's client
	/// coordinates; the Graphics of the callers is not needed for reversible drawing, and as each
	/// caller makes one for the call, it is disposed here.
	/// </summary>
	public static class Util
	{
		public static void XorLine(int x1, int y1, int x2, int y2, Graphics g)
		{
			g.Dispose();
			Control main = Application.OpenForms["frmMain"];
			ControlPaint.DrawReversibleLine(main.PointToScreen(new Point(x1, y1)), main.PointToScreen(new Point(x2, y2)), main.BackColor);
		}

		public static void RubberRectangle(int x1, int y1, int x2, int y2, Graphics g)
		{
			g.Dispose();
			Control main = Application.OpenForms["frmMain"];
			Point p1 = main.PointToScreen(new Point(Math.Min(x1, x2), Math.Min(y1, y2)));
			ControlPaint.DrawReversibleFrame(new Rectangle(p1, new Size(Math.Abs(x2 - x1), Math.Abs(y2 - y1))), main.BackColor, FrameStyle.Dashed);
		}

		/// <summary>
		/// The ellipse inside the rectangle (x1,y1)-(x2,y2), as a reversible polyline.
		/// </summary>
		public static void RubberEllipse(int x1, int y1, int x2, int y2, Graphics g)
		{
			g.Dispose();
			Control main = Application.OpenForms["frmMain"];
			float cx = (x1 + x2) / 2f, cy = (y1 + y2) / 2f, rx = Math.Abs(x2 - x1) / 2f, ry = Math.Abs(y2 - y1) / 2f;
			Point last = main.PointToScreen(new Point((int)(cx + rx), (int)cy));
			for (int i = 1; i <= 36; i++)
			{
				double a = i * Math.PI / 18;
				Point next = main.PointToScreen(new Point((int)(cx + rx * Math.Cos(a)), (int)(cy + ry * Math.Sin(a))));
				ControlPaint.DrawReversibleLine(last, next, main.BackColor);
				last = next;
			}
		}
	}
}
