namespace Zalvatec
{
	partial class frmLine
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
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cmdColor = new System.Windows.Forms.Button();
			this.numWidth = new System.Windows.Forms.NumericUpDown();
			this.cboDashStyle = new System.Windows.Forms.ComboBox();
			this.chkArrow = new System.Windows.Forms.CheckBox();
			this.rbSingleLines = new System.Windows.Forms.RadioButton();
			this.rbPolyLines = new System.Windows.Forms.RadioButton();
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numWidth)).BeginInit();
			this.SuspendLayout();
			this.cmdColor.Location = new System.Drawing.Point(12, 12);
			this.cmdColor.Name = "cmdColor";
			this.cmdColor.Size = new System.Drawing.Size(90, 23);
			this.cmdColor.Text = "Line color";
			this.cmdColor.ForeColor = System.Drawing.Color.LightGray;
			this.cmdColor.Click += new System.EventHandler(this.cmdColor_Click);
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(112, 17);
			this.label1.Text = "Width:";
			this.numWidth.Location = new System.Drawing.Point(160, 14);
			this.numWidth.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
			this.numWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
			this.numWidth.Name = "numWidth";
			this.numWidth.Size = new System.Drawing.Size(50, 20);
			this.numWidth.Value = new decimal(new int[] { 2, 0, 0, 0 });
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 47);
			this.label2.Text = "Dash style:";
			this.cboDashStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDashStyle.Items.AddRange(new object[] { "Solid", "Dash", "Dash-Dot", "Dash-Dot-Dot", "Dot" });
			this.cboDashStyle.Location = new System.Drawing.Point(80, 44);
			this.cboDashStyle.Name = "cboDashStyle";
			this.cboDashStyle.Size = new System.Drawing.Size(130, 21);
			this.chkArrow.AutoSize = true;
			this.chkArrow.Location = new System.Drawing.Point(12, 74);
			this.chkArrow.Name = "chkArrow";
			this.chkArrow.Text = "Arrow";
			this.rbSingleLines.Checked = true;
			this.rbSingleLines.Location = new System.Drawing.Point(12, 98);
			this.rbSingleLines.Name = "rbSingleLines";
			this.rbSingleLines.Size = new System.Drawing.Size(90, 20);
			this.rbSingleLines.Text = "Single lines";
			this.rbPolyLines.Location = new System.Drawing.Point(110, 98);
			this.rbPolyLines.Name = "rbPolyLines";
			this.rbPolyLines.Size = new System.Drawing.Size(90, 20);
			this.rbPolyLines.Text = "Poly lines";
			this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOk.Location = new System.Drawing.Point(54, 128);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(75, 23);
			this.cmdOk.Text = "OK";
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(135, 128);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.Text = "Cancel";
			this.AcceptButton = this.cmdOk;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(222, 163);
			this.Controls.Add(this.cmdColor);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.numWidth);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cboDashStyle);
			this.Controls.Add(this.chkArrow);
			this.Controls.Add(this.rbSingleLines);
			this.Controls.Add(this.rbPolyLines);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLine";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Lines";
			((System.ComponentModel.ISupportInitialize)(this.numWidth)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button cmdColor;
		public System.Windows.Forms.NumericUpDown numWidth;
		public System.Windows.Forms.ComboBox cboDashStyle;
		public System.Windows.Forms.CheckBox chkArrow;
		public System.Windows.Forms.RadioButton rbSingleLines;
		public System.Windows.Forms.RadioButton rbPolyLines;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
	}
}
