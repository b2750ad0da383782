/*
 * Checks the map model classes directly, without a window: grid readings from a pixel, area hit
 * tests and moves, route length along waypoints, and taking and removing a colour scheme.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using Xunit;

namespace Zalvatec.Tests
{
	/// <summary>The rules of the map classes: grid reading, hit tests, route length, colour schemes.</summary>
	public class ModelTests
	{
		[Fact]
		public void PixelToGridCountsKilometresAndHundredthsOnBothSidesOfTheOrigin()
		{
			Map map = new Map(new Bitmap(1000, 800));
			Assert.Empty(map.PixelToGrid(10, 10));
			map.mapGridset = true;
			map.pixPrKm = 100;
			map.startCoordPoint = new Point(100, 700);
			map.startXCoord = 10;
			map.startYCoord = 20;
			// At 100 px per km from (100, 700), x 350 is 250 px east, 2.5 km, so easting 12 with
			// 50 hundredths; y 570 is 130 px up, 1.3 km, so northing 21 with 30.
			Assert.Equal(new ArrayList { "12", "50", "21", "30" }, map.PixelToGrid(350, 570));
			// West of and below the origin the km before the start numbers is counted.
			Assert.Equal(new ArrayList { "09", "70", "19", "60" }, map.PixelToGrid(70, 740));
		}

		[Fact]
		public void AreaHitTestsAndMoves()
		{
			Area poly = new Area(Color.Red, "polygon", "solid", HatchStyle.Cross, false);
			poly.colCoords.AddRange(new[] { new Point(0, 0), new Point(100, 0), new Point(50, 100) });
			Assert.True(poly.Contains(new Point(50, 40)));
			Assert.False(poly.Contains(new Point(90, 90)));
			// Vertex 2 is (50, 100): a point about 3.6 px from it is a hit, one 5 px away is not,
			// so Near gives the vertex index or -1.
			Assert.Equal(2, poly.Near(52, 97));
			Assert.Equal(-1, poly.Near(54, 97));
			// A polygon keeps its shape; vertex 0 goes to the point.
			poly.Move(200, 300);
			Assert.Equal(new[] { new Point(200, 300), new Point(300, 300), new Point(250, 400) }, poly.colCoords.ToArray());

			Area rect = new Area(Color.Red, "rectangle", "solid", HatchStyle.Cross, false) { coord = new Point(10, 10), size = new Size(5, 20) };
			Assert.True(rect.Contains(new Point(15, 30)));
			// The right edge at x 15 still counts as inside.
			Assert.False(rect.Contains(new Point(16, 30)));
			// Other types are centred on the point.
			rect.Move(10, 10);
			// Half of 5 by 20 in whole numbers is 2 by 10, so centring on (10, 10) puts the corner
			// at (8, 0).
			Assert.Equal(new Point(8, 0), rect.coord);
		}

		[Fact]
		public void RouteLengthRunsFromTheUnitThroughItsWaypoints()
		{
			Unit unit = new Unit("U", "Red", new Point(0, 0), "Zalvatec.Resources.warsaw.generic.gif", false, "warsaw", 0, -1, "", "(none)");
			Assert.Equal(-1, unit.WayptLength(0));
			unit.colWaypoints.Add(new Waypoint(3, 4, 0, 0, 1, DateTime.Now, DateTime.Now));
			unit.colWaypoints.Add(new Waypoint(3, 10, 3, 4, 1, DateTime.Now, DateTime.Now));
			// The legs are 5 long from (0, 0) to (3, 4) and 6 long on to (3, 10); WayptLength sums
			// them up to the given count, and gives -1 with no waypoints or for a count past the
			// end.
			Assert.Equal(11, unit.WayptLength(2));
			Assert.Equal(-1, unit.WayptLength(3));
			Assert.Equal(6, unit.colWaypoints[1].Length);
			// (6, 7) lies 3 px beside the second leg; (7, 10) lies 4 px from its end point.
			Assert.True(unit.colWaypoints[1].Near(6, 7));
			Assert.False(unit.colWaypoints[1].Near(7, 10));
		}

		[Fact]
		public void ColourSchemeIsTakenAndRemoved()
		{
			Unit unit = new Unit("U", "Red", new Point(0, 0), "Zalvatec.Resources.warsaw.generic.gif", false, "warsaw", 0, -1, "", "(none)");
			ColorScheme scheme = new ColorScheme("Greens", true, Color.Green.ToArgb(), Color.Yellow.ToArgb());
			unit.UseColorScheme(scheme);
			Assert.Equal(scheme.guid.ToString(), unit.colorSchemeGuid);
			Assert.Equal(Color.Yellow.ToArgb(), unit.colorBack.ToArgb());
			Assert.True(unit.transparency);
			unit.RemoveColorScheme();
			Assert.Equal("", unit.colorSchemeGuid);
			Assert.Equal(Color.Black.ToArgb(), unit.foreColorValue);
			Assert.False(unit.transparency);
		}
	}
}
