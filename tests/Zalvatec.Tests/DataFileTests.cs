/*
 * Saves parts of a campaign to separate data files through the File menu and loads them back,
 * checking that units, waypoints, labels, lines and areas return and that unit links by guid
 * survive. Save answers the file dialog with a path under the test folder and then runs the given
 * save command. Load does the same for the one load command that serves every kind of data file.
 * Tests that start from SaveFullCampaign delete that campaign's folder at the end.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Zalvatec.Tests
{
	public class DataFileTests
	{
		static string Save(Ui ui, string item, string name)
		{
			string file = Path.Combine(ui.Dir, name);
			ui.AnswerFile(file);
			ui.Menu(item);
			return file;
		}

		static void Load(Ui ui, string file)
		{
			ui.AnswerFile(file);
			ui.Menu("loadDatafileToolStripMenuItem");
		}

		[Fact]
		public void SavedUnitsMergeBackIntoTheCampaign()
		{
			Ui.Run(ui =>
			{
				string campaign = CampaignTests.SaveFullCampaign(ui);
				string units = Save(ui, "saveUnitsToolStripMenuItem", "all.units");
				Unit hq = frmMain.colUnits[0], sub = frmMain.colUnits[1];
				string subGuid = sub.guid.ToString();
				// The HQ stays and is changed, the other unit and the campaign's lists go.
				hq.unitName = "renamed";
				hq.echelon = "Zalvatec.Resources.echelon.company.gif";
				hq.UpdateSymbol(hq.symbolName, hq.echelon);
				frmMain.colUnits.Remove(sub);
				frmMain.colColorShceme.Clear();
				frmMain.colRangeCircles.Clear();
				Load(ui, units);
				Assert.Equal(2, frmMain.colUnits.Count);
				// The HQ keeps its object identity: the saved values are written into the unit
				// already in the list instead of adding a second HQ.
				Assert.Same(hq, frmMain.colUnits[0]);
				Assert.Equal("HQ", hq.unitName);
				// The echelon comes back as the empty string the HQ was made with.
				Assert.Equal("", hq.echelon);
				Unit back = frmMain.colUnits[1];
				Assert.Equal(subGuid, back.guid.ToString());
				Assert.Equal(hq.guid.ToString(), back.hq);
				// After the merge, the HQ's subs list holds the sub's guid once.
				Assert.Equal(new List<string> { subGuid }, hq.subs);
				Assert.Equal(new Point(400, 300), new Point(back.colWaypoints[0].x, back.colWaypoints[0].y));
				Assert.Equal("Artillery", back.colUnitRangeCircles[0].Type);
				Assert.Equal(Color.Red.ToArgb(), back.foreColorValue);
				// The cleared scheme and circle lists are filled again from the units file.
				Assert.Equal("Reds", frmMain.colColorShceme[0].name);
				Assert.Equal("Artillery", frmMain.colRangeCircles[0].Type);
				// SaveFullCampaign keeps its campaign file, so that campaign's folder is deleted
				// here.
				Directory.Delete(Path.GetDirectoryName(campaign), true);
			});
		}

		[Fact]
		public void SavedWaypointsLabelsLinesAndAreasLoadBack()
		{
			Ui.Run(ui =>
			{
				string campaign = CampaignTests.SaveFullCampaign(ui);
				string waypoints = Save(ui, "saveUnitWaypointsToolStripMenuItem", "all.waypoints");
				string labels = Save(ui, "saveLabelsToolStripMenuItem", "all.labels");
				string lines = Save(ui, "saveLinesToolStripMenuItem", "all.lines");
				string areas = Save(ui, "saveAreasToolStripMenuItem", "all.areas");
				Unit sub = frmMain.colUnits[1];
				// Everything the four files hold is cleared first, so each list below is filled
				// only by its own load.
				sub.colWaypoints.Clear();
				List<Label> colLabel = Ui.Get<List<Label>>(ui.Main, "colLabel");
				List<Line> colLines = Ui.Get<List<Line>>(ui.Main, "colLines");
				List<Area> colAreas = Ui.Get<List<Area>>(ui.Main, "colAreas");
				colLabel.Clear();
				colLines.Clear();
				colAreas.Clear();
				Load(ui, waypoints);
				Load(ui, labels);
				Load(ui, lines);
				Load(ui, areas);
				Assert.Equal(new Point(400, 300), new Point(sub.colWaypoints[0].x, sub.colWaypoints[0].y));
				Assert.Equal("Hill 112", colLabel[0].text);
				Assert.Equal(DashStyle.DashDot, colLines[0].dashStyle);
				Assert.True(colLines[0].arrow);
				Assert.Equal(3, colAreas[0].colCoords.Count);
				Assert.Equal(HatchStyle.Cross, colAreas[0].hatchStyle);
				// No message means all four loads went through without an error.
				Assert.Empty(ui.Messages);
				Directory.Delete(Path.GetDirectoryName(campaign), true);
			});
		}

		/// <summary>
		/// Adds an unplaced-force unit to the campaign and, when hq is given, links the two both
		/// ways by guid strings as SaveFullCampaign does.
		/// </summary>
		static Unit AddUnit(string name, string force, Unit hq)
		{
			Unit u = new Unit(name, force, new Point(50, 50), "Zalvatec.Resources.warsaw.generic.gif", false, "warsaw", Color.Black.ToArgb(), Color.White.ToArgb(), "", "(none)");
			if (hq != null)
			{
				u.hq = hq.guid.ToString();
				hq.subs.Add(u.guid.ToString());
			}
			frmMain.colUnits.Add(u);
			return u;
		}

		/// <summary>
		/// Returns the text of every unitname element in a saved units file, in document order.
		/// </summary>
		static List<string> UnitNames(string file)
		{
			List<string> names = new List<string>();
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			doc.Load(file);
			foreach (System.Xml.XmlNode n in doc.GetElementsByTagName("unitname")) names.Add(n.InnerText);
			return names;
		}

		[Fact]
		public void SaveUnitsForForceAndForFormation()
		{
			Ui.Run(ui =>
			{
				ui.NewCampaign("forces", "Red", "Blue");
				Unit army = AddUnit("Army", "Red", null);
				Unit corps = AddUnit("Corps", "Red", army);
				AddUnit("Division", "Red", corps);
				Unit other = AddUnit("Other HQ", "Red", null);
				AddUnit("Other division", "Red", other);
				AddUnit("Blue unit", "Blue", null);

				string blue = Path.Combine(ui.Dir, "blue.units");
				ui.AnswerFile(blue);
				// The per-force submenu lists the forces in the order they were created, so index
				// 1 is Blue.
				Ui.Get<ToolStripMenuItem>(ui.Main, "saveUnitsForForceToolStripMenuItem").DropDownItems[1].PerformClick();
				ui.Pump();
				// Only the one Blue unit is written, and the five Red units stay out.
				Assert.Equal(new List<string> { "Blue unit" }, UnitNames(blue));

				string corpsFile = Path.Combine(ui.Dir, "corps.units");
				ui.Answer(f =>
				{
					// The formation list offers only units that have subordinates, so the
					// Division, the other division and the Blue unit, which have none, are left
					// out.
					Assert.Equal(new object[] { "Army", "Corps", "Other HQ" }, new List<object>(Ui.Get<ComboBox>(f, "cmbUnitlist").Items.Cast<object>()).ToArray());
					Ui.Get<ComboBox>(f, "cmbUnitlist").Text = "Corps";
					ui.AnswerFile(corpsFile);
					Ui.Click(f, "OK");
				});
				ui.Menu("saveUnitsForFormationsToolStripMenuItem");
				// A formation file holds the chosen HQ and the units under it, here Corps and
				// Division, but not Army above it.
				Assert.Equal(new List<string> { "Corps", "Division" }, UnitNames(corpsFile));
			});
		}

		[Fact]
		public void ImportedCustomGraphicsAreListedInCreateUnit()
		{
			Ui.Run(ui =>
			{
				ui.NewCampaign("custom", "Red");
				string a = Path.Combine(ui.Dir, "tank.png"), b = Path.Combine(ui.Dir, "ship.png"), c = Path.Combine(ui.Dir, "broken.png");
				File.Copy(ui.MapFile(), a);
				File.Copy(ui.MapFile(), b);
				File.WriteAllText(c, "no image");
				// Three files are imported in one dialog answer, and the third holds text rather
				// than an image.
				ui.AnswerFile(a, b, c);
				ui.Menu("importCustomUnitGraphicsToolStripMenuItem");
				// Imported files are copied into the campaign's custom graphic folder.
				Assert.True(File.Exists(Path.Combine(Path.Combine(ui.CampaignDir, "custom graphic"), "tank.png")));
				List<object> listed = null;
				ui.Answer(f =>
				{
					Ui.Get<RadioButton>(f, "rbCustom").Checked = true;
					listed = new List<object>(Ui.Get<ListBox>(f, "listBox1").Items.Cast<object>());
					// A file that is no image is refused with a message when it is picked.
					ui.AnswerMessage("OK");
					Ui.Get<ListBox>(f, "listBox1").SelectedIndex = 0;
					Ui.Click(f, "Exit");
				});
				ui.Menu("createUnitToolStripMenuItem");
				// The list is sorted by name and includes the broken file, which is refused only
				// when it is picked.
				Assert.Equal(new List<object> { "broken.png", "ship.png", "tank.png" }, listed);
				Assert.StartsWith("Unable to use that file.", ui.Messages[0]);
			});
		}

		[Fact]
		public void NothingToSaveAndNoDataFileChangeNothing()
		{
			Ui.Run(ui =>
			{
				ui.NewCampaign("nodata", "Red");
				ui.AnswerMessage("OK");
				ui.Menu("saveLabelsToolStripMenuItem");
				// With no labels, the save says so and writes no labels file.
				Assert.Equal("No data to save.", ui.Messages[0]);
				Assert.Empty(Directory.GetFiles(ui.CampaignDir, "*.labels"));

				AddUnit("Unit", "Red", null);
				string file = Path.Combine(ui.Dir, "x.units");
				// The file has a campaign root but holds no units, labels or other data.
				File.WriteAllText(file, "<?xml version=\"1.0\"?><campaign><notes>none</notes></campaign>");
				Load(ui, file);
				// The unit and the empty label list are left as they were, and the one message is
				// the earlier one from the save, so this load raised none.
				Assert.Single(frmMain.colUnits);
				Assert.Empty(Ui.Get<List<Label>>(ui.Main, "colLabel"));
				Assert.Single(ui.Messages);
			});
		}
	}
}
