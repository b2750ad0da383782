using System;
using System.Windows.Forms;

namespace Zalvatec
{
	/// <summary>
	/// Start, end and speed of one waypoint leg. The caller sets the leg's length in km and its
	/// speed in km/h; a change of the start time or the speed moves the end time.
	/// </summary>
	public partial class frmWaypoint : Form
	{
		public double speed = 1;
		public float length = 0;

		public frmWaypoint()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The end of a leg of length km that starts at the start picker's time at speed km/h.
		/// </summary>
		public DateTime findDate()
		{
			if (speed <= 0)
				return dateTimePickerStart.Value;
			return dateTimePickerStart.Value.AddHours(length / speed);
		}

		private void numUpDownSpeed_ValueChanged(object sender, EventArgs e)
		{
			speed = (double)numUpDownSpeed.Value;
			dateTimePickerEnd.Value = findDate();
		}

		private void dateTimePickerStart_ValueChanged(object sender, EventArgs e)
		{
			dateTimePickerEnd.Value = findDate();
		}

		private void cmdOk_Click(object sender, EventArgs e)
		{
			// The caller sets the speed as text, so a speed typed back to the control's old value
			// raises no ValueChanged; the end follows the speed as it stands here.
			// Text that is no number is left to the caller's own error message.
			double typed;
			if (double.TryParse(numUpDownSpeed.Text, out typed) && typed != speed)
			{
				speed = typed;
				dateTimePickerEnd.Value = findDate();
			}
		}
	}
}
