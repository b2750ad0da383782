/*
 * Holds a label's font, font colour and box colour, and shows them on three buttons. Each button
 * opens a font or colour dialog seeded with the current value; only OK replaces it and then
 * refreshes the buttons. Callers that set the public fields directly must call UpdateControls for
 * the buttons to show the new values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zalvatec
{
	/// <summary>
	/// Text, font, font colour and box settings of a map label.
	/// </summary>
	public partial class frmLabel : Form
	{
		public Font font = new Font("Microsoft Sans Serif", 8.25F);
		public Color fontColor = Color.Black;
		public Color boxColor = Color.White;

		public frmLabel()
		{
			InitializeComponent();
			// Runs after InitializeComponent, because it writes to the buttons that call creates.
			UpdateControls();
		}

		/// <summary>
		/// Shows the chosen font and colours on the buttons.
		/// </summary>
		public void UpdateControls()
		{
			// With the default font this reads "Microsoft Sans Serif, 8.25, Regular", though the
			// size's decimal separator follows the current culture.
			cmdFont.Text = font.Name + ", " + font.Size.ToString() + ", " + font.Style.ToString();
			cmdFontColor.BackColor = fontColor;
			cmdBoxColor.BackColor = boxColor;
		}

		private void cmdFont_Click(object sender, EventArgs e)
		{
			FontDialog dialog = new FontDialog();
			dialog.Font = font;
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				font = dialog.Font;
				UpdateControls();
			}
		}

		private void cmdFontColor_Click(object sender, EventArgs e)
		{
			ColorDialog dialog = new ColorDialog();
			dialog.Color = fontColor;
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				fontColor = dialog.Color;
				UpdateControls();
			}
		}

		private void cmdBoxColor_Click(object sender, EventArgs e)
		{
			ColorDialog dialog = new ColorDialog();
			dialog.Color = boxColor;
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				boxColor = dialog.Color;
				UpdateControls();
			}
		}
	}
}
