namespace Zalvatec
{
	partial class frmAssignHQ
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
			this.lblForce = new System.Windows.Forms.Label();
			this.cmbUnitlist = new System.Windows.Forms.ComboBox();
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.lblForce.AutoSize = true;
			this.lblForce.Location = new System.Drawing.Point(12, 12);
			this.lblForce.Name = "lblForce";
			this.lblForce.Text = "Force:";
			this.cmbUnitlist.Location = new System.Drawing.Point(12, 32);
			this.cmbUnitlist.Name = "cmbUnitlist";
			this.cmbUnitlist.Size = new System.Drawing.Size(240, 21);
			this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOk.Location = new System.Drawing.Point(96, 64);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(75, 23);
			this.cmdOk.Text = "OK";
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(177, 64);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.Text = "Cancel";
			this.AcceptButton = this.cmdOk;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(264, 99);
			this.Controls.Add(this.lblForce);
			this.Controls.Add(this.cmbUnitlist);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAssignHQ";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Assign HQ";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public System.Windows.Forms.Label lblForce;
		public System.Windows.Forms.ComboBox cmbUnitlist;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
	}
}
