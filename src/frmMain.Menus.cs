/*
 * Handles the main window's menu, toolbar and context-menu commands for a map-based campaign.
 * These commands set up the map grid from two clicked points, lay out the map area and scrollbars
 * after a resize, edit the selected unit, label or area, start the drawing tools, and read and
 * write campaign, preference and unit files. Most handlers work on shared form state: currentUnit,
 * currentLabel, currentArea, the colUnits, colLabel, colLines and colAreas lists, and a set of
 * tool flags. They finish with Invalidate so the map is repainted. Tool handlers call
 * resetAllTools before setting their own flag, and every unit context-menu action ends with
 * hideContextMenu, which undoes what displayContextMenu showed. Creating or loading a campaign
 * clears the collections, and EnableMenues then unlocks the commands that need a campaign.
 */
using System;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Zalvatec
{
public partial class frmMain : Form
{
	
	/// <summary>
	/// Runs on two successive map clicks. The first stores the clicked point. The second asks for
	/// the real coordinates of that first point, derives the scale from the horizontal distance
	/// between the clicks and sets up the grid. setFirstCoordPoint and setSecondCoordPoint carry
	/// the step from one call to the next; X and Y are only kept in orgStartPoint.
	/// </summary>
	private void CreateMapGrid(int X, int Y) {
		if (setFirstCoordPoint) {
			// mainMap.currentCoord is read here and again on the second click, so the two reads
			// give the two ends of the measured distance.
			mainMap.startCoordPoint = mainMap.currentCoord;
			orgStartPoint = new Point(X,Y);
			setFirstCoordPoint = false;
			// The next call goes to the second branch.
			setSecondCoordPoint = true;
		} else if (setSecondCoordPoint) {
			
			// isSetCoordsOK means "ask again". It stays true while a field is empty or cannot be
			// converted. The same dialog instance is shown again, with its typed text, until both
			// numbers convert or the dialog is cancelled.
			bool isCanceled = false;
			frmSetCoordinates frmSetCoordinates = new frmSetCoordinates();
			bool isSetCoordsOK = true;
			while(isSetCoordsOK == true) {
				frmSetCoordinates.ShowDialog(this);
				if (frmSetCoordinates.DialogResult == System.Windows.Forms.DialogResult.OK) {
					if (frmSetCoordinates.txtEast.Text != "" && frmSetCoordinates.txtNorth.Text != "") {
						isSetCoordsOK = false;
						try {
							// Convert.ToInt32 throws on text that is not a whole number or is
							// outside the Int32 range. Each field is tried on its own, so a bad
							// east value still lets the north value be read, and then the loop
							// repeats.
							mainMap.startXCoord = Convert.ToInt32(frmSetCoordinates.txtEast.Text);
							
						} catch(Exception) {
							MessageBox.Show("Unable to convert typed eastern coordinate to number.\nPlease try again.");
							isSetCoordsOK = true;
						}
						try {
							mainMap.startYCoord = Convert.ToInt32(frmSetCoordinates.txtNorth.Text);
							
						} catch(Exception) {
							MessageBox.Show("Unable to convert typed northern coordinate to number.\nPlease try again.");
							isSetCoordsOK = true;
						}
						

						// Reached only when both conversions succeeded in this pass.
						if (isSetCoordsOK == false) {
							mainMap.mapGridset = true;
							// The horizontal distance between the two clicks is stored as pixPrKm;
							// the vertical distance between them is not used.
							mainMap.pixPrKm = Math.Abs(mainMap.startCoordPoint.X - mainMap.currentCoord.X);
							
							// find selected "kmPrGrid" radio buttons
							if (frmSetCoordinates.rb1Km.Checked) mainMap.kmPrGrid = 1;
							else if (frmSetCoordinates.rb10Km.Checked) mainMap.kmPrGrid = 10;
							else mainMap.kmPrGrid = 100;
							
							// A zero distance, with both clicks on the same column, becomes 1,
							// which keeps the divisions below from dividing by zero.
							if (mainMap.pixPrKm < 1) mainMap.pixPrKm = 1;
							int orgStartX = 0;
							int orgStartY = 0;
							
							// The origin is moved from the first click back toward the left edge
							// in whole steps, and the easting is lowered by the same count.
							// Example: start X 250, pixPrKm 100, typed east 50 gives 250 - 100 >
							// 0, orgStartX = 2, startXCoord = 48 and a new start X of 250 - 200 =
							// 50.
							if (mainMap.startCoordPoint.X - mainMap.pixPrKm > 0) {
								orgStartX = mainMap.startCoordPoint.X / mainMap.pixPrKm;
								mainMap.startXCoord = mainMap.startXCoord - orgStartX;
							}
							// Northing grows upward, so the steps are counted from the point down
							// to the image height. Example: height 1000, start Y 650, pixPrKm 100,
							// typed north 20 gives orgStartY = 350 / 100 = 3, startYCoord = 17 and
							// a new start Y of 650 + 300 = 950.
							if (mainMap.startCoordPoint.Y - mainMap.pixPrKm > 0) {
								orgStartY = (mainMap.mapImage.Height - mainMap.startCoordPoint.Y) / mainMap.pixPrKm;
								mainMap.startYCoord = mainMap.startYCoord - orgStartY;
							}
							
							// Both shifts are applied at once; an axis with a shift of zero keeps
							// its clicked position.
							mainMap.startCoordPoint = new Point(mainMap.startCoordPoint.X - (orgStartX * mainMap.pixPrKm), mainMap.startCoordPoint.Y + (orgStartY * mainMap.pixPrKm));

							// A shift larger than the typed value leaves a coordinate below 1.
							// Answering Yes raises it to 1 while startCoordPoint stays where it
							// was placed; answering No keeps the computed values.
							if (mainMap.startXCoord < 1 || mainMap.startYCoord < 1) {
								string message = Zalvatec.Properties.Resources.text_convert_mapgrid_values;
								DialogResult dialogResult = MessageBox.Show(message, "Zalvatec", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
								if (dialogResult == System.Windows.Forms.DialogResult.Yes) {
									mainMap.startXCoord = (mainMap.startXCoord < 1) ? 1 : mainMap.startXCoord;
									mainMap.startYCoord = (mainMap.startYCoord < 1) ? 1 : mainMap.startYCoord;
								}
							}
							// With the grid set, the Timer button is enabled and the map-grid menu
							// handler runs as if its item had been clicked, with a placeholder
							// sender.
							toolBtnMoveSim.Enabled = true;
							mapgridToolStripMenuItem_Click(new Object(), new EventArgs());
							Invalidate();

						}
					} else {
						MessageBox.Show("Please enter a number in both fields.");
						isSetCoordsOK = true;
					}
				} else {
					// Any result other than OK counts as a cancel and ends the loop.
					isSetCoordsOK = false;
					isCanceled = true;
				}
				
			}
			// After a cancel, -1 marks the start point and both coordinates as unset.
			if (isCanceled == true) {
				mainMap.startCoordPoint = new Point(-1,-1);
				mainMap.startXCoord = -1;
				mainMap.startYCoord = -1;
			}
			// Runs after both OK and cancel, so a new grid needs two fresh clicks. The dialog is
			// disposed here because ShowDialog only hides a form when it closes.
			lastPoint = new Point(-1,-1);
			orgStartPoint = new Point(-1,-1);
			setSecondCoordPoint = false;
			frmSetCoordinates.Dispose();
		}
	}
	
	// ---------------------------------------------------------
	// EVENTS
	// ---------------------------------------------------------
	#region Events
	void frmMain_ResizeEnd(object sender, System.EventArgs e) {
		// Skipped before a map exists and while minimized, when the client area has no size and
		// the subtractions below would give negative sizes.
		if (mainMap != null && this.WindowState != FormWindowState.Minimized) {
			// The two branches differ only in whether the bottom tool strip's height is also taken
			// off the map area.
			if (toolStripBottom.Visible == true) {
				// destRect is the map viewport: below the menu and main tool strip, left of the
				// vertical scrollbar and above the horizontal scrollbar and status strip. Example:
				// client 1000 x 700, scrollbars 17 thick, menu 24, tool strip 25, status strip 22
				// gives destRect = (0, 49, 983, 612).
				destRect = new Rectangle(0, mnuMain.Size.Height + toolStripMain.Size.Height, this.ClientRectangle.Width - vScrollBar1.Size.Width, this.ClientRectangle.Height - hScrollBar1.Size.Height - mnuMain.Size.Height - toolStripMain.Size.Height - statusStripMain.Size.Height - toolStripBottom.Height);

				// The scrollbars are laid along the viewport's bottom and right edges. With the
				// figures above, the horizontal bar's Top is 49 + 612 = 661 and the vertical bar's
				// Left is 983.
				hScrollBar1.Top = mnuMain.Size.Height + toolStripMain.Size.Height + destRect.Height;
                hScrollBar1.Left = 0;
                hScrollBar1.Width = destRect.Width;
                vScrollBar1.Top = destRect.Top;
                vScrollBar1.Left = destRect.Width;
                vScrollBar1.Height = destRect.Height;

				// FormResize receives the new viewport and returns two scroll ranges: index 0 is
				// horizontal and index 1 is vertical.
				ArrayList sbValues = mainMap.FormResize(destRect);

				// The Maximum is the scroll range FormResize reports, 0 when the map fits.
				hScrollBar1.Maximum = Math.Max(0, Convert.ToInt32(sbValues[0]));
				vScrollBar1.Maximum = Math.Max(0, Convert.ToInt32(sbValues[1]));

				if (hScrollBar1.Maximum > 0) {
					hScrollBar1.Enabled = true;
					// Example: a horizontal range of 500 becomes Maximum 700, whose highest
					// reachable Value is 700 - 200 + 1 = 501.
					hScrollBar1.LargeChange = 200;
					// Windows Forms scrollbars can only reach Maximum - LargeChange + 1, so
					// LargeChange is added to make the whole range reachable.
					hScrollBar1.Maximum = hScrollBar1.Maximum + hScrollBar1.LargeChange;
				}
				// The vertical bar follows the same rule as the horizontal one.
				if (vScrollBar1.Maximum > 0) {
					vScrollBar1.Enabled = true;
					vScrollBar1.LargeChange = 200;
					vScrollBar1.Maximum = vScrollBar1.Maximum + vScrollBar1.LargeChange;
				}
				this.Invalidate();
			} else {
				// Same layout as above, without the bottom tool strip's height.
				destRect = new Rectangle(0, mnuMain.Size.Height + toolStripMain.Size.Height, this.ClientRectangle.Width - vScrollBar1.Size.Width, this.ClientRectangle.Height - hScrollBar1.Size.Height - mnuMain.Size.Height - toolStripMain.Size.Height - statusStripMain.Size.Height);

				hScrollBar1.Top = mnuMain.Size.Height + toolStripMain.Size.Height + destRect.Height;
                hScrollBar1.Left = 0;
                hScrollBar1.Width = destRect.Width;
                vScrollBar1.Top = destRect.Top;
                vScrollBar1.Left = destRect.Width;
                vScrollBar1.Height = destRect.Height;

				ArrayList sbValues = mainMap.FormResize(destRect);

				hScrollBar1.Maximum = Math.Max(0, Convert.ToInt32(sbValues[0]));
				vScrollBar1.Maximum = Math.Max(0, Convert.ToInt32(sbValues[1]));

				if (hScrollBar1.Maximum > 0) {
					hScrollBar1.Enabled = true;
					hScrollBar1.LargeChange = 200;
					hScrollBar1.Maximum = hScrollBar1.Maximum + hScrollBar1.LargeChange;
				}
				if (vScrollBar1.Maximum > 0) {
					vScrollBar1.Enabled = true;
					vScrollBar1.LargeChange = 200;
					vScrollBar1.Maximum = vScrollBar1.Maximum + vScrollBar1.LargeChange;
				}
				this.Invalidate();
			}
		}
	}

	void printedMapgridToolStripMenuItem_Click(object sender, System.EventArgs e) {
		// Toggles the printed map grid and mirrors the new state in the menu check mark before
		// repainting.
		printGrid = !printGrid;
		printedMapgridToolStripMenuItem.Checked = printGrid;
		this.Invalidate();
	}
	
	void aboutZalvatecToolStripMenuItem_Click(object sender, EventArgs e)
	{
		// The version shown is the same version field that every saved file records.
		string message = "This is Zalvatec "+zalvatecVersion+".\nThis version is not for distribution.\nCopyright VelmeRix 2009 - 2012";
		MessageBox.Show(message, "Zalvatec", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
	}
	
	protected void unitSelected_Click(object sender, EventArgs e) {
		// The clicked item's Index is used as a position in colStack, so the menu's items must be
		// in the same order as colStack. The cast expects a classic MenuItem as sender.
		MenuItem menuItem = (MenuItem)sender;
		currentUnit = colStack[menuItem.Index];
		
		// The context menu's items are set up for the new currentUnit before the menu opens at the
		// mouse position.
		displayContextMenu();
		this.contextMenuStrip1.Show(Cursor.Position);
	}
	
	protected void forceSelected_Click(object sender, EventArgs e) {
		// ToolStripItem.ToString returns the item's Text, which EnableMenues set to the force
		// name.
		string fSender = sender.ToString();
		saveUnitForce(fSender);
	}
	
	/// <summary>
	/// Saves the units of one force, or with formation the units in that list, named forceName.
	/// </summary>
	void saveUnitForce(string forceName, List<Unit> formation = null) {
		// Declared outside the try so the catch can close a writer that was already opened.
		XmlWriter xmlWriter = null;
		try {
			// Without a campaign nothing happens. The dialog opens in the campaign's own folder.
			if (campaign != null) {
				saveFileDialog = new SaveFileDialog();
				// forceName appears in the title in both cases, but is used to pick units only
				// when no formation is given.
				saveFileDialog.Title = (formation == null ? "Save units for force: " : "Save units for formation: ")+forceName;
	   			saveFileDialog.InitialDirectory = campaignPath+"\\campaigns\\"+campaign.shortName+"\\";
	   			saveFileDialog.Filter = "units files (*.units)|*.units";
	   			if(saveFileDialog.ShowDialog() == DialogResult.OK) {
					XmlWriterSettings xmlSettings = new XmlWriterSettings();
					xmlSettings.Indent = true;
			   		xmlWriter = XmlWriter.Create(saveFileDialog.FileName, xmlSettings);
			   		// When there are no units, the file is still created by XmlWriter.Create but
			   		// nothing is written to it.
			   		if (colUnits != null && colUnits.Count > 0) {
			   			xmlWriter.WriteStartDocument();
				   		xmlWriter.WriteStartElement("datafile");
			   			
			   			xmlWriter.WriteStartElement("units");
			   			xmlWriter.WriteElementString("fileCreatedWithZalvatecVersion", zalvatecVersion);
			   			// These flags decide whether the campaign-wide range-circle and
			   			// colour-scheme lists are added after the units; they are set while
			   			// looping over colUnits.
			   			bool hasRangeCircles = false;
			   			bool hasCScheme = false;
			   			foreach (Unit unit in colUnits) {
			   				if (unit.colorSchemeGuid != "") hasCScheme = true;
			   				if (unit.colUnitRangeCircles != null && unit.colUnitRangeCircles.Count > 0) hasRangeCircles = true;
			   				// Only units whose force matches the name taken from the sender's
			   				// ToString, or the units of the formation, are written.
			   				if (formation == null ? unit.force == forceName : formation.Contains(unit)) unit.WriteXml(xmlWriter);
			   			}
			   			xmlWriter.WriteEndElement();
			   			// When written, the section holds the whole of colRangeCircles, not only
			   			// the circles the written units carry.
			   			if (hasRangeCircles == true) {
			   				if (colRangeCircles != null && colRangeCircles.Count > 0) {
			   					xmlWriter.WriteStartElement("rangecircles");
					   			foreach (Circle circ in colRangeCircles) {
									circ.WriteXml(xmlWriter);
								}
					   			xmlWriter.WriteEndElement();
			   				}
			   			}
						if (hasCScheme == true) {
							if (colColorShceme != null && colColorShceme.Count > 0) {
					   			xmlWriter.WriteStartElement("colorschemes");
					   			foreach (ColorScheme colorScheme in colColorShceme) {
									colorScheme.WriteXml(xmlWriter);
								}
					   			xmlWriter.WriteEndElement();
							}
						}

			   			// Closes the datafile element. The units, rangecircles and colorschemes
			   			// sections are its children.
			   			xmlWriter.WriteEndElement();
			
			   			xmlWriter.WriteEndDocument();
			   			
			   			xmlWriter.Flush();
			   		}
			   		xmlWriter.Close();
				}
			}
		} catch (Exception e) {
			// A failure anywhere, in the dialog or in a WriteXml call, closes the writer and shows
			// the message; a partly written file stays on disk.
			if (xmlWriter != null) xmlWriter.Close();
			MessageBox.Show("Unable to save units for selcted force.\nError message was: \n" + e.Message, "Zalvatec", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}

	void saveUnitsForFormationsToolStripMenuItem_Click(object sender, System.EventArgs e) {
		// Returns without a campaign, because the HQ list is filled from colUnits.
		if (campaign == null) return;
		// A formation is an HQ, picked among the units with subordinates, and every unit below it.
		frmAssignHQ f = new frmAssignHQ();
		f.Text = "Save units for formation";
		f.lblForce.Text = "Formation HQ:";
		foreach (Unit unit in colUnits) {
			// Only units with subordinates are offered as HQs. Names are listed as they are, so
			// two HQs with the same name both appear.
			if (unit.subs.Count > 0) f.cmbUnitlist.Items.Add(unit.unitName);
		}
		if (f.ShowDialog(this) == DialogResult.OK) {
			List<Unit> formation = new List<Unit>();
			foreach (Unit unit in colUnits) {
				// The first unit with the chosen name that has subordinates becomes the HQ. With
				// no match the formation stays empty and nothing is saved.
				if (unit.unitName.Equals(f.cmbUnitlist.Text) && unit.subs.Count > 0) {
					formation.Add(unit);
					break;
				}
			}
			// Walks down the chain: each unit's subs hold the guids of the units under it.
			for (int i = 0; i < formation.Count; i++) {
				foreach (Unit unit in colUnits) {
					if (formation[i].subs.Contains(unit.guid.ToString()) && !formation.Contains(unit)) formation.Add(unit);
				}
			}
			// The HQ's name goes to saveUnitForce only for the dialog title.
			if (formation.Count > 0) saveUnitForce(formation[0].unitName, formation);
		}
		f.Dispose();
	}

	void saveUnitsToolStripMenuItem_Click(object sender, System.EventArgs e) {
		// preSaveDatafile uses the caller string both for the kind of data and as the file
		// extension.
		preSaveDatafile("units", "Save all units");
	}

	void saveUnitWaypointsToolStripMenuItem_Click(object sender, System.EventArgs e) {
		preSaveDatafile("waypoints", "Save all unit waypoints");
	}

	void saveLabelsToolStripMenuItem_Click(object sender, System.EventArgs e) {
		preSaveDatafile("labels", "Save labels");
	}

	void saveLinesToolStripMenuItem_Click(object sender, System.EventArgs e) {
		preSaveDatafile("lines", "Save lines");
	}

	void saveAreasToolStripMenuItem_Click(object sender, System.EventArgs e) {
		preSaveDatafile("areas", "Save areas");
	}

	void moveUnitToolStripMenuItem_Click(object sender, System.EventArgs e) {
		// Only the flag is set here; no other tool is reset and the context menu stays as it is.
		moveUnit = true;
	}
	
	void editUnitImageSizeToolStripMenuItem_Click(object sender, System.EventArgs e) {
		frmInputBox box = new frmInputBox("Zalvatec", "Enter the unit's image size (1 is normal size)", currentUnit.CustomUnitSizeMod.ToString());
		if (box.ShowDialog(this) == DialogResult.OK) {
			try {
				currentUnit.CustomUnitSizeMod = Convert.ToDouble(box.txtInput.Text);
				this.Invalidate();
			} catch (FormatException) {
				MessageBox.Show("Unable to convert typed size to a number.\nPlease try again.");
			}
		}
		// The box is disposed and the unit menu hidden whatever the result.
		box.Dispose();
		hideContextMenu();
	}

	void AddRangeCircleToolStripMenuItemClick(object sender, System.EventArgs e) {
		// The dialog is reused, so its circle list is refilled each time before it opens.
		formCreateRangeCircle.UpdateList();
		if (formCreateRangeCircle.ShowDialog(this) == DialogResult.OK) {
			foreach (Circle circ in colRangeCircles) {
				// The chosen type is matched against each circle's Type text; only the first match
				// is added.
				if (circ.Type.Equals(formCreateRangeCircle.cboCircles.Text)) {
					// The unit gets its own copy of the campaign's circle, centred on it.
					currentUnit.colUnitRangeCircles.Add((Circle)circ.Clone());
					currentUnit.UpdateRangeCircles();
					break;
				}
			}
			this.Invalidate();
		}
		hideContextMenu();
	}

	void deleteLastRangeCircleToolStripMenuItem_Click(object sender, System.EventArgs e) {
		// RemoveAt throws on an empty list. displayContextMenu shows this item only when the unit
		// has at least one circle.
		currentUnit.colUnitRangeCircles.RemoveAt(currentUnit.colUnitRangeCircles.Count - 1);
		this.Invalidate();
		hideContextMenu();
	}

	void deleteAllRangeCirclesToolStripMenuItem_Click(object sender, System.EventArgs e) {
		if (MessageBox.Show("Delete all range circles of this unit?", "Zalvatec", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
			currentUnit.colUnitRangeCircles.Clear();
			this.Invalidate();
		}
		hideContextMenu();
	}

	void addAttributeToolStripMenuItem_Click(object sender, System.EventArgs e) {
		// UpdateList(false) here, where the campaign-wide attribute editor uses true.
		formAssignAttribute.UpdateList(false);
		if (formAssignAttribute.ShowDialog(this) == DialogResult.OK) {
			foreach (Attribute attr in colAttributes) {
				// The attribute is looked up by name in colAttributes. A name that is not found
				// adds nothing, and the menu is still hidden.
				if (attr.name.Equals(formAssignAttribute.cboAttribute.Text)) {
					// The unit keeps its own copy with its own value.
					Attribute unitAttr = (Attribute)attr.Clone();
					unitAttr.value = formAssignAttribute.txtValue.Text;
					currentUnit.colUnitAttributes.Add(unitAttr);
					break;
				}
			}
		}
		hideContextMenu();
	}

	void showUnitInfoToolStripMenuItem_Click(object sender, System.EventArgs e) {
		string info = "Unit: " + currentUnit.unitName + "\nForce: " + currentUnit.force;
		// PixelToGrid turns the unit's pixel position into grid values. When it returns any, the
		// first two form the easting and the last two the northing, joined with a dot; values 48,
		// 3, 17, 5 show "East: 48.3 - North: 17.5".
		ArrayList grid = mainMap.PixelToGrid(currentUnit.coord.X, currentUnit.coord.Y);
		if (grid.Count > 0) info += "\nEast: " + grid[0] + "." + grid[1] + " - North: " + grid[2] + "." + grid[3];
		foreach (Unit unit in colUnits) {
			// currentUnit.hq holds an HQ guid as text. The loop does not stop at a match, so every
			// unit with that guid adds an HQ line.
			if (unit.guid.ToString().Equals(currentUnit.hq)) info += "\nHQ: " + unit.unitName;
		}
		foreach (Attribute attr in currentUnit.colUnitAttributes) {
			info += "\n" + attr.name + ": " + attr.value;
		}
		MessageBox.Show(info, "Zalvatec", MessageBoxButtons.OK, MessageBoxIcon.Information);
		hideContextMenu();
	}

	void drawUnitAreaToolStripMenuItem_Click(object sender, System.EventArgs e) {
		// createAreaToolStripMenuItem_Click calls resetAllTools, which clears drawUnitArea, so the
		// flag can only be set after that call.
		createAreaToolStripMenuItem_Click(sender, e);
		// The next area drawn becomes the unit's own (frmMain_MouseDown and MouseUp).
		drawUnitArea = true;
		hideContextMenu();
	}

	void addRectangleAOToolStripMenuItem_Click(object sender, System.EventArgs e) {
		// Other tools are turned off before the AO dialog, and update false makes the dialog
		// create a new rectangle rather than edit one.
		resetAllTools();
		formAOArea.update = false;
		formAOArea.ShowDialog(this);
		// After OK the facing is pointed on the map.
		if (drawAOArea) {
			mouseMoving = false;
			toolStripStatusLabelSelectedTool.Text = "Point the facing of the AO rectangle.";
			toolStripStatusLabelSelectedTool.Visible = true;
		}
		hideContextMenu();
	}

	void editAORectangleToolStripMenuItem_Click(object sender, System.EventArgs e) {
		// update true makes the dialog change currentArea, which displayContextMenu looked up from
		// the unit's areaID. Every control is filled from that area before it opens.
		formAOArea.update = true;
		formAOArea.txtWidth.Text = currentArea.size.Width.ToString();
		formAOArea.txtHeight.Text = currentArea.size.Height.ToString();
		formAOArea.foreColor = currentArea.foregroundColor;
		formAOArea.picColor.BackColor = currentArea.foregroundColor;
		// Transparency is taken from the colour's alpha, 0 to 255.
		formAOArea.scrlTransparency.Value = currentArea.foregroundColor.A;
		formAOArea.chkBorder.Checked = currentArea.border;
		formAOArea.rbFillSolid.Checked = currentArea.fillStyle == "solid";
		formAOArea.rbFillOutline.Checked = currentArea.fillStyle == "outline";
		formAOArea.rbFillHatch.Checked = currentArea.fillStyle == "hatch";
		formAOArea.cboHatchStyle.Text = currentArea.hatchStyle.ToString();
		formAOArea.ShowDialog(this);
		// update is reset whatever the dialog returned, so the next Add starts a new rectangle;
		// the map is repainted in both cases.
		formAOArea.update = false;
		this.Invalidate();
		hideContextMenu();
	}

	void deleteAORectangleToolStripMenuItem_Click(object sender, System.EventArgs e) {
		if (MessageBox.Show("Delete the AO rectangle of this unit?", "Zalvatec", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
			// The area leaves colAreas and the unit's link is emptied, so displayContextMenu no
			// longer finds an area for this unit.
			colAreas.Remove(currentArea);
			currentUnit.areaID = "";
			currentArea = null;
			this.Invalidate();
		}
		hideContextMenu();
	}

	void setNewAngleToolStripMenuItem_Click(object sender, System.EventArgs e) {
		// Other tools are turned off first. The new facing is then taken from the map while
		// updateAOAngle is true.
		resetAllTools();
		updateAOAngle = true;
		firstmove = true;
		mouseMoving = false;
		hideContextMenu();
	}

	void toFrontToolStripMenuItem_Click(object sender, System.EventArgs e) {
		// Remove and then Insert at Count appends the unit at the end of colUnits. The other units
		// keep their order.
		colUnits.Remove(currentUnit);
		colUnits.Insert( colUnits.Count, currentUnit );
		this.Invalidate();
		hideContextMenu();
	}
	
	void toBackToolStripMenuItem_Click(object sender, System.EventArgs e) {
		// The same move, to the start of colUnits.
		colUnits.Remove(currentUnit);
		colUnits.Insert( 0, currentUnit );
		this.Invalidate();
		hideContextMenu();
	}
	
	void hideContextMenu() {
		// Hides and disables every unit context-menu item; the AO items only get Visible turned
		// off. displayContextMenu never hides anything, so the conditional items it may show stay
		// hidden only because this runs after each unit action.
		contextMenuStrip1.Enabled = false;
		moveUnitToolStripMenuItem.Visible = false;
		moveUnitToolStripMenuItem.Enabled = false;
		toFrontToolStripMenuItem.Enabled = false;
		toFrontToolStripMenuItem.Visible = false;
		toBackToolStripMenuItem.Enabled = false;
		toBackToolStripMenuItem.Visible = false;
		editUnitToolStripMenuItem.Visible = false;
		editUnitToolStripMenuItem.Enabled = false;
		deleteUnitToolStripMenuItem3.Visible = false;
		deleteUnitToolStripMenuItem3.Enabled = false;
		addWaypointsToolStripMenuItem.Enabled = false;
		addWaypointsToolStripMenuItem.Visible = false;
		deleteLastWaypointToolStripMenuItem.Enabled = false;
		deleteLastWaypointToolStripMenuItem.Visible = false;
		deleteAllWaypointsToolStripMenuItem.Enabled = false;
		deleteAllWaypointsToolStripMenuItem.Visible = false;
		addRangeCircleToolStripMenuItem.Enabled = false;
		addRangeCircleToolStripMenuItem.Visible = false;
		deleteAllRangeCirclesToolStripMenuItem.Enabled = false;
		deleteAllRangeCirclesToolStripMenuItem.Visible = false;
		deleteLastRangeCircleToolStripMenuItem.Enabled = false;
		deleteLastRangeCircleToolStripMenuItem.Visible = false;
		editUnitImageSizeToolStripMenuItem.Enabled = false;
		editUnitImageSizeToolStripMenuItem.Visible = false;
		
		addAttributeToolStripMenuItem.Enabled = false;
		addAttributeToolStripMenuItem.Visible = false;

		drawUnitAreaToolStripMenuItem.Enabled = false;
		drawUnitAreaToolStripMenuItem.Visible = false;
		aORectangleToolStripMenuItem.Visible = false;
		editAORectangleToolStripMenuItem.Visible = false;
		deleteAORectangleToolStripMenuItem.Visible = false;
		setNewAngleToolStripMenuItem.Visible = false;
		
	}
	
	void displayContextMenu() {
		// Shows the items every unit gets, then the ones that depend on the campaign or
		// currentUnit. Adding range circles needs at least one campaign circle type, waypoints
		// need the map grid, and deleting waypoints or circles needs some on the unit. The AO edit
		// items need an AO area linked to the unit.
		contextMenuStrip1.Enabled = true;
		moveUnitToolStripMenuItem.Visible = true;
		moveUnitToolStripMenuItem.Enabled = true;
		toFrontToolStripMenuItem.Enabled = true;
		toBackToolStripMenuItem.Enabled = true;
		toFrontToolStripMenuItem.Visible = true;
		toBackToolStripMenuItem.Visible = true;
		editUnitToolStripMenuItem.Visible = true;
		editUnitToolStripMenuItem.Enabled = true;
		deleteUnitToolStripMenuItem3.Visible = true;
		deleteUnitToolStripMenuItem3.Enabled = true;
		if (colRangeCircles.Count > 0) {
			addRangeCircleToolStripMenuItem.Enabled = true;
			addRangeCircleToolStripMenuItem.Visible = true;
		}
		editUnitImageSizeToolStripMenuItem.Enabled = true;
		editUnitImageSizeToolStripMenuItem.Visible = true;
		addAttributeToolStripMenuItem.Enabled = true;
		addAttributeToolStripMenuItem.Visible = true;
		drawUnitAreaToolStripMenuItem.Enabled = true;
		drawUnitAreaToolStripMenuItem.Visible = true;
		aORectangleToolStripMenuItem.Visible = true;
		if (mainMap.mapGridset == true) {
			addWaypointsToolStripMenuItem.Enabled = true;
			addWaypointsToolStripMenuItem.Visible = true;
		}
		if (currentUnit != null && currentUnit.colWaypoints.Count > 0) {
			deleteLastWaypointToolStripMenuItem.Enabled = true;
			deleteLastWaypointToolStripMenuItem.Visible = true;
			deleteAllWaypointsToolStripMenuItem.Enabled = true;
			deleteAllWaypointsToolStripMenuItem.Visible = true;
		}
		if (currentUnit != null && currentUnit.colUnitRangeCircles.Count > 0) {
			deleteAllRangeCirclesToolStripMenuItem.Enabled = true;
			deleteAllRangeCirclesToolStripMenuItem.Visible = true;
			deleteLastRangeCircleToolStripMenuItem.Enabled = true;
			deleteLastRangeCircleToolStripMenuItem.Visible = true;
		}
		// areaID holds an area id as text, and an empty string means no area. The first area with
		// a matching id becomes currentArea for the AO handlers.
		if (currentUnit != null && currentUnit.areaID != "") {
			foreach (Area a in colAreas) {
				if (a.id.ToString().Equals(currentUnit.areaID)) {
					currentArea = a;
					break;
				}
			}
			if (currentArea != null) {
				// Only an area marked as AO gets the edit, delete and angle items.
				if (currentArea.aoArea == true) {
					editAORectangleToolStripMenuItem.Visible = true;
					deleteAORectangleToolStripMenuItem.Visible = true;
					setNewAngleToolStripMenuItem.Visible = true;
				}
			}
		}
	}
	
	void displayLabelContextMenu() {
		// Shows the label menu's items; hideLabelContextMenu turns them off again after each label
		// action.
		contextMenuLabel.Enabled = true;
		editLabelToolStripMenuItem.Enabled = true;
		editLabelToolStripMenuItem.Visible = true;
		moveLabelToolStripMenuItem.Enabled = true;
		moveLabelToolStripMenuItem.Visible = true;
		deleteLabelToolStripMenuItem.Enabled = true;
		deleteLabelToolStripMenuItem.Visible = true;
	}
	
	void hideLabelContextMenu() {
		// Disables and hides the label menu items shown by displayLabelContextMenu.
		contextMenuLabel.Enabled = false;
		editLabelToolStripMenuItem.Enabled = false;
		editLabelToolStripMenuItem.Visible = false;
		moveLabelToolStripMenuItem.Enabled = false;
		moveLabelToolStripMenuItem.Visible = false;
		deleteLabelToolStripMenuItem.Enabled = false;
		deleteLabelToolStripMenuItem.Visible = false;
	}
	
	void createUnitToolStripMenuItem_Click(object sender, EventArgs e)
	{
		// Turns off any active tool before the unit dialog opens.
		resetAllTools();
		this.formCreatUnit.ShowDialog(this);
	}
		
	void toolBtnCreateUnits_Click(object sender, EventArgs e)
	{
		// Toolbar buttons share the menu handlers, so both behave the same.
		createUnitToolStripMenuItem_Click(sender, e);
	}

	void createRangeCirclesToolStripMenuItem_Click(object sender, EventArgs e)
	{
		// Its Exit only hides it, so the same form is shown again next time.
		formCreateUpdateRangeCircles.ShowDialog(this);
		this.Invalidate();
	}

	void createupateAttributesToolStripMenuItem_Click(object sender, EventArgs e)
	{
		// The dialog is reused, with UpdateList(true) here and false when assigning to a unit. An
		// empty name after OK changes nothing.
		formAssignAttribute.UpdateList(true);
		if (formAssignAttribute.ShowDialog(this) == DialogResult.OK && formAssignAttribute.cboAttribute.Text != "") {
			// A known name gets the new value, a new name a new attribute.
			Attribute found = colAttributes.Find(a => a.name.Equals(formAssignAttribute.cboAttribute.Text));
			if (found != null)
				found.value = formAssignAttribute.txtValue.Text;
			else
				colAttributes.Add(new Attribute(formAssignAttribute.cboAttribute.Text, formAssignAttribute.txtValue.Text));
		}
	}

	void createLabelToolStripMenuItem_Click(object sender, EventArgs e)
	{
		resetAllTools();
		// The text box is emptied so an earlier label's text is not offered again. An empty text
		// after OK starts nothing.
		formLabel.txtText.Text = "";
		if (formLabel.ShowDialog(this) == DialogResult.OK && formLabel.txtText.Text != "") {
			// The template: each click on the map places a copy of it.
			currentLabel = new Label(formLabel.txtText.Text, formLabel.fontColor.ToArgb(), new Point(0, 0), formLabel.font, formLabel.chkBox.Checked, formLabel.chkBorder.Checked, formLabel.chkTransparent.Checked, formLabel.boxColor.ToArgb());
			// placeLabel stays set until resetAllTools clears it, which happens when another tool
			// starts.
			placeLabel = true;
			toolStripStatusLabelSelectedTool.Text = "Placing labels.";
			toolStripStatusLabelSelectedTool.Visible = true;
		}
	}

	void toolBtnCreateLabel_Click(object sender, EventArgs e)
	{
		createLabelToolStripMenuItem_Click(sender, e);
	}

	void editLabelToolStripMenuItem_Click(object sender, EventArgs e)
	{
		// The reused dialog is filled from currentLabel, and UpdateControls refreshes it before it
		// opens. Cancel leaves the label unchanged.
		formLabel.txtText.Text = currentLabel.text;
		formLabel.font = currentLabel.font;
		formLabel.fontColor = currentLabel.fontColor;
		formLabel.boxColor = currentLabel.boxBackColor;
		formLabel.chkBox.Checked = currentLabel.box;
		formLabel.chkBorder.Checked = currentLabel.border;
		formLabel.chkTransparent.Checked = currentLabel.tranparent;
		formLabel.UpdateControls();
		if (formLabel.ShowDialog(this) == DialogResult.OK) {
			currentLabel.text = formLabel.txtText.Text;
			currentLabel.font = formLabel.font;
			// The colours are kept both as ARGB values and as Colors, as Label does.
			currentLabel.color = formLabel.fontColor.ToArgb();
			currentLabel.fontColor = formLabel.fontColor;
			currentLabel.boxColor = formLabel.boxColor.ToArgb();
			currentLabel.boxBackColor = formLabel.boxColor;
			currentLabel.box = formLabel.chkBox.Checked;
			currentLabel.border = formLabel.chkBorder.Checked;
			currentLabel.tranparent = formLabel.chkTransparent.Checked;
			this.Invalidate();
		}
		hideLabelContextMenu();
	}

	void moveLabelToolStripMenuItem_Click(object sender, EventArgs e)
	{
		// Only the flag is set, and the label menu is hidden at once.
		moveLabel = true;
		hideLabelContextMenu();
	}

	void deleteLabelToolStripMenuItem_Click(object sender, EventArgs e)
	{
		if (MessageBox.Show("Delete this label?", "Zalvatec", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
			// currentLabel is cleared along with the list entry, so no handler acts on the removed
			// label.
			colLabel.Remove(currentLabel);
			currentLabel = null;
			this.Invalidate();
		}
		hideLabelContextMenu();
	}

	void drawLinesToolStripMenuItem_Click(object sender, EventArgs e)
	{
		// Other tools are turned off first. After OK the dialog's settings are copied into the
		// form's line fields, and drawLineStart begins drawing; drawSingleLines picks the status
		// text.
		resetAllTools();
		if (formLine.ShowDialog(this) == DialogResult.OK) {
			lineColor = formLine.lineColor;
			lineWidth = (float)formLine.numWidth.Value;
			lineDashStyle = formLine.dashStyle;
			lineArrow = formLine.chkArrow.Checked;
			drawSingleLines = formLine.rbSingleLines.Checked;
			drawPolyLines = formLine.rbPolyLines.Checked;
			drawLineStart = true;
			toolStripStatusLabelSelectedTool.Text = drawSingleLines ? "Drawing single lines." : "Drawing poly lines.";
			toolStripStatusLabelSelectedTool.Visible = true;
		}
	}

	void toolBtnCreateLine_Click(object sender, EventArgs e)
	{
		drawLinesToolStripMenuItem_Click(sender, e);
	}

	void createAreaToolStripMenuItem_Click(object sender, EventArgs e)
	{
		resetAllTools();
		// frmArea stays open beside the map; its Draw button starts drawing.
		if (!formArea.Visible) {
			// The area dialog opens modeless, 20 pixels right of and 120 below the main window's
			// corner. If it is already open it is only brought forward.
			formArea.Location = new Point(this.Left + 20, this.Top + 120);
			formArea.Show(this);
		} else {
			formArea.Activate();
		}
	}

	void toolBtnCreateArea_Click(object sender, EventArgs e)
	{
		createAreaToolStripMenuItem_Click(sender, e);
	}

	void importCustomUnitGraphicsToolStripMenuItem_Click(object sender, EventArgs e)
	{
		// FilterIndex is 1-based, so 5 selects the all-image-files entry.
		OpenFileDialog dialog = new OpenFileDialog();
		dialog.Filter = "BMP files|*.bmp|GIF files|*.gif|JPG files|*.jpg|PNG files|*.png|All image files|*.bmp;*.gif;*.jpg;*.png";
		dialog.FilterIndex = 5;
		dialog.Multiselect = true;
		if (dialog.ShowDialog(this) == DialogResult.OK) {
			try {
				// The folder is made on the first import, and paths are joined with backslashes.
				string folder = campaignPath + "\\campaigns\\" + campaign.shortName + "\\custom graphic";
				if (!Directory.Exists(folder)) {
					Directory.CreateDirectory(folder);
				}
				// As in Create unit, an existing file of the same name is kept.
				foreach (string file in dialog.FileNames) {
					if (!File.Exists(folder + "\\" + Path.GetFileName(file))) {
						File.Copy(file, folder + "\\" + Path.GetFileName(file));
					}
				}
			} catch (Exception e1) {
				MessageBox.Show("Unable to import custom unit graphics.\nError message was: \n" + e1.Message, "Zalvatec", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
	}

	/// <summary>
	/// Save As: writes the campaign to a chosen XML file, which then becomes currentFilename.
	/// </summary>
	void saveToolStripMenuItem_Click(object sender, EventArgs e) {
		if (campaign != null) {
		 	saveFileDialog = new SaveFileDialog();
		   	saveFileDialog.InitialDirectory = campaignPath+"\\campaigns\\"+campaign.shortName+"\\";
		   	saveFileDialog.Filter = "XML files (*.xml)|*.xml";
		   	if(saveFileDialog.ShowDialog() == DialogResult.OK) {
		   		saveCampaign(saveFileDialog.FileName);
		   		currentFilename = saveFileDialog.FileName;
	   		}
		}
	}
	
	void createNewCampaignToolStripMenuItem_Click(object sender, EventArgs e)
	{
			// Asks only when a campaign is loaded, and all campaign state is cleared before the
			// create dialog opens. colUnits, colLabel, colLines and colAreas get new lists, while
			// range circles, attributes and colour schemes are cleared in place, so other holders
			// of those list objects see them empty.
			if (campaign == null || MessageBox.Show("You allready have an active campaign loaded.\nDo you want to create a new campaign file?", "Zalvatec", MessageBoxButtons.YesNo) == DialogResult.Yes) {
				mainMap = null;
				campaign = null;
				colUnits = new List <Unit>();
				this.colLabel = new List<Label>();
				this.colLines = new List<Line>();
				this.colAreas = new List<Area>();
				colRangeCircles.Clear();
				colAttributes.Clear();
				colColorShceme.Clear();
				this.mapLoaded = false;
				frmCreateCampaign newCampaign = new frmCreateCampaign();
				DialogResult createResult = newCampaign.ShowDialog();
				// campaign is checked after the dialog, so nothing more happens unless the dialog
				// set it.
				if (campaign != null) {
					try {
				   		string mapFilename = campaignPath+"\\campaigns\\"+campaign.shortName+"\\"+campaign.mapname;
				   		// The map image is loaded from the campaign folder, with backslashes
				   		// turned into the platform's separator.
				   		mainMap = new Map(new Bitmap(mapFilename.Replace('\\', Path.DirectorySeparatorChar)));
				   		this.mapLoaded = true;
				   		((DateTimePicker)simRunStart.Control).Value = campaign.dateTime;
				   		string filename = campaignPath+"\\campaigns\\"+campaign.shortName+"\\"+campaign.shortName+".xml";
				   		// The new campaign is saved at once as shortName.xml in its folder, which
				   		// becomes currentFilename. EnableMenues runs last because it needs both
				   		// campaign and mainMap.
				   		saveCampaign(filename);
				   		this.currentFilename = campaignPath+"\\campaigns\\"+campaign.shortName+"\\"+campaign.shortName+".xml";
						EnableMenues();
				   	} catch (Exception e1) {
				   		MessageBox.Show("Unable to create campaign.\nError message was: \n" + e1.Message, "Zalvatec", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				   	}
				}
			}
		this.Invalidate();
	}
	
	void loadExistingCampaignToolStripMenuItem_Click(object sender, EventArgs e) {
		// With a campaign loaded, the user confirms and all state is cleared before the file
		// dialog opens, so cancelling it leaves no campaign loaded. The map-grid flag and its
		// check mark are flipped before readXmlDoc reads the file.
		if (campaign != null) {
			if (MessageBox.Show("You allready have an active campaign loaded.\nDo you want to load a new campaign file?", "Zalvatec", MessageBoxButtons.YesNo) == DialogResult.Yes) {
				mainMap = null;
				campaign = null;
				colUnits = new List <Unit>();
				this.colLabel = new List<Label>();
				this.colLines = new List<Line>();
				this.colAreas = new List<Area>();
				colRangeCircles.Clear();
				colAttributes.Clear();
				colColorShceme.Clear();
				this.mapLoaded = false;
				this.openFileDialogMain = new OpenFileDialog();
				openFileDialogMain.InitialDirectory = campaignPath+"\\campaigns\\";
				openFileDialogMain.Filter = "XML files (*.xml)|*.xml";
				openFileDialogMain.Multiselect = false;
				if (openFileDialogMain.ShowDialog() == DialogResult.OK) {
					drawMapgrid = !drawMapgrid;
					mapgridToolStripMenuItem.Checked = drawMapgrid;
			   		this.currentFilename = openFileDialogMain.FileName;
			   		readXmlDoc(openFileDialogMain.FileName);
			   		this.Invalidate();
			   	}
			}
		} else {
 			// Without a loaded campaign, read errors are caught here: the message is shown and
 			// currentFilename is emptied.
 			try {
				this.openFileDialogMain = new OpenFileDialog();
				openFileDialogMain.InitialDirectory = campaignPath+"\\campaigns\\";
				openFileDialogMain.Filter = "XML files (*.xml)|*.xml";
				openFileDialogMain.Multiselect = false;
				if (openFileDialogMain.ShowDialog() == DialogResult.OK) {
			   		this.currentFilename = openFileDialogMain.FileName;
			   		readXmlDoc(openFileDialogMain.FileName);
			   		this.Invalidate();
			   	}
			} catch (Exception e1) {
			   	MessageBox.Show("Unable to load campaign.\nError message was: \n" + e1.Message, "Zalvatec", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			   	this.currentFilename = "";
			}
		}
	}
	
	#endregion Events
	
	// ---------------------------------------------------------
	// OTHER METHODS
	// ---------------------------------------------------------
	#region Methods
	
	void savePrefsFile() {
		// Writes the window's width, height, left and top to prefs.xml in the program folder,
		// deleting any old file first. An error shows a message and nothing else.
		try {
			if (File.Exists(Application.StartupPath + "\\prefs.xml")) {
				File.Delete(Application.StartupPath + "\\prefs.xml");
			}
			string filename = Application.StartupPath + "\\prefs.xml";
			XmlWriterSettings xmlSettings = new XmlWriterSettings();
			xmlSettings.Indent = true;
	   		XmlWriter xmlWriter = XmlWriter.Create(filename, xmlSettings);
	   		xmlWriter.WriteStartDocument();
	   		xmlWriter.WriteStartElement("prefs");
	   		xmlWriter.WriteElementString("fileCreatedWithZalvatecVersion", zalvatecVersion);
  			xmlWriter.WriteElementString("formWidth", this.Width.ToString());
 			xmlWriter.WriteElementString("formHeight", this.Height.ToString());
  			xmlWriter.WriteElementString("formLeft", this.Left.ToString());
  			xmlWriter.WriteElementString("formTop", this.Top.ToString());
	   		xmlWriter.WriteEndElement();
			
	   		xmlWriter.WriteEndDocument();
	   			
	   		xmlWriter.Flush();
	   		xmlWriter.Close();
	
		} catch (Exception e) {
			MessageBox.Show("Unable to save preferense file.\nError message was: \n" + e.Message, "Zalvatec", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}
	
	void readPrefsFile() {
		try {
			if (File.Exists(Application.StartupPath + "\\prefs.xml")) {
				XmlDocument xmlDocument = new XmlDocument();
				// A null XmlResolver stops the document from fetching external resources while
				// loading.
				xmlDocument.XmlResolver = null;
				XmlNodeList xmlNodeList = null;
				xmlDocument.Load(Application.StartupPath + "\\prefs.xml"); 
				xmlNodeList = xmlDocument.GetElementsByTagName("prefs"); 
				XmlElement el = (XmlElement)xmlNodeList[0];
				// Missing elements fall back to 800 x 500 at 0,0. Text that is not a whole number
				// throws and ends in the error message.
				string formWidth = (el.SelectSingleNode("formWidth") != null) ? el.SelectSingleNode("formWidth").InnerText : "800";
				string formHeight = (el.SelectSingleNode("formHeight") != null) ? el.SelectSingleNode("formHeight").InnerText : "500";
				string formLeft = (el.SelectSingleNode("formLeft") != null) ? el.SelectSingleNode("formLeft").InnerText : "0";
				string formTop = (el.SelectSingleNode("formTop") != null) ? el.SelectSingleNode("formTop").InnerText : "0";
		       
		       	// Width and Height are set before Top and Left.
		       	this.Width = Convert.ToInt32(formWidth);
		       	this.Height = Convert.ToInt32(formHeight);
		       	this.Top = Convert.ToInt32(formTop);
		       	this.Left = Convert.ToInt32(formLeft);
			}
	    } catch (Exception e) {
	    	MessageBox.Show("Unable to read preferense file.\nError message was: \n" + e.Message, "Zalvatec", MessageBoxButtons.OK, MessageBoxIcon.Hand);
	    }
	}
	
	void saveCampaign(string fileName) {
		XmlWriter xmlWriter = null;
		// Writes the campaign, the map and every non-empty collection to fileName as one campaign
		// element, keeping the previous file as fileName_bak until the write finishes. campaign
		// and mainMap are written unconditionally, so both must be set.
		try {
			// The existing file is renamed to "_bak" first, in place of a "_bak" that an earlier
			// save left behind.
			if (File.Exists(fileName)) { 
				// File.Delete does not throw when no backup exists.
				File.Delete(fileName + "_bak");
				File.Move(fileName, fileName + "_bak");
			}
	   		XmlWriterSettings xmlSettings = new XmlWriterSettings();
			xmlSettings.Indent = true;
	   		xmlWriter = XmlWriter.Create(fileName, xmlSettings);
	   		xmlWriter.WriteStartDocument();
	   		xmlWriter.WriteStartElement("campaign");
	   		xmlWriter.WriteElementString("fileCreatedWithZalvatecVersion", zalvatecVersion);
	   		campaign.WriteXml(xmlWriter);
	   		mainMap.WriteXml(xmlWriter);
	   		// A null or empty collection writes no section at all.
	   		if (colUnits != null && colUnits.Count > 0) {
	   			xmlWriter.WriteStartElement("units");
		   		foreach (Unit unit in colUnits) {
					unit.WriteXml(xmlWriter);
				}
		   		xmlWriter.WriteEndElement();
	   		}
	   		if (colLabel != null && colLabel.Count > 0) {
	   			xmlWriter.WriteStartElement("labels");
		   		foreach (Label label in colLabel) {
					label.WriteXml(xmlWriter);
				}
		   		xmlWriter.WriteEndElement();
	   		}
	   		if (colLines != null && colLines.Count > 0) {
	   			xmlWriter.WriteStartElement("lines");
		   		foreach (Line line in colLines) {
					line.WriteXml(xmlWriter);
				}
		   		xmlWriter.WriteEndElement();
	   		}
	   		if (colAreas != null && colAreas.Count > 0) {
	   			xmlWriter.WriteStartElement("areas");
		   		foreach (Area area in colAreas) {
					area.WriteXml(xmlWriter);
				}
		   		xmlWriter.WriteEndElement();
	   		}
	   		if (colRangeCircles != null && colRangeCircles.Count > 0) {
	   			xmlWriter.WriteStartElement("rangecircles");
		   		foreach (Circle circ in colRangeCircles) {
					circ.WriteXml(xmlWriter);
				}
		   		xmlWriter.WriteEndElement();
	   		}
	   		if (colAttributes != null && colAttributes.Count > 0) {
	   			xmlWriter.WriteStartElement("attributes");
		   		foreach (Attribute attr in colAttributes) {
					attr.WriteXml(xmlWriter);
				}
		   		xmlWriter.WriteEndElement();
	   		}
	   		if (colColorShceme != null && colColorShceme.Count > 0) {
	   			xmlWriter.WriteStartElement("colorschemes");
		   		foreach (ColorScheme colorScheme in colColorShceme) {
					colorScheme.WriteXml(xmlWriter);
				}
		   		xmlWriter.WriteEndElement();
	   		}

   			xmlWriter.WriteEndElement();
			
	   		xmlWriter.WriteEndDocument();
	   			
	   		xmlWriter.Flush();
	   		xmlWriter.Close();
	   		
	   		// The backup is removed only after the new file has been written and closed.
	   		if (File.Exists(fileName + "_bak")) {
				File.Delete(fileName + "_bak");
			}
		} catch (Exception e) {
			MessageBox.Show("Unable to save campaign.\nError message was: \n" + e.Message, "Zalvatec", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			// The writer is closed and a partly written file gives way to the backup.
			if (xmlWriter != null) xmlWriter.Close();
			if (File.Exists(fileName + "_bak")) {
				File.Delete(fileName);
				File.Move(fileName + "_bak", fileName);
			}
		}
	}

	/// <summary>
	/// Shows and enables what waits for a campaign, once one is created or loaded.
	/// </summary>
	void EnableMenues() {
		// Every main toolbar button is enabled; then the ones that need a map grid are set from
		// mainMap.mapGridset.
		foreach (ToolStripItem item in toolStripMain.Items) {
			item.Enabled = true;
		}
		// The Timer button, Adjust map grid and the rangefinders wait for the map grid.
		toolBtnMoveSim.Enabled = mainMap.mapGridset;
		adjustCoordinateToolStripMenuItem.Enabled = mainMap.mapGridset;
		rangefinderToolStripMenuItem.Enabled = mainMap.mapGridset;
		rangefinderPathToolStripMenuItem.Enabled = mainMap.mapGridset;

		toolStripMenuItem2.Visible = true;
		saveCampaignToolStripMenuItem.Visible = true;
		saveToolStripMenuItem.Visible = true;
		saveDatafileToolStripMenuItem.Visible = true;
		foreach (ToolStripItem item in saveDatafileToolStripMenuItem.DropDownItems) {
			item.Visible = true;
		}
		loadDatafileToolStripMenuItem.Visible = true;
		toolStripMenuItem3.Visible = true;

		foreach (ToolStripItem item in editToolStripMenuItem.DropDownItems) {
			// adjustCoordinateToolStripMenuItem is skipped so this loop does not undo the
			// mapGridset state set above.
			if (item != adjustCoordinateToolStripMenuItem) item.Enabled = true;
		}
		foreach (ToolStripItem item in viewToolStripMenuItem.DropDownItems) {
			item.Enabled = true;
		}
		// These three tool menus are enabled together with each of their drop-down items.
		foreach (ToolStripMenuItem tool in new ToolStripMenuItem[] { lineToolStripMenuItem, waypointsToolStripMenuItem, areasToolStripMenuItem }) {
			tool.Enabled = true;
			foreach (ToolStripItem item in tool.DropDownItems) {
				item.Enabled = true;
			}
		}

		toolStripStatusLabelCampaign.Text = "Campaign: " + campaign.fullName;
		toolStripStatusLabelCampaign.Visible = true;
		toolstripStatusLabelZoom.Visible = true;

		// One item per force; forceSelected_Click saves the units of the force named by its text.
		saveUnitsForForceToolStripMenuItem.DropDownItems.Clear();
		// The drop-down was emptied first, so creating or loading again does not add the force
		// items twice.
		foreach (string force in campaign.forces) {
			saveUnitsForForceToolStripMenuItem.DropDownItems.Add(force, null, new EventHandler(forceSelected_Click));
		}
	}

	/// <summary>
	/// Turns every map tool off, with its menu check mark and status text.
	/// </summary>
	void resetAllTools() {
		// Handlers that start a tool call this first and set their own flag after it.
		moveUnit = false;
		placeNewUnit = false;
		setFirstCoordPoint = false;
		setSecondCoordPoint = false;
		adjustMapGrid = false;
		adjustCoordinateToolStripMenuItem.Checked = false;
		addWaypoints = false;
		rangefinder = false;
		rangefinderStart = false;
		rangefinderToolStripMenuItem.Checked = false;
		rangefinderPath = false;
		rangefinderPathStart = false;
		rangefinderPathToolStripMenuItem.Checked = false;
		// The rangefinder path points and the accumulated and current distances are also emptied.
		rangePathList.Clear();
		rangeAccu = 0;
		range = 0;
		moveLabel = false;
		placeLabel = false;
		moveWaypoint = false;
		moveUnitWaypointsToolStripMenuItem.Checked = false;
		editWaypoint = false;
		editUnitWaypointSpeedToolStripMenuItem.Checked = false;
		drawTmpWaypointlines = false;
		drawTmpLine = false;
		moveLine = false;
		moveLineStart = false;
		moveLineToolStripMenuItem1.Checked = false;
		deleteLine = false;
		deleteLineSegmentToolStripMenuItem.Checked = false;
		deleteArea = false;
		deleteAreaToolStripMenuItem.Checked = false;
		moveArea = false;
		moveAreaStart = false;
		moveEntireAreaToolStripMenuItem.Checked = false;
		editPolyAreaNode = false;
		editPolyareaNodesToolStripMenuItem.Checked = false;
		drawLineStart = false;
		drawSingleLines = false;
		drawPolyLines = false;
		drawAreaStart = false;
		drawAreaRectangle = false;
		drawAreaEllipse = false;
		drawAreaPolygon = false;
		drawUnitArea = false;
		// The area dialog is hidden, not closed, so createAreaToolStripMenuItem_Click can show it
		// again.
		formArea.Hide();
		drawAOArea = false;
		updateAOAngle = false;
		mouseMoving = false;
		toolStripStatusLabelSelectedTool.Visible = false;
		statusStripMainLabel4.Visible = false;
		this.Invalidate();
	}

	void preSaveDatafile(string caller, string title) {
		if (campaign != null) {
			// Units and waypoints are both taken from colUnits. An unknown caller leaves hasData
			// false and gets the no-data message.
			bool hasData = false;
			if (caller == "units" || caller == "waypoints") {
				hasData = colUnits != null && colUnits.Count > 0;
			} else if (caller == "labels") {
				hasData = colLabel != null && colLabel.Count > 0;
			} else if (caller == "lines") {
				hasData = colLines != null && colLines.Count > 0;
			} else if (caller == "areas") {
				hasData = colAreas != null && colAreas.Count > 0;
			}
			if (!hasData) {
				MessageBox.Show("No data to save.", "Zalvatec", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
   		
		 	try {
				saveFileDialog = new SaveFileDialog();
				saveFileDialog.Title = title;
			   	saveFileDialog.InitialDirectory = campaignPath+"\\campaigns\\"+campaign.shortName+"\\";
			   	// caller is both the filter label and the extension; for example "labels" gives
			   	// "labels files (*.labels)|*.labels".
			   	saveFileDialog.Filter = caller+" files (*."+caller+")|*."+caller;
			   	if(saveFileDialog.ShowDialog() == DialogResult.OK) {
			   		saveDatafile(saveFileDialog.FileName, caller);
		   		}
	   		} catch (Exception e) {
				MessageBox.Show("Unable to save data file.\nError message was: \n" + e.Message, "Zalvatec", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
	 	}
	} 	
	#endregion Methods

}
}
