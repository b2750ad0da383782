/*
 * Handles pointer movement over the main map form. It turns the cursor into map coordinates for
 * the status bar and, for whichever editing or measuring mode flags are set, draws rubber-band
 * lines, ellipses and rectangles from an anchor to the cursor. Each rubber-band branch shares
 * oldX, oldY and mouseMoving: the shape drawn on the previous move is drawn again to remove it,
 * the new one is drawn, and the cursor position is stored for the next event. Anchors kept in map
 * coordinates are converted to screen pixels using tmpDestRect, srcRect and the scroll bar values.
 * The wheel handler zooms the map or resizes unit symbols, small handlers reset the cursor and
 * status text off the map, and a menu handler arms grid placement.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.ComponentModel.Design.Serialization;

namespace Zalvatec
{
	public partial class frmMain : System.Windows.Forms.Form
	{
        /// <summary>
        /// Runs on every mouse move. The big block runs only when a map is loaded and the cursor is
        /// inside destRect, but the status labels at the end are always rewritten. The mode blocks
        /// are separate ifs, so several can run in one event; they all read and write the same
        /// oldX/oldY, so a second active mode would overwrite the position the first relies on for
        /// its next erase.
        /// </summary>
        private void frmMain_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
            // mouseCoord receives the map coordinate text and mouseCoordGrid the grid size text;
            // each stays empty when its condition is not met, which blanks the matching label.
            string mouseCoord = "";
            string mouseCoordGrid = "";
            Point c = new Point(0, 0);
            int x2, y2;
            // toX is used only for the current waypoint leg length, and toY only for a bearing in
            // degrees.
            double toX, toY;
            double wayRange;
            Waypoint tmpWP;

            // With no map loaded or the cursor outside destRect, both strings stay empty, so
            // labels 1 and 2 are cleared unless the tmpDestRect block at the end sets them.
            if (mapLoaded && destRect.Contains(e.Location))
            {
                c = new Point(0, 0);
                // At zoom level 0 the raw client position goes to GetCoord; at any other level it
                // is first made relative to the destRect origin.
                if (mainMap.zoomLevel == 0)
                    viewPoint = e.Location;
                else
                    viewPoint = new Point(e.X - destRect.X, e.Y - destRect.Y);

                if (mainMap != null)
                    c = mainMap.GetCoord(viewPoint);

                // Only strictly positive coordinates count as on the map: a zero or negative X or
                // Y clears the coordinate text and restores the default cursor.
                if (c.X > 0 && c.Y > 0)
                {
                    mouseCoord = string.Format("(X: {0} , Y: {1})", c.X, c.Y);
                    Cursor = Cursors.Cross;
                }
                else
                {
                    mouseCoord = "";
                    Cursor = Cursors.Default;
                }

                // Dragging a vertex of an existing polygon area: coordID is the index of the
                // dragged vertex, and one rubber line runs from each of its two neighbours to the
                // cursor. This needs the cursor inside tmpDestRect and moveLineStart false.
                if (mainMap.tmpDestRect.Contains(e.Location) && editPolyAreaNode && !moveLineStart && currentArea != null && coordID >= 0)
                {
                    // The polygon is closed, so the neighbours of vertex 0 are the last vertex and
                    // vertex 1.
                    if (coordID == 0)
                    {
                        // Map-to-screen conversion used throughout: screen = tmpDestRect origin +
                        // (map coordinate − scroll value) × (tmpDestRect size / srcRect size).
                        // Example: origin X 10, map X 150, hScrollBar1.Value 100, widths 800 and
                        // 400 give 10 + 50 × 2.0 = 110. The cast to int truncates the scaled
                        // offset.
                        x2 = mainMap.tmpDestRect.X +
                            (int)((currentArea.colCoords[currentArea.colCoords.Count - 1].X -
                            hScrollBar1.Value) *
                            (mainMap.tmpDestRect.Width /
                            (float)mainMap.srcRect.Width));
                        y2 = mainMap.tmpDestRect.Y +
                            (int)((currentArea.colCoords[currentArea.colCoords.Count - 1].Y -
                            vScrollBar1.Value) *
                            (mainMap.tmpDestRect.Height /
                            (float)mainMap.srcRect.Height));

                        // mouseMoving is false until a line has been drawn, so the first move only
                        // draws. After that, the line to the previous cursor position is drawn
                        // again with XorLine to remove it before the line to the new position is
                        // drawn.
                        if (mouseMoving)
                            Util.XorLine(x2, y2, oldX, oldY, Graphics.FromHwnd(Handle));

                        Util.XorLine(x2, y2, e.X, e.Y, Graphics.FromHwnd(Handle));

                        x2 = mainMap.tmpDestRect.X +
                            (int)((currentArea.colCoords[coordID + 1].X - hScrollBar1.Value) *
                            (mainMap.tmpDestRect.Width /
                            (float)mainMap.srcRect.Width));
                        y2 = mainMap.tmpDestRect.Y +
                            (int)((currentArea.colCoords[coordID + 1].Y - vScrollBar1.Value) *
                            (mainMap.tmpDestRect.Height /
                            (float)mainMap.srcRect.Height));

                        if (mouseMoving)
                            Util.XorLine(x2, y2, oldX, oldY, Graphics.FromHwnd(Handle));

                        Util.XorLine(x2, y2, e.X, e.Y, Graphics.FromHwnd(Handle));

                        // Stored only after both neighbour lines are drawn, because both erase
                        // calls above must use the same previous position.
                        mouseMoving = true;
                        oldX = e.X;
                        oldY = e.Y;
                    }
                    else if (coordID == currentArea.colCoords.Count - 1)
                    {
                        // For the last vertex the wrap goes the other way: its neighbours are
                        // vertex 0 and vertex coordID − 1.
                        x2 = mainMap.tmpDestRect.X +
                            (int)((currentArea.colCoords[0].X - hScrollBar1.Value) *
                            (mainMap.tmpDestRect.Width / (float)mainMap.srcRect.Width));
                        y2 = mainMap.tmpDestRect.Y +
                            (int)((currentArea.colCoords[0].Y - vScrollBar1.Value) *
                            (mainMap.tmpDestRect.Height / (float)mainMap.srcRect.Height));

                        if (mouseMoving)
                            Util.XorLine(x2, y2, oldX, oldY, Graphics.FromHwnd(Handle));

                        Util.XorLine(x2, y2, e.X, e.Y, Graphics.FromHwnd(Handle));

                        x2 = mainMap.tmpDestRect.X +
                            (int)((currentArea.colCoords[coordID - 1].X - hScrollBar1.Value) *
                            (mainMap.tmpDestRect.Width / (float)mainMap.srcRect.Width));
                        y2 = mainMap.tmpDestRect.Y +
                            (int)((currentArea.colCoords[coordID - 1].Y - vScrollBar1.Value) *
                            (mainMap.tmpDestRect.Height / (float)mainMap.srcRect.Height));

                        if (mouseMoving)
                            Util.XorLine(x2, y2, oldX, oldY, Graphics.FromHwnd(Handle));

                        Util.XorLine(x2, y2, e.X, e.Y, Graphics.FromHwnd(Handle));

                        mouseMoving = true;
                        oldX = e.X;
                        oldY = e.Y;
                    }
                    else
                    {
                        // A middle vertex connects to vertex coordID − 1 and vertex coordID + 1.
                        x2 = mainMap.tmpDestRect.X +
                            (int)((currentArea.colCoords[coordID - 1].X - hScrollBar1.Value) *
                            (mainMap.tmpDestRect.Width / (float)mainMap.srcRect.Width));
                        y2 = mainMap.tmpDestRect.Y +
                            (int)((currentArea.colCoords[coordID - 1].Y - vScrollBar1.Value) *
                            (mainMap.tmpDestRect.Height /
                            (float)mainMap.srcRect.Height));

                        if (mouseMoving)
                            Util.XorLine(x2, y2, oldX, oldY,
                                         Graphics.FromHwnd(Handle));

                        Util.XorLine(x2, y2, e.X, e.Y,
                                     Graphics.FromHwnd(Handle));

                        x2 = mainMap.tmpDestRect.X +
                            (int)((currentArea.colCoords[coordID + 1].X - hScrollBar1.Value) *
                            (mainMap.tmpDestRect.Width / (float)mainMap.srcRect.Width));
                        y2 = mainMap.tmpDestRect.Y +
                            (int)((currentArea.colCoords[coordID + 1].Y - vScrollBar1.Value) *
                            (mainMap.tmpDestRect.Height /
                            (float)mainMap.srcRect.Height));

                        if (mouseMoving)
                            Util.XorLine(x2, y2, oldX, oldY,
                                         Graphics.FromHwnd(Handle));

                        Util.XorLine(x2, y2, e.X, e.Y,
                                     Graphics.FromHwnd(Handle));

                        mouseMoving = true;
                        oldX = e.X;
                        oldY = e.Y;
                    }
                }

                // The same rubber-banding for a vertex of a line. A line is open, so each end
                // vertex has only one neighbour.
                if (mainMap.tmpDestRect.Contains(e.Location) && moveLine && !moveLineStart && currentLine != null && coordID >= 0)
                {
                    if (coordID == 0)
                    {
                        // Vertex 0 is tied only to vertex 1.
                        x2 = mainMap.tmpDestRect.X +
                            (int)((currentLine.colCoords[1].X - hScrollBar1.Value) *
                            (mainMap.tmpDestRect.Width / (float)mainMap.srcRect.Width));
                        y2 = mainMap.tmpDestRect.Y +
                            (int)((currentLine.colCoords[1].Y - vScrollBar1.Value) *
                            (mainMap.tmpDestRect.Height / (float)mainMap.srcRect.Height));

                        if (mouseMoving)
                            Util.XorLine(x2, y2, oldX, oldY,
                                         Graphics.FromHwnd(Handle));

                        Util.XorLine(x2, y2, e.X, e.Y,
                                     Graphics.FromHwnd(Handle));
                        mouseMoving = true;
                        oldX = e.X;
                        oldY = e.Y;
                    }
                    else if (coordID == currentLine.colCoords.Count - 1)
                    {
                        // The last vertex is tied only to vertex coordID − 1.
                        x2 = mainMap.tmpDestRect.X +
                            (int)((currentLine.colCoords[coordID - 1].X - hScrollBar1.Value) *
                            (mainMap.tmpDestRect.Width / (float)mainMap.srcRect.Width));
                        y2 = mainMap.tmpDestRect.Y +
                            (int)((currentLine.colCoords[coordID - 1].Y - vScrollBar1.Value) *
                            (mainMap.tmpDestRect.Height / (float)mainMap.srcRect.Height));

                        if (mouseMoving)
                            Util.XorLine(x2, y2, oldX, oldY,
                                         Graphics.FromHwnd(Handle));

                        Util.XorLine(x2, y2, e.X, e.Y,
                                     Graphics.FromHwnd(Handle));
                        mouseMoving = true;
                        oldX = e.X;
                        oldY = e.Y;
                    }
                    else
                    {
                        // An interior vertex gets a line to each side, as with polygons.
                        x2 = mainMap.tmpDestRect.X +
                            (int)((currentLine.colCoords[coordID - 1].X - hScrollBar1.Value) *
                            (mainMap.tmpDestRect.Width / (float)mainMap.srcRect.Width));
                        y2 = mainMap.tmpDestRect.Y +
                            (int)((currentLine.colCoords[coordID - 1].Y - vScrollBar1.Value) *
                            (mainMap.tmpDestRect.Height /
                            (float)mainMap.srcRect.Height));

                        if (mouseMoving)
                            Util.XorLine(x2, y2, oldX, oldY,
                                         Graphics.FromHwnd(Handle));

                        Util.XorLine(x2, y2, e.X, e.Y,
                                     Graphics.FromHwnd(Handle));

                        x2 = mainMap.tmpDestRect.X +
                            (int)((currentLine.colCoords[coordID + 1].X - hScrollBar1.Value) *
                            (mainMap.tmpDestRect.Width / (float)mainMap.srcRect.Width));
                        y2 = mainMap.tmpDestRect.Y +
                            (int)((currentLine.colCoords[coordID + 1].Y - vScrollBar1.Value) *
                            (mainMap.tmpDestRect.Height /
                            (float)mainMap.srcRect.Height));

                        if (mouseMoving)
                            Util.XorLine(x2, y2, oldX, oldY,
                                         Graphics.FromHwnd(Handle));

                        Util.XorLine(x2, y2, e.X, e.Y,
                                     Graphics.FromHwnd(Handle));
                        mouseMoving = true;
                        oldX = e.X;
                        oldY = e.Y;
                    }
                }

                // While placing a new polygon, a rubber line runs from the most recently placed
                // vertex of tmpArea to the cursor. With one vertex that is index 0; otherwise it
                // is index Count − 1.
                if (mainMap.tmpDestRect.Contains(e.Location) && drawTmpLine &&
                    drawAreaPolygon)
                {
                    x2 = 0;
                    y2 = 0;

                    if (tmpArea != null)
                    {
                        if (tmpArea.colCoords != null)
                        {
                            if (tmpArea.colCoords.Count == 1)
                            {
                                x2 = mainMap.tmpDestRect.X +
                                    (int)((tmpArea.colCoords[0].X -
                                    hScrollBar1.Value) *
                                    (mainMap.tmpDestRect.Width /
                                    (float)mainMap.srcRect.Width));
                                y2 = mainMap.tmpDestRect.Y +
                                    (int)((tmpArea.colCoords[0].Y -
                                    vScrollBar1.Value) *
                                    (mainMap.tmpDestRect.Height /
                                    (float)mainMap.srcRect.Height));

                                if (mouseMoving)
                                    Util.XorLine(x2, y2, oldX, oldY,
                                                Graphics.FromHwnd(Handle));

                                Util.XorLine(x2, y2, e.X, e.Y,
                                            Graphics.FromHwnd(Handle));
                            }
                            else
                            {
                                x2 = mainMap.tmpDestRect.X +
                                    (int)((tmpArea.colCoords[tmpArea.colCoords.Count - 1].X -
                                    hScrollBar1.Value) *
                                    (mainMap.tmpDestRect.Width /
                                    (float)mainMap.srcRect.Width));
                                y2 = mainMap.tmpDestRect.Y +
                                    (int)((tmpArea.colCoords[tmpArea.colCoords.Count - 1].Y -
                                    vScrollBar1.Value) *
                                    (mainMap.tmpDestRect.Height /
                                    (float)mainMap.srcRect.Height));

                                if (mouseMoving)
                                    Util.XorLine(x2, y2, oldX, oldY,
                                                Graphics.FromHwnd(Handle));

                                Util.XorLine(x2, y2, e.X, e.Y,
                                            Graphics.FromHwnd(Handle));
                            }
                            // The cursor position is stored whenever colCoords exists, after
                            // whichever branch above did the drawing.
                            mouseMoving = true;
                            oldX = e.X;
                            oldY = e.Y;
                        }
                    }
                }

                // The same preview for single lines and polylines, anchored at the last point of
                // tmpLine.
                if (mainMap.tmpDestRect.Contains(e.Location) && drawTmpLine &&
                    (drawSingleLines || drawPolyLines))
                {
                    x2 = 0;
                    y2 = 0;
                    if (tmpLine != null)
                    {
                        if (tmpLine.colCoords != null)
                        {
                            if (tmpLine.colCoords.Count == 1)
                            {
                                x2 = mainMap.tmpDestRect.X +
                                    (int)((tmpLine.colCoords[0].X -
                                    hScrollBar1.Value) *
                                    (mainMap.tmpDestRect.Width / (float)mainMap.srcRect.Width));
                                y2 = mainMap.tmpDestRect.Y +
                                    (int)((tmpLine.colCoords[0].Y -
                                    vScrollBar1.Value) *
                                    (mainMap.tmpDestRect.Height /
                                    (float)mainMap.srcRect.Height));

                                if (mouseMoving)
                                    Util.XorLine(x2, y2, oldX, oldY,
                                                Graphics.FromHwnd(Handle));

                                Util.XorLine(x2, y2, e.X, e.Y,
                                            Graphics.FromHwnd(Handle));
                            }
                            else
                            {
                                x2 = mainMap.tmpDestRect.X +
                                    (int)((tmpLine.colCoords[tmpLine.colCoords.Count - 1].X -
                                    hScrollBar1.Value) *
                                    (mainMap.tmpDestRect.Width / (float)mainMap.srcRect.Width));
                                y2 = mainMap.tmpDestRect.Y +
                                    (int)((tmpLine.colCoords[tmpLine.colCoords.Count - 1].Y -
                                    vScrollBar1.Value) *
                                    (mainMap.tmpDestRect.Height / (float)mainMap.srcRect.Height));

                                if (mouseMoving)
                                    Util.XorLine(x2, y2, oldX, oldY,
                                                Graphics.FromHwnd(Handle));

                                Util.XorLine(x2, y2, e.X, e.Y,
                                            Graphics.FromHwnd(Handle));
                            }
                            mouseMoving = true;
                            oldX = e.X;
                            oldY = e.Y;
                        }
                    }
                }

                // Moving a waypoint previews lines from its neighbouring waypoints to the cursor.
                // A negative X in prevWayPt or nextWayPt skips that neighbour, so an end waypoint
                // shows only one line.
                if (moveWaypoint && mainMap.tmpDestRect.Contains(e.Location))
                {
                    if (prevWayPt.X >= 0)
                    {
                        x2 = mainMap.tmpDestRect.X +
                            (int)((prevWayPt.X - hScrollBar1.Value) *
                            (mainMap.tmpDestRect.Width / (float)mainMap.srcRect.Width));

                        y2 = mainMap.tmpDestRect.Y +
                            (int)((prevWayPt.Y - vScrollBar1.Value) *
                            (mainMap.tmpDestRect.Height / (float)mainMap.srcRect.Height));

                        if (mouseMoving)
                            Util.XorLine(x2, y2, oldX, oldY, Graphics.FromHwnd(Handle));

                        Util.XorLine(x2, y2, e.X, e.Y, Graphics.FromHwnd(Handle));
                    }
                    if (nextWayPt.X >= 0)
                    {
                        x2 = mainMap.tmpDestRect.X +
                            (int)((nextWayPt.X - hScrollBar1.Value) *
                            (mainMap.tmpDestRect.Width / (float)mainMap.srcRect.Width));

                        y2 = mainMap.tmpDestRect.Y +
                            (int)((nextWayPt.Y - vScrollBar1.Value) *
                            (mainMap.tmpDestRect.Height / (float)mainMap.srcRect.Height));

                        if (mouseMoving)
                            Util.XorLine(x2, y2, oldX, oldY, Graphics.FromHwnd(Handle));

                        Util.XorLine(x2, y2, e.X, e.Y, Graphics.FromHwnd(Handle));
                    }
                    // Set once after both neighbours are drawn, so the next event erases each line
                    // against the same stored position.
                    mouseMoving = true;
                    oldX = e.X;
                    oldY = e.Y;
                }

                // Setting the area-of-operation direction: a line runs from the screen position of
                // currentUnit to the cursor, and the bearing of the cursor from the unit is shown
                // in degrees.
                if (drawAOArea && mainMap.tmpDestRect.Contains(e.Location))
                {
                    x2 = 0;
                    y2 = 0;
                    x2 = mainMap.tmpDestRect.X +
                        (int)((currentUnit.coord.X -
                        hScrollBar1.Value) *
                        (mainMap.tmpDestRect.Width /
                        (float)mainMap.srcRect.Width));
                    y2 = mainMap.tmpDestRect.Y +
                        (int)((currentUnit.coord.Y -
                        vScrollBar1.Value) *
                        (mainMap.tmpDestRect.Height /
                        (float)mainMap.srcRect.Height));

                    if (mouseMoving)
                        Util.XorLine(x2, y2, oldX, oldY,
                            Graphics.FromHwnd(Handle));

                    Util.XorLine(x2, y2, e.X, e.Y,
                        Graphics.FromHwnd(Handle));

                    // Find rough angle from mouse position to origin (0,0 == N)
                    toY = (Math.Atan2(y2 - e.Y, x2 - e.X) - Math.Atan2(y2 - (y2 - 10), x2 - x2)) * 180 / Math.PI;
                    // toY is atan2 of the offset from cursor to unit minus atan2(10, 0), which is
                    // 90 degrees, giving a clockwise bearing with north at 0. Cursor above the
                    // unit: 90 − 90 = 0. To the right: 180 − 90 = 90. Below: −90 − 90 = −180,
                    // lifted to 180 here. To the left: 0 − 90 = −90, lifted to 270.
                    if (toY < 0)
                        toY += 360;

                    // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
                    // value, so a bearing above 359.5 comes out as 360.
                    AOAngle = Convert.ToInt32(toY);
                    statusStripMainLabel4.Text = "Angle: " +
                        AOAngle.ToString() + " degrees.";
                    statusStripMainLabel4.Visible = true;

                    mouseMoving = true;
                    oldX = e.X;
                    oldY = e.Y;
                }

                // Adjusting an existing direction uses its own oldAOX/oldAOY pair instead of
                // oldX/oldY. On the first event while firstmove is set, nothing is drawn or
                // stored; firstmove is then cleared, so later events draw.
                if (updateAOAngle && mainMap.tmpDestRect.Contains(e.Location))
                {
                    x2 = 0;
                    y2 = 0;
                    x2 = mainMap.tmpDestRect.X +
                        (int)((currentUnit.coord.X -
                        hScrollBar1.Value) *
                        (mainMap.tmpDestRect.Width /
                        (float)mainMap.srcRect.Width));
                    y2 = mainMap.tmpDestRect.Y +
                        (int)((currentUnit.coord.Y -
                        vScrollBar1.Value) *
                        (mainMap.tmpDestRect.Height /
                        (float)mainMap.srcRect.Height));

                    if (!firstmove)
                    {
                        // The previous line is removed only when a stored position with both
                        // coordinates above zero exists.
                        if (mouseMoving && oldAOX > 0 && oldAOY > 0)
                            Util.XorLine(x2, y2, oldAOX, oldAOY,
                                Graphics.FromHwnd(Handle));

                        Util.XorLine(x2, y2, e.X, e.Y,
                            Graphics.FromHwnd(Handle));
                    }

                    // Find rough angle from mouse position to origin (0,0 == N)
                    toY = (Math.Atan2(y2 - e.Y, x2 - e.X) - Math.Atan2(y2 - (y2 - 10), x2 - x2)) * 180 / Math.PI;
                    if (toY < 0)
                        toY += 360;

                    AOAngle = Convert.ToInt32(toY);
                    statusStripMainLabel4.Text = "Angle: " +
                        AOAngle.ToString() + " degrees.";
                    statusStripMainLabel4.Visible = true;

                    mouseMoving = true;
                    if (!firstmove)
                    {
                        oldAOX = e.X;
                        oldAOY = e.Y;
                    }
                    firstmove = false;
                }

                // Adding waypoints: the anchor is the unit itself when it has no waypoints yet,
                // otherwise its last waypoint. The status bar shows the total route length and the
                // current leg in km.
                if (addWaypoints && mainMap.tmpDestRect.Contains(e.Location))
                {
                    x2 = 0;
                    y2 = 0;
                    if (currentUnit.colWaypoints != null)
                    {
                        if (currentUnit.colWaypoints.Count == 0)
                        {
                            x2 = mainMap.tmpDestRect.X +
                               (int)((currentUnit.coord.X - hScrollBar1.Value) *
                               (mainMap.tmpDestRect.Width /
                               (float)mainMap.srcRect.Width));
                            y2 = mainMap.tmpDestRect.Y +
                               (int)((currentUnit.coord.Y - vScrollBar1.Value) *
                               (mainMap.tmpDestRect.Height /
                               (float)mainMap.srcRect.Height));

                            int WayRangePoly;
                            // Squared X distance in map units; taking Abs before squaring does not
                            // change it. Example: unit at (100,100) and cursor at (130,140) give
                            // 900 + 1600, whose root is 50.
                            WayRangePoly = System.Math.Abs(currentUnit.coord.X - mainMap.currentCoord.X) * System.Math.Abs(currentUnit.coord.X - mainMap.currentCoord.X);
                            wayRange = Math.Sqrt(WayRangePoly + Math.Abs(currentUnit.coord.Y - mainMap.currentCoord.Y) * Math.Abs(currentUnit.coord.Y - mainMap.currentCoord.Y));
                            wayRange = Math.Round(wayRange);

                            // A map distance is divided by mainMap.pixPrKm and multiplied by
                            // mainMap.kmPrGrid. With 50 units, pixPrKm 100 and kmPrGrid 1, this
                            // shows 0.50 Km. With no waypoints yet, the total and the leg are the
                            // same figure.
                            statusStripMainLabel4.Text = "Total waypoint range: " + ((float)wayRange / mainMap.pixPrKm * mainMap.kmPrGrid).ToString("0.00") + " Km. This leg: " + ((float)wayRange / mainMap.pixPrKm * mainMap.kmPrGrid).ToString("0.00") + " Km.";
                            statusStripMainLabel4.Visible = true;
                        }
                        else
                        {
                            tmpWP = currentUnit.colWaypoints[currentUnit.colWaypoints.Count - 1];
                            x2 = mainMap.tmpDestRect.X + (int)((tmpWP.x - hScrollBar1.Value) * (mainMap.tmpDestRect.Width / (float)mainMap.srcRect.Width));
                            y2 = mainMap.tmpDestRect.Y + (int)((tmpWP.y - vScrollBar1.Value) * (mainMap.tmpDestRect.Height / (float)mainMap.srcRect.Height));

                            // wayRange starts as WayptLength for the current waypoint count, then
                            // the straight distance from the last waypoint to the cursor is added.
                            // Only the total is rounded; the leg in toX is not.
                            wayRange = currentUnit.WayptLength(currentUnit.colWaypoints.Count);
                            double WayRangePoly;
                            WayRangePoly = wayRange;

                            WayRangePoly = WayRangePoly + Math.Sqrt(System.Math.Abs(tmpWP.x - mainMap.currentCoord.X) * System.Math.Abs(tmpWP.x - mainMap.currentCoord.X) + System.Math.Abs(tmpWP.y - mainMap.currentCoord.Y) * System.Math.Abs(tmpWP.y - mainMap.currentCoord.Y));
                            wayRange = Math.Round(WayRangePoly);

                            double rangetmp = System.Math.Abs(tmpWP.x - mainMap.currentCoord.X) * System.Math.Abs(tmpWP.x - mainMap.currentCoord.X);
                            toX = Math.Sqrt(rangetmp + System.Math.Abs(tmpWP.y - mainMap.currentCoord.Y) * System.Math.Abs(tmpWP.y - mainMap.currentCoord.Y));

                            statusStripMainLabel4.Text = "Total waypoint range: " + ((float)wayRange / mainMap.pixPrKm * mainMap.kmPrGrid).ToString("0.00") + " Km. This leg: " + ((float)toX / mainMap.pixPrKm * mainMap.kmPrGrid).ToString("0.00") + " Km.";
                            statusStripMainLabel4.Visible = true;
                        }

                        // drawWP gates the preview. While it is false, this event draws nothing
                        // and leaves oldX/oldY untouched; it is then set true so the next move
                        // draws.
                        if (drawWP)
                        {
                            if (mouseMoving)
                                Util.XorLine(x2, y2, oldX, oldY,
                                    Graphics.FromHwnd(Handle));

                            Util.XorLine(x2, y2, e.X, e.Y,
                                Graphics.FromHwnd(Handle));
                        }
                        mouseMoving = true;
                        if (drawWP)
                        {
                            oldX = e.X;
                            oldY = e.Y;
                        }
                        drawWP = true;
                    }
                }

                // Ellipse and rectangle areas are dragged from the press point (Xdown, Ydown) to
                // the cursor. These two checks test only the mode flags, not tmpDestRect.
                if (drawAreaEllipse && !drawAreaStart && drawTmpLine)
                {
                    if (mouseMoving)
                        Util.RubberEllipse(Xdown, Ydown, oldX, oldY, Graphics.FromHwnd(Handle));

                    Util.RubberEllipse(Xdown, Ydown, e.X, e.Y,
                                    Graphics.FromHwnd(Handle));
                    mouseMoving = true;
                    oldX = e.X;
                    oldY = e.Y;
                }

                if (drawAreaRectangle && !drawAreaStart && drawTmpLine)
                {
                    if (mouseMoving)
                        Util.RubberRectangle(Xdown, Ydown, oldX, oldY,
                                                    Graphics.FromHwnd(Handle));

                    Util.RubberRectangle(Xdown, Ydown, e.X, e.Y,
                                        Graphics.FromHwnd(Handle));
                    mouseMoving = true;
                    oldX = e.X;
                    oldY = e.Y;
                }

                // Placing the second grid point draws a square whose second corner is at the
                // cursor X and at Ydown − |e.X − Xdown|, so it always extends upward with a side
                // equal to the horizontal drag. Example: press at (100, 300) with cursor X 160
                // gives a corner at (160, 240).
                if (setSecondCoordPoint && mainMap.tmpDestRect.Contains(e.Location))
                {
                    if (mouseMoving)
                        Util.RubberRectangle(Xdown, Ydown, oldX, oldY,
                                                    Graphics.FromHwnd(Handle));

                    Util.RubberRectangle(Xdown, Ydown, e.X, Ydown - Math.Abs(e.X - Xdown),
                                        Graphics.FromHwnd(Handle));
                    mouseMoving = true;
                    oldX = e.X;
                    // oldY stores the constrained corner, not the cursor Y, so the next erase
                    // redraws exactly the same square.
                    oldY = Ydown - Math.Abs(e.X - Xdown);

                    // The grid size text is the horizontal distance between the first grid point
                    // and the current map coordinate.
                    mouseCoordGrid = string.Format("Current size of map grid: {0} pixels.",
                        System.Math.Abs(mainMap.startCoordPoint.X - mainMap.currentCoord.X));
                }

                // Hover detection: the first unit whose screenRect holds the cursor supplies the
                // status text and drawCoCForUnitGUID. That field is cleared before each scan, so
                // it is empty when the cursor is over no unit.
                if (colUnits.Count > 0)
                {
                    string unitInfo = "";
                    drawCoCForUnitGUID = "";
                    foreach (Unit tmpUnit in colUnits)
                    {
                        if (tmpUnit.screenRect.Contains(e.Location))
                        {
                            unitInfo = "Unit: " + tmpUnit.unitName + " Force: " + tmpUnit.force;
                            drawCoCForUnitGUID = tmpUnit.guid.ToString();

                            // doInvalidate limits repaints to one on entering a unit and one on
                            // leaving. Entering clears it; leaving while it is clear repaints and
                            // sets it again. Entering repaints only in singleUnitCoC mode, and
                            // only for a unit with a non-empty hq or at least one sub.
                            if (singleUnitCoC)
                                if ((tmpUnit.hq != "" || tmpUnit.subs.Count > 0) && doInvalidate)
                                {
                                    Invalidate();
                                    doInvalidate = false;
                                }

                            break;
                        }
                    }
                    if (unitInfo != "")
                    {
                        statusStripMainLabel3.Text = unitInfo;
                        statusStripMainLabel3.Visible = true;
                    }
                    else
                    {
                        statusStripMainLabel3.Visible = false;
                        if (!doInvalidate)
                        {
                            Invalidate();
                            doInvalidate = true;
                        }
                    }
                }

                // Path rangefinder: the line runs from startRangePoint, the start of the current
                // leg, to the cursor. rangeAccu adds the legs already measured, and the sum is
                // shown in km.
                if (rangefinderPath && rangefinderPathStart)
                {
                    x2 = mainMap.tmpDestRect.X + (int)((startRangePoint.X - hScrollBar1.Value) * (mainMap.tmpDestRect.Width / (float)mainMap.srcRect.Width));
                    y2 = mainMap.tmpDestRect.Y + (int)((startRangePoint.Y - vScrollBar1.Value) * (mainMap.tmpDestRect.Height / (float)mainMap.srcRect.Height));

                    if (mouseMoving)
                        Util.XorLine(x2, y2, oldX, oldY, Graphics.FromHwnd(Handle));

                    Util.XorLine(x2, y2, e.X, e.Y, Graphics.FromHwnd(Handle));

                    mouseMoving = true;
                    oldX = e.X;
                    oldY = e.Y;

                    // Straight-line distance in map units, rounded before rangeAccu is added.
                    // Offsets of 30 and 40 give 50.
                    range = Math.Sqrt(System.Math.Abs(startRangePoint.X - mainMap.currentCoord.X) * System.Math.Abs(startRangePoint.X - mainMap.currentCoord.X) + System.Math.Abs(startRangePoint.Y - mainMap.currentCoord.Y) * System.Math.Abs(startRangePoint.Y - mainMap.currentCoord.Y));
                    range = Math.Round(range);
                    range += rangeAccu;
                    statusStripMainLabel3.Text = "Range: " + ((float)range / mainMap.pixPrKm * mainMap.kmPrGrid).ToString("0.00") + " Km.";
                    statusStripMainLabel3.Visible = true;
                }

                // The plain rangefinder measures a single leg and updates only while the left
                // button is held.
                if (rangefinder && rangefinderStart && e.Button == MouseButtons.Left)
                {
                    x2 = mainMap.tmpDestRect.X + (int)((startRangePoint.X - hScrollBar1.Value) * (mainMap.tmpDestRect.Width / (float)mainMap.srcRect.Width));
                    y2 = mainMap.tmpDestRect.Y + (int)((startRangePoint.Y - vScrollBar1.Value) * (mainMap.tmpDestRect.Height / (float)mainMap.srcRect.Height));

                    if (mouseMoving)
                        Util.XorLine(x2, y2, oldX, oldY,
                            Graphics.FromHwnd(Handle));

                    Util.XorLine(x2, y2, e.X, e.Y,
                        Graphics.FromHwnd(Handle));

                    mouseMoving = true;
                    oldX = e.X;
                    oldY = e.Y;

                    // Same distance without rangeAccu, so only this one leg is shown.
                    range = Math.Sqrt(System.Math.Abs(startRangePoint.X - mainMap.currentCoord.X) * System.Math.Abs(startRangePoint.X - mainMap.currentCoord.X) + System.Math.Abs(startRangePoint.Y - mainMap.currentCoord.Y) * System.Math.Abs(startRangePoint.Y - mainMap.currentCoord.Y));
                    range = Math.Round(range);
                    statusStripMainLabel3.Text = "Range: " + ((float)range / mainMap.pixPrKm * mainMap.kmPrGrid).ToString("0.00") + " Km.";
                    statusStripMainLabel3.Visible = true;
                }
            }
            // Default assignment. When the cursor is over tmpDestRect, the block below replaces
            // both labels and swaps their roles.
            statusStripMainLabel1.Text = mouseCoord;
            statusStripMainLabel2.Text = mouseCoordGrid;

            if (mapLoaded && mainMap.tmpDestRect.Contains(e.Location))
            {
                ArrayList coord = new ArrayList();
                // An empty list falls back to the grid size text; otherwise its four entries are
                // joined as East: 0.1 - North: 2.3.
                coord = mainMap.PixelToGrid(mainMap.currentCoord.X, mainMap.currentCoord.Y);
                if (coord.Count > 0)
                    statusStripMainLabel1.Text = "East: " + coord[0] + "." + coord[1] + " - North: " + coord[2] + "." + coord[3];
                else
                    statusStripMainLabel1.Text = mouseCoordGrid;

                statusStripMainLabel2.Text = mouseCoord;
            }
        }

		/// <summary>
		/// Scrolling up steps unitSizeMod or the zoom level. Scrolling down either shrinks
		/// unitSizeMod or hands zoom-out to toolBtnZoomOut_Click.
		/// </summary>
		private void frmMain_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Ctrl + wheel scales the unit symbols, the wheel alone zooms the map
			if (Control.ModifierKeys == Keys.Control)
			{
				if (e.Delta > 0)
				{
					unitSizeMod += 0.1;
				}
				else	// Most be a scrolldown
				{
					// A decrease happens only from 0.2 or more, so unitSizeMod stays at about 0.1
					// or above; repeated 0.1 steps in floating point can leave it slightly off
					// round values.
					if (unitSizeMod >= 0.2 )
						unitSizeMod -= 0.1;
				}
				// Redraw map with new unitsize
				Invalidate();
			}
			else
			{
				if (e.Delta > 0)
				{
					if (mainMap != null)
					{
						// Zooming in is capped: levels go 0 → 1 → 2 → 4 … → 128, and at 128 or
						// above nothing happens.
						if (mainMap.zoomLevel < 128f)
						{
							float newScale = 0;

                            if (mainMap.zoomLevel == 0)
                                newScale = 1;
                            else if (mainMap.zoomLevel == 1)
                                newScale = 2;
                            else
                                newScale = mainMap.zoomLevel * 2;

							// The map coordinate under the cursor is passed to ZoomCoordinate. It
							// returns four values, read here in order: horizontal maximum,
							// horizontal value, vertical maximum, vertical value.
							ArrayList scroll = mainMap.ZoomCoordinate(newScale, mainMap.GetCoord(new Point(e.X - destRect.X, e.Y - destRect.Y)));

							// Value is assigned before LargeChange is added to Maximum below.
							hScrollBar1.Maximum = Convert.ToInt32(scroll[0]);
							hScrollBar1.Value = Convert.ToInt32(scroll[1]);
							vScrollBar1.Maximum = Convert.ToInt32(scroll[2]);
							vScrollBar1.Value = Convert.ToInt32(scroll[3]);

							// A WinForms scroll bar can only reach Maximum − LargeChange + 1
							// through the user, so LargeChange is added to Maximum to keep the
							// full range reachable. A maximum of 0 leaves the bar's enabled state
							// unchanged.
							if (hScrollBar1.Maximum > 0)
							{
								hScrollBar1.Enabled = true;
								hScrollBar1.LargeChange = 200;
								hScrollBar1.Maximum += hScrollBar1.LargeChange;
							}

							if (vScrollBar1.Maximum > 0)
							{
								vScrollBar1.Enabled = true;
								vScrollBar1.LargeChange = 200;
								vScrollBar1.Maximum += vScrollBar1.LargeChange;
							}
						
							updateZoomText();
							// The repaint redraws the map over any rubber line on screen, so
							// mouseMoving is cleared and the next move draws without first erasing
							// at the old oldX/oldY.
							mouseMoving = false;
							Invalidate();

							// The overview window is refreshed only while it exists and has not
							// been disposed.
							if (formOverview != null && !formOverview.IsDisposed)
								formOverview.UpdateOverviewMap();
						}
					}
				}
				else	// Most be a scrolldown
				{
					// Call the zoomOut method to handle this
					toolBtnZoomOut_Click(sender, new EventArgs());
				}
			}
		}

		/// <summary>
		/// When the pointer is over the toolbar, this resets the cursor and clears the coordinate
		/// label, so a map position from the last move over the map does not stay displayed.
		/// </summary>
		private void toolStripMain_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Cursor = Cursors.Default;
			statusStripMainLabel1.Text = "";
		}

		/// <summary>
		/// Same reset as toolStripMain_MouseMove, for the main menu.
		/// </summary>
		private void mnuMain_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Cursor = Cursors.Default;
			statusStripMainLabel1.Text = "";
		}

		/// <summary>
		/// Same reset when the pointer enters the horizontal scroll bar.
		/// </summary>
		private void hScrollBar1_MouseEnter(object sender, System.EventArgs e)
		{
			Cursor = Cursors.Default;
			statusStripMainLabel1.Text = "";
		}

		/// <summary>
		/// Same reset when the pointer enters the vertical scroll bar.
		/// </summary>
		private void vScrollBar1_MouseEnter(object sender, System.EventArgs e)
		{
			Cursor = Cursors.Default;
			statusStripMainLabel1.Text = "";
		}

        /// <summary>
        /// Starts placing a new map grid. All tools are reset first, and when a grid already exists
        /// the user must confirm before it is discarded; with no map, nothing happens.
        /// </summary>
        private void setCoordinateToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (mainMap != null)
            {
                resetAllTools();
                if (mainMap.mapGridset)
                {
                    if (MessageBox.Show(
                        "This map allready has it's mapgrid set.\n" +
                        "Do you want to reset it and create a new one?",
                        "", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                        == DialogResult.Yes)
                    {
                        // Point (-1,-1) and start coordinates of −1 mark the grid start as unset.
                        // setFirstCoordPoint arms the first-point step, and Invalidate repaints
                        // with mapGridset false.
                        setFirstCoordPoint = true;
                        mainMap.mapGridset = false;
                        mainMap.startCoordPoint = new Point(-1, -1);
                        mainMap.startXCoord = -1;
                        mainMap.startYCoord = -1;
                        Invalidate();
                    }
                }
                else
                {
                    // With no grid yet, only the first-point step is armed and nothing is reset on
                    // the map.
                    setFirstCoordPoint = true;
                }
            }
        }
	}
}
