/*
 * Turns mouse clicks on the map into edits of the form's shared collections of areas, lines,
 * labels, units and waypoints, and picks the action from mode flags kept on the form.
 * frmMain_MouseDown runs a series of independent checks rather than an else-if chain, so every
 * flag that is set acts on the same click in turn. Many tools need two clicks: the first stores
 * state such as coordID, currentArea, currentLine, tmpLine, tmpArea or startRangePoint, and the
 * second click uses it. frmMain_MouseUp finishes rectangles and ellipses drawn by dragging, and
 * the second map-grid point, using the press position that MouseDown saved. The menu handlers at
 * the end toggle view flags or check marks and repaint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;

namespace Zalvatec
{
    public partial class frmMain:Form
    {
        /// <summary>
        /// Handles a press only when a map is loaded and the press falls inside the map's drawn
        /// rectangle. Map positions come from mainMap.currentCoord, which holds the map coordinate
        /// under the cursor. The raw e.Location is used only for hit-testing screen rectangles and
        /// for the map grid.
        /// </summary>
        private void frmMain_MouseDown(object sender, MouseEventArgs e)
        {
            if (mainMap != null) 
            {
                if (mainMap.tmpDestRect.Contains(e.Location))
                {
                    // The press position is saved for frmMain_MouseUp, which passes Xdown and
                    // Ydown to the rubber-band drawing helpers as the fixed corner of the drag.
                    mouseDown = true;
                    Xdown = e.X;
                    Ydown = e.Y;
                    mouseMoving = false;
                    // AO angle editing ends on this click either way: a left click commits, and a
                    // right click answered Yes discards. In both cases the tool is switched off
                    // before any later check runs.
                    if (updateAOAngle)
                    {
                        if (e.Button == MouseButtons.Right)
                        {
                            if (MessageBox.Show("Cancel updateing AO area angle?", "Zalvatec", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                updateAOAngle = false;
                                this.statusStripMainLabel4.Visible = false;
                                AOAngle = 0;
                                this.Invalidate();
                            }
                        }
                        if (e.Button == MouseButtons.Left)
                        {
                            // The angle built up while the mouse moved is written to the area
                            // picked for editing. AOAngle, oldAOX and oldAOY are then reset so the
                            // next angle edit starts from zero.
                            frmMain.currentArea.angle = AOAngle;
                            updateAOAngle = false;
                            this.statusStripMainLabel4.Visible = false;
                            AOAngle = 0;
                            oldAOX = 0;
                            oldAOY = 0;
                            this.Invalidate();
                        }
                    }
                    if (drawAOArea)
                    {
                        if (e.Button == MouseButtons.Right)
                        {
                            if (MessageBox.Show("Cancel placing AO area?", "Zalvatec", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                drawAOArea = false;
                                tmpAOArea = null;
                                this.statusStripMainLabel4.Visible = false;
                                AOAngle = 0;
                                this.Invalidate();
                            }
                        }
                        if (e.Button == MouseButtons.Left)
                        {
                            // Commits the AO area being placed. It takes the current angle, links
                            // currentUnit to it by storing the area id as a string, and adds it to
                            // colAreas. After that tmpAOArea is cleared and placement mode ends.
                            tmpAOArea.angle = AOAngle;
                            frmMain.currentUnit.areaID = tmpAOArea.id.ToString();
                            colAreas.Add(tmpAOArea);
                            drawAOArea = false;
                            tmpAOArea = null;
                            this.statusStripMainLabel4.Visible = false;
                            AOAngle = 0;
                            this.Invalidate();
                        }
                    }
                    if (e.Button == MouseButtons.Left && editPolyAreaNode)
                    {
                        // The first click finds a node: each area's Near is asked for the index of
                        // a coordinate close to the cursor, and the first area that returns an
                        // index of zero or more becomes currentArea. The second click then moves
                        // that node.
                        if (moveLineStart)
                        {
                            foreach (Area area in colAreas)
                            {
                                coordID = area.Near(mainMap.currentCoord.X, mainMap.currentCoord.Y);
                                if (coordID > -1)
                                {
                                    frmMain.currentArea = area;
                                    moveLineStart = false;
                                    break;
                                }
                            }
                        }
                        else if (frmMain.currentArea != null && coordID > -1)
                        {
                            Point p = new Point(mainMap.currentCoord.X, mainMap.currentCoord.Y);
                            // Replaces the chosen node in place. Inserting after it and then
                            // removing it keeps every other index unchanged. For example, with
                            // nodes [A,B,C] and coordID 1, the insert gives [A,B,P,C] and the
                            // removal gives [A,P,C].
                            frmMain.currentArea.colCoords.Insert(coordID + 1, p);
                            frmMain.currentArea.colCoords.RemoveAt(coordID);
                            // Goes back to the node-finding state, so the next left click picks a
                            // node again.
                            moveLineStart = true;
                            frmMain.currentArea = null;
                            coordID = -1;
                            this.Invalidate();
                        }
                    }
                    if (e.Button == MouseButtons.Left && moveArea)
                    {
                        // The first click picks the area under the cursor; the second click calls
                        // Move with the new position and clears the selection.
                        if (moveAreaStart)
                        {
                            if (frmMain.currentArea != null)
                            {
                                bool move = true;
                                // Only the first unit whose areaID matches is checked. A No answer
                                // cancels the move and the selection, and a Yes lets the move go
                                // ahead.
                                foreach (Unit unit in colUnits)
                                {
                                    if (unit.areaID.Equals(frmMain.currentArea.id.ToString()))
                                    {
                                        if (MessageBox.Show("This area is attached to a unit.\nDo you still want to move it?", "Zalvatec", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                        {
                                            move = false;
                                            moveAreaStart = false;
                                            frmMain.currentArea = null;
                                            break;
                                        }
                                        break;
                                    }
                                }
                                if (move)
                                {
                                    frmMain.currentArea.Move(mainMap.currentCoord.X, mainMap.currentCoord.Y);
                                    this.Invalidate();
                                    moveAreaStart = false;
                                    frmMain.currentArea = null;
                                }
                            }
                        }
                        else
                        {
                            // Contains is tested against each area in list order, and the first
                            // area that holds the point is the one moved.
                            bool found = false;
                            foreach (Area area in colAreas)
                            {
                                found = area.Contains(new Point(mainMap.currentCoord.X, mainMap.currentCoord.Y));
                                if (found)
                                {
                                    frmMain.currentArea = area;
                                    break;
                                }
                            }
                            if (found && frmMain.currentArea != null)
                            {
                                moveAreaStart = true;
                            }
                        }
                    }
                    if (e.Button == MouseButtons.Left && deleteArea)
                    {
                        bool found = false;
                        foreach (Area area in colAreas)
                        {
                            found = area.Contains(new Point(mainMap.currentCoord.X, mainMap.currentCoord.Y));
                            if (found)
                            {
                                frmMain.currentArea = area;
                                break;
                            }
                        }
                        if (found && frmMain.currentArea != null)
                        {
                            // If a unit owns the area, that unit's prompt decides the outcome. A
                            // Yes removes the area and clears the unit's areaID so the unit no
                            // longer points to it. Either answer sets delete to false, so the
                            // plain delete prompt below is not shown a second time.
                            bool delete = true;
                            foreach (Unit unit in colUnits)
                            {
                                if (unit.areaID.Equals(frmMain.currentArea.id.ToString()))
                                {
                                    if (MessageBox.Show("This area (of type " + frmMain.currentArea.type + ") is attached to a unit.\nDo you still want to delete it?", "Zalvatec", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    {
                                        colAreas.Remove(frmMain.currentArea);
                                        unit.areaID = "";
                                    }
                                    delete = false;
                                    break;
                                }
                            }
                            if (delete && MessageBox.Show("Delete this area (of type " + frmMain.currentArea.type + ")?", "Zalvatec", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                colAreas.Remove(frmMain.currentArea);
                            }
                            this.Invalidate();
                        }
                    }
                    if (e.Button == MouseButtons.Left && deleteLine)
                    {
                        // Each line's Near gives the index of a coordinate close to the cursor.
                        // The first line with an index of zero or more is selected, and coordID
                        // keeps that index for the deletion below.
                        foreach (Line line in colLines)
                        {
                            coordID = line.Near(mainMap.currentCoord.X, mainMap.currentCoord.Y);
                            if (coordID > -1)
                            {
                                frmMain.currentLine = line;
                                moveLineStart = false;
                                break;
                            }
                        }
                        if (coordID > -1 && frmMain.currentLine != null)
                        {
                            // A line with one or two points cannot lose a joint and still be a
                            // line, so only deleting the whole line is offered. With three or more
                            // points the user can remove just the joint at coordID, remove the
                            // whole line, or cancel.
                            if (frmMain.currentLine.colCoords.Count < 3)
                            {
                                if (MessageBox.Show("Delete this line?", "Zalvatec", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    colLines.Remove(frmMain.currentLine);
                                }
                            }
                            else if (frmMain.currentLine.colCoords.Count >= 3)
                            {
                                DialogResult dlgResult = MessageBox.Show("Delete just this line segment joint?\nAnswer 'Yes' to delete this joint,\n'No' to delete the entire line or 'Cancel' to not delete.", "Zalvatec", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                                if (dlgResult == DialogResult.Yes)
                                {
                                    frmMain.currentLine.colCoords.RemoveAt(coordID);
                                }
                                else if (dlgResult == DialogResult.No)
                                {
                                    colLines.Remove(frmMain.currentLine);
                                }
                            }
                            this.Invalidate();
                        }
                    }
                    if (e.Button == MouseButtons.Left && moveLine)
                    {
                        // Line nodes are moved in two clicks, in the same way as polygon nodes
                        // above. The first click picks the line and node index; the second click
                        // replaces that node and resets the state.
                        if (moveLineStart)
                        {
                            foreach (Line line in colLines)
                            {
                                coordID = line.Near(mainMap.currentCoord.X, mainMap.currentCoord.Y);
                                if (coordID > -1)
                                {
                                    frmMain.currentLine = line;
                                    moveLineStart = false;
                                    break;
                                }
                            }
                        }
                        else if (frmMain.currentLine != null && coordID > -1)
                        {
                            Point p = new Point(mainMap.currentCoord.X, mainMap.currentCoord.Y);
                            frmMain.currentLine.colCoords.Insert(coordID + 1, p);
                            frmMain.currentLine.colCoords.RemoveAt(coordID);
                            moveLineStart = true;
                            frmMain.currentLine = null;
                            coordID = -1;
                            this.Invalidate();
                        }
                    }
                    if (e.Button == MouseButtons.Left && drawSingleLines)
                    {
                        // A single line takes two clicks. The first click creates tmpLine with the
                        // current style and zoom level but does not add it to colLines, so a line
                        // that is never finished is not stored. The second click adds the end
                        // point and commits the line.
                        if (drawLineStart)
                        {
                            linePt1 = new Point(mainMap.currentCoord.X, mainMap.currentCoord.Y);
                            tmpLine = new Line(lineColor, lineWidth, lineDashStyle, lineArrow, mainMap.zoomLevel);
                            tmpLine.colCoords.Add(linePt1);
                            drawLineStart = false;
                            drawTmpLine = true;
                        }
                        else
                        {
                            linePt1 = new Point(mainMap.currentCoord.X, mainMap.currentCoord.Y);
                            tmpLine.colCoords.Add(linePt1);
                            colLines.Add(tmpLine);
                            drawLineStart = true;
                            drawTmpLine = false;
                        }
                        this.Invalidate();
                    }
                    // Rectangle and ellipse areas are added to colAreas here with only their
                    // anchor corner set. frmMain_MouseUp takes the last area in colAreas and gives
                    // it its size. These two blocks do not check which button was pressed.
                    if (drawAreaEllipse)
                    {
                        linePt1 = new Point(mainMap.currentCoord.X, mainMap.currentCoord.Y);
                        tmpArea = new Area(areaColor, areaType, areaFillStyle, areaHatchStyle, areaBorder);
                        tmpArea.coord = linePt1;
                        colAreas.Add(tmpArea);
                        drawAreaStart = false;
                        drawTmpLine = true;
                    }
                    if (drawAreaRectangle)
                    {
                        linePt1 = new Point(mainMap.currentCoord.X, mainMap.currentCoord.Y);
                        tmpArea = new Area(areaColor, areaType, areaFillStyle, areaHatchStyle, areaBorder);
                        tmpArea.coord = linePt1;
                        colAreas.Add(tmpArea);
                        drawAreaStart = false;
                        drawTmpLine = true;
                    }
                    if (drawAreaPolygon)
                    {
                        if (e.Button == MouseButtons.Left)
                        {
                            // The first left click creates the polygon and adds it to colAreas
                            // straight away, and each later left click adds a vertex. A right
                            // click ends the polygon.
                            if (drawAreaStart)
                            {
                                linePt1 = new Point(mainMap.currentCoord.X, mainMap.currentCoord.Y);
                                tmpArea = new Area(areaColor, areaType, areaFillStyle, areaHatchStyle, areaBorder);
                                tmpArea.colCoords.Add(linePt1);
                                colAreas.Add(tmpArea);
                                drawAreaStart = false;
                                drawTmpLine = true;
                            }
                            else
                            {
                                linePt1 = new Point(mainMap.currentCoord.X, mainMap.currentCoord.Y);
                                tmpArea.colCoords.Add(linePt1);
                                this.Invalidate();
                            }
                        }
                        else if (e.Button == MouseButtons.Right)
                        {
                            drawTmpLine = false;
                            drawAreaStart = true;
                            // When the area was drawn for a unit, the finished polygon is linked
                            // to currentUnit and every area-drawing tool is switched off. If any
                            // step throws, the error is shown and the drawing flags keep whatever
                            // values they had reached.
                            if (drawUnitArea)
                            {
                                try
                                {
                                    frmMain.currentUnit.areaID = tmpArea.id.ToString();
                                    drawUnitArea = false;
                                    formArea.Hide();
                                    drawAreaStart = false;
                                    drawAreaPolygon = false;
                                    drawAreaRectangle = false;
                                    drawAreaEllipse = false;
                                    toolStripStatusLabelSelectedTool.Visible = false;
                                }
                                catch (Exception Error)
                                {
                                    MessageBox.Show("Error when assigning a newly drawn area to a unit.\nError message was: \n" + Error.Message, "Zalvatec", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                }
                            }
                            this.Invalidate();
                        }
                    }
                    if (drawPolyLines)
                    {
                        // A polyline is added to colLines on its first click and grows by one
                        // point on each further left click. A right click ends it, and
                        // drawLineStart is set so the next left click begins a new line.
                        if (e.Button == MouseButtons.Left)
                        {
                            if (drawLineStart)
                            {
                                linePt1 = new Point(mainMap.currentCoord.X, mainMap.currentCoord.Y);
                                tmpLine = new Line(lineColor, lineWidth, lineDashStyle, lineArrow, mainMap.zoomLevel);
                                tmpLine.colCoords.Add(linePt1);
                                colLines.Add(tmpLine);
                                drawLineStart = false;
                                drawTmpLine = true;
                            }
                            else
                            {
                                linePt1 = new Point(mainMap.currentCoord.X, mainMap.currentCoord.Y);
                                tmpLine.colCoords.Add(linePt1);
                                this.Invalidate();
                            }
                        }
                        else if (e.Button == MouseButtons.Right)
                        {
                            drawTmpLine = false;
                            drawLineStart = true;
                            this.Invalidate();
                        }
                    }
                    if (e.Button == MouseButtons.Left && moveWaypoint)
                    {
                        // The first click picks a waypoint near the cursor and records its
                        // neighbours for the rubber lines shown while moving. The previous point
                        // is the unit's own position for the first waypoint, or else the waypoint
                        // before it. The next point stays at (-1,-1) when there is no waypoint
                        // after it. The break leaves only the inner loop, so a waypoint found in a
                        // later unit replaces the one picked earlier.
                        if (!drawTmpWaypointlines)
                        {
                            prevWayPt = new Point(-1, -1);
                            nextWayPt = new Point(-1, -1);
                            drawTmpWaypointlines = false;
                            foreach (Unit unit in colUnits)
                            {
                                int i = 0;
                                foreach (Waypoint tmpWaypt in unit.colWaypoints)
                                {
                                    if (tmpWaypt.Near(mainMap.currentCoord.X, mainMap.currentCoord.Y))
                                    {
                                        frmMain.currentWaypoint = tmpWaypt;
                                        frmMain.currentUnit = unit;
                                        if (i == 0)
                                        {
                                            prevWayPt.X = unit.coord.X;
                                            prevWayPt.Y = unit.coord.Y;
                                        }
                                        else
                                        {
                                            prevWayPt.X = unit.colWaypoints[i - 1].x;
                                            prevWayPt.Y = unit.colWaypoints[i - 1].y;
                                        }
                                        if (unit.colWaypoints.Count > 1 && unit.colWaypoints.Count > i + 1)
                                        {
                                            nextWayPt.X = unit.colWaypoints[i + 1].x;
                                            nextWayPt.Y = unit.colWaypoints[i + 1].y;
                                        }
                                        drawTmpWaypointlines = true;
                                        break;
                                    }
                                    i++;
                                }
                            }
                        }
                        else if (frmMain.currentWaypoint != null)
                        {
                            try
                            {
                                int wayIndex = -1;
                                frmMain.currentWaypoint.x = mainMap.currentCoord.X;
                                frmMain.currentWaypoint.y = mainMap.currentCoord.Y;
                                // The length is recomputed against the unit the waypoint belongs
                                // to, which a right click on another unit may have taken out of
                                // currentUnit. Length is the Euclidean pixel distance.
                                // For example, a dx of 3 and a dy of 4 give 5.
                                foreach (Unit owner in colUnits) if (owner.colWaypoints.Contains(frmMain.currentWaypoint)) frmMain.currentUnit = owner;
                                // A first waypoint measures its length from the unit's position;
                                // any other waypoint measures from the waypoint before it. This
                                // needs the index found by the loop below. Any exception is caught
                                // and shown, and the state is still reset afterwards.
                                if (frmMain.currentUnit.colWaypoints[0].Equals(frmMain.currentWaypoint))
                                {
                                    frmMain.currentWaypoint.Length = Math.Sqrt(Math.Pow(Math.Abs(frmMain.currentWaypoint.x - frmMain.currentUnit.coord.X), 2.0) + Math.Pow(Math.Abs(frmMain.currentWaypoint.y - frmMain.currentUnit.coord.Y), 2.0));
                                }
                                else
                                {
                                    for (int j = 1; j < frmMain.currentUnit.colWaypoints.Count; j++)
                                    {
                                        if (frmMain.currentUnit.colWaypoints[j].Equals(frmMain.currentWaypoint))
                                        {
                                            wayIndex = j;
                                            break;
                                        }
                                    }
                                    frmMain.currentWaypoint.Length = Math.Sqrt(Math.Pow(Math.Abs(frmMain.currentWaypoint.x - frmMain.currentUnit.colWaypoints[wayIndex - 1].x), 2.0) + Math.Pow(Math.Abs(frmMain.currentWaypoint.y - frmMain.currentUnit.colWaypoints[wayIndex - 1].y), 2.0));
                                }
                            }
                            catch (Exception tmpError)
                            {
                                MessageBox.Show("Unable to move waypoint. Error message was:\n" + tmpError.Message);
                            }
                            // The moved waypoint's data is passed on to the rest of the unit's
                            // waypoints. After that the neighbour markers and the rubber-line flag
                            // are reset so the next click starts a new pick.
                            updateUnitWaypoints();
                            prevWayPt = new Point(-1, -1);
                            nextWayPt = new Point(-1, -1);
                            drawTmpWaypointlines = false;
                            this.Invalidate();
                        }
                    }
                    if (e.Button == MouseButtons.Left && editWaypoint)
                    {
                        // Opens the waypoint dialog for the first waypoint near the cursor in each
                        // unit. The break leaves only the inner loop, so the search continues with
                        // the next unit.
                        foreach (Unit unit in colUnits)
                        {
                            int i = 0;
                            foreach (Waypoint waypoint in unit.colWaypoints)
                            {
                                if (!waypoint.Near(mainMap.currentCoord.X, mainMap.currentCoord.Y))
                                {
                                    i++;
                                }
                                else
                                {
                                    frmMain.currentWaypoint = waypoint;
                                    // The ending time before the edit is kept so the change can be
                                    // measured after the dialog closes.
                                    DateTime oldTime = waypoint.ending;
                                    frmMain.currentUnit = unit;
                                    formWaypoint.dateTimePickerStart.Value = waypoint.starting;
                                    formWaypoint.dateTimePickerEnd.Value = waypoint.ending;
                                    formWaypoint.numUpDownSpeed.Text = waypoint.speed.ToString();
                                    // The pixel length is turned into kilometres shown with two
                                    // decimals. For example, a length of 250, pixPrKm 50 and
                                    // kmPrGrid 1 give "5.00 Km".
                                    formWaypoint.lblRange.Text = ((float)waypoint.Length / mainMap.pixPrKm * mainMap.kmPrGrid).ToString("0.00") + " Km";
                                    // PixelToGrid returns an array whose items 0 and 1 make up the
                                    // east grid text and items 2 and 3 make up the north grid
                                    // text, each pair joined with a dot.
                                    formWaypoint.lblWayptEast.Text = mainMap.PixelToGrid(waypoint.x, waypoint.y)[0] + "." + mainMap.PixelToGrid(waypoint.x, waypoint.y)[1];
                                    formWaypoint.lblWayptNorth.Text = mainMap.PixelToGrid(waypoint.x, waypoint.y)[2] + "." + mainMap.PixelToGrid(waypoint.x, waypoint.y)[3];
                                    formWaypoint.speed = waypoint.speed;
                                    formWaypoint.length = (float)waypoint.Length / mainMap.pixPrKm * mainMap.kmPrGrid;
                                    // addWaypoints is cleared before the dialog opens and findDate
                                    // overrides the end picker's value. The end time set just
                                    // above is then replaced by whatever findDate works out from
                                    // the speed and length passed to the form.
                                    addWaypoints = false;
                                    formWaypoint.dateTimePickerEnd.Value = formWaypoint.findDate();
                                    if (formWaypoint.ShowDialog() == DialogResult.OK)
                                    {
                                        try
                                        {
                                            waypoint.starting = formWaypoint.dateTimePickerStart.Value;
                                            waypoint.ending = formWaypoint.dateTimePickerEnd.Value;
                                            waypoint.speed = Convert.ToDouble(formWaypoint.numUpDownSpeed.Text);
                                            // dTime is the old ending minus the new one. For
                                            // example, changing the ending from 12:00 to 13:30
                                            // gives minus 1:30. updateWayptAfterEdit receives that
                                            // shift; currentUnit and currentWaypoint are cleared
                                            // only when the update succeeds.
                                            TimeSpan dTime = oldTime - waypoint.ending;
                                            updateWayptAfterEdit(dTime);
                                            frmMain.currentUnit = null;
                                            frmMain.currentWaypoint = null;
                                        }
                                        catch (Exception tmpError)
                                        {
                                            MessageBox.Show("Unable to create waypoint. Error message was:\n" + tmpError.Message);
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    if (e.Button == MouseButtons.Left && moveLabel)
                    {
                        if (frmMain.currentLabel != null)
                        {
                            // Drops the picked label at the cursor and ends move mode, so each
                            // move takes a fresh pick from the label menu.
                            frmMain.currentLabel.coord = new Point(mainMap.currentCoord.X, mainMap.currentCoord.Y);
                            moveLabel = false;
                            frmMain.currentLabel = null;
                            this.Invalidate();
                        }
                    }
                    if (e.Button == MouseButtons.Left && placeLabel)
                    {
                        if (frmMain.currentLabel != null)
                        {
                            // Placing adds a clone of the template label at each click and leaves
                            // placeLabel set, so several copies can be placed one after another.
                            Label tmpLabel = frmMain.currentLabel.Clone();
                            tmpLabel.coord = new Point(mainMap.currentCoord.X, mainMap.currentCoord.Y);
                            colLabel.Add(tmpLabel);
                            this.Invalidate();
                        }
                    }
                    if (e.Button == MouseButtons.Left && rangefinderPath)
                    {
                        // On every click after the first, the previous leg's start point is added
                        // to the path. The truncated range measured for that leg is kept in
                        // rangeAccu and range is reset, so the next leg starts from the clicked
                        // point.
                        if (rangefinderPathStart)
                        {
                            rangePathList.Add(startRangePoint);
                        }
                        rangeAccu = (int)range;
                        range = 0.0;
                        startRangePoint = new Point(mainMap.currentCoord.X, mainMap.currentCoord.Y);
                        rangefinderPathStart = true;
                        this.Invalidate();
                    }
                    if (e.Button == MouseButtons.Right && rangefinderPath)
                    {
                        // A right click resets the whole path: the stored points, the accumulator
                        // and the current leg.
                        rangeAccu = 0;
                        range = 0.0;
                        rangefinderPathStart = false;
                        rangePathList.Clear();
                        this.Invalidate();
                    }
                    if (e.Button == MouseButtons.Left && rangefinder)
                    {
                        // The plain rangefinder measures from this anchor while the mouse moves. A
                        // right click drops the anchor, and frmMain_MouseUp repaints so the
                        // measurement shown is refreshed.
                        startRangePoint = new Point(mainMap.currentCoord.X, mainMap.currentCoord.Y);
                        rangefinderStart = true;
                    }
                    if (e.Button == MouseButtons.Right && rangefinder)
                    {
                        rangefinderStart = false;
                    }
                    // Adding waypoints continues until a right click inside destRect ends it.
                    if (e.Button == MouseButtons.Right && addWaypoints && destRect.Contains(e.Location))
                    {
                        addWaypoints = false;
                        mouseMoving = false;
                        this.statusStripMainLabel4.Visible = false;
                        this.Invalidate();
                    }
                    if (e.Button == MouseButtons.Left && addWaypoints && destRect.Contains(e.Location))
                    {
                        Waypoint tmpWayPt;
                        // A new waypoint starts from the unit's own position at campaign time with
                        // speed 1.0 when the unit has no waypoints yet. Otherwise it starts from
                        // the last waypoint, copies its speed, and uses its ending time as both
                        // the start and the end.
                        if (frmMain.currentUnit.colWaypoints.Count == 0)
                        {
                            tmpWayPt = new Waypoint(mainMap.currentCoord.X, mainMap.currentCoord.Y, frmMain.currentUnit.coord.X, frmMain.currentUnit.coord.Y, 1.0, campaign.dateTime, campaign.dateTime);
                        }
                        else
                        {
                            tmpWayPt = new Waypoint(mainMap.currentCoord.X, mainMap.currentCoord.Y, frmMain.currentUnit.colWaypoints[frmMain.currentUnit.colWaypoints.Count - 1].x, frmMain.currentUnit.colWaypoints[frmMain.currentUnit.colWaypoints.Count - 1].y, frmMain.currentUnit.colWaypoints[frmMain.currentUnit.colWaypoints.Count - 1].speed, frmMain.currentUnit.colWaypoints[frmMain.currentUnit.colWaypoints.Count - 1].ending, frmMain.currentUnit.colWaypoints[frmMain.currentUnit.colWaypoints.Count - 1].ending);
                        }
                        formWaypoint.dateTimePickerStart.Value = tmpWayPt.starting;
                        formWaypoint.dateTimePickerEnd.Value = tmpWayPt.ending;
                        formWaypoint.numUpDownSpeed.Text = tmpWayPt.speed.ToString();
                        formWaypoint.lblRange.Text = ((float)tmpWayPt.Length / mainMap.pixPrKm * mainMap.kmPrGrid).ToString("0.00") + " Km";
                        formWaypoint.lblWayptEast.Text = mainMap.PixelToGrid(tmpWayPt.x, tmpWayPt.y)[0] + "." + mainMap.PixelToGrid(tmpWayPt.x, tmpWayPt.y)[1];
                        formWaypoint.lblWayptNorth.Text = mainMap.PixelToGrid(tmpWayPt.x, tmpWayPt.y)[2] + "." + mainMap.PixelToGrid(tmpWayPt.x, tmpWayPt.y)[3];
                        formWaypoint.speed = tmpWayPt.speed;
                        formWaypoint.length = (float)tmpWayPt.Length / mainMap.pixPrKm * mainMap.kmPrGrid;
                        addWaypoints = false;
                        formWaypoint.dateTimePickerEnd.Value = formWaypoint.findDate();
                        // Only an OK from the dialog adds the waypoint. movingTowardWaypoint is
                        // then reset to 0, so the unit follows its route from the first waypoint
                        // again.
                        if (formWaypoint.ShowDialog() == DialogResult.OK)
                        {
                            try
                            {
                                tmpWayPt.starting = formWaypoint.dateTimePickerStart.Value;
                                tmpWayPt.ending = formWaypoint.dateTimePickerEnd.Value;
                                tmpWayPt.speed = Convert.ToDouble(formWaypoint.numUpDownSpeed.Text);
                                frmMain.currentUnit.colWaypoints.Add(tmpWayPt);
                                frmMain.currentUnit.movingTowardWaypoint = 0;
                            }
                            catch (Exception tmpError)
                            {
                                MessageBox.Show("Unable to create waypoint. Error message was:\n" + tmpError.Message);
                            }
                        }
                        drawWP = false;
                        // addWaypoints was cleared before the dialog and is set again here, so the
                        // tool stays active and the next left click adds another waypoint,
                        // whatever the dialog result.
                        addWaypoints = true;
                        this.Invalidate();
                    }
                    if (e.Button == MouseButtons.Left && placeNewUnit && destRect.Contains(e.Location))
                    {
                        // Without a unit to place there is nothing to do, and only the move flag
                        // is cleared. Otherwise the unit is set at the map point under viewPoint
                        // and the unit creation dialog is shown modally.
                        if (frmMain.currentUnit == null)
                        {
                            moveUnit = false;
                        }
                        else
                        {
                            frmMain.currentUnit.coord = mainMap.GetCoord(viewPoint);
                            frmMain.currentUnit.tmpPoint = frmMain.currentUnit.coord  ;
                            frmMain.currentUnit = null;
                            moveUnit = false;
                            this.Invalidate();
                            formCreatUnit.ShowDialog(this);
                        }
                        hideContextMenu();
                    }
                    if (e.Button == MouseButtons.Left && setFirstCoordPoint && !moveUnit)
                    {
                        // Sets the map grid's first reference point from the raw screen position.
                        // The second point is set in frmMain_MouseUp.
                        CreateMapGrid(e.X, e.Y);
                        hideContextMenu();
                    }
                    if (e.Button == MouseButtons.Left && moveUnit && destRect.Contains(e.Location) && !setFirstCoordPoint)
                    {
                        if (frmMain.currentUnit == null)
                        {
                            moveUnit = false;
                        }
                        else
                        {
                            // If unit owns an area - move area too
                            if (frmMain.currentUnit.areaID != "")
                            {
                                foreach (Area area in colAreas)
                                {
                                    if (area.id.ToString().Equals(frmMain.currentUnit.areaID))
                                    {
                                        // The area is shifted by the same amount the unit moves;
                                        // the delta is the old position minus the new one. For
                                        // example, a unit moving from (200,300) to (220,290) gives
                                        // a delta of (-20,10), so a polygon node at (10,10) moves
                                        // to (30,0).
                                        int unitDeltaX = currentUnit.coord.X - mainMap.GetCoord(viewPoint).X;
                                        int unitDeltaY = currentUnit.coord.Y - mainMap.GetCoord(viewPoint).Y;

                                        // Polygons move every node. Rectangles and ellipses move
                                        // only their anchor corner, because their size is
                                        // unchanged. Areas of any other type stay where they are.
                                        switch (area.type)
                                        {
                                            case "polygon":
                                                for (int i = 0; i < area.colCoords.Count; i++)
                                                {
                                                    area.colCoords[i] = new Point(area.colCoords[i].X - unitDeltaX, area.colCoords[i].Y - unitDeltaY);
                                                }
                                                break;

                                            case "rectangle":
                                            case "ellipse":
                                                area.coord = new Point(area.coord.X - unitDeltaX, area.coord.Y - unitDeltaY);
                                                break;

                                            
                                        }
                                        break;
                                    }
                                }
                               
                                    
                                 
                                
                            }
                            // tmpPoint is given the same position as coord, and the range circles
                            // are rebuilt for the new position before the selection is cleared.
                            frmMain.currentUnit.coord = mainMap.GetCoord(viewPoint);
                            frmMain.currentUnit.tmpPoint = frmMain.currentUnit.coord;
                            //Update range circles on selected unit
                            frmMain.currentUnit.UpdateRangeCircles();

                            frmMain.currentUnit = null;
                            moveUnit = false;
                            this.Invalidate();
                        }
                        hideContextMenu();
                    }
                    if (e.Button == MouseButtons.Right)
                    {
                        hideContextMenu();
                        // colStack is rebuilt on each right click from the units whose screen
                        // rectangle holds the cursor. Insert(0) puts them in reverse order of
                        // colUnits.
                        colStack.Clear();
                        foreach (Unit unit in colUnits)
                        {
                            if (unit.screenRect.Contains(e.Location))
                            {
                                colStack.Insert(0, unit);
                            }
                        }
                        // A single unit opens its context menu directly. With several units a menu
                        // lists their names, and unitSelected_Click handles the choice.
                        if (colStack.Count == 1)
                        {
                            frmMain.currentUnit = colStack[0];
                            displayContextMenu();
                            contextMenuStrip1.Show(Cursor.Position);
                        }
                        else if (colStack.Count > 1)
                        {
                            unitContextMenu.MenuItems.Clear();
                            for (int i = 0; i < colStack.Count; i++)
                            {
                                unitContextMenu.MenuItems.Add(colStack[i].unitName, new EventHandler(this.unitSelected_Click));
                            }
                            unitContextMenu.Show(this, e.Location);
                        }
                        // Labels are tested after units and regardless of the unit result, so the
                        // label menu can also open on the same right click. Only the first label
                        // under the cursor is used.
                        foreach (Label label in colLabel)
                        {
                            if (label.screenRect.Contains(e.Location))
                            {
                                frmMain.currentLabel = label;
                                displayLabelContextMenu();
                                contextMenuLabel.Show(Cursor.Position);
                                break;
                            }
                        }
                    }
                }
            }
        }

        private void frmMain_MouseUp(object sender, MouseEventArgs e)
        {
            // Both flags are cleared on every release before any tool-specific work, so a drag
            // always ends here.
            mouseDown = false;
            mouseMoving = false;
            // Finishes a rectangle dragged from the press point. It runs only while a drawing
            // started in MouseDown is still open and colAreas is not empty, because the area being
            // drawn is the last one in the list.
            if (drawAreaRectangle & !drawAreaStart & this.drawTmpLine && colAreas != null && colAreas.Count > 0)
            {   

                Util.RubberRectangle(this.Xdown, this.Ydown, this.oldX, this.oldY, Graphics.FromHwnd(this.Handle));

                currentArea = colAreas[colAreas.Count - 1];
                Size size = new Size();
                // The rectangle is stored as a top-left corner plus a positive size, so dragging
                // in any direction works. For example, an anchor at (100,50) released at (60,80)
                // gives size 40×30 and moves the corner to (60,50).
                size.Width = System.Math.Abs(currentArea.coord.X - mainMap.currentCoord.X);
                size.Height = System.Math.Abs(currentArea.coord.Y - mainMap.currentCoord.Y);
                if (mainMap.currentCoord.X < currentArea.coord.X)
                    currentArea.coord = new Point(mainMap.currentCoord.X, currentArea.coord.Y);
                if (mainMap.currentCoord.Y < currentArea.coord.Y)
                    currentArea.coord = new Point(currentArea.coord.X, mainMap.currentCoord.Y);
                currentArea.size = size;
                currentArea = null;
                
                drawTmpLine = false;
                drawAreaStart = true;

                // An area drawn for a unit is linked to currentUnit through tmpArea's id, and
                // every area tool is switched off. If an exception occurs, it is reported and the
                // flags keep whatever values they had reached.
                if (drawUnitArea)
                {
                    try
                    {
                        //Assign area to selected unit
                        currentUnit.areaID = tmpArea.id.ToString();
                        drawUnitArea = false;
                        formArea.Hide();
                        drawAreaStart = false;
                        drawAreaPolygon = false;
                        drawAreaRectangle = false;
                        drawAreaEllipse = false;
                        toolStripStatusLabelSelectedTool.Visible = false;
                    }
                    catch (Exception Error)
                    {
                        MessageBox.Show("Error when assigning a newly drawn area to a unit.\nError message was: \n" + Error.Message, "Zalvatec", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                this.Invalidate();

            }
            // Ellipses are finished the same way as rectangles: the bounding box is normalised to
            // a top-left corner and positive size, taken from the last area in colAreas.
            if (drawAreaEllipse & !drawAreaStart & this.drawTmpLine && colAreas != null && colAreas.Count > 0)
            {

                Util.RubberEllipse(this.Xdown, this.Ydown, this.oldX, this.oldY,Graphics.FromHwnd(this.Handle));
                currentArea = colAreas[colAreas.Count - 1];
                Size size = new Size();
                size.Width = System.Math.Abs(currentArea.coord.X - mainMap.currentCoord.X);
                size.Height = System.Math.Abs(currentArea.coord.Y - mainMap.currentCoord.Y);
                if (mainMap.currentCoord.X < currentArea.coord.X)
                    currentArea.coord = new Point(mainMap.currentCoord.X, currentArea.coord.Y);
                if (mainMap.currentCoord.Y < currentArea.coord.Y)
                    currentArea.coord = new Point(currentArea.coord.X, mainMap.currentCoord.Y);
                currentArea.size = size;
                currentArea = null;
                drawTmpLine = false;
                drawAreaStart = true;
                

                if (drawUnitArea)
                {
                    try
                    {
                        //Assign area to selected unit
                        currentUnit.areaID = tmpArea.id.ToString();
                        drawUnitArea = false;
                        formArea.Hide();
                        drawAreaStart = false;
                        drawAreaPolygon = false;
                        drawAreaRectangle = false;
                        drawAreaEllipse = false;
                        toolStripStatusLabelSelectedTool.Visible = false;
                    }
                    catch (Exception Error)
                    {
                        MessageBox.Show("Error when assigning a newly drawn area to a unit.\nError message was: \n" + Error.Message, "Zalvatec", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                this.Invalidate();
            }
            // Completes map-grid setup with the release point as the second reference. The tools
            // that need a grid, coordinate adjustment and both rangefinders, are then enabled.
            if (this.setSecondCoordPoint)
            {
                Util.RubberRectangle(this.Xdown, this.Ydown, this.oldX, this.oldY, Graphics.FromHwnd(this.Handle));
                this.CreateMapGrid(e.X, e.Y);
                this.adjustCoordinateToolStripMenuItem.Enabled = true;
                this.rangefinderToolStripMenuItem.Enabled = true;
                this.rangefinderPathToolStripMenuItem.Enabled = true;
            }
            if (this.rangefinder)
                this.Invalidate();
        }

        private void mapgridToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only the draw flag is flipped, and the menu check mark follows it; painting reads
            // drawMapgrid.
            drawMapgrid = !drawMapgrid;
            mapgridToolStripMenuItem.Checked = drawMapgrid;
            Invalidate();
        }

        private void toolBtnViewGrid_Click(object sender, EventArgs e)
        {
            // The toolbar button shares the menu's handler, so both stay in step through the same
            // flag.
            mapgridToolStripMenuItem_Click(sender, e);
        }

        // The View toggles: frmMain_Paint reads the check marks of units, areas, labels and
        // lines; Unit.Draw and frmMain_Paint read the flags of the others.
        private void unitsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // For units, areas, labels and lines the check mark is the state itself, so no
            // separate field needs to be kept in step.
            unitsToolStripMenuItem.Checked = !unitsToolStripMenuItem.Checked;
            Invalidate();
        }

        private void areasToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            areasToolStripMenuItem1.Checked = !areasToolStripMenuItem1.Checked;
            Invalidate();
        }

        private void labelsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            labelsToolStripMenuItem.Checked = !labelsToolStripMenuItem.Checked;
            Invalidate();
        }

        private void linesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            linesToolStripMenuItem.Checked = !linesToolStripMenuItem.Checked;
            Invalidate();
        }

        private void rangeCirclesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Range circles, AO areas and chain-of-command lines keep a field, and the check mark
            // mirrors it after each toggle.
            viewRangeCircles = !viewRangeCircles;
            rangeCirclesToolStripMenuItem.Checked = viewRangeCircles;
            Invalidate();
        }

        private void aOAreasToolStripMenuItem_Click(object sender, EventArgs e)
        {
            viewAOArea = !viewAOArea;
            aOAreasToolStripMenuItem.Checked = viewAOArea;
            Invalidate();
        }

        private void chainOfCommandLinesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            drawCoC = !drawCoC;
            chainOfCommandLinesToolStripMenuItem.Checked = drawCoC;
            Invalidate();
        }

        private void singleUnitCoCLinesOnMouseoverToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Toggles whether chain-of-command lines appear for a single unit on mouseover; the
            // field and the check mark are flipped together.
            singleUnitCoC = !singleUnitCoC;
            singleUnitCoCLinesOnMouseoverToolStripMenuItem.Checked = singleUnitCoC;
            Invalidate();
        }
        
        
    }
}
