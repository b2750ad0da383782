/*
 * Checks the map grid, the view toggles, the overview window, the unit size buttons and the
 * rangefinders of the main window. A grid is made either by setCoordinate, with a drag between two
 * map points and typed coordinates, or by ui.MakeGrid, and the tests that measure or adjust the
 * grid make one first. Colours are counted in the painted map with ui.Count, so each view toggle
 * is checked by its colour's count dropping to zero and coming back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace Zalvatec.Tests
{
	public class MapTests
	{
		static string Status(Ui ui, string label)
		{
			return Ui.Get<ToolStripStatusLabel>(ui.Main, label).Text;
		}

		[Fact]
		public void CreateMapGridFromTwoPointsAndTheRealCoordinates()
		{
			Ui.Run(ui =>
			{
				ui.NewCampaign("grid", "Red");
				ui.Menu("setCoordinateToolStripMenuItem");
				ui.Answer(f =>
				{
					// A letter O stands where a zero should be, so the first OK gives a message
					// and the form is asked again, where the east value is typed correctly.
					Ui.Get<TextBox>(f, "txtEast").Text = "1O";
					Ui.Get<TextBox>(f, "txtNorth").Text = "20";
					ui.AnswerMessage("OK");
					ui.Answer(again =>
					{
						Ui.Get<TextBox>(again, "txtEast").Text = "10";
						Ui.Click(again, "OK");
					});
					Ui.Click(f, "OK");
				});
				// The 100-pixel drag from 100,700 to 200,700 gives a pixPrKm near 100.
				ui.Drag(100, 700, 200, 700);
				Assert.StartsWith("Unable to convert typed eastern coordinate", ui.Messages[0]);
				Map map = frmMain.mainMap;
				Assert.True(map.mapGridset);
				Assert.InRange(map.pixPrKm, 97, 103);
				Assert.Equal(1, map.kmPrGrid);
				Assert.Equal(10, map.startXCoord);
				Assert.Equal(19, map.startYCoord);
				ui.MoveTo(150, 650);
				// At 150,650, 50 pixels right of and above the first drag point, the readings stay
				// within 10 and 20 and are shown with two decimals.
				Assert.Matches(new Regex(@"^East: 10\.\d\d - North: 20\.\d\d$"), Status(ui, "statusStripMainLabel1"));
				Assert.True(Ui.Get<ToolStripItem>(ui.Main, "toolBtnMoveSim").Enabled);
				Assert.True(Ui.Get<ToolStripItem>(ui.Main, "adjustCoordinateToolStripMenuItem").Enabled);
				Assert.True(Ui.Get<ToolStripItem>(ui.Main, "rangefinderToolStripMenuItem").Enabled);
				Assert.True(Ui.Get<ToolStripMenuItem>(ui.Main, "mapgridToolStripMenuItem").Checked);
			});
		}

		[Fact]
		public void AdjustMapGridByKeys()
		{
			Ui.Run(ui =>
			{
				ui.NewCampaign("adjust", "Red");
				ui.MakeGrid();
				Map map = frmMain.mainMap;
				Point start = map.startCoordPoint;
				int size = map.pixPrKm;
				ui.Menu("adjustCoordinateToolStripMenuItem");
				// NumPad6 moves the start point one pixel right and NumPad8 one up, and two Adds
				// and one Subtract leave the scale one higher.
				ui.Key(Keys.NumPad6);
				ui.Key(Keys.NumPad8);
				ui.Key(Keys.Add);
				ui.Key(Keys.Add);
				ui.Key(Keys.Subtract);
				Assert.Equal(new Point(start.X + 1, start.Y - 1), map.startCoordPoint);
				Assert.Equal(size + 1, map.pixPrKm);
				ui.Answer(f =>
				{
					Ui.Get<TextBox>(f, "txtEast").Text = "30";
					Ui.Get<TextBox>(f, "txtNorth").Text = "40";
					Ui.Click(f, "OK");
				});
				// Return takes the new coordinates from the form answered just above.
				ui.Key(Keys.Return);
				Assert.Equal(30, map.startXCoord);
				// The scale goes no lower than one pixel a km.
				for (int i = 0; i <= size; i++) ui.Key(Keys.Subtract);
				Assert.Equal(1, map.pixPrKm);
			});
		}

		[Fact]
		public void ViewMenuShowsAndHidesWhatItNames()
		{
			Ui.Run(ui =>
			{
				ui.NewCampaign("view", "Red");
				ui.MakeGrid();
				Unit hq = new Unit("HQ", "Red", new Point(300, 300), "Zalvatec.Resources.gertac.generic.gif", false, "german", Color.Black.ToArgb(), Color.Blue.ToArgb(), "", "(none)");
				Unit sub = new Unit("Sub", "Red", new Point(700, 300), "Zalvatec.Resources.gertac.generic.gif", false, "german", Color.Black.ToArgb(), Color.Blue.ToArgb(), "", "(none)");
				hq.subs.Add(sub.guid.ToString());
				sub.hq = hq.guid.ToString();
				Circle circle = new Circle(Color.Cyan, "Gun", "solid", HatchStyle.Horizontal, false, 255, 1000);
				circle.Size = new Size(100, 100);
				sub.colUnitRangeCircles.Add(circle);
				sub.UpdateRangeCircles();
				Area ao = new Area(Color.Purple, "Rectangle", "solid", HatchStyle.Horizontal, false) { aoArea = true, size = new Size(3000, 1000) };
				hq.areaID = ao.id.ToString();
				frmMain.colUnits.Add(hq);
				frmMain.colUnits.Add(sub);
				List<Area> areas = Ui.Get<List<Area>>(ui.Main, "colAreas");
				areas.Add(ao);
				Area area = new Area(Color.Orange, "rectangle", "solid", HatchStyle.Horizontal, false) { coord = new Point(600, 500), size = new Size(100, 100) };
				areas.Add(area);
				Ui.Get<List<Label>>(ui.Main, "colLabel").Add(new Label("Label", Color.Black.ToArgb(), new Point(100, 100), new Font("Microsoft Sans Serif", 100f), true, false, false, Color.Yellow.ToArgb()));
				Line line = new Line(Color.Magenta, 5, DashStyle.Solid, false, 0);
				line.colCoords.Add(new Point(50, 600));
				line.colCoords.Add(new Point(500, 600));
				Ui.Get<List<Line>>(ui.Main, "colLines").Add(line);

				// Each item hides what it names and shows it again.
				var items = new List<Tuple<string, Color>>
				{
					Tuple.Create("unitsToolStripMenuItem", Color.Blue),
					Tuple.Create("areasToolStripMenuItem1", Color.Orange),
					Tuple.Create("labelsToolStripMenuItem", Color.Yellow),
					Tuple.Create("linesToolStripMenuItem", Color.Magenta),
					Tuple.Create("rangeCirclesToolStripMenuItem", Color.Cyan),
					Tuple.Create("aOAreasToolStripMenuItem", Color.Purple),
					Tuple.Create("toolBtnViewGrid", Color.Red),
				};
				foreach (var item in items)
				{
					// Each colour is counted with its item on, then off, then on again, and the
					// last count must equal the first.
					int shown = ui.Count(item.Item2);
					Assert.True(shown > 0, item.Item1);
					ui.Menu(item.Item1);
					Assert.True(ui.Count(item.Item2) == 0, item.Item1);
					ui.Menu(item.Item1);
					Assert.Equal(shown, ui.Count(item.Item2));
				}
				// Without the printed numbers the grid lines run through where they stood.
				int numbers = ui.Count(Color.Red);
				ui.Menu("printedMapgridToolStripMenuItem");
				Assert.NotEqual(numbers, ui.Count(Color.Red));
				ui.Menu("printedMapgridToolStripMenuItem");
				Assert.Equal(numbers, ui.Count(Color.Red));

				// Chain of command: all lines, or those of the unit under the mouse.
				Assert.Equal(0, ui.Count(Color.MidnightBlue));
				ui.Menu("chainOfCommandLinesToolStripMenuItem");
				Assert.True(ui.Count(Color.MidnightBlue) > 0);
				ui.Menu("chainOfCommandLinesToolStripMenuItem");
				// Green lines show only while the pointer is over a linked unit: the sub at
				// 700,300 shows them, and the empty spot at 500,100 does not.
				ui.Menu("singleUnitCoCLinesOnMouseoverToolStripMenuItem");
				ui.MoveTo(700, 300);
				Assert.True(ui.Count(Color.Green) > 0);
				ui.MoveTo(500, 100);
				Assert.Equal(0, ui.Count(Color.Green));
			});
		}

		[Fact]
		public void OverviewMapClickMovesTheMainView()
		{
			Ui.Run(ui =>
			{
				ui.NewCampaign("overview", "Red");
				ui.Paint();
				// Three zoom steps are taken before the overview is opened, so its click has room
				// to scroll the main view.
				ui.Menu("toolBtnZoomIn");
				ui.Menu("toolBtnZoomIn");
				ui.Menu("toolBtnZoomIn");
				ui.Menu("overviewMapToolStripMenuItem");
				frmOverview overview = Ui.Get<frmOverview>(ui.Main, "formOverview");
				Assert.True(overview.Visible);
				// OnPaint and OnMouseDown are protected, so they are invoked by reflection, and
				// the overview is painted into a bitmap before it is clicked.
				using (Bitmap b = new Bitmap(overview.ClientSize.Width, overview.ClientSize.Height))
				using (Graphics g = Graphics.FromImage(b))
					typeof(Form).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(overview, new object[] { new PaintEventArgs(g, overview.ClientRectangle) });
				typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(overview, new object[] { new MouseEventArgs(MouseButtons.Left, 1, overview.ClientSize.Width - 5, overview.ClientSize.Height / 2, 0) });
				// A click near the overview's right edge, halfway down, scrolls the main view
				// right, and the map's hScrollValue follows the scroll bar.
				Assert.True(ui.Main.hScrollBar1.Value > 0);
				Assert.Equal(ui.Main.hScrollBar1.Value, frmMain.mainMap.hScrollValue);
				overview.Close();
				// After Close, the view command makes a new overview form instead of showing the
				// closed one.
				ui.Menu("toolBtnViewOverviewMap");
				Assert.NotSame(overview, Ui.Get<frmOverview>(ui.Main, "formOverview"));
			});
		}

		[Fact]
		public void UnitSizeButtonsDrawUnitsLargerAndSmaller()
		{
			Ui.Run(ui =>
			{
				ui.NewCampaign("size", "Red");
				Unit unit = new Unit("Unit", "Red", new Point(300, 300), "Zalvatec.Resources.warsaw.generic.gif", false, "warsaw", Color.Black.ToArgb(), Color.White.ToArgb(), "", "(none)");
				frmMain.colUnits.Add(unit);
				ui.Paint();
				int width = unit.screenRect.Width;
				ui.Menu("toolBtnUnitsizeInc");
				ui.Menu("toolBtnUnitsizeInc");
				ui.Paint();
				Assert.True(unit.screenRect.Width > width);
				// Twenty steps down leave the unit at most a fifth of its first width, but never
				// below one pixel.
				for (int i = 0; i < 20; i++) ui.Menu("toolBtnUnitsizeDec");
				ui.Paint();
				Assert.InRange(unit.screenRect.Width, 1, width / 5);
			});
		}

		/// <summary>
		/// Pulls the km figure from a status text: for "Range: 2.95 Km." it returns 2.95, parsed
		/// with the invariant culture so the dot is the decimal sign.
		/// </summary>
		static double Km(string status)
		{
			return double.Parse(Regex.Match(status, @"Range: ([0-9.]+) Km\.").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
		}

		[Fact]
		public void RangefinderAndRangefinderPathMeasureInKm()
		{
			Ui.Run(ui =>
			{
				ui.NewCampaign("range", "Red");
				ui.MakeGrid();
				ui.Menu("rangefinderToolStripMenuItem");
				ui.Drag(100, 500, 400, 500);
				// On the MakeGrid map, the 300-pixel drag reads as about 3 km.
				Assert.InRange(Km(Status(ui, "statusStripMainLabel3")), 2.9, 3.1);

				ui.Menu("rangefinderPathToolStripMenuItem");
				// Choosing the path tool unchecks the straight rangefinder.
				Assert.False(Ui.Get<ToolStripMenuItem>(ui.Main, "rangefinderToolStripMenuItem").Checked);
				ui.Click(100, 500);
				ui.Click(400, 500);
				ui.Click(400, 300);
				ui.MoveTo(600, 300);
				// Points at 100,500, 400,500 and 400,300 plus the pointer at 600,300 give legs of
				// about 3, 2 and 2, about 7 km in all.
				Assert.InRange(Km(Status(ui, "statusStripMainLabel3")), 6.8, 7.2);
			});
		}
	}
}
