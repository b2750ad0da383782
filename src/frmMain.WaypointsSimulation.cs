/*
 * Serves the main form's file writing, map grid adjustment, unit and waypoint editing, and
 * movement simulation. saveDatafile writes one kind of data chosen by a type string into a single
 * XML datafile element. The key handler nudges the grid origin and scale, and Return opens a
 * dialog that sets the grid's coordinates. The simulation shares simStart, simEnd, timerTicks and
 * currentSimuDate. toolBtnSimStart sets them before the timer runs, each tick advances the time
 * and calls moveUnitsToSimulationTime to set each unit's tmpPoint, record copies tmpPoint into
 * coord, and rewind puts tmpPoint back to coord.
 */
using System;
using System.Xml;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Zalvatec
{
	/// <summary>
	/// Main interface form of gÐCCOS.
	/// </summary>
	public partial class frmMain : Form
	{
        /// <summary>
        /// fileType selects the collection to write. An unknown type, or a null or empty
        /// collection, still gives a valid file holding only an empty datafile element.
        /// </summary>
        private void saveDatafile(String fileName, String fileType) {

			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			// XmlWriter.Create creates the file, or overwrites it if it exists.
			XmlWriter writer = XmlWriter.Create(fileName, settings);
			writer.WriteStartDocument();
			writer.WriteStartElement("datafile");
			switch(fileType) {
				case "units":
					if (colUnits != null && colUnits.Count > 0) {
                        // The two flags are set in the unit loop. The range circle and color
                        // scheme sections are written after the units element closes, and only
                        // when some unit uses them.
                        bool hasRangeCircles = false;
                        bool hasColorscheme = false;
						writer.WriteStartElement("units");
                        writer.WriteElementString("fileCreatedWithZalvatecVersion", zalvatecVersion);
						foreach(Unit unit in colUnits) {
						    if(unit.colorSchemeGuid != "") hasColorscheme = true;
                            if(unit.colUnitRangeCircles != null && unit.colUnitRangeCircles.Count > 0) hasRangeCircles = true;
                            unit.WriteXml(writer);
						}
						writer.WriteEndElement();
                        // When any unit has range circles, the whole form-wide colRangeCircles is
                        // written, not just the circles those units hold.
                        if (hasRangeCircles) {
                            if (colRangeCircles != null && colRangeCircles.Count > 0) {
                                writer.WriteStartElement("rangecircles");
                                foreach (Circle circle in colRangeCircles)
                                {
                                    circle.WriteXml(writer);
                                }
                                writer.WriteEndElement();
                            }
                        }                       
                        // As with circles, a single unit with a non-empty colorSchemeGuid causes
                        // every scheme in colColorShceme to be written.
                        if (hasColorscheme) {
                            if (colColorShceme != null && colColorShceme.Count > 0)
                            {
                                writer.WriteStartElement("colorschemes");
                                foreach(ColorScheme scheme in colColorShceme) {
                                    scheme.WriteXml(writer);
                                }
                                writer.WriteEndElement();
                            }
                        }
					}
					break;
				case "waypoints":
					// Waypoints are stored per unit, so this case checks colUnits and lets each
					// unit write its own waypoints.
					if (colUnits != null && colUnits.Count > 0) {
						writer.WriteStartElement("unitwaypoints");
                        writer.WriteElementString("fileCreatedWithZalvatecVersion", zalvatecVersion);
                        foreach (Unit unit in colUnits) {
							unit.WriteWaypointXml(writer);
						}
						writer.WriteEndElement();
					}
					break;
				case "labels":
					if (colLabel != null && colLabel.Count > 0) {
						writer.WriteStartElement("labels");
                        writer.WriteElementString("fileCreatedWithZalvatecVersion", zalvatecVersion);
                        foreach (Label label in colLabel) {
							label.WriteXml(writer);
						}
						writer.WriteEndElement();
					}
					break;
				case "lines":
					if (colLines != null && colLines.Count > 0) {
						writer.WriteStartElement("lines");
                        writer.WriteElementString("fileCreatedWithZalvatecVersion", zalvatecVersion);
                        foreach (Line line in colLines) {
							line.WriteXml(writer);
						}
						writer.WriteEndElement();
					}
					break;
				case "areas":
					if (colAreas != null && colAreas.Count > 0) {
						writer.WriteStartElement("areas");
                        writer.WriteElementString("fileCreatedWithZalvatecVersion", zalvatecVersion);
                        foreach (Area area in colAreas) {
							area.WriteXml(writer);
						}
						writer.WriteEndElement();
					}
					break;
			}

			// Closes the datafile element opened before the switch, whichever case ran.
			writer.WriteEndElement();
			writer.WriteEndDocument();
			writer.Flush();
			writer.Close();
		}
		
		private void adjustCoordinateToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// While no grid is set, the menu item does nothing and its check mark stays as it is.
			if (mainMap.mapGridset) {
				adjustMapGrid = !adjustMapGrid;
				adjustCoordinateToolStripMenuItem.Checked = adjustMapGrid;
			}
		}
		
		/// <summary>
		/// Keys act only while a grid is set and the adjust mode is on. Numpad 4, 6, 8 and 2 move
		/// startCoordPoint one pixel, + and - change pixPrKm by one, and Return asks for the grid
		/// coordinates.
		/// </summary>
		private void frmMain_KeyDown(object sender, KeyEventArgs e)
		{
			if (mainMap != null && mainMap.mapGridset) {
				if (adjustMapGrid) {
					if (e.KeyCode == Keys.NumPad4) {
						mainMap.startCoordPoint = new Point(mainMap.startCoordPoint.X - 1, mainMap.startCoordPoint.Y);
					} else if (e.KeyCode == Keys.NumPad6) {
						mainMap.startCoordPoint = new Point(mainMap.startCoordPoint.X + 1, mainMap.startCoordPoint.Y);
					} else if (e.KeyCode == Keys.NumPad8) {
						mainMap.startCoordPoint = new Point(mainMap.startCoordPoint.X, mainMap.startCoordPoint.Y - 1);
					} else if (e.KeyCode == Keys.NumPad2) {
						mainMap.startCoordPoint = new Point(mainMap.startCoordPoint.X, mainMap.startCoordPoint.Y + 1);
					} else if (e.KeyCode == Keys.Add) {
                        mainMap.pixPrKm += 1;
					} else if (e.KeyCode == Keys.Subtract) {
                            // The scale stays at least one pixel per km.
                            if (mainMap.pixPrKm > 1) mainMap.pixPrKm -= 1;
					} else if (e.KeyCode == Keys.Return) {
						frmSetCoordinates frmSetGrid = new frmSetCoordinates();
						bool dlgOpen = true;
						// The dialog reappears until both fields parse as integers, or until it is
						// closed with anything other than OK.
						while (dlgOpen) {
							frmSetGrid.ShowDialog(this);
							if (frmSetGrid.DialogResult == DialogResult.OK) {
								if (frmSetGrid.txtEast.Text != "" && frmSetGrid.txtNorth.Text != "") {
									dlgOpen = false;
									try
									{
										// Both fields are parsed even if the first one fails.
										// Either failure sets dlgOpen again, and the next pass
										// overwrites both values.
										mainMap.startXCoord = Convert.ToInt32(frmSetGrid.txtEast.Text);
									}
									catch( Exception )
									{
										MessageBox.Show("Unable to convert typed eastern coordinate to numer.\nPlease try again.");
										dlgOpen = true;
									}
									try
									{
										mainMap.startYCoord = Convert.ToInt32(frmSetGrid.txtNorth.Text);
									}
									catch( Exception )
									{
										MessageBox.Show("Unable to convert typed northern coordinate to numer.\nPlease try again.");
										dlgOpen = true;
									}
									if (!dlgOpen) {
										mainMap.mapGridset = true;
                                        int deltaX = 0;
                                        int deltaY = 0;
                                        // Moves the origin back by whole kilometres toward the
                                        // left edge and lowers the easting to match. With X 250,
                                        // pixPrKm 100 and easting 30: deltaX is 2, the easting
                                        // becomes 28 and X becomes 50.
                                        if (mainMap.startCoordPoint.X - mainMap.pixPrKm > 0) {
                                            deltaX = mainMap.startCoordPoint.X / mainMap.pixPrKm;
                                            mainMap.startXCoord -= deltaX;
                                        }
                                        if (mainMap.startCoordPoint.Y - mainMap.pixPrKm > 0) {
                                            // Northing is counted up from the image's bottom, so
                                            // the origin moves down. With height 1000, Y 700,
                                            // pixPrKm 100 and northing 45: deltaY is 3, the
                                            // northing becomes 42 and Y becomes 1000.
                                            deltaY = (mainMap.mapImage.Height - mainMap.startCoordPoint.Y) / mainMap.pixPrKm;
                                            mainMap.startYCoord -= deltaY;
                                        }
                                        mainMap.startCoordPoint = new Point(mainMap.startCoordPoint.X - (deltaX * mainMap.pixPrKm), mainMap.startCoordPoint.Y + (deltaY * mainMap.pixPrKm));
                                        // Values below 1 are clamped to 1 only if the user answers
                                        // Yes; answering No keeps them as they are.
                                        if (mainMap.startXCoord < 1 || mainMap.startYCoord < 1)
                                        {
                                            string questionText = global::Zalvatec.Properties.Resources.text_convert_mapgrid_values;
                                            DialogResult answer = MessageBox.Show(questionText, "Zalvatec", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                            if (answer == DialogResult.Yes)
                                            {
                                                mainMap.startXCoord = mainMap.startXCoord < 1 ? 1 : mainMap.startXCoord;
                                                mainMap.startYCoord = mainMap.startYCoord < 1 ? 1 : mainMap.startYCoord;
                                            }
                                        }
                                        // The simulation button is enabled only once grid
                                        // coordinates have been accepted.
                                        toolBtnMoveSim.Enabled = true;
									}
								} else {
									MessageBox.Show("Please enter a number in both fields.");
									dlgOpen = true;
								}
							} else {
								dlgOpen = false;
							}
						}
						frmSetGrid.Dispose();
					}
					// Any key pressed while adjusting redraws the form, even one that changed
					// nothing.
					this.Invalidate();
				}
			}
		}

		private void saveCampaignToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Saves only when a filename is already known; otherwise the click does nothing.
			if (currentFilename != "") saveCampaign(currentFilename);
		}
		
		private void deleteUnitToolStripMenuItem3_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Delete this unit?", "Zalvatec", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
				// Before removal, the unit is taken out of its HQ's subs list, and units that
				// named it as HQ are cleared. This leaves no reference to its guid.
				if (currentUnit.hq != "") {
					foreach (Unit unit in colUnits) {
						if (unit.guid.ToString().Equals(currentUnit.hq)) {
							unit.subs.Remove(currentUnit.guid.ToString());
						}
					}
				}
				// The clearing pass runs only when the unit's own subs list is non-empty.
				if (currentUnit.subs.Count > 0) {
					foreach (Unit unit in colUnits) {
						if (unit.hq.Equals(currentUnit.guid.ToString())) {
							unit.hq = "";
						}
					}
				}
				colUnits.Remove(currentUnit);
				this.Invalidate();
				hideContextMenu();
			}
		}
		
		private void editUnitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The dialog is prefilled from currentUnit. Nothing is read back from it here; the
			// form is only redrawn after it closes.
			frmCreateUnit frmCreateUnit = new frmCreateUnit(currentUnit.unitName, currentUnit.force, currentUnit.symbolSet, currentUnit.symbolName, currentUnit.colorBack.ToArgb(), currentUnit.colorFore.ToArgb(), currentUnit.transparency, currentUnit.echelonName, currentUnit.symbolName, currentUnit.symbol);
			frmCreateUnit.lblHq.Text = "Current HQ: <none>";
			if (currentUnit.hq != "") {
				frmCreateUnit.hqID = currentUnit.hq;
				foreach (Unit unit in colUnits) {
					if (unit.guid.ToString().Equals(currentUnit.hq)) {
						frmCreateUnit.lblHq.Text = "Current HQ: " + unit.unitName;
						break;
					}
				}
			}
			
			frmCreateUnit.lblColorScheme.Text = "Selected color scheme: <none>";
			if (currentUnit.colorSchemeGuid != "") {
			    // When the unit's scheme is found, the color and transparency controls are
			    // disabled and the clear-scheme button is enabled. An unmatched guid leaves every
			    // control as it was.
			    foreach (ColorScheme scheme in colColorShceme){
			        if (scheme.guid.ToString().Equals(currentUnit.colorSchemeGuid)){
			            frmCreateUnit.lblColorScheme.Text = "Selected color scheme: " + scheme.name;
			            frmCreateUnit.cmdColorBack.Enabled = false;
			            frmCreateUnit.cmdColorFore.Enabled = false;
			            frmCreateUnit.chkTransparent.Enabled = false;
			            frmCreateUnit.cmdClearScheme.Enabled = true;
			            break;
			        }
			     }
			}
			frmCreateUnit.ShowDialog(this);
			this.Invalidate();
			frmCreateUnit.Dispose();
		}

        private void updateZoomText() {
            // zoomLevel takes powers of two, each shown as a further eighth: 8 shows 50% and 64
            // shows 87%. Any value not listed, including 128, shows 100%.
            switch (mainMap.zoomLevel.ToString()) { 
                case "0":
                    toolstripStatusLabelZoom.Text = "Zoom: 0%";
                    break;
                case "1":
                    toolstripStatusLabelZoom.Text = "Zoom: 12%";
                    break;
                case "2":
                    toolstripStatusLabelZoom.Text = "Zoom: 25%";
                    break;
                case "4":
                    toolstripStatusLabelZoom.Text = "Zoom: 37%";
                    break;
                case "8":
                    toolstripStatusLabelZoom.Text = "Zoom: 50%";
                    break;
                case "16":
                    toolstripStatusLabelZoom.Text = "Zoom: 62%";
                    break;
                case "32":
                    toolstripStatusLabelZoom.Text = "Zoom: 75%";
                    break;
                case "64":
                    toolstripStatusLabelZoom.Text = "Zoom: 87%";
                    break;
                default:
                    toolstripStatusLabelZoom.Text = "Zoom: 100%";
                    break;
            }
        }
		
		private void addWaypointsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Only sets the flag; no waypoint is added in this handler.
			addWaypoints = true;
		}

		private void deleteAllWaypointsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Delete all waypoints of this unit?", "Zalvatec", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
				currentUnit.colWaypoints.Clear();
				// A movingTowardWaypoint of -1 is the value given to a unit with no waypoints, as
				// the record handler also does.
				currentUnit.movingTowardWaypoint = -1;
				this.Invalidate();
			}
			// The context menu is hidden whether or not the deletion was confirmed.
			hideContextMenu();
		}

		private void deleteAllWaypointsToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show("Delete all waypoints of every unit?", "Zalvatec", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
				foreach (Unit unit in colUnits) {
					unit.colWaypoints.Clear();
					unit.movingTowardWaypoint = -1;
				}
				this.Invalidate();
			}
		}

		private void moveUnitWaypointsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The old state is read before resetAllTools runs. A click therefore turns this tool
			// off if it was on, and otherwise turns it on alone.
			bool on = !moveWaypoint;
			resetAllTools();
			moveWaypoint = on;
			moveUnitWaypointsToolStripMenuItem.Checked = on;
			// The status text is set even when the tool turns off, but the label is then hidden.
			toolStripStatusLabelSelectedTool.Text = "Move unit waypoints.";
			toolStripStatusLabelSelectedTool.Visible = on;
		}

		private void editUnitWaypointSpeedToolStripMenuItem_Click(object sender, EventArgs e)
		{
			bool on = !editWaypoint;
			resetAllTools();
			editWaypoint = on;
			editUnitWaypointSpeedToolStripMenuItem.Checked = on;
			toolStripStatusLabelSelectedTool.Text = "Edit unit waypoint.";
			toolStripStatusLabelSelectedTool.Visible = on;
		}

		/// <summary>
		/// After currentWaypoint was moved, the leg after it starts from its new place.
		/// </summary>
		private void updateUnitWaypoints()
		{
			if (currentUnit == null || currentWaypoint == null) return;
			// Only the following waypoint's start point and Length change. A waypoint that is
			// last, or not in the list, changes nothing.
			int i = currentUnit.colWaypoints.IndexOf(currentWaypoint);
			if (i >= 0 && i + 1 < currentUnit.colWaypoints.Count) {
				Waypoint next = currentUnit.colWaypoints[i + 1];
				next.prevX = currentWaypoint.x;
				next.prevY = currentWaypoint.y;
				// Length is the straight distance in map pixels: a leg from (0,0) to (30,40) gives
				// 50.
				next.Length = Math.Sqrt(Math.Pow(next.x - next.prevX, 2.0) + Math.Pow(next.y - next.prevY, 2.0));
			}
		}

		/// <summary>
		/// After currentWaypoint's times were edited, currentUnit's later waypoints move by the
		/// change of its end time; dTime is the old end minus the new end.
		/// </summary>
		private void updateWayptAfterEdit(TimeSpan dTime)
		{
			// If currentWaypoint is not found, IndexOf gives -1, so j starts at 0, fails j > 0,
			// and nothing moves.
			int i = currentUnit.colWaypoints.IndexOf(currentWaypoint);
			for (int j = i + 1; j > 0 && j < currentUnit.colWaypoints.Count; j++) {
				// Subtracting dTime shifts the later legs with the edit. An end moved 10 minutes
				// earlier gives a dTime of 10 minutes, so later legs start and end 10 minutes
				// earlier; a later end gives a negative dTime and moves them later.
				currentUnit.colWaypoints[j].starting -= dTime;
				currentUnit.colWaypoints[j].ending -= dTime;
			}
		}

		private void setCurrentDatetimeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The picker is preset with the campaign time; Cancel leaves the time and the
			// waypoints unchanged.
			formDateTime.dateTimePicker1.Value = campaign.dateTime;
			if (formDateTime.ShowDialog(this) == DialogResult.OK) {
				campaign.dateTime = formDateTime.dateTimePicker1.Value;
				((DateTimePicker)simRunStart.Control).Value = campaign.dateTime;
				// A first waypoint starting before the new time moves up to it.
				foreach (Unit unit in colUnits) {
					unit.recalcWpt();
				}
				this.Invalidate();
			}
		}

		#region Movement simulation
		private void toolBtnMoveSim_Click(object sender, EventArgs e)
		{
			toolStripBottom.Visible = !toolStripBottom.Visible;
			toolBtnMoveSim.Checked = toolStripBottom.Visible;
			// The resize handler is called so the layout adjusts to the bottom strip being shown
			// or hidden.
			frmMain_ResizeEnd(sender, e);
		}

		/// <summary>
		/// Runs the simulation from the start picker's time to the end of the last waypoint, in a
		/// hundred steps of the timer.
		/// </summary>
		private void toolBtnSimStart_Click(object sender, EventArgs e)
		{
			// A running, unpaused simulation ignores the click. A paused one is restarted from the
			// start picker's time.
			if (simulatorRunning && tmrMovementsimulator.Enabled) return;
			simStart = ((DateTimePicker)simRunStart.Control).Value;
			simEnd = simStart;
			foreach (Unit unit in colUnits) {
				// simEnd becomes the latest last-waypoint ending after simStart. If there is none,
				// simEnd equals simStart and the first tick ends the run.
				if (unit.colWaypoints.Count > 0 && unit.colWaypoints[unit.colWaypoints.Count - 1].ending > simEnd)
					simEnd = unit.colWaypoints[unit.colWaypoints.Count - 1].ending;
			}
			timerTicks = 0;
			currentSimuDate = simStart;
			simulatorRunning = true;
			timerPause = false;
			// Units are placed for the start time at once, before the first tick.
			moveUnitsToSimulationTime();
			tmrMovementsimulator.Start();
		}

		private void toolBtnSimPause_Click(object sender, EventArgs e)
		{
			if (simulatorRunning) {
				timerPause = !timerPause;
				// Disabling the timer pauses it but keeps timerTicks, so resuming carries on from
				// the same simulated time.
				tmrMovementsimulator.Enabled = !timerPause;
			}
		}

		private void toolBtnSimRevind_Click(object sender, EventArgs e)
		{
			tmrMovementsimulator.Stop();
			simulatorRunning = false;
			timerPause = false;
			foreach (Unit unit in colUnits) {
				// Every unit, including one without waypoints, gets movingTowardWaypoint 0 here.
				unit.tmpPoint = unit.coord;
				unit.movingTowardWaypoint = 0;
			}
			toolLblCurSimuTime.Text = "(not running)";
			this.Invalidate();
		}

		/// <summary>
		/// Makes the simulated places the units' own: each unit stands where the simulation put
		/// it, the waypoints it has passed go, and the campaign's time is the simulation time.
		/// </summary>
		private void toolBtnSimRecord_Click(object sender, EventArgs e)
		{
			// simulatorRunning stays true after the timer stops at simEnd, so a finished or paused
			// run can still be recorded.
			if (!simulatorRunning) return;
			foreach (Unit unit in colUnits) {
				unit.coord = unit.tmpPoint;
				// Waypoints whose ending is at or before the simulation time are dropped. The
				// first remaining one is the leg the unit is on or will start next.
				unit.colWaypoints.RemoveAll(wp => wp.ending <= currentSimuDate);
				if (unit.colWaypoints.Count > 0) {
					// The leg under way now starts here and now.
					Waypoint next = unit.colWaypoints[0];
					// A leg already under way is shortened to start now. With a leg from 10:00 to
					// 11:00 recorded at 10:15, it becomes 10:15 to 11:00, starting from the unit's
					// recorded place.
					if (next.starting < currentSimuDate) next.starting = currentSimuDate;
					next.prevX = unit.coord.X;
					next.prevY = unit.coord.Y;
					next.Length = Math.Sqrt(Math.Pow(next.x - next.prevX, 2.0) + Math.Pow(next.y - next.prevY, 2.0));
					unit.movingTowardWaypoint = 0;
				} else {
					unit.movingTowardWaypoint = -1;
				}
				unit.UpdateRangeCircles();
			}
			campaign.dateTime = currentSimuDate;
			((DateTimePicker)simRunStart.Control).Value = currentSimuDate;
			this.Invalidate();
		}

		private void tmrMovementsimulator_Tick(object sender, EventArgs e)
		{
			timerTicks++;
			// Each tick moves one hundredth of the span, but at least one minute. A 10-hour span
			// steps 6 minutes and reaches simEnd on tick 100; a 30-minute span steps 1 minute and
			// takes 30 ticks.
			long step = Math.Max((simEnd - simStart).Ticks / 100, TimeSpan.TicksPerMinute);
			currentSimuDate = simStart.AddTicks(step * timerTicks);
			// The last step is clamped to simEnd so no unit is placed beyond its final waypoint.
			if (currentSimuDate >= simEnd) {
				currentSimuDate = simEnd;
				tmrMovementsimulator.Stop();
			}
			moveUnitsToSimulationTime();
		}

		/// <summary>
		/// Puts every unit's tmpPoint where its waypoints' start and end times place it at
		/// currentSimuDate; movingTowardWaypoint is the leg it is on.
		/// </summary>
		private void moveUnitsToSimulationTime()
		{
			foreach (Unit unit in colUnits) {
				// Each call starts again from coord and walks the legs in order, so positions
				// depend only on currentSimuDate and not on earlier ticks.
				unit.tmpPoint = unit.coord;
				unit.movingTowardWaypoint = 0;
				// from is where the current leg begins: coord for the first leg, then each earlier
				// waypoint. prevX and prevY are not used here.
				Point from = unit.coord;
				for (int i = 0; i < unit.colWaypoints.Count; i++) {
					Waypoint wp = unit.colWaypoints[i];
					unit.movingTowardWaypoint = i;
					// Before a leg's start time, the unit waits at from, and movingTowardWaypoint
					// names that leg.
					if (currentSimuDate < wp.starting) break;
					if (currentSimuDate < wp.ending) {
						// This line runs only when starting ≤ time < ending, so the divisor is
						// never zero. A leg from (100,100) to (200,300), from 10:00 to 11:00,
						// gives part 0.25 at 10:15 and a position of (125,150).
						double part = (currentSimuDate - wp.starting).TotalSeconds / (wp.ending - wp.starting).TotalSeconds;
						unit.tmpPoint = new Point(from.X + (int)((wp.x - from.X) * part), from.Y + (int)((wp.y - from.Y) * part));
						break;
					}
					// This leg is done.
					unit.tmpPoint = new Point(wp.x, wp.y);
					// After the last leg is passed, movingTowardWaypoint equals the waypoint
					// count.
					unit.movingTowardWaypoint = i + 1;
					from = unit.tmpPoint;
				}
			}
			toolLblCurSimuTime.Text = currentSimuDate.ToString("MMMM dd, yyyy - HH:mm");
			this.Invalidate();
		}
		#endregion Movement simulation
	}
}
