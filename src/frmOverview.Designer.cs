namespace Zalvatec
{
	partial class frmOverview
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
			this.SuspendLayout();
			this.ClientSize = new System.Drawing.Size(240, 180);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "frmOverview";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Overview map";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmOverview_Paint);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.frmOverview_MouseDown);
			this.Resize += new System.EventHandler(this.frmOverview_Resize);
			this.ResumeLayout(false);
		}
	}
}
