/*
 * Drives the main window through its campaign menus and checks what a new, saved or loaded
 * campaign leaves behind: the forces list, the files in the campaign folder, which menus are
 * enabled, and the map's zoom. Each test runs inside Ui.Run. Every form, file dialog and message
 * is answered before the command that raises it, and ui.Messages keeps the message texts in the
 * order they came. SaveFullCampaign builds a campaign with one item of each kind and saves it, and
 * AssertFullCampaign checks that same set after a reload, so the two must change together.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Zalvatec.Tests
{
	public class CampaignTests
	{
		[Fact]
		public void CreateNewCampaignMakesItsFolderAndEnablesTheMenus()
		{
			Ui.Run(ui =>
			{
				string map = ui.MapFile();
				// The new-campaign form is filled inside this answer, and the menu command at the
				// end of the test is what opens the form.
				ui.Answer(f =>
				{
					Ui.Get<TextBox>(f, "txtFullName").Text = "Operation Test";
					Ui.Get<TextBox>(f, "txtShortName").Text = "optest";
					ComboBox forces = Ui.Get<ComboBox>(f, "cboForces");
					// Each Add asks for a name through an input form, so that form's answer is
					// queued just before the click.
					foreach (string name in new[] { "Red", "Blue", "Green" })
					{
						ui.Answer(input => { Ui.Get<TextBox>(input, "txtInput").Text = name; Ui.Click(input, "OK"); });
						Ui.Click(f, "Add");
					}
					// Red is renamed and the third force is deleted and then added again, so the
					// list expected below keeps Red Army first and Green last.
					forces.SelectedIndex = 0;
					ui.Answer(input => { Ui.Get<TextBox>(input, "txtInput").Text = "Red Army"; Ui.Click(input, "OK"); });
					Ui.Click(f, "Rename");
					forces.SelectedIndex = 2;
					Ui.Click(f, "Delete");
					ui.Answer(input => { Ui.Get<TextBox>(input, "txtInput").Text = "Green"; Ui.Click(input, "OK"); });
					Ui.Click(f, "Add");
					Ui.Get<DateTimePicker>(f, "dateTimePicker1").Value = new DateTime(1944, 6, 6, 5, 30, 0);
					// The map path is answered before the button that opens the file dialog.
					ui.AnswerFile(map);
					Ui.Click(f, "Select map file");
					Ui.Click(f, "Create the campaign");
				});
				ui.Menu("createNewCampaignToolStripMenuItem");

				Assert.Equal(new List<string> { "Red Army", "Blue", "Green" }, frmMain.campaign.forces);
				Assert.True(File.Exists(Path.Combine(ui.CampaignDir, "map.png")));
				// The string concatenation uses the DateTime's default ToString, so the check
				// builds the same text the saved XML should hold.
				Assert.Contains("<campaigndatetime>" + new DateTime(1944, 6, 6, 5, 30, 0), File.ReadAllText(Path.Combine(ui.CampaignDir, "optest.xml")));
				// The toolbar's start picker sits inside a ToolStripControlHost, so it is reached
				// through the host's Control.
				Assert.Equal(new DateTime(1944, 6, 6, 5, 30, 0), ((DateTimePicker)Ui.Get<ToolStripControlHost>(ui.Main, "simRunStart").Control).Value);
				Assert.NotNull(frmMain.mainMap);
				Assert.True(Ui.Get<ToolStripItem>(ui.Main, "createUnitToolStripMenuItem").Enabled);
				Assert.True(Ui.Get<ToolStripItem>(ui.Main, "saveCampaignToolStripMenuItem").Available);
				// The submenu has one entry for each of the three forces.
				Assert.Equal(3, Ui.Get<ToolStripMenuItem>(ui.Main, "saveUnitsForForceToolStripMenuItem").DropDownItems.Count);
				// The grid is not set yet, so what needs it still waits.
				Assert.False(Ui.Get<ToolStripItem>(ui.Main, "toolBtnMoveSim").Enabled);
			});
		}

		[Fact]
		public void CreateNewCampaignWithoutForcesIsRefused()
		{
			Ui.Run(ui =>
			{
				ui.Answer(f =>
				{
					Ui.Get<TextBox>(f, "txtFullName").Text = "No forces";
					Ui.Get<TextBox>(f, "txtShortName").Text = "noforces";
					// A map file that is no image is refused with a message.
					string bad = Path.Combine(ui.Dir, "bad.jpg");
					File.WriteAllText(bad, "no image");
					ui.AnswerFile(bad);
					// Two OK answers are queued, one for the map refusal and one for the refusal
					// to create without forces, and ui.Messages[0] and [1] below match them in
					// that order.
					ui.AnswerMessage("OK");
					Ui.Click(f, "Select map file");
					// The label keeps its placeholder, which shows that no map was taken.
					Assert.Equal("(select a map file)", Ui.Get<System.Windows.Forms.Label>(f, "lblMapName").Text);
					ui.AnswerMessage("OK");
					Ui.Click(f, "Create the campaign");
					// Cancel closes the form after the refused create.
					Ui.Click(f, "Cancel");
				});
				ui.Menu("createNewCampaignToolStripMenuItem");
				Assert.StartsWith("Unable to use that file as a map.", ui.Messages[0]);
				Assert.Equal("The campaign must at least have one force.", ui.Messages[1]);
				// Nothing is created: there is no campaign object and no folder under campaigns
				// for the short name.
				Assert.Null(frmMain.campaign);
				Assert.False(Directory.Exists(Path.Combine(Path.Combine(frmMain.campaignPath, "campaigns"), "noforces")));
			});
		}

		/// <summary>A campaign with one of everything, saved by File > Save campaign.</summary>
		internal static string SaveFullCampaign(Ui ui)
		{
			// Two forces are made, and the grid values set next are ones AssertFullCampaign reads
			// back after the reload.
			ui.NewCampaign("full", "Red", "Blue");
			frmMain.mainMap.mapGridset = true;
			frmMain.mainMap.pixPrKm = 100;
			frmMain.mainMap.kmPrGrid = 1;
			frmMain.mainMap.startCoordPoint = new Point(0, 800);
			frmMain.mainMap.startXCoord = 10;
			frmMain.mainMap.startYCoord = 20;
			ColorScheme scheme = new ColorScheme("Reds", false, Color.Red.ToArgb(), Color.White.ToArgb());
			frmMain.colColorShceme.Add(scheme);
			frmMain.colAttributes.Add(new Attribute("Strength", "100"));
			Circle circle = new Circle(Color.Blue, "Artillery", "solid", HatchStyle.Horizontal, false, 100, 2000);
			circle.Size = new Size(400, 400);
			frmMain.colRangeCircles.Add(circle);
			Unit hq = new Unit("HQ", "Red", new Point(100, 100), "Zalvatec.Resources.allied.generic.gif", false, "allied", Color.Black.ToArgb(), Color.White.ToArgb(), "", "(none)");
			Unit sub = new Unit("1st", "Red", new Point(300, 200), "Zalvatec.Resources.nato.ground.f generic.png", false, "nato", Color.Black.ToArgb(), Color.White.ToArgb(), "Zalvatec.Resources.echelon.company.gif", "Company");
			// The HQ link is kept both ways as guid strings: the sub names its hq, and the HQ
			// lists the sub in subs.
			sub.hq = hq.guid.ToString();
			hq.subs.Add(sub.guid.ToString());
			// The sub takes the scheme, and AssertFullCampaign checks its guid and its Red fore
			// colour.
			sub.UseColorScheme(scheme);
			sub.colWaypoints.Add(new Waypoint(400, 300, 300, 200, 5, new DateTime(2000, 1, 1, 8, 0, 0), new DateTime(2000, 1, 1, 9, 0, 0)));
			sub.colUnitRangeCircles.Add((Circle)circle.Clone());
			sub.UpdateRangeCircles();
			sub.colUnitAttributes.Add(new Attribute("Strength", "80"));
			frmMain.colUnits.Add(hq);
			frmMain.colUnits.Add(sub);
			// The label, line and area lists are fields of the main form, reached by name through
			// Ui.Get.
			List<Label> labels = Ui.Get<List<Label>>(ui.Main, "colLabel");
			labels.Add(new Label("Hill 112", Color.Black.ToArgb(), new Point(500, 500), new Font("Microsoft Sans Serif", 10f, FontStyle.Bold), true, true, false, Color.White.ToArgb()));
			Line line = new Line(Color.Red, 2, DashStyle.DashDot, true, 0);
			line.colCoords.Add(new Point(10, 10));
			line.colCoords.Add(new Point(200, 50));
			Ui.Get<List<Line>>(ui.Main, "colLines").Add(line);
			Area area = new Area(Color.FromArgb(128, Color.Green), "polygon", "hatch", HatchStyle.Cross, true);
			area.colCoords.AddRange(new[] { new Point(600, 100), new Point(700, 100), new Point(650, 200) });
			Ui.Get<List<Area>>(ui.Main, "colAreas").Add(area);
			// Returns the path of the saved campaign file, which callers pass to Ui.Reload or
			// whose folder they delete.
			return ui.SaveAndKeep();
		}

		static void AssertFullCampaign(Ui ui)
		{
			Assert.Equal("full", frmMain.campaign.shortName);
			Assert.True(frmMain.mainMap.mapGridset);
			Assert.Equal(100, frmMain.mainMap.pixPrKm);
			Assert.Equal(2, frmMain.colUnits.Count);
			// The load keeps the order of colUnits: index 0 is the HQ and index 1 is the sub.
			Unit sub = frmMain.colUnits[1];
			Assert.Equal(frmMain.colUnits[0].guid.ToString(), sub.hq);
			Assert.Equal(sub.guid.ToString(), frmMain.colUnits[0].subs[0]);
			Assert.Equal(frmMain.colColorShceme[0].guid.ToString(), sub.colorSchemeGuid);
			Assert.Equal(Color.Red.ToArgb(), sub.foreColorValue);
			Assert.Equal(new Point(400, 300), new Point(sub.colWaypoints[0].x, sub.colWaypoints[0].y));
			Assert.Equal(new DateTime(2000, 1, 1, 9, 0, 0), sub.colWaypoints[0].ending);
			Assert.Equal("Artillery", sub.colUnitRangeCircles[0].Type);
			Assert.Equal("80", sub.colUnitAttributes[0].value);
			Assert.Equal("Strength", sub.colUnitAttributes[0].name);
			Assert.Equal("Strength", frmMain.colAttributes[0].name);
			Assert.Equal("Artillery", frmMain.colRangeCircles[0].Type);
			Assert.Equal("Hill 112", Ui.Get<List<Label>>(ui.Main, "colLabel")[0].text);
			Assert.Equal(DashStyle.DashDot, Ui.Get<List<Line>>(ui.Main, "colLines")[0].dashStyle);
			Assert.Equal(3, Ui.Get<List<Area>>(ui.Main, "colAreas")[0].colCoords.Count);
			// Drawn without an error message.
			ui.Paint();
			Assert.Empty(ui.Messages);
			// A width above zero shows that the paint placed the sub on screen.
			Assert.True(sub.screenRect.Width > 0);
		}

		[Fact]
		public void LoadExistingCampaignBringsEverythingBack()
		{
			string file = null;
			// The campaign is saved in one run and read back in a fresh one through Ui.Reload.
			Ui.Run(ui => file = SaveFullCampaign(ui));
			Ui.Reload(file, ui =>
			{
				AssertFullCampaign(ui);
				// Loaded again over itself, it is redrawn once read and no list is doubled; a new
				// campaign over it starts with empty lists.
				bool invalidated = false;
				// The flag is set only by an invalidation that happens while a campaign is set.
				ui.Main.Invalidated += delegate { invalidated = frmMain.campaign != null; };
				// This Yes answers the question asked before the open campaign is replaced.
				ui.AnswerMessage("Yes");
				ui.AnswerFile(file);
				ui.Menu("loadExistingCampaignToolStripMenuItem");
				Assert.True(invalidated);
				// Each list holds one item after loading the same file a second time, as the saved
				// campaign had one of each.
				Assert.Single(frmMain.colRangeCircles);
				Assert.Single(frmMain.colAttributes);
				Assert.Single(frmMain.colColorShceme);
				ui.AnswerMessage("Yes");
				ui.NewCampaign("fresh", "Red");
				Assert.Empty(frmMain.colRangeCircles);
				Assert.Empty(frmMain.colAttributes);
				Assert.Empty(frmMain.colColorShceme);
			});
		}

		[Fact]
		public void ToolbarOpenAndSaveAsWriteTheSameCampaign()
		{
			string file = null;
			// The saved file is opened by the toolbar in a new run, deleted, and written again
			// through the save command, and the Reload at the end checks what that command wrote.
			Ui.Run(ui => file = SaveFullCampaign(ui));
			Ui.Run(ui =>
			{
				ui.AnswerFile(file);
				ui.Menu("toolBtnOpen");
				// Deleting the file first makes the Reload below depend on the newly written file
				// alone.
				File.Delete(file);
				ui.AnswerFile(file);
				ui.Menu("saveToolStripMenuItem");
				// A backup left by an earlier save that failed gives way.
				File.WriteAllText(file + "_bak", "old");
				ui.Menu("toolBtnSave");
				Assert.False(File.Exists(file + "_bak"));
			});
			Ui.Reload(file, AssertFullCampaign);
		}

		[Fact]
		public void LoadingAnXmlFileThatIsNoCampaignLoadsNothing()
		{
			Ui.Run(ui =>
			{
				string file = Path.Combine(ui.Dir, "other.xml");
				// This is well-formed XML, but its root and elements are not those of a campaign.
				File.WriteAllText(file, "<?xml version=\"1.0\"?><something><else/></something>");
				ui.AnswerFile(file);
				ui.AnswerMessage("OK");
				ui.Menu("loadExistingCampaignToolStripMenuItem");
				Assert.StartsWith("This does not seem to be a valid campaign file.", ui.Messages[0]);
				// Neither the campaign nor the map is set when the file is refused.
				Assert.Null(frmMain.campaign);
				Assert.Null(frmMain.mainMap);
			});
		}

		[Fact]
		public void ZoomByToolbarAndWheel()
		{
			Ui.Run(ui =>
			{
				ui.NewCampaign("zoom", "Red");
				ui.Paint();
				ui.Menu("toolBtnZoomIn");
				ui.Menu("toolBtnZoomIn");
				Assert.Equal(2f, frmMain.mainMap.zoomLevel);
				// At zoom 2 the horizontal scroll bar is enabled.
				Assert.True(ui.Main.hScrollBar1.Enabled);
				// 120 is one notch of the mouse wheel in Windows Forms, and -120 is one notch the
				// other way.
				ui.Wheel(120);
				Assert.Equal(4f, frmMain.mainMap.zoomLevel);
				ui.Wheel(-120);
				ui.Menu("toolBtnZoomOut");
				Assert.Equal(1f, frmMain.mainMap.zoomLevel);
				// The About command's message is answered with OK.
				ui.AnswerMessage("OK");
				ui.Menu("aboutZalvatecToolStripMenuItem");
				Assert.StartsWith("This is Zalvatec", ui.Messages[0]);
			});
		}
	}
}
