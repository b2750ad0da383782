/*
 * Drives unit work through the main window as a user would: creating units in each symbol set, the
 * unit right-click menu, range circles and attributes, checking the static lists of frmMain
 * afterwards and, where a campaign is saved, again after loading it in a fresh window. Each dialog
 * answer is queued with Ui.Answer before the menu item or click that opens it, and answers are
 * taken in order, so a nested dialog's answer is queued inside the outer answer just before its
 * button is clicked. AddUnit puts units straight into the list when only the menu is under test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Zalvatec.Tests
{
	public class UnitTests
	{
		/// <summary>Fills Create unit for one unit and creates it; placing follows on the map.</summary>
		static void CreateUnit(Form f, string name, string set, Action<Form> more = null)
		{
			Ui.Get<TextBox>(f, "txtName").Text = name;
			Ui.Get<RadioButton>(f, "rb" + set).Checked = true;
			// Index 0 is the first unit type of the chosen set; for Nato that gives the air
			// friendly symbol asserted below.
			Ui.Get<ListBox>(f, "listBox1").SelectedIndex = 0;
			// more fills extra fields, and may open sub-dialogs, before the unit is created.
			if (more != null) more(f);
			Ui.Get<Button>(f, "cmdCreate").PerformClick();
		}

		static Unit Named(string name)
		{
			// Find gives null when no unit has the name.
			return frmMain.colUnits.Find(u => u.unitName == name);
		}

		[Fact]
		public void CreateAndPlaceUnitsOfEverySymbolSet()
		{
			Ui.Run(ui =>
			{
				ui.NewCampaign("units", "Red");
				string tank = Path.Combine(ui.Dir, "tank.png");
				// A copy of the generated map image serves as the custom unit graphic.
				File.Copy(ui.MapFile(), tank);
				ui.AnswerFile(tank);
				ui.Menu("importCustomUnitGraphicsToolStripMenuItem");

				// Each unit is placed by a click, and the dialog opens again for the next.
				ui.Answer(f => CreateUnit(f, "Nato", "Nato", d => Ui.Get<ComboBox>(d, "cboEchelon").SelectedItem = "Company"));
				ui.Menu("createUnitToolStripMenuItem");
				ui.Answer(f => CreateUnit(f, "Allied", "Allied"));
				// Each click on the map places the unit just created and reopens Create unit,
				// which takes the next queued answer; so Nato lands at 100 and Allied at 200.
				ui.Click(100, 100);
				ui.Answer(f => CreateUnit(f, "German", "German", d =>
				{
					ui.Answer(hq => { Ui.Get<ComboBox>(hq, "cmbUnitlist").Text = "Nato"; Ui.Click(hq, "OK"); });
					Ui.Click(d, "Select HQ");
				}));
				ui.Click(200, 100);
				ui.Answer(f => CreateUnit(f, "Warsaw", "Warzaw", d =>
				{
					// The scheme dialog is answered inside: a red foreground is picked through the
					// colour dialog, the scheme created and the dialog left, and then the first
					// scheme is selected for the unit.
					ui.Answer(scheme =>
					{
						Ui.Get<TextBox>(scheme, "txtName").Text = "Reds";
						ui.Answer(colors => { ((ColorDialog)Ui.Get<object>(colors, "owner")).Color = Color.Red; Ui.Click(colors, "OK"); });
						Ui.Click(scheme, "Select foreground color");
						Ui.Click(scheme, "Create");
						Ui.Click(scheme, "Exit");
					});
					Ui.Click(d, "Create/edit color scheme");
					ui.Answer(select => { Ui.Get<ComboBox>(select, "cboScheme").SelectedIndex = 0; Ui.Click(select, "OK"); });
					Ui.Click(d, "Select color scheme");
				}));
				ui.Click(300, 100);
				ui.Answer(f => CreateUnit(f, "Custom", "Custom"));
				ui.Click(400, 100);
				// The last click places Custom, and Exit closes the reopened dialog.
				ui.Answer(f => Ui.Click(f, "Exit"));
				ui.Click(500, 100);

				Assert.Equal(new[] { "Nato", "Allied", "German", "Warsaw", "Custom" }, frmMain.colUnits.ConvertAll(u => u.unitName).ToArray());
				Assert.Equal(new[] { "nato", "allied", "german", "warsaw", "custom" }, frmMain.colUnits.ConvertAll(u => u.symbolSet).ToArray());
				Assert.Equal("Zalvatec.Resources.nato.air.f generic.png", Named("Nato").symbolName);
				Assert.Equal("Zalvatec.Resources.echelon.company.gif", Named("Nato").echelon);
				Assert.InRange(Named("Allied").coord.X, 195, 205);
				Assert.InRange(Named("Custom").coord.X, 495, 505);
				// Selecting Nato as HQ links both ways: German's hq holds Nato's guid and Nato's
				// subs hold German's.
				Assert.Equal(Named("Nato").guid.ToString(), Named("German").hq);
				Assert.Contains(Named("German").guid.ToString(), Named("Nato").subs);
				Assert.Equal(frmMain.colColorShceme[0].guid.ToString(), Named("Warsaw").colorSchemeGuid);
				Assert.Equal(Color.Red.ToArgb(), Named("Warsaw").foreColorValue);
				Assert.Equal("tank.png", Named("Custom").symbolName);
				ui.Paint();
				// No message box opened during creation or painting.
				Assert.Empty(ui.Messages);
			});
		}

		[Fact]
		public void CreateUnitWithoutATypeIsRefused()
		{
			Ui.Run(ui =>
			{
				ui.NewCampaign("notype", "Red");
				ui.Answer(f =>
				{
					Ui.Get<TextBox>(f, "txtName").Text = "Nobody";
					// The message answer is queued before the click, as the refusal opens a
					// message box while Create unit is still shown.
					ui.AnswerMessage("OK");
					Ui.Get<Button>(f, "cmdCreate").PerformClick();
					Ui.Click(f, "Exit");
				});
				// The toolbar button is used here in place of the menu item.
				ui.Menu("toolBtnCreateUnits");
				Assert.Equal("You must select a unit type before creating a unit", ui.Messages[0]);
				Assert.Empty(frmMain.colUnits);
			});
		}

		static Unit AddUnit(string name, int x, int y)
		{
			// Units go straight into the list, skipping Create unit, with black and white colours.
			Unit u = new Unit(name, "Red", new Point(x, y), "Zalvatec.Resources.warsaw.generic.gif", false, "warsaw", Color.Black.ToArgb(), Color.White.ToArgb(), "", "(none)");
			frmMain.colUnits.Add(u);
			return u;
		}

		[Fact]
		public void UnitMenuChangesSurviveSaveAndReload()
		{
			string file = null;
			Ui.Run(ui =>
			{
				ui.NewCampaign("unitmenu", "Red");
				Unit a = AddUnit("A", 100, 100);
				Unit b = AddUnit("B", 300, 300);
				Unit c = AddUnit("C", 600, 600);
				// C is A's HQ, so editing A can be seen to keep C's subs list.
				a.hq = c.guid.ToString();
				c.subs.Add(a.guid.ToString());

				// A right-click on a unit picks it for the unit menu items that follow.
				ui.Click(100, 100, MouseButtons.Right);
				ui.Menu("moveUnitToolStripMenuItem");
				ui.Click(500, 200);
				Assert.InRange(a.coord.X, 495, 505);

				ui.Click(500, 200, MouseButtons.Right);
				ui.Menu("toFrontToolStripMenuItem");
				// To front moves the unit to the end of the list, and to back moves it to the
				// start.
				Assert.Same(a, frmMain.colUnits[2]);
				ui.Click(600, 600, MouseButtons.Right);
				ui.Menu("toBackToolStripMenuItem");
				Assert.Equal("C", frmMain.colUnits[0].unitName);

				ui.Click(500, 200, MouseButtons.Right);
				ui.Answer(f => { Ui.Get<TextBox>(f, "txtName").Text = "A edited"; Ui.Get<Button>(f, "cmdCreate").PerformClick(); });
				ui.Menu("editUnitToolStripMenuItem");
				Assert.Equal("A edited", a.unitName);
				// The rename leaves A's guid as it was, so C's subs still hold it once.
				Assert.Equal(new List<string> { a.guid.ToString() }, c.subs);
				// A NATO ground unit keeps its type when only its side is changed.
				Unit nato = new Unit("N", "Red", new Point(100, 600), "Zalvatec.Resources.nato.ground.f generic.png", false, "nato", Color.Black.ToArgb(), Color.White.ToArgb(), "", "(none)");
				frmMain.colUnits.Add(nato);
				ui.Click(100, 600, MouseButtons.Right);
				ui.Answer(f => { Ui.Get<RadioButton>(f, "rbHostile").Checked = true; Ui.Get<Button>(f, "cmdCreate").PerformClick(); });
				ui.Menu("editUnitToolStripMenuItem");
				// Hostile swaps the side letter f for h in the symbol name.
				Assert.Equal("Zalvatec.Resources.nato.ground.h generic.png", nato.symbolName);
				frmMain.colUnits.Remove(nato);

				ui.Answer(f => { Ui.Get<TextBox>(f, "txtInput").Text = "2,5x"; Ui.Click(f, "OK"); });
				ui.AnswerMessage("OK");
				ui.Menu("editUnitImageSizeToolStripMenuItem");
				// 2,5x is not read as a number: a message box is answered and the size stays 1.0.
				Assert.Equal(1.0, a.CustomUnitSizeMod);
				ui.Click(500, 200, MouseButtons.Right);
				ui.Answer(f => { Ui.Get<TextBox>(f, "txtInput").Text = "2"; Ui.Click(f, "OK"); });
				ui.Menu("editUnitImageSizeToolStripMenuItem");
				Assert.Equal(2.0, a.CustomUnitSizeMod);

				ui.Click(300, 300, MouseButtons.Right);
				ui.AnswerMessage("Yes");
				// Deleting asks for confirmation, answered Yes.
				ui.Menu("deleteUnitToolStripMenuItem3");
				Assert.DoesNotContain(b, frmMain.colUnits);
				file = ui.SaveAndKeep();
			});
			Ui.Reload(file, ui =>
			{
				// B is gone, and the order set by to front and to back is kept after loading.
				Assert.Equal(new[] { "C", "A edited" }, frmMain.colUnits.ConvertAll(u => u.unitName).ToArray());
				Assert.InRange(frmMain.colUnits[1].coord.X, 495, 505);
				Assert.Equal(2.0, frmMain.colUnits[1].CustomUnitSizeMod);
			});
		}

		[Fact]
		public void RangeCirclesDefinedAddedMovedAndDeleted()
		{
			Ui.Run(ui =>
			{
				ui.NewCampaign("circles", "Red");
				// The grid makes 100 map pixels one km.
				ui.MakeGrid();
				ui.Answer(f =>
				{
					foreach (var circle in new[] { Tuple.Create("Gun", "2000"), Tuple.Create("Mortar", "500") })
					{
						Ui.Get<TextBox>(f, "txtType").Text = circle.Item1;
						Ui.Get<TextBox>(f, "txtRange").Text = circle.Item2;
						Ui.Click(f, "Create");
					}
					Ui.Click(f, "Exit");
				});
				ui.Menu("createRangeCirclesToolStripMenuItem");
				Assert.Equal(new[] { "Gun", "Mortar" }, frmMain.colRangeCircles.ConvertAll(c => c.Type).ToArray());

				Unit unit = AddUnit("Battery", 400, 400);
				foreach (string type in new[] { "Gun", "Mortar" })
				{
					ui.Click(400, 400, MouseButtons.Right);
					ui.Answer(f => { Ui.Get<ComboBox>(f, "cboCircles").SelectedItem = type; Ui.Click(f, "OK"); });
					ui.Menu("addRangeCircleToolStripMenuItem");
				}
				Circle gun = unit.colUnitRangeCircles[0];
				Assert.Equal("Gun", gun.Type);
				// The unit gets its own copy of the defined circle.
				Assert.NotSame(frmMain.colRangeCircles[0], gun);
				Assert.Equal(new Point(400 - gun.Size.Width / 2, 400 - gun.Size.Width / 2), gun.Coord);
				// 2000 m at 100 px per km is a 4 km diameter, about 400 px, centred on the unit.
				Assert.InRange(gun.Size.Width, 390, 410);

				ui.Click(400, 400, MouseButtons.Right);
				ui.Menu("moveUnitToolStripMenuItem");
				ui.Click(600, 400);
				// Moving the unit moves its circles with it.
				Assert.Equal(unit.coord.X - gun.Size.Width / 2, gun.Coord.X);

				ui.Click(600, 400, MouseButtons.Right);
				// Delete last takes Mortar, the circle added second.
				ui.Menu("deleteLastRangeCircleToolStripMenuItem");
				Assert.Equal(new[] { "Gun" }, unit.colUnitRangeCircles.ConvertAll(c => c.Type).ToArray());
				ui.Click(600, 400, MouseButtons.Right);
				ui.AnswerMessage("Yes");
				ui.Menu("deleteAllRangeCirclesToolStripMenuItem");
				Assert.Empty(unit.colUnitRangeCircles);
			});
		}

		[Fact]
		public void AttributesDefinedAndGivenToAUnitSurviveSaveAndReload()
		{
			string file = null;
			Ui.Run(ui =>
			{
				ui.NewCampaign("attributes", "Red");
				foreach (var attribute in new[] { Tuple.Create("Morale", "High"), Tuple.Create("Supply", "Low") })
				{
					ui.Answer(f =>
					{
						// Typing a new name into the combo box defines an attribute with a default
						// value.
						Ui.Get<ComboBox>(f, "cboAttribute").Text = attribute.Item1;
						Ui.Get<TextBox>(f, "txtValue").Text = attribute.Item2;
						Ui.Click(f, "OK");
					});
					ui.Menu("createupateAttributesToolStripMenuItem");
				}
				Unit unit = AddUnit("Company", 400, 400);
				ui.Click(400, 400, MouseButtons.Right);
				ui.Answer(f =>
				{
					Ui.Get<ComboBox>(f, "cboAttribute").SelectedIndex = 1;
					// Choosing an attribute fills in its defined value, here Low.
					Assert.Equal("Low", Ui.Get<TextBox>(f, "txtValue").Text);
					Ui.Get<TextBox>(f, "txtValue").Text = "Good";
					Ui.Click(f, "OK");
				});
				ui.Menu("addAttributeToolStripMenuItem");
				Assert.Equal("Supply", unit.colUnitAttributes[0].name);
				Assert.Equal("Good", unit.colUnitAttributes[0].value);
				// Changing the unit's value leaves the campaign's definition as it was.
				Assert.Equal("Low", frmMain.colAttributes[1].value);
				file = ui.SaveAndKeep();
			});
			Ui.Reload(file, ui =>
			{
				Assert.Equal(new[] { "Morale", "Supply" }, frmMain.colAttributes.ConvertAll(a => a.name).ToArray());
				// Both definitions and the unit's own value come back after loading.
				Assert.Equal("Good", frmMain.colUnits[0].colUnitAttributes[0].value);
			});
		}
	}
}
