namespace Zalvatec
{
	partial class frmWaypoint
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
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblRange = new System.Windows.Forms.Label();
			this.lblWayptEast = new System.Windows.Forms.Label();
			this.lblWayptNorth = new System.Windows.Forms.Label();
			this.dateTimePickerStart = new System.Windows.Forms.DateTimePicker();
			this.dateTimePickerEnd = new System.Windows.Forms.DateTimePicker();
			this.numUpDownSpeed = new System.Windows.Forms.NumericUpDown();
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numUpDownSpeed)).BeginInit();
			this.SuspendLayout();
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Text = "Start:";
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 41);
			this.label2.Text = "End:";
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 67);
			this.label3.Text = "Speed (km/h):";
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(12, 93);
			this.label4.Text = "Leg:";
			this.dateTimePickerStart.CustomFormat = "MMMM dd, yyyy - HH:mm";
			this.dateTimePickerStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerStart.Location = new System.Drawing.Point(100, 12);
			this.dateTimePickerStart.Name = "dateTimePickerStart";
			this.dateTimePickerStart.Size = new System.Drawing.Size(180, 20);
			this.dateTimePickerStart.ValueChanged += new System.EventHandler(this.dateTimePickerStart_ValueChanged);
			this.dateTimePickerEnd.CustomFormat = "MMMM dd, yyyy - HH:mm";
			this.dateTimePickerEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dateTimePickerEnd.Location = new System.Drawing.Point(100, 38);
			this.dateTimePickerEnd.Name = "dateTimePickerEnd";
			this.dateTimePickerEnd.Size = new System.Drawing.Size(180, 20);
			this.numUpDownSpeed.DecimalPlaces = 1;
			this.numUpDownSpeed.Location = new System.Drawing.Point(100, 64);
			this.numUpDownSpeed.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numUpDownSpeed.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
			this.numUpDownSpeed.Name = "numUpDownSpeed";
			this.numUpDownSpeed.Size = new System.Drawing.Size(80, 20);
			this.numUpDownSpeed.Value = new decimal(new int[] { 1, 0, 0, 0 });
			this.numUpDownSpeed.ValueChanged += new System.EventHandler(this.numUpDownSpeed_ValueChanged);
			this.lblRange.AutoSize = true;
			this.lblRange.Location = new System.Drawing.Point(100, 93);
			this.lblRange.Name = "lblRange";
			this.lblWayptEast.AutoSize = true;
			this.lblWayptEast.Location = new System.Drawing.Point(100, 113);
			this.lblWayptEast.Name = "lblWayptEast";
			this.lblWayptNorth.AutoSize = true;
			this.lblWayptNorth.Location = new System.Drawing.Point(190, 113);
			this.lblWayptNorth.Name = "lblWayptNorth";
			this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOk.Location = new System.Drawing.Point(124, 140);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(75, 23);
			this.cmdOk.Text = "OK";
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(205, 140);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.Text = "Cancel";
			this.AcceptButton = this.cmdOk;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(292, 175);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.lblRange);
			this.Controls.Add(this.lblWayptEast);
			this.Controls.Add(this.lblWayptNorth);
			this.Controls.Add(this.dateTimePickerStart);
			this.Controls.Add(this.dateTimePickerEnd);
			this.Controls.Add(this.numUpDownSpeed);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmWaypoint";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Waypoint";
			((System.ComponentModel.ISupportInitialize)(this.numUpDownSpeed)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		public System.Windows.Forms.Label lblRange;
		public System.Windows.Forms.Label lblWayptEast;
		public System.Windows.Forms.Label lblWayptNorth;
		public System.Windows.Forms.DateTimePicker dateTimePickerStart;
		public System.Windows.Forms.DateTimePicker dateTimePickerEnd;
		public System.Windows.Forms.NumericUpDown numUpDownSpeed;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
	}
}
