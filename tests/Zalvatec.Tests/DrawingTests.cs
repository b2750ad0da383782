/*
 * Draws labels, lines, areas, unit areas and AO rectangles on the map with the mouse, and checks
 * how each is edited, moved, deleted and saved. Clicks and drags are given in map pixels, and
 * moved positions are asserted within five pixels of where they were aimed. Most tests end with
 * SaveAndKeep and a Ui.Reload to check that the changes reached the file. Right-click menus act on
 * the item under the pointer, so each menu item is run right after the right click that picked its
 * item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Xunit;

namespace Zalvatec.Tests
{
	public class DrawingTests
	{
		/// <summary>
		/// Gives the integer centre of a rectangle: for X 10 and Width 5, the result is 10 + 5/2 =
		/// 12.
		/// </summary>
		static Point Centre(Rectangle r)
		{
			return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
		}

		static void RightClickLabel(Ui ui, Label label)
		{
			// The label's screenRect is read after the paint, and the mouse is moved over the
			// label before the right button goes down.
			ui.Paint();
			ui.Mouse("MouseMove", MouseButtons.None, Centre(label.screenRect));
			ui.Mouse("MouseDown", MouseButtons.Right, Centre(label.screenRect));
		}

		[Fact]
		public void LabelsPlacedEditedMovedAndDeleted()
		{
			string file = null;
			Ui.Run(ui =>
			{
				ui.NewCampaign("labels", "Red");
				List<Label> labels = Ui.Get<List<Label>>(ui.Main, "colLabel");
				ui.Answer(f =>
				{
					Ui.Get<TextBox>(f, "txtText").Text = "Bridge";
					// The font is set on the form's font field directly rather than through its
					// font dialog.
					Ui.Set(f, "font", new Font("Microsoft Sans Serif", 80f));
					Ui.Click(f, "OK");
				});
				ui.Menu("toolBtnCreateLabel");
				// Both clicks place a label with the text and font given once to the form.
				ui.Click(200, 200);
				ui.Click(600, 400);
				// Another tool ends the placing.
				ui.Menu("deleteLineSegmentToolStripMenuItem");
				// This click falls to the line-delete tool and adds no label, so the count stays
				// at two.
				ui.Click(700, 700);
				ui.Menu("deleteLineSegmentToolStripMenuItem");
				Assert.Equal(2, labels.Count);
				Assert.NotEqual(labels[0].coord, labels[1].coord);
				// Each label gets its own ID.
				Assert.NotEqual(labels[0].ID, labels[1].ID);

				RightClickLabel(ui, labels[1]);
				ui.Answer(f =>
				{
					Ui.Get<TextBox>(f, "txtText").Text = "Ford";
					// The font dialog's answer sets the font on the FontDialog held in that form's
					// owner field, and the answer is queued before cmdFont opens it.
					ui.Answer(fonts => { ((FontDialog)Ui.Get<object>(fonts, "owner")).Font = new Font("Microsoft Sans Serif", 60f, FontStyle.Bold); Ui.Click(fonts, "OK"); });
					Ui.Get<Button>(f, "cmdFont").PerformClick();
					Ui.Click(f, "OK");
				});
				// The edit applies only to the label right-clicked before it, labels[1], and
				// labels[0] keeps its text.
				Ui.Get<ToolStripItem>(ui.Main, "editLabelToolStripMenuItem").PerformClick();
				Assert.Equal("Ford", labels[1].text);
				Assert.True(labels[1].font.Bold);
				Assert.Equal("Bridge", labels[0].text);

				RightClickLabel(ui, labels[1]);
				Ui.Get<ToolStripItem>(ui.Main, "moveLabelToolStripMenuItem").PerformClick();
				ui.Click(800, 100);
				// The moved label's coord lands within five pixels of the click at x 800.
				Assert.InRange(labels[1].coord.X, 795, 805);

				RightClickLabel(ui, labels[0]);
				// Yes answers the question asked before the label is deleted.
				ui.AnswerMessage("Yes");
				Ui.Get<ToolStripItem>(ui.Main, "deleteLabelToolStripMenuItem").PerformClick();
				Assert.Single(labels);
				file = ui.SaveAndKeep();
			});
			Ui.Reload(file, ui =>
			{
				Label label = Ui.Get<List<Label>>(ui.Main, "colLabel")[0];
				Assert.Equal("Ford", label.text);
				Assert.True(label.font.Bold);
			});
		}
		[Fact]
		public void LinesDrawnPointMovedJointAndLineDeleted()
		{
			string file = null;
			Ui.Run(ui =>
			{
				ui.NewCampaign("lines", "Red");
				List<Line> lines = Ui.Get<List<Line>>(ui.Main, "colLines");
				// The line form is accepted with its defaults, and the next two clicks make a
				// two-point line.
				ui.Answer(f => Ui.Click(f, "OK"));
				ui.Menu("drawLinesToolStripMenuItem");
				ui.Click(100, 100);
				ui.Click(300, 100);
				ui.Answer(f =>
				{
					Ui.Get<RadioButton>(f, "rbPolyLines").Checked = true;
					Ui.Get<ComboBox>(f, "cboDashStyle").SelectedItem = "Dash-Dot";
					Ui.Get<CheckBox>(f, "chkArrow").Checked = true;
					Ui.Click(f, "OK");
				});
				ui.Menu("toolBtnCreateLine");
				ui.Click(100, 500);
				ui.Click(300, 500);
				ui.Click(500, 600);
				ui.Click(700, 500);
				// The right click ends the poly line without adding a fifth point where the last
				// one stood.
				ui.Click(700, 500, MouseButtons.Right);
				Assert.Equal(2, lines.Count);
				Assert.Equal(2, lines[0].colCoords.Count);
				Line poly = lines[1];
				Assert.Equal(4, poly.colCoords.Count);
				Assert.Equal(DashStyle.DashDot, poly.dashStyle);
				Assert.True(poly.arrow);

				// A click on the third point picks it, and the next click puts it down at 500,700.
				ui.Menu("moveLineToolStripMenuItem1");
				ui.Click(poly.colCoords[2].X, poly.colCoords[2].Y);
				ui.Click(500, 700);
				Assert.InRange(poly.colCoords[2].Y, 695, 705);

				ui.Menu("deleteLineSegmentToolStripMenuItem");
				ui.AnswerMessage("Yes");
				// Clicking a point of the poly line after a Yes removes that point and leaves
				// three.
				ui.Click(poly.colCoords[1].X, poly.colCoords[1].Y);
				Assert.Equal(3, poly.colCoords.Count);
				ui.AnswerMessage("Yes");
				// Clicking a point of the two-point line removes the whole line, so only poly
				// remains.
				ui.Click(lines[0].colCoords[0].X, lines[0].colCoords[0].Y);
				Assert.Equal(new[] { poly }, lines.ToArray());
				file = ui.SaveAndKeep();
			});
			Ui.Reload(file, ui =>
			{
				Line line = Ui.Get<List<Line>>(ui.Main, "colLines")[0];
				Assert.Equal(3, line.colCoords.Count);
				Assert.Equal(DashStyle.DashDot, line.dashStyle);
			});
		}

		/// <summary>Sets frmArea, beside the map, to a type and fill, and starts drawing.</summary>
		static void AreaSettings(Ui ui, string type, string fill)
		{
			frmArea form = Ui.Get<frmArea>(ui.Main, "formArea");
			// The area form must already be shown by createAreaToolStripMenuItem or
			// drawUnitAreaToolStripMenuItem.
			Assert.True(form.Visible);
			// Radio button names are built from the arguments: type Rectangle gives rbRectangle,
			// and fill Solid gives rbFillSolid.
			Ui.Get<RadioButton>(form, "rb" + type).Checked = true;
			Ui.Get<RadioButton>(form, "rbFill" + fill).Checked = true;
			Ui.Get<ComboBox>(form, "cboHatchStyle").SelectedItem = "Cross";
			Ui.Click(form, "Draw");
		}

		[Fact]
		public void AreasDrawnMovedNodeMovedAndDeleted()
		{
			string file = null;
			Ui.Run(ui =>
			{
				ui.NewCampaign("areas", "Red");
				List<Area> areas = Ui.Get<List<Area>>(ui.Main, "colAreas");
				ui.Menu("createAreaToolStripMenuItem");
				AreaSettings(ui, "Rectangle", "Solid");
				// The rectangle is dragged from bottom right to top left and is still stored with
				// its corner near 100,100 and a width near 200.
				ui.Drag(300, 300, 100, 100);
				AreaSettings(ui, "Ellipse", "Outline");
				ui.Drag(400, 100, 600, 200);
				AreaSettings(ui, "Polygon", "Hatch");
				ui.Click(100, 500);
				ui.Click(300, 500);
				ui.Click(200, 700);
				ui.Click(200, 700, MouseButtons.Right);
				// Types and fills are stored in lower case, whatever the case of the radio button
				// names.
				Assert.Equal(new[] { "rectangle", "ellipse", "polygon" }, areas.ConvertAll(a => a.type).ToArray());
				Assert.Equal(new[] { "solid", "outline", "hatch" }, areas.ConvertAll(a => a.fillStyle).ToArray());
				Area rect = areas[0], poly = areas[2];
				Assert.InRange(rect.coord.X, 95, 105);
				Assert.InRange(rect.size.Width, 195, 205);
				Assert.Equal(HatchStyle.Cross, poly.hatchStyle);
				Assert.Equal(3, poly.colCoords.Count);

				// A unit made in the program, not read from a file, is on the map.
				AddUnit(900, 750);
				ui.Menu("moveEntireAreaToolStripMenuItem");
				// A click inside the rectangle at 200,200 and then at 800,600 moves it by 600, so
				// coord.X goes from 100 to about 700.
				ui.Click(200, 200);
				ui.Click(800, 600);
				Assert.InRange(rect.coord.X, 695, 705);

				ui.Menu("editPolyareaNodesToolStripMenuItem");
				// The polygon's third node is taken from 200,700 to 250,750.
				ui.Click(poly.colCoords[2].X, poly.colCoords[2].Y);
				ui.Click(250, 750);
				Assert.InRange(poly.colCoords[2].X, 245, 255);

				ui.Menu("deleteAreaToolStripMenuItem");
				ui.AnswerMessage("Yes");
				// The click at 500,150 lies inside the ellipse dragged from 400,100 to 600,200, so
				// only the ellipse is removed.
				ui.Click(500, 150);
				Assert.Equal(new[] { rect, poly }, areas.ToArray());
				file = ui.SaveAndKeep();
			});
			Ui.Reload(file, ui =>
			{
				List<Area> areas = Ui.Get<List<Area>>(ui.Main, "colAreas");
				Assert.Equal(new[] { "rectangle", "polygon" }, areas.ConvertAll(a => a.type).ToArray());
				Assert.InRange(areas[1].colCoords[2].X, 245, 255);
			});
		}

		/// <summary>
		/// Adds an unlinked unit at a given map point.
		/// </summary>
		static Unit AddUnit(int x, int y)
		{
			Unit u = new Unit("Unit", "Red", new Point(x, y), "Zalvatec.Resources.warsaw.generic.gif", false, "warsaw", Color.Black.ToArgb(), Color.White.ToArgb(), "", "(none)");
			frmMain.colUnits.Add(u);
			return u;
		}

		[Fact]
		public void UnitAreaBelongsToTheUnitMovesWithItAndIsDeletedWithAQuestion()
		{
			Ui.Run(ui =>
			{
				ui.NewCampaign("unitarea", "Red");
				List<Area> areas = Ui.Get<List<Area>>(ui.Main, "colAreas");
				Unit unit = AddUnit(400, 400);
				// The right click picks the unit for the context menu item that follows.
				ui.Click(400, 400, MouseButtons.Right);
				ui.Menu("drawUnitAreaToolStripMenuItem");
				AreaSettings(ui, "Rectangle", "Solid");
				ui.Drag(300, 300, 500, 500);
				// The area is tied to the unit through its id, stored in areaID, and the area form
				// is hidden once the area is drawn.
				Assert.Equal(areas[0].id.ToString(), unit.areaID);
				Assert.False(Ui.Get<frmArea>(ui.Main, "formArea").Visible);

				ui.Click(400, 400, MouseButtons.Right);
				ui.Menu("moveUnitToolStripMenuItem");
				// The unit moves 200 to the right, and its area, which started at x 300, goes with
				// it to about 500.
				ui.Click(600, 400);
				Assert.InRange(areas[0].coord.X, 495, 505);

				ui.Menu("deleteAreaToolStripMenuItem");
				ui.AnswerMessage("Yes");
				ui.Click(650, 450);
				// Deleting an area that belongs to a unit brings a warning, answered Yes, and then
				// clears the unit's areaID.
				Assert.StartsWith("This area (of type rectangle) is attached to a unit.", ui.Messages[0]);
				Assert.Empty(areas);
				Assert.Equal("", unit.areaID);
			});
		}

		[Fact]
		public void AORectangleAddedPointedEditedTurnedAndDeleted()
		{
			string file = null;
			Ui.Run(ui =>
			{
				ui.NewCampaign("ao", "Red");
				// A grid is made before AO rectangles are used.
				ui.MakeGrid();
				List<Area> areas = Ui.Get<List<Area>>(ui.Main, "colAreas");
				Unit unit = AddUnit(400, 400);

				ui.Click(400, 400, MouseButtons.Right);
				ui.Answer(f =>
				{
					Ui.Get<TextBox>(f, "txtWidth").Text = "wide";
					Ui.Get<TextBox>(f, "txtHeight").Text = "1000";
					ui.AnswerMessage("OK");
					Ui.Click(f, "Ok");
					Ui.Click(f, "Exit");
				});
				ui.Menu("addAORectangleToolStripMenuItem");
				// The width "wide" is refused with a message and nothing is added, and Exit then
				// leaves the form.
				Assert.Equal("Unable to convert typed width to a number.\nPlease try again.", ui.Messages[0]);
				Assert.Empty(areas);

				ui.Click(400, 400, MouseButtons.Right);
				ui.Answer(f =>
				{
					Ui.Get<TextBox>(f, "txtWidth").Text = "2000";
					Ui.Get<TextBox>(f, "txtHeight").Text = "1000";
					// Typed text that names no hatch style is taken as Horizontal.
					((frmRectangleFacing)f).rbFillHatch.Checked = true;
					((frmRectangleFacing)f).cboHatchStyle.Text = "stripes";
					((frmRectangleFacing)f).foreColor = Color.Purple;
					Ui.Click(f, "Ok");
				});
				ui.Menu("addAORectangleToolStripMenuItem");
				// The pointer's position sets the facing: from the unit at 400,400 to 600,400
				// gives an angle near 90.
				ui.MoveTo(600, 400);
				ui.Click(600, 400);
				Area ao = areas[0];
				Assert.True(ao.aoArea);
				Assert.Equal(HatchStyle.Horizontal, ao.hatchStyle);
				Assert.Equal(ao.id.ToString(), unit.areaID);
				Assert.InRange(ao.angle, 85, 95);
				// Purple pixels in the painted map show the AO was drawn in the form's fore
				// colour.
				Assert.True(ui.Count(Color.Purple) > 0, "drawn");

				ui.Click(400, 400, MouseButtons.Right);
				ui.Answer(f =>
				{
					// The edit form opens with the saved width.
					Assert.Equal("2000", Ui.Get<TextBox>(f, "txtWidth").Text);
					Ui.Get<TextBox>(f, "txtWidth").Text = "3000";
					((frmRectangleFacing)f).cboHatchStyle.Text = "dots";
					Ui.Click(f, "Ok");
				});
				ui.Menu("editAORectangleToolStripMenuItem");
				// The edit changes the size of the same area in place and adds no second one.
				Assert.Equal(new Size(3000, 1000), ao.size);
				Assert.Single(areas);

				ui.Click(400, 400, MouseButtons.Right);
				ui.Menu("setNewAngleToolStripMenuItem");
				// Pointing straight down from 400,400 to 400,650 turns the AO to near 180.
				ui.MoveTo(400, 600);
				ui.MoveTo(400, 650);
				ui.Click(400, 650);
				Assert.InRange(ao.angle, 175, 185);
				// The file is saved before the delete, so the reload below still finds the AO and
				// its link to the unit.
				file = ui.SaveAndKeep();

				ui.Click(400, 400, MouseButtons.Right);
				ui.AnswerMessage("Yes");
				ui.Menu("deleteAORectangleToolStripMenuItem");
				Assert.Empty(areas);
				Assert.Equal("", unit.areaID);
			});
			Ui.Reload(file, ui =>
			{
				Area ao = Ui.Get<List<Area>>(ui.Main, "colAreas")[0];
				Assert.True(ao.aoArea);
				Assert.Equal(new Size(3000, 1000), ao.size);
				Assert.Equal(ao.id.ToString(), frmMain.colUnits[0].areaID);
			});
		}
	}
}
