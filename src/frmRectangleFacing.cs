/*
 * Edits the style of a rectangle area: fill style, color, transparency, hatch pattern, border, and
 * a width and height in metres. Each control's handler calls UpdateBrush to copy the control state
 * into the fields, then calls Invalidate. The form's Paint handler then draws a rotated preview
 * with a direction arrow into picPreview. Ok checks the size, then either writes the choices into
 * frmMain.currentArea when update is set, or builds a new frmMain.tmpAOArea.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Zalvatec
{
	public class frmRectangleFacing : Form
	{
		private System.Windows.Forms.Label label3;

		private System.Windows.Forms.Label label2;

		private System.Windows.Forms.Label label1;

		private Button cmdExit;

		private Button cmdOk;

		private System.Windows.Forms.Label label5;

		public HScrollBar scrlTransparency;

		public ComboBox cboHatchStyle;

		private Button cmdForeColor;

		private PictureBox picPreview;

		private GroupBox groupBox2;

		public RadioButton rbFillOutline;

		public RadioButton rbFillHatch;

		public RadioButton rbFillSolid;

		private System.Windows.Forms.Label label4;

		public TextBox txtWidth;

		private System.Windows.Forms.Label label6;

		private System.Windows.Forms.Label label7;

		public TextBox txtHeight;

		private System.Windows.Forms.Label label8;

		private ColorDialog colorDialog;

		private IContainer components = null;

		public CheckBox chkBorder;

		public PictureBox picColor;

		private int areaType = 1;

		/// <summary>
		/// Fill style code that UpdateBrush keeps in step with the radio buttons: 1 solid, 2
		/// outline, 3 hatch.
		/// </summary>
		private int fillStyle = 1;

		/// <summary>
		/// Alpha used for the fore color, the border and the arrow; the scroll bar limits it to
		/// 1..255.
		/// </summary>
		private int transp = 255;

		private Color backColor;

		public Color foreColor;

		private HatchStyle hs;

		private List<Point> ptList = new List<Point>();

		/// <summary>
		/// Arrowhead triangle with its tip at (105,10), the top end of the arrow shaft that
		/// DrawPreview draws up from (105,42).
		/// </summary>
		private Point[] ptArray = new Point[3];

		/// <summary>
		/// The caller sets this before showing the form so that Ok edits frmMain.currentArea
		/// instead of creating a new area.
		/// </summary>
		public bool update = false;

		public frmRectangleFacing()
		{
			InitializeComponent();
			ptArray[0] = new Point(98, 17);
			ptArray[1] = new Point(105, 10);
			ptArray[2] = new Point(112, 17);
			foreach (string item in Enum.GetNames(typeof(HatchStyle)))
			{
				cboHatchStyle.Items.Add(item);
				// Selects the first enum name so the combo box never starts with empty text.
				cboHatchStyle.Text = cboHatchStyle.Items[0].ToString();
			}
			// Alpha 1 makes the hatch background almost fully transparent, so mostly the hatch
			// lines show.
			backColor = Color.FromArgb(1, Color.White);
			foreColor = Color.FromArgb(transp, Color.Black);
			UpdateBrush();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(frmRectangleFacing));
			chkBorder = new CheckBox();
			picColor = new PictureBox();
			label3 = new System.Windows.Forms.Label();
			label2 = new System.Windows.Forms.Label();
			label1 = new System.Windows.Forms.Label();
			cmdExit = new Button();
			cmdOk = new Button();
			label5 = new System.Windows.Forms.Label();
			scrlTransparency = new HScrollBar();
			cboHatchStyle = new ComboBox();
			cmdForeColor = new Button();
			picPreview = new PictureBox();
			groupBox2 = new GroupBox();
			rbFillOutline = new RadioButton();
			rbFillHatch = new RadioButton();
			rbFillSolid = new RadioButton();
			label4 = new System.Windows.Forms.Label();
			txtWidth = new TextBox();
			label6 = new System.Windows.Forms.Label();
			label7 = new System.Windows.Forms.Label();
			txtHeight = new TextBox();
			label8 = new System.Windows.Forms.Label();
			colorDialog = new ColorDialog();
			((ISupportInitialize)picColor).BeginInit();
			((ISupportInitialize)picPreview).BeginInit();
			groupBox2.SuspendLayout();
			SuspendLayout();
			// chkBorder
			chkBorder.AutoSize = true;
			chkBorder.Location = new Point(165, 89);
			chkBorder.Name = "chkBorder";
			chkBorder.Size = new Size(57, 17);
			chkBorder.TabIndex = 36;
			chkBorder.Text = "Border";
			chkBorder.UseVisualStyleBackColor = true;
			chkBorder.CheckStateChanged += chkBorder_CheckedChanged;
			// picColor
			picColor.BackColor = Color.Black;
			picColor.BorderStyle = BorderStyle.Fixed3D;
			picColor.Location = new Point(53, 86);
			picColor.Name = "picColor";
			picColor.Size = new Size(27, 22);
			picColor.TabIndex = 35;
			picColor.TabStop = false;
			// label3
			label3.AutoSize = true;
			label3.Location = new Point(12, 90);
			label3.Name = "label3";
			label3.Size = new Size(31, 13);
			label3.TabIndex = 34;
			label3.Text = "Color";
			// label2
			label2.AutoSize = true;
			label2.Location = new Point(12, 150);
			label2.Name = "label2";
			label2.Size = new Size(69, 13);
			label2.TabIndex = 33;
			label2.Text = "Hatchet style";
			// label1
			label1.AutoSize = true;
			label1.Location = new Point(12, 172);
			label1.Name = "label1";
			label1.Size = new Size(45, 13);
			label1.TabIndex = 32;
			label1.Text = "Preview";
			// cmdExit
			cmdExit.Location = new Point(150, 295);
			cmdExit.Name = "cmdExit";
			cmdExit.Size = new Size(75, 23);
			cmdExit.TabIndex = 31;
			cmdExit.Text = "Exit";
			cmdExit.UseVisualStyleBackColor = true;
			cmdExit.Click += cmdExit_Click;
			// cmdOk
			cmdOk.Location = new Point(12, 295);
			cmdOk.Name = "cmdOk";
			cmdOk.Size = new Size(75, 23);
			cmdOk.TabIndex = 30;
			cmdOk.Text = "Ok";
			cmdOk.UseVisualStyleBackColor = true;
			cmdOk.Click += cmdOk_Click;
			// label5
			label5.AutoSize = true;
			label5.Location = new Point(12, 122);
			label5.Name = "label5";
			label5.Size = new Size(72, 13);
			label5.TabIndex = 29;
			label5.Text = "Transparency";
			// scrlTransparency
			scrlTransparency.Location = new Point(87, 120);
			scrlTransparency.Maximum = 255;
			scrlTransparency.Minimum = 1;
			scrlTransparency.Name = "scrlTransparency";
			scrlTransparency.Size = new Size(135, 18);
			scrlTransparency.TabIndex = 28;
			scrlTransparency.Value = 255;
			scrlTransparency.ValueChanged += scrlTransparency_ValueChanged;
			// cboHatchStyle
			cboHatchStyle.Enabled = false;
			cboHatchStyle.FormattingEnabled = true;
			cboHatchStyle.Location = new Point(87, 147);
			cboHatchStyle.Name = "cboHatchStyle";
			cboHatchStyle.Size = new Size(135, 21);
			cboHatchStyle.TabIndex = 27;
			cboHatchStyle.SelectedIndexChanged += cboHatchStyle_SelectedIndexChanged;
			// cmdForeColor
			cmdForeColor.Location = new Point(87, 85);
			cmdForeColor.Name = "cmdForeColor";
			cmdForeColor.Size = new Size(57, 23);
			cmdForeColor.TabIndex = 26;
			cmdForeColor.Text = "Select";
			cmdForeColor.UseVisualStyleBackColor = true;
			cmdForeColor.Click += cmdForeColor_Click;
			// picPreview
			picPreview.BorderStyle = BorderStyle.Fixed3D;
			picPreview.Image = (Image)resources.GetObject("picPreview.Image");
			picPreview.Location = new Point(12, 188);
			picPreview.Name = "picPreview";
			picPreview.Size = new Size(210, 94);
			picPreview.TabIndex = 25;
			picPreview.TabStop = false;
			// groupBox2
			groupBox2.Controls.Add(rbFillOutline);
			groupBox2.Controls.Add(rbFillHatch);
			groupBox2.Controls.Add(rbFillSolid);
			groupBox2.Location = new Point(12, 40);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new Size(213, 39);
			groupBox2.TabIndex = 37;
			groupBox2.TabStop = false;
			groupBox2.Text = "Fill style";
			// rbFillOutline
			rbFillOutline.AutoSize = true;
			rbFillOutline.Location = new Point(62, 17);
			rbFillOutline.Name = "rbFillOutline";
			rbFillOutline.Size = new Size(64, 17);
			rbFillOutline.TabIndex = 2;
			rbFillOutline.Text = "Outlined";
			rbFillOutline.UseVisualStyleBackColor = true;
			rbFillOutline.CheckedChanged += rbFillSolid_CheckedChanged;
			// rbFillHatch
			rbFillHatch.AutoSize = true;
			rbFillHatch.Location = new Point(133, 17);
			rbFillHatch.Name = "rbFillHatch";
			rbFillHatch.Size = new Size(63, 17);
			rbFillHatch.TabIndex = 1;
			rbFillHatch.Text = "Hatchet";
			rbFillHatch.UseVisualStyleBackColor = true;
			rbFillHatch.CheckedChanged += rbFillSolid_CheckedChanged;
			// rbFillSolid
			rbFillSolid.AutoSize = true;
			rbFillSolid.Checked = true;
			rbFillSolid.Location = new Point(7, 17);
			rbFillSolid.Name = "rbFillSolid";
			rbFillSolid.Size = new Size(48, 17);
			rbFillSolid.TabIndex = 0;
			rbFillSolid.TabStop = true;
			rbFillSolid.Text = "Solid";
			rbFillSolid.UseVisualStyleBackColor = true;
			rbFillSolid.CheckedChanged += rbFillSolid_CheckedChanged;
			// label4
			label4.AutoSize = true;
			label4.Location = new Point(15, 13);
			label4.Name = "label4";
			label4.Size = new Size(35, 13);
			label4.TabIndex = 38;
			label4.Text = "Width";
			// txtWidth
			txtWidth.Location = new Point(51, 10);
			txtWidth.Name = "txtWidth";
			txtWidth.Size = new Size(42, 20);
			txtWidth.TabIndex = 39;
			txtWidth.Text = "100";
			// label6
			label6.AutoSize = true;
			label6.Location = new Point(97, 13);
			label6.Name = "label6";
			label6.Size = new Size(18, 13);
			label6.TabIndex = 40;
			label6.Text = "m.";
			// label7
			label7.AutoSize = true;
			label7.Location = new Point(211, 13);
			label7.Name = "label7";
			label7.Size = new Size(18, 13);
			label7.TabIndex = 43;
			label7.Text = "m.";
			// txtHeight
			txtHeight.Location = new Point(165, 10);
			txtHeight.Name = "txtHeight";
			txtHeight.Size = new Size(42, 20);
			txtHeight.TabIndex = 42;
			txtHeight.Text = "100";
			// label8
			label8.AutoSize = true;
			label8.Location = new Point(129, 13);
			label8.Name = "label8";
			label8.Size = new Size(38, 13);
			label8.TabIndex = 41;
			label8.Text = "Height";
			// frmRectangleFacing
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(240, 330);
			Controls.Add(label7);
			Controls.Add(txtHeight);
			Controls.Add(label8);
			Controls.Add(label6);
			Controls.Add(txtWidth);
			Controls.Add(label4);
			Controls.Add(groupBox2);
			Controls.Add(chkBorder);
			Controls.Add(picColor);
			Controls.Add(label3);
			Controls.Add(label2);
			Controls.Add(label1);
			Controls.Add(cmdExit);
			Controls.Add(cmdOk);
			Controls.Add(label5);
			Controls.Add(scrlTransparency);
			Controls.Add(cboHatchStyle);
			Controls.Add(cmdForeColor);
			Controls.Add(picPreview);
			Icon = (Icon)resources.GetObject("$this.Icon");
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmRectangleFacing";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Zalvatec";
			Paint += frmRectangleFacing_Paint;
			((ISupportInitialize)picColor).EndInit();
			((ISupportInitialize)picPreview).EndInit();
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		private void UpdateBrush()
		{
			cboHatchStyle.Enabled = false;
			// Reapplies the slider's alpha to the current color, so a color picked in the dialog
			// also takes the chosen transparency.
			foreColor = Color.FromArgb(transp, foreColor);
			if (rbFillSolid.Checked)
			{
				fillStyle = 1;
			}
			else if (rbFillOutline.Checked)
			{
				fillStyle = 2;
			}
			else if (rbFillHatch.Checked)
			{
				fillStyle = 3;
				cboHatchStyle.Enabled = true;
				try
				{
					hs = (HatchStyle)Enum.Parse(typeof(HatchStyle), cboHatchStyle.Text, true);
				}
				catch (Exception)
				{
					hs = (HatchStyle)Enum.Parse(typeof(HatchStyle), "Horizontal", true);
				}
			}
		}

		private void DrawPreview(Graphics g)
		{
			// Repaints the box's own image first, which wipes the previous preview before the new
			// one is drawn on top.
			picPreview.Refresh();
			Matrix matrix = new Matrix();
			// The box is 210 by 94, so the pivot is (105,47), which is also the centre of the
			// 20,10,170,74 rectangle. The shape and arrow therefore turn 18 degrees about their
			// own centre.
			matrix.RotateAt(18f, new PointF(Convert.ToInt32(picPreview.Width / 2), Convert.ToInt32(picPreview.Height / 2)));
			g.Transform = matrix;
			if (fillStyle == 1)
			{
				using (SolidBrush brush = new SolidBrush(foreColor)) g.FillRectangle(brush, new Rectangle(20, 10, 170, 74));
				if (chkBorder.Checked)
				{
					using (Pen border = new Pen(Color.FromArgb(transp, Color.Black))) g.DrawRectangle(border, new Rectangle(20, 10, 170, 74));
				}
			}
			else if (fillStyle == 2)
			{
				// Outline mode draws only the frame in the fore color, so the Border check box has
				// no effect here.
				using (Pen outline = new Pen(foreColor)) g.DrawRectangle(outline, new Rectangle(20, 10, 170, 74));
			}
			else
			{
				using (HatchBrush brush = new HatchBrush(hs, foreColor, backColor)) g.FillRectangle(brush, new Rectangle(20, 10, 170, 74));
				if (chkBorder.Checked)
				{
					using (Pen border = new Pen(Color.FromArgb(transp, Color.Black))) g.DrawRectangle(border, new Rectangle(20, 10, 170, 74));
				}
			}
			Pen pen = new Pen(Color.FromArgb(transp, Color.DarkGreen), 4f);
			g.DrawLine(pen, new Point(105, 42), new Point(105, 10));
			using (SolidBrush arrow = new SolidBrush(Color.FromArgb(transp, Color.DarkGreen))) g.FillPolygon(arrow, ptArray);
			matrix.Reset();
			g.Transform = matrix;
			pen.Dispose();
			matrix.Dispose();
		}

		private void frmRectangleFacing_Paint(object sender, PaintEventArgs e)
		{
			// Draws on picPreview rather than e.Graphics, so only a repaint of the form produces a
			// new preview.
			using (Graphics g = picPreview.CreateGraphics()) DrawPreview(g);
		}

		private void scrlTransparency_ValueChanged(object sender, EventArgs e)
		{
			transp = scrlTransparency.Value;
			UpdateBrush();
			Invalidate();
		}

		private void cmdForeColor_Click(object sender, EventArgs e)
		{
			if (colorDialog.ShowDialog(this) == DialogResult.OK)
			{
				foreColor = colorDialog.Color;
				picColor.BackColor = foreColor;
				UpdateBrush();
				Invalidate();
			}
		}

		private void cboHatchStyle_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateBrush();
			Invalidate();
		}

		private void chkBorder_CheckedChanged(object sender, EventArgs e)
		{
			UpdateBrush();
			Invalidate();
		}

		private void cmdExit_Click(object sender, EventArgs e)
		{
			frmMain.drawAOArea = false;
			// Shown with ShowDialog: closing only hides it, where Hide would leave the main window
			// disabled under Mono.
			Close();
		}

		private void rbFillSolid_CheckedChanged(object sender, EventArgs e)
		{
			UpdateBrush();
			Invalidate();
		}

		private void cmdOk_Click(object sender, EventArgs e)
		{
			// Both fields are checked so that each bad value gets its own message; the form stays
			// open unless both parse.
			bool sizeOk = true;
			int width = 0;
			int height = 0;
			try
			{
				width = Convert.ToInt32(txtWidth.Text);
			}
			catch (Exception)
			{
				MessageBox.Show("Unable to convert typed width to a number.\nPlease try again.");
				sizeOk = false;
			}
			try
			{
				height = Convert.ToInt32(txtHeight.Text);
			}
			catch (Exception)
			{
				MessageBox.Show("Unable to convert typed height to a number.\nPlease try again.");
				sizeOk = false;
			}
			if (sizeOk)
			{
				string fillStyleName = "";
				if (fillStyle == 1)
				{
					fillStyleName = "solid";
				}
				else if (fillStyle == 2)
				{
					fillStyleName = "outline";
				}
				else
				{
					fillStyleName = "hatch";
				}
				// Text that names no HatchStyle falls back to Horizontal, as in UpdateBrush.
				HatchStyle hatch;
				// Parsed for every fill style, so a solid or outlined area still records the
				// selected pattern.
				if (!Enum.TryParse(cboHatchStyle.Text, true, out hatch)) hatch = HatchStyle.Horizontal;
				if (update)
				{
					frmMain.currentArea.foregroundColor = foreColor;
					frmMain.currentArea.fillStyle = fillStyleName;
					frmMain.currentArea.hatchStyle = hatch;
					frmMain.currentArea.border = chkBorder.Checked;
					frmMain.currentArea.size = new Size(width, height);
					frmMain.drawAOArea = false;
					// Cleared so that the next Ok creates a new area unless the caller sets the
					// flag again.
					update = false;
				}
				else
				{
					frmMain.tmpAOArea = new Area(foreColor, "Rectangle", fillStyleName, hatch, chkBorder.Checked)
					{
						aoArea = true,
						size = new Size(width, height)
					};
					// Set true only on this path; Exit and the update path set it false.
					frmMain.drawAOArea = true;
				}
				Close();
			}
		}
	}
}
