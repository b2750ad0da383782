/*
 * Checks that closing the main window writes its width to prefs.xml and that the next window opens
 * at that width; the file is then deleted.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Zalvatec.Tests
{
	public class StartTests
	{
		[Fact]
		public void TheWindowOpensAndKeepsItsPlaceInPrefs()
		{
			string prefs = Path.Combine(Application.StartupPath, "prefs.xml");
			Ui.Run(ui =>
			{
				ui.Main.SetBounds(40, 30, 900, 600);
				ui.Main.Close();
			});
			Assert.Contains("<formWidth>900</formWidth>", File.ReadAllText(prefs));
			Ui.Run(ui => Assert.Equal(900, ui.Main.Width));
			File.Delete(prefs);
		}
	}
}
