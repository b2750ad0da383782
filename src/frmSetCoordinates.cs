using System;
using System.Windows.Forms;

namespace Zalvatec
{
	/// <summary>
	/// Asks for the real easting and northing of the first map grid point and the size of one
	/// grid square (1, 10 or 100 km).
	/// </summary>
	public partial class frmSetCoordinates : Form
	{
		public frmSetCoordinates()
		{
			InitializeComponent();
		}
	}
}
