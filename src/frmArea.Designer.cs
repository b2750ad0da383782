namespace Zalvatec
{
	partial class frmArea
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rbRectangle = new System.Windows.Forms.RadioButton();
			this.rbEllipse = new System.Windows.Forms.RadioButton();
			this.rbPolygon = new System.Windows.Forms.RadioButton();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.rbFillSolid = new System.Windows.Forms.RadioButton();
			this.rbFillOutline = new System.Windows.Forms.RadioButton();
			this.rbFillHatch = new System.Windows.Forms.RadioButton();
			this.cboHatchStyle = new System.Windows.Forms.ComboBox();
			this.cmdColor = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.scrlTransparency = new System.Windows.Forms.HScrollBar();
			this.chkBorder = new System.Windows.Forms.CheckBox();
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdExit = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			this.groupBox1.Controls.Add(this.rbRectangle);
			this.groupBox1.Controls.Add(this.rbEllipse);
			this.groupBox1.Controls.Add(this.rbPolygon);
			this.groupBox1.Location = new System.Drawing.Point(12, 8);
			this.groupBox1.Size = new System.Drawing.Size(100, 90);
			this.groupBox1.Text = "Type";
			this.rbRectangle.Checked = true;
			this.rbRectangle.Location = new System.Drawing.Point(8, 18);
			this.rbRectangle.Name = "rbRectangle";
			this.rbRectangle.Size = new System.Drawing.Size(86, 20);
			this.rbRectangle.Text = "Rectangle";
			this.rbEllipse.Location = new System.Drawing.Point(8, 40);
			this.rbEllipse.Name = "rbEllipse";
			this.rbEllipse.Size = new System.Drawing.Size(86, 20);
			this.rbEllipse.Text = "Ellipse";
			this.rbPolygon.Location = new System.Drawing.Point(8, 62);
			this.rbPolygon.Name = "rbPolygon";
			this.rbPolygon.Size = new System.Drawing.Size(86, 20);
			this.rbPolygon.Text = "Polygon";
			this.groupBox2.Controls.Add(this.rbFillSolid);
			this.groupBox2.Controls.Add(this.rbFillOutline);
			this.groupBox2.Controls.Add(this.rbFillHatch);
			this.groupBox2.Location = new System.Drawing.Point(120, 8);
			this.groupBox2.Size = new System.Drawing.Size(100, 90);
			this.groupBox2.Text = "Fill";
			this.rbFillSolid.Checked = true;
			this.rbFillSolid.Location = new System.Drawing.Point(8, 18);
			this.rbFillSolid.Name = "rbFillSolid";
			this.rbFillSolid.Size = new System.Drawing.Size(86, 20);
			this.rbFillSolid.Text = "Solid";
			this.rbFillOutline.Location = new System.Drawing.Point(8, 40);
			this.rbFillOutline.Name = "rbFillOutline";
			this.rbFillOutline.Size = new System.Drawing.Size(86, 20);
			this.rbFillOutline.Text = "Outline";
			this.rbFillHatch.Location = new System.Drawing.Point(8, 62);
			this.rbFillHatch.Name = "rbFillHatch";
			this.rbFillHatch.Size = new System.Drawing.Size(86, 20);
			this.rbFillHatch.Text = "Hatch";
			this.cboHatchStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboHatchStyle.Location = new System.Drawing.Point(12, 106);
			this.cboHatchStyle.Name = "cboHatchStyle";
			this.cboHatchStyle.Size = new System.Drawing.Size(208, 21);
			this.cmdColor.ForeColor = System.Drawing.Color.LightGray;
			this.cmdColor.Location = new System.Drawing.Point(12, 134);
			this.cmdColor.Name = "cmdColor";
			this.cmdColor.Size = new System.Drawing.Size(90, 23);
			this.cmdColor.Text = "Color";
			this.cmdColor.Click += new System.EventHandler(this.cmdColor_Click);
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 164);
			this.label1.Text = "Transparency:";
			this.scrlTransparency.LargeChange = 1;
			this.scrlTransparency.Location = new System.Drawing.Point(100, 164);
			this.scrlTransparency.Maximum = 255;
			this.scrlTransparency.Name = "scrlTransparency";
			this.scrlTransparency.Size = new System.Drawing.Size(120, 17);
			this.scrlTransparency.Value = 128;
			this.chkBorder.AutoSize = true;
			this.chkBorder.Location = new System.Drawing.Point(120, 138);
			this.chkBorder.Name = "chkBorder";
			this.chkBorder.Text = "Border";
			this.cmdOk.Location = new System.Drawing.Point(64, 192);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(75, 23);
			this.cmdOk.Text = "Draw";
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			this.cmdExit.Location = new System.Drawing.Point(145, 192);
			this.cmdExit.Name = "cmdExit";
			this.cmdExit.Size = new System.Drawing.Size(75, 23);
			this.cmdExit.Text = "Exit";
			this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
			this.ClientSize = new System.Drawing.Size(232, 227);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.cboHatchStyle);
			this.Controls.Add(this.cmdColor);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.scrlTransparency);
			this.Controls.Add(this.chkBorder);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.cmdExit);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frmArea";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Areas";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmArea_FormClosing);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rbRectangle;
		private System.Windows.Forms.RadioButton rbEllipse;
		private System.Windows.Forms.RadioButton rbPolygon;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RadioButton rbFillSolid;
		private System.Windows.Forms.RadioButton rbFillOutline;
		private System.Windows.Forms.RadioButton rbFillHatch;
		private System.Windows.Forms.ComboBox cboHatchStyle;
		private System.Windows.Forms.Button cmdColor;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.HScrollBar scrlTransparency;
		private System.Windows.Forms.CheckBox chkBorder;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdExit;
	}
}
