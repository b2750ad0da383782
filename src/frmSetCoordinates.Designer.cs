namespace Zalvatec
{
	partial class frmSetCoordinates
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
			this.txtEast = new System.Windows.Forms.TextBox();
			this.txtNorth = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rb1Km = new System.Windows.Forms.RadioButton();
			this.rb10Km = new System.Windows.Forms.RadioButton();
			this.rb100Km = new System.Windows.Forms.RadioButton();
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Text = "East:";
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 41);
			this.label2.Text = "North:";
			this.txtEast.Location = new System.Drawing.Point(60, 12);
			this.txtEast.Name = "txtEast";
			this.txtEast.Size = new System.Drawing.Size(100, 20);
			this.txtNorth.Location = new System.Drawing.Point(60, 38);
			this.txtNorth.Name = "txtNorth";
			this.txtNorth.Size = new System.Drawing.Size(100, 20);
			this.groupBox1.Controls.Add(this.rb1Km);
			this.groupBox1.Controls.Add(this.rb10Km);
			this.groupBox1.Controls.Add(this.rb100Km);
			this.groupBox1.Location = new System.Drawing.Point(12, 66);
			this.groupBox1.Size = new System.Drawing.Size(230, 46);
			this.groupBox1.Text = "Km per grid square";
			this.rb1Km.Checked = true;
			this.rb1Km.Location = new System.Drawing.Point(8, 18);
			this.rb1Km.Name = "rb1Km";
			this.rb1Km.Size = new System.Drawing.Size(60, 20);
			this.rb1Km.Text = "1 km";
			this.rb10Km.Location = new System.Drawing.Point(78, 18);
			this.rb10Km.Name = "rb10Km";
			this.rb10Km.Size = new System.Drawing.Size(60, 20);
			this.rb10Km.Text = "10 km";
			this.rb100Km.Location = new System.Drawing.Point(148, 18);
			this.rb100Km.Name = "rb100Km";
			this.rb100Km.Size = new System.Drawing.Size(70, 20);
			this.rb100Km.Text = "100 km";
			this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOk.Location = new System.Drawing.Point(86, 122);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(75, 23);
			this.cmdOk.Text = "OK";
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(167, 122);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.Text = "Cancel";
			this.AcceptButton = this.cmdOk;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(254, 157);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtEast);
			this.Controls.Add(this.txtNorth);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSetCoordinates";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Set map grid coordinates";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		public System.Windows.Forms.TextBox txtEast;
		public System.Windows.Forms.TextBox txtNorth;
		private System.Windows.Forms.GroupBox groupBox1;
		public System.Windows.Forms.RadioButton rb1Km;
		public System.Windows.Forms.RadioButton rb10Km;
		private System.Windows.Forms.RadioButton rb100Km;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
	}
}
