using System;
using System.Windows.Forms;

namespace Zalvatec
{
	/// <summary>
	/// Entry point of Zalvatec: starts the main window.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new frmMain());
		}
	}
}
