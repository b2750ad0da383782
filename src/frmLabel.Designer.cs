namespace Zalvatec
{
	partial class frmLabel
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
			this.txtText = new System.Windows.Forms.TextBox();
			this.cmdFont = new System.Windows.Forms.Button();
			this.cmdFontColor = new System.Windows.Forms.Button();
			this.chkBox = new System.Windows.Forms.CheckBox();
			this.chkBorder = new System.Windows.Forms.CheckBox();
			this.chkTransparent = new System.Windows.Forms.CheckBox();
			this.cmdBoxColor = new System.Windows.Forms.Button();
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Text = "Text:";
			this.txtText.Location = new System.Drawing.Point(60, 12);
			this.txtText.Name = "txtText";
			this.txtText.Size = new System.Drawing.Size(220, 20);
			this.cmdFont.Location = new System.Drawing.Point(12, 40);
			this.cmdFont.Name = "cmdFont";
			this.cmdFont.Size = new System.Drawing.Size(180, 23);
			this.cmdFont.Click += new System.EventHandler(this.cmdFont_Click);
			this.cmdFontColor.Location = new System.Drawing.Point(198, 40);
			this.cmdFontColor.Name = "cmdFontColor";
			this.cmdFontColor.Size = new System.Drawing.Size(82, 23);
			this.cmdFontColor.Text = "Font color";
			this.cmdFontColor.Click += new System.EventHandler(this.cmdFontColor_Click);
			this.chkBox.AutoSize = true;
			this.chkBox.Checked = true;
			this.chkBox.Location = new System.Drawing.Point(12, 72);
			this.chkBox.Name = "chkBox";
			this.chkBox.Text = "Box";
			this.chkBorder.AutoSize = true;
			this.chkBorder.Checked = true;
			this.chkBorder.Location = new System.Drawing.Point(70, 72);
			this.chkBorder.Name = "chkBorder";
			this.chkBorder.Text = "Box border";
			this.chkTransparent.AutoSize = true;
			this.chkTransparent.Location = new System.Drawing.Point(160, 72);
			this.chkTransparent.Name = "chkTransparent";
			this.chkTransparent.Text = "Transparent box";
			this.cmdBoxColor.Location = new System.Drawing.Point(12, 98);
			this.cmdBoxColor.Name = "cmdBoxColor";
			this.cmdBoxColor.Size = new System.Drawing.Size(82, 23);
			this.cmdBoxColor.Text = "Box color";
			this.cmdBoxColor.Click += new System.EventHandler(this.cmdBoxColor_Click);
			this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOk.Location = new System.Drawing.Point(124, 132);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(75, 23);
			this.cmdOk.Text = "OK";
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(205, 132);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.Text = "Cancel";
			this.AcceptButton = this.cmdOk;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(292, 167);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtText);
			this.Controls.Add(this.cmdFont);
			this.Controls.Add(this.cmdFontColor);
			this.Controls.Add(this.chkBox);
			this.Controls.Add(this.chkBorder);
			this.Controls.Add(this.chkTransparent);
			this.Controls.Add(this.cmdBoxColor);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLabel";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Label";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label label1;
		public System.Windows.Forms.TextBox txtText;
		private System.Windows.Forms.Button cmdFont;
		private System.Windows.Forms.Button cmdFontColor;
		public System.Windows.Forms.CheckBox chkBox;
		public System.Windows.Forms.CheckBox chkBorder;
		public System.Windows.Forms.CheckBox chkTransparent;
		private System.Windows.Forms.Button cmdBoxColor;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
	}
}
