/*
 * Drives the main form through clicks and menu items to check how unit waypoints are placed,
 * timed, moved, edited and deleted, and how the movement simulation plays them back. Each test
 * builds the same campaign with Setup, then mostly adds waypoints with AddWaypoints, which answers
 * every waypoint form with one speed. Results are read from the static state on frmMain (campaign,
 * colUnits, mainMap) and from the unit's colWaypoints. The simulation test steps the clock itself
 * through RunUntil and ends by saving and reloading the campaign.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace Zalvatec.Tests
{
	public class WaypointTests
	{
		/// <summary>
		/// Fixed campaign time; every expected waypoint time below is measured from it.
		/// </summary>
		static readonly DateTime Start = new DateTime(2000, 1, 1, 8, 0, 0);

		/// <summary>A campaign with the grid (100 pixels a km) and one unit at (100, 400).</summary>
		static Unit Setup(Ui ui, string name)
		{
			ui.NewCampaign(name, "Red");
			ui.MakeGrid();
			// The first waypoint form takes its start time from this campaign time.
			frmMain.campaign.dateTime = Start;
			Unit u = new Unit("Unit", "Red", new Point(100, 400), "Zalvatec.Resources.warsaw.generic.gif", false, "warsaw", Color.Black.ToArgb(), Color.Blue.ToArgb(), "", "(none)");
			frmMain.colUnits.Add(u);
			return u;
		}

		/// <summary>Unit menu > Add waypoints, then a click at each point, each confirmed at
		/// speed km/h; a right click ends.</summary>
		static void AddWaypoints(Ui ui, Unit unit, decimal speed, params Point[] points)
		{
			ui.Click(unit.coord.X, unit.coord.Y, MouseButtons.Right);
			ui.Menu("addWaypointsToolStripMenuItem");
			foreach (Point p in points)
			{
				// The form's answer is given before the click below, because that click is what
				// opens the waypoint form for this point.
				ui.Answer(f =>
				{
					Ui.Get<NumericUpDown>(f, "numUpDownSpeed").Value = speed;
					Ui.Click(f, "OK");
				});
				ui.Click(p.X, p.Y);
			}
			// A right click on the last point ends placing, so no form follows it.
			ui.Click(points[points.Length - 1].X, points[points.Length - 1].Y, MouseButtons.Right);
		}

		[Fact]
		public void WaypointsAddedWithTheirTimesAndDeleted()
		{
			Ui.Run(ui =>
			{
				Unit unit = Setup(ui, "waypoints");
				ui.Click(100, 400, MouseButtons.Right);
				ui.Menu("addWaypointsToolStripMenuItem");
				DateTime end = DateTime.MinValue;
				ui.Answer(f =>
				{
					frmWaypoint form = (frmWaypoint)f;
					Assert.Equal(Start, form.dateTimePickerStart.Value);
					// 2 km at 1 km/h, then at 4 km/h.
					Assert.InRange((form.dateTimePickerEnd.Value - Start).TotalMinutes, 115, 125);
					// At 100 pixels a km, the 200 pixel leg is 2 km: 120 minutes at the starting
					// speed of 1, and 30 minutes at 4, which is the end read next.
					form.numUpDownSpeed.Value = 4;
					end = form.dateTimePickerEnd.Value;
					Ui.Click(f, "OK");
				});
				ui.Click(300, 400);
				// The cancelled point at (300, 200) adds no waypoint, so the second leg runs from
				// (300, 400) to (500, 400).
				ui.Answer(f => Ui.Click(f, "Cancel"));
				ui.Click(300, 200);
				ui.Answer(f => Ui.Click(f, "OK"));
				ui.Click(500, 400);
				ui.Click(500, 400, MouseButtons.Right);
				Assert.InRange((end - Start).TotalMinutes, 28, 32);
				Assert.Equal(2, unit.colWaypoints.Count);
				// Legs chain in time: the second waypoint starts exactly where the first one ends.
				Assert.Equal(end, unit.colWaypoints[0].ending);
				Assert.Equal(end, unit.colWaypoints[1].starting);
				Assert.InRange(unit.colWaypoints[1].x, 495, 505);

				ui.Click(100, 400, MouseButtons.Right);
				ui.Menu("deleteLastWaypointToolStripMenuItem");
				Assert.Single(unit.colWaypoints);
				ui.Click(100, 400, MouseButtons.Right);
				// The Yes answer comes before the menu item because deleting all waypoints asks
				// for confirmation first.
				ui.AnswerMessage("Yes");
				ui.Menu("deleteAllWaypointsToolStripMenuItem");
				Assert.Empty(unit.colWaypoints);
				Assert.Equal(-1, unit.movingTowardWaypoint);

				AddWaypoints(ui, unit, 1, new Point(300, 400));
				Assert.Single(unit.colWaypoints);
				ui.AnswerMessage("Yes");
				// A second delete-all item, reached here without a right click on the unit.
				ui.Menu("deleteAllWaypointsToolStripMenuItem1");
				Assert.Empty(unit.colWaypoints);
			});
		}

		[Fact]
		public void WaypointMovedAndEdited()
		{
			Ui.Run(ui =>
			{
				Unit unit = Setup(ui, "movewaypoints");
				AddWaypoints(ui, unit, 1, new Point(300, 400), new Point(500, 400), new Point(700, 400));
				frmMain.colUnits.Add(new Unit("Other", "Red", new Point(100, 200), "Zalvatec.Resources.warsaw.generic.gif", false, "warsaw", Color.Black.ToArgb(), Color.Blue.ToArgb(), "", "(none)"));
				ui.Menu("moveUnitWaypointsToolStripMenuItem");
				ui.Click(unit.colWaypoints[1].x, unit.colWaypoints[1].y);
				// A right click on another unit before the waypoint is put down.
				ui.Click(100, 200, MouseButtons.Right);
				ui.Click(500, 600);
				Waypoint moved = unit.colWaypoints[1], next = unit.colWaypoints[2];
				Assert.InRange(moved.y, 595, 605);
				// Length is in pixels: (300, 400) to (500, 600) is the square root of 200² + 200²,
				// about 282.8, and the next leg to (700, 400) is the same.
				Assert.InRange(moved.Length, 275, 290);
				Assert.Equal(new Point(moved.x, moved.y), new Point(next.prevX, next.prevY));
				Assert.InRange(next.Length, 275, 290);
				// The right click on the other unit mid-move must bring up no message box.
				Assert.Empty(ui.Messages);

				ui.Menu("editUnitWaypointSpeedToolStripMenuItem");
				// Choosing edit mode clears the move mode's check mark.
				Assert.False(Ui.Get<ToolStripMenuItem>(ui.Main, "moveUnitWaypointsToolStripMenuItem").Checked);
				DateTime laterStart = next.starting, oldEnd = moved.ending;
				ui.Answer(f =>
				{
					frmWaypoint form = (frmWaypoint)f;
					form.dateTimePickerEnd.Value = form.dateTimePickerEnd.Value.AddMinutes(30);
					Ui.Click(f, "OK");
				});
				ui.Click(moved.x, moved.y);
				// The end follows the moved leg's length, and the edit adds half an hour; the
				// later waypoint moves by as much.
				TimeSpan shift = moved.ending - oldEnd;
				// The moved leg is about 2.83 km, so at 1 km/h it ends about 50 minutes later than
				// the 2 km leg did; with the edit's 30 minutes the shift exceeds half an hour.
				Assert.True(shift > TimeSpan.FromMinutes(30));
				Assert.Equal(laterStart + shift, next.starting);

				// On a 10 km grid the leg shows in km; a speed typed after a Cancel moves the end.
				frmMain.mainMap.kmPrGrid = 10;
				// Cancel discards this speed of 3; the next form sets it again, this time only as
				// typed text.
				ui.Answer(f => { ((frmWaypoint)f).numUpDownSpeed.Value = 3; Ui.Click(f, "Cancel"); });
				ui.Click(moved.x, moved.y);
				DateTime end = DateTime.MinValue;
				ui.Answer(f =>
				{
					frmWaypoint form = (frmWaypoint)f;
					float length = form.length;
					Assert.Equal(length.ToString("0.00") + " Km", form.lblRange.Text);
					// Only Text is set, so the form must read the typed value for the speed and
					// the end to change.
					form.numUpDownSpeed.Text = "3";
					// Expected end is start plus length over speed: a 6 km leg at 3 km/h ends 2
					// hours after its start.
					end = form.dateTimePickerStart.Value.AddHours(length / 3.0);
					Ui.Click(f, "OK");
				});
				ui.Click(moved.x, moved.y);
				Assert.Equal(3, moved.speed);
				Assert.Equal(end, moved.ending);
			});
		}

		[Fact]
		public void SetCurrentDateTimeMovesTheCampaignAndTheFirstWaypoint()
		{
			Ui.Run(ui =>
			{
				Unit unit = Setup(ui, "datetime");
				AddWaypoints(ui, unit, 1, new Point(300, 400));
				DateTime now = Start.AddHours(1);
				ui.Answer(f =>
				{
					Assert.Equal(Start, Ui.Get<DateTimePicker>(f, "dateTimePicker1").Value);
					Ui.Get<DateTimePicker>(f, "dateTimePicker1").Value = now;
					Ui.Click(f, "OK");
				});
				ui.Menu("setCurrentDatetimeToolStripMenuItem");
				Assert.Equal(now, frmMain.campaign.dateTime);
				Assert.Equal(now, ((DateTimePicker)Ui.Get<ToolStripControlHost>(ui.Main, "simRunStart").Control).Value);
				Assert.Equal(now, unit.colWaypoints[0].starting);
			});
		}

		/// <summary>Ticks of the simulation clock, as its timer gives them, until the condition
		/// holds.</summary>
		static void RunUntil(Ui ui, Func<bool> condition)
		{
			// At most 200 ticks; the loop also stops once the timer turns off at the end of the
			// route, and the assertion after it fails if the condition was never reached.
			for (int i = 0; i < 200 && !condition() && ui.Main.tmrMovementsimulator.Enabled; i++)
				typeof(frmMain).GetMethod("tmrMovementsimulator_Tick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(ui.Main, new object[] { null, EventArgs.Empty });
			Assert.True(condition());
		}

		[Fact]
		public void MovementSimulationStartPauseResetAndUpdate()
		{
			string file = null;
			Ui.Run(ui =>
			{
				Unit unit = Setup(ui, "simulation");
				AddWaypoints(ui, unit, 1, new Point(300, 400), new Point(300, 600));
				ui.Menu("toolBtnMoveSim");
				Assert.True(Ui.Get<ToolStrip>(ui.Main, "toolStripBottom").Visible);
				((DateTimePicker)Ui.Get<ToolStripControlHost>(ui.Main, "simRunStart").Control).Value = Start;
				// The test gives the ticks itself.
				ui.Main.tmrMovementsimulator.Interval = 1000000;
				ToolStripLabel time = Ui.Get<ToolStripLabel>(ui.Main, "toolLblCurSimuTime");

				ui.Menu("toolBtnSimStart");
				RunUntil(ui, () => unit.tmpPoint.X > 150);
				// The simulation moves only tmpPoint; the unit's stored coord stays put until
				// Record.
				Assert.Equal(unit.coord, new Point(100, 400));
				ui.Menu("toolBtnSimPause");
				// The label shows a simulated time in the year of Start.
				Assert.Contains("2000", time.Text);
				Assert.False(ui.Main.tmrMovementsimulator.Enabled);
				// A second Pause resumes, turning the timer back on so RunUntil can keep ticking.
				ui.Menu("toolBtnSimPause");
				// The first leg is done, the unit is on the second: the rest of its route is drawn
				// from where it stands.
				RunUntil(ui, () => unit.tmpPoint.Y > 450);
				Assert.Equal(1, unit.movingTowardWaypoint);
				// Blue is the unit's second colour from Setup, used to draw the remaining route.
				Assert.True(ui.Count(Color.Blue) > 0);
				RunUntil(ui, () => !ui.Main.tmrMovementsimulator.Enabled);
				// The route ends at the last waypoint, (300, 600).
				Assert.InRange(unit.tmpPoint.Y, 595, 605);

				ui.Menu("toolBtnSimRevind");
				Assert.Equal(unit.coord, unit.tmpPoint);
				Assert.Equal("(not running)", time.Text);

				ui.Menu("toolBtnSimStart");
				RunUntil(ui, () => unit.tmpPoint.Y > 450);
				ui.Menu("toolBtnSimPause");
				Point there = unit.tmpPoint;
				DateTime simulated = ui.Main.currentSimuDate;
				// Record writes the simulated position into coord, drops the waypoint already
				// reached and sets the campaign time to the simulated one.
				ui.Menu("toolBtnSimRecord");
				Assert.Equal(there, unit.coord);
				Assert.Single(unit.colWaypoints);
				Assert.Equal(simulated, frmMain.campaign.dateTime);
				file = ui.SaveAndKeep();
			});
			// After reload, the stored Y must be past 450, where the unit was stopped, and not
			// beyond the route's end at 600.
			Ui.Reload(file, ui => Assert.InRange(frmMain.colUnits[0].coord.Y, 451, 600));
		}
	}
}
