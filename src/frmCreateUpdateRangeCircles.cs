/*
 * Lets the user define named range-circle styles (colour, transparency, solid or hatch fill,
 * border and a default range in meters) and create, update or delete them in the shared
 * frmMain.colRangeCircles list. Each control handler stores its value in the form's fields, calls
 * UpdateBrush to turn them into fill settings, and calls Invalidate; the form's Paint handler then
 * draws a sample ellipse on picPreview. Create and Update turn the range in meters into a pixel
 * size using frmMain.mainMap.kmPrGrid and pixPrKm. Delete first removes the circle from every unit
 * in frmMain.colUnits, then from the shared list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;


namespace Zalvatec
{
	public partial class frmCreateUpdateRangeCircles : Form
	{
		Color backColor;
		/// <summary>
		/// 1 selects the solid branch of DrawPreview and 2 the hatch branch; fillStyleName is the
		/// matching string stored on a Circle.
		/// </summary>
		int fillStyle = 1;
		/// <summary>
		/// Alpha applied to foreColor; it follows the scrollbar, whose range is 1 to 255.
		/// </summary>
		int transp = 255;
		Color foreColor;
		HatchStyle hs;
		string fillStyleName = "";
        
        public frmCreateUpdateRangeCircles()
        {
            InitializeComponent();
			foreach (string s in Enum.GetNames(typeof(HatchStyle)))
			{
				cboHatchStyle.Items.Add(s);
				cboHatchStyle.Text = cboHatchStyle.Items[0].ToString();
			}
			// Background of the hatch brush: white with alpha 1, so the gaps between hatch lines
			// are almost fully transparent.
			backColor = Color.FromArgb(1, Color.White);
			foreColor = Color.FromArgb(transp, Color.Black);
			//Show existing circles
            cboCircles.Items.Clear();
            // Fills the list while it is still hidden, so it is ready when "Edit existing" is
            // chosen.
            foreach (Circle c in frmMain.colRangeCircles)
            {
                cboCircles.Items.Add(c.Type);
            }
			UpdateBrush();
        }
		private void cmdExit_Click(object sender, System.EventArgs e)
		{
			// The form is shown with ShowDialog, so closing only hides it and its fields and
			// controls keep their state for the next time it is shown. Under Mono, Hide would
			// leave the main window disabled.
			this.Close();
		}
		private void cmdForeColor_Click(object sender, EventArgs e)
		{
			if (colorDialog1.ShowDialog(this) == DialogResult.OK)
			{
				// picColor shows the picked colour; UpdateBrush then replaces its alpha with the
				// current transp.
				foreColor = colorDialog1.Color;
				picColor.BackColor = foreColor;
				UpdateBrush();
				this.Invalidate();
			}
		}
		/// <summary>
		/// Disables the hatch combo first so that only the hatch branch turns it back on. In solid
		/// mode hs keeps its last value.
		/// </summary>
		private void UpdateBrush()
		{
			cboHatchStyle.Enabled = false;
			// Keeps the RGB and replaces only the alpha, e.g. transp 128 on opaque red gives ARGB
			// (128, 255, 0, 0).
			foreColor = Color.FromArgb(transp, foreColor);
			if (rbFillSolid.Checked)
			{
				fillStyle = 1;
				fillStyleName = "solid";
				
			}
			else if (rbFillHatch.Checked)
			{
				fillStyle = 2;
				fillStyleName = "hatch";
				cboHatchStyle.Enabled = true;
				try
				{
					// Parses the combo text ignoring case; text that is not a HatchStyle name
					// falls back to Horizontal.
					hs = (HatchStyle)Enum.Parse(typeof(HatchStyle), cboHatchStyle.Text, true);
				}
				catch (Exception)
				{
					hs = (HatchStyle)Enum.Parse(typeof(HatchStyle), "Horizontal", true);
				}
			}
		}
		private void rbFillSolid_CheckedChanged(object sender, EventArgs e)
		{
			UpdateBrush();
			this.Invalidate();
		}
		private void rbFillHatch_CheckedChanged(object sender, EventArgs e)
		{
			UpdateBrush();
			this.Invalidate();
		}
		private void rbExisting_CheckedChanged(object sender, EventArgs e)
		{
			// Reloads the names so circles created since the form opened can be picked.
			cboCircles.Items.Clear();
			foreach (Circle c in frmMain.colRangeCircles)
			{
				cboCircles.Items.Add(c.Type);
			}
			label1.Text = "Select:";
			txtType.Visible = false;
			cboCircles.Visible = true;
			cmdDelete.Visible = true;
			cmdCreateUpdate.Text = "Update";
		}
		private void rbNew_CheckedChanged(object sender, EventArgs e)
		{
			label1.Text = "Enter name:";
			txtType.Visible = true;
			cboCircles.Visible = false;
			cmdDelete.Visible = false;
			cmdCreateUpdate.Text = "Create";
		}

		private void scrlTransparency_ValueChanged(object sender, EventArgs e)
		{
			transp = scrlTransparency.Value;
			UpdateBrush();
			this.Invalidate();
		}

		private void DrawPreview(Graphics g)
		{
			// Repaints picPreview and its image first, which clears the previous sample before the
			// new ellipse is drawn over it.
			picPreview.Refresh();
			//Edit preview
			if (fillStyle == 1)
			{
				using (SolidBrush brush = new SolidBrush(foreColor)) g.FillEllipse(brush, new Rectangle(67, 6, 80, 80));
				if (chkBorder.Checked)
					using (Pen border = new Pen(Color.FromArgb(transp, Color.Black))) g.DrawEllipse(border, new Rectangle(67, 6, 80, 80));
			}
			else if (fillStyle == 2)
			{
				using (HatchBrush brush = new HatchBrush(hs, foreColor, backColor)) g.FillEllipse(brush, new Rectangle(67, 6, 80, 80));
				if (chkBorder.Checked)
					using (Pen border = new Pen(Color.FromArgb(transp, Color.Black))) g.DrawEllipse(border, new Rectangle(67, 6, 80, 80));
			}
		}

		private void frmCreateUpdateRangeCircles_Paint(object sender, PaintEventArgs e)
		{
			// Drawing goes to picPreview through CreateGraphics, so every this.Invalidate in the
			// handlers redraws the sample.
			using (Graphics g = picPreview.CreateGraphics()) DrawPreview(g);
		}

		private void chkBorder_CheckedChanged(object sender, EventArgs e)
		{
			UpdateBrush();
			this.Invalidate();
		}

		private void cboHatchStyle_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateBrush();
			this.Invalidate();
		}

		private void cmdCreateUpdate_Click(object sender, EventArgs e)
		{
			double tmp = 0;
			bool redo = true;

			// This local hides the field; circles get the scrollbar value directly.
			int transp = scrlTransparency.Value;

			// The mode comes from the button caption, which the two mode radio buttons switch
			// between "Create" and "Update".
			if (cmdCreateUpdate.Text == "Create")
			{
				//Convert entered range to double to make sure it is numeric
				while (redo)
				{
					redo = false;
					try
					{
						tmp = Convert.ToDouble(txtRange.Text);
					}
					catch (FormatException)
					{
						MessageBox.Show("Unable to convert typed range to number.\nPlease try again.");
						redo = true;
					}
					//Check that we do have a name for this range circle
					if (txtType.Text == "")
					{
						MessageBox.Show("You must enter a name for this range circle.\nPlease try again.");
						redo = true;
					}
					// Any invalid input shows a message and returns, so the loop body runs at most
					// once.
					if (redo)
						return;
					transp = scrlTransparency.Value;

					if (redo == false)
					{
						try
						{
							//We need to collect the selected parameters: Name, color, hatchstyle, fillstyle, border and transparency - and create the circle. 
							//Then we need to add it to the range circles.
							Circle c = new Circle(foreColor, txtType.Text, fillStyleName, hs, chkBorder.Checked, transp, (int)tmp);
							// Example: 1000 m with kmPrGrid 1 and pixPrKm 50 gives 1000 / 1000 *
							// 50 = 50 px, so the circle is 100x100. The cast drops any fraction.
							int radPix = (int)((tmp / (1000 * frmMain.mainMap.kmPrGrid) * frmMain.mainMap.pixPrKm));
							c.Size = new Size(radPix * 2, radPix * 2);
							frmMain.colRangeCircles.Add(c);
							this.Invalidate();
							// Selects the name and focuses the box so the next circle's name can
							// be typed straight away.
							txtType.SelectAll();
							txtType.Focus();
						}
						catch (Exception ex)
						{
							MessageBox.Show("Unable create range circle.\n" + "Error message was: \n" + ex.Message, 
							"Zalvatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
					}
				}
			}
			else
			{
				while (redo)
				{
					redo = false;
					try
					{
						tmp = Convert.ToDouble(txtRange.Text);
					}
					catch (FormatException)
					{
						MessageBox.Show("Unable to convert typed range to number.\nPlease try again.");
						redo = true;
					}
					if (redo)
						return;
					if (redo == false)
					{
						try
						{
							int radPix = (int)((tmp / (1000 * frmMain.mainMap.kmPrGrid) * frmMain.mainMap.pixPrKm));
							// The name is the key: only the first circle whose Type matches the
							// selected text is updated.
							foreach (Circle c in frmMain.colRangeCircles)
							{
								if (c.Type.Equals(cboCircles.Text))
								{
									c.ForegroundColor = foreColor;
									c.FillStyle = fillStyleName;
									c.HatchStyle = hs;
									c.Border = chkBorder.Checked;
									c.Size = new Size(radPix * 2, radPix * 2);
									c.Transparency = transp;
									c.Range = (int)tmp;
									break;
								}
							}
							this.Invalidate();
						}
						catch (Exception ex)
						{
							MessageBox.Show("Unable create range circle.\n" + "Error message was: \n" + ex.Message, 
							"Zalvatec", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
					}
				}
			}
		}
		private void cboCircles_SelectedIndexChanged(object sender, EventArgs e)
		{
			foreach (Circle c in frmMain.colRangeCircles)
			{
				if (c.Type.Equals(cboCircles.Text))
				{
					// These assignments raise the controls' own handlers, which change transp and
					// the fill settings along the way.
					chkBorder.Checked = c.Border;
					scrlTransparency.Value = c.Transparency;
					picColor.BackColor = c.ForegroundColor;
					if (c.FillStyle == "solid")
						rbFillSolid.Checked = true;
					else rbFillHatch.Checked = true;
					// Set after the fill radio, so the UpdateBrush call below parses the circle's
					// hatch name.
					cboHatchStyle.Text = c.HatchStyle.ToString();
					txtRange.Text = c.Range.ToString();
					// Copied from the circle so the final UpdateBrush builds the colour from the
					// circle's own values.
					transp = c.Transparency;
					foreColor = c.ForegroundColor;
					UpdateBrush();
					break;
				}
			}
			this.Invalidate();
		}

		private void cmdDelete_Click(object sender, EventArgs e)
		{
			bool ok = true;
			bool foundInMap = false;
			//If range circle is in use, first warn.
			foreach (Unit unit in frmMain.colUnits)
			{
				foreach(Circle rc in unit.colUnitRangeCircles)
				{
					if (rc.Type.Equals(cboCircles.Text))
					{
						if (MessageBox.Show("Range circle in use. It will be removed from units.\nDo you still want to " +
						"delete this?", "Zalvatec", MessageBoxButtons.YesNo) == DialogResult.No)
						{
							ok = false;
							foundInMap = true;
							break;
						}
						else
						{
							ok = true;
							foundInMap = true;
							break;
						}
					}
				}
				if (foundInMap)
				{
					break;
				}
			}
			if (ok)
			{
				foreach (Unit unit in frmMain.colUnits)
				{
					foreach(Circle rc in unit.colUnitRangeCircles)
					{
						if (rc.Type.Equals(cboCircles.Text))
						{
							// Removes one match per unit. The break leaves the enumeration at
							// once, because a List's enumerator throws on the next step after the
							// list is changed.
							unit.colUnitRangeCircles.Remove(rc);
							break;
						}
					}
				}
				
				foreach (Circle circle in frmMain.colRangeCircles)
				{
					if (circle.Type.Equals(cboCircles.Text))
					{
						// The same break after Remove stops enumerating the changed list.
						frmMain.colRangeCircles.Remove(circle);
						MessageBox.Show("Range circle deleted", "Zalvatec", MessageBoxButtons.OK);

						cboCircles.Items.Clear();
						backColor = Color.FromArgb(1, Color.White);
						// Uses transp as it was before the reset. Setting the scrollbar to 255
						// then raises ValueChanged if the value changes, which sets transp and
						// reapplies the alpha.
						foreColor = Color.FromArgb(transp, Color.Black);
						scrlTransparency.Value = 255;
						chkBorder.Checked = false;
						rbFillSolid.Checked = true;
						picColor.BackColor = foreColor;
						//Show remaining circles
						foreach (Circle c2 in frmMain.colRangeCircles)
						{
							cboCircles.Items.Add(c2.Type);
						}
						UpdateBrush();
						break;
					}
				}
			}
			this.Invalidate();
		}      
	}
}
