/*
 * Holds a polyline as a list of points with its colour, width, dash style, optional arrow head and
 * the zoom it was drawn at. It draws itself scaled from a source rectangle into a destination
 * rectangle with scroll offsets applied, hit-tests a point against its vertices, and writes itself
 * as XML. Draw builds a fresh Pen on each call and takes the pen width from FindWidth, which
 * rescales the stored width by how the current zoom level compares with the drawing zoom. Callers
 * add points through the colCoords list before drawing or saving.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Xml;

namespace Zalvatec
{
    public class Line
    {
        private Guid _id;
        /// <summary>
        /// Arrow head 3 wide and 3 high, filled; one instance per line, reused as the pen's custom
        /// end cap on every Draw while arrow is true.
        /// </summary>
        private AdjustableArrowCap myArrow = new AdjustableArrowCap(3, 3, true);
        private bool _arrow;
        private Color _color;
        /// <summary>
        /// This is the width at the zoom stored in _zoomDrawn; FindWidth derives the on-screen
        /// width from it.
        /// </summary>
        private float _width;  //default width of the line
        private DashStyle _dashStyle;
        /// <summary>
        /// Points are kept unscaled and unscrolled; Draw maps them to the screen, and Near compares
        /// against them as stored.
        /// </summary>
        private List<Point> _colCoords; //coordinates of the line
        /// <summary>
        /// Created and disposed inside each Draw call, so it holds no usable pen between calls.
        /// </summary>
        private Pen _pen;
        /// <summary>
        /// FindWidth truncates this to int and only recognises 0, 1, 2, 4, 8, 16, 32, 64 and 128.
        /// </summary>
        private float _zoomDrawn; //zoom factor the line was drawn on

        /// <summary>
        /// The getter hands out the live list, so points added through it are what Draw, Near and
        /// WriteXml use; a replacement list must not be null, since all three read it directly.
        /// </summary>
        public List<Point> colCoords
        {
            get { return _colCoords; }
            set { _colCoords = value; }
        }

        public Guid id
        {
            get { return _id; }
            set { _id = value; }
        }

        public float zoomDrawn
        {
            get { return _zoomDrawn; }
            set { _zoomDrawn = value; }
        }

        public Color color
        {
            get { return _color; }
            set { _color = value; }
        }

        public float width
        {
            get { return _width; }
            set { _width = value; }
        }

        public DashStyle dashStyle
        {
            get { return _dashStyle; }
            set { _dashStyle = value; }
        }

        public bool arrow
        {
            get { return _arrow; }
            set { _arrow = value; }
        }

        /// <summary>
        /// Every new line gets a fresh Guid and starts with no points; zoomfactor is recorded as
        /// the drawing zoom for later width scaling.
        /// </summary>
        public Line(Color color, float width, DashStyle style, bool arrow, float zoomfactor)
        {
            _id = Guid.NewGuid();
            _colCoords = new List<Point>();
            this.arrow = arrow;
            _zoomDrawn = zoomfactor;
            _color = color;
            this._dashStyle = style;
            this._width = width;

        }
        /// <summary>
        /// Each point is mapped as destRect.X + (X - hScroll) * destRect.Width / srcRect.Width, and
        /// likewise for Y, then truncated to int. Example: destRect.X 0, destRect.Width 200,
        /// srcRect.Width 100, hScroll 10, X 60 gives (60 - 10) * 2 = 100.
        /// </summary>
        public void Draw(Graphics g, Rectangle destRect, Rectangle srcRect, float zoomLevel, int hScroll, int vScroll)
        {
            // With no points nothing is drawn; with one point the loop adds no segment, so the
            // path is empty.
            if (_colCoords.Count > 0)
            {
                int x1, y1, x2, y2;
                Point coord;

                GraphicsPath path = new GraphicsPath();
                _pen = new Pen(_color);
                // The zoom level is cast to int first, so a level such as 1.5 is treated as 1.
                _pen.Width = FindWidth((int)zoomLevel);
                _pen.DashStyle = _dashStyle;
                _pen.LineJoin = LineJoin.Round;
                // Without an arrow the end cap is NoAnchor, so the line ends plainly.
                if (arrow) _pen.CustomEndCap = myArrow; else _pen.EndCap = LineCap.NoAnchor;

                // Consecutive point pairs go into one path so that the round line join applies
                // where segments meet.
                for (int i = 0; i < colCoords.Count - 1; i++)
                {
                    coord = colCoords[i];
                    x1 = destRect.X + (int)((coord.X - hScroll) * ((float)destRect.Width / (float)srcRect.Width));
                    y1 = destRect.Y + (int)((coord.Y - vScroll) * ((float)destRect.Height / (float)srcRect.Height));
                    coord = colCoords[i + 1];
                    x2 = destRect.X + (int)((coord.X - hScroll) * ((float)destRect.Width / (float)srcRect.Width));
                    y2 = destRect.Y + (int)((coord.Y - vScroll) * ((float)destRect.Height / (float)srcRect.Height));
                    path.AddLine(x1, y1, x2, y2);
                }
                g.DrawPath(_pen, path);
                // Pen and path are released right after drawing, because both wrap unmanaged GDI+
                // resources.
                _pen.Dispose();
                path.Dispose();
            }
        }
        /// <summary>
        /// Returns the index of the first vertex whose 7 by 7 box around it contains (x, y), or -1
        /// if none. No zoom or scroll is applied, so the caller must pass a point in stored
        /// coordinates. Example: vertex (10, 10) matches (13, 7) but not (14, 10).
        /// </summary>
        public int Near(int x, int y)
        {
            int result = -1;
            int j = 0;
            foreach (Point coord in _colCoords)
            {
                if ((x >= (coord.X - 3)) && (x <= (coord.X + 3)) && (y >= (coord.Y - 3)) && (y <= (coord.Y + 3)))
                {
                    result = j;
                    break;
                }
                j++;
            }
            return result;
        }
        //correct width of line depending on zoom factor
        private float FindWidth(int zoomLevel)
        {
            // Stays 0 when either zoom is not one of the listed values, which yields a pen of
            // width 0.
            float result = 0;

            // The outer switch picks the zoom the line was drawn at and the inner one the current
            // level. A higher current level widens the line and a lower one narrows it. Example:
            // width 4 drawn at 8 and viewed at 2 gives 4 / 4 = 1.
            switch ((int)_zoomDrawn)
            {
                case 0:
                    // Lines drawn at 0 and at 1 both multiply by the level itself from level 2 up,
                    // so width 2 at level 4 becomes 8 for either.
                    switch (zoomLevel)
                    {
                        case 0:
                            result = _width;
                            break;
                        case 1:
                            // Level 1 over a drawing zoom of 0 widens by half, e.g. width 2
                            // becomes 3.
                            result = (float)(_width * 1.5);
                            break;
                        case 2:
                        case 4:
                        case 8:
                        case 16:
                        case 32:
                        case 64:
                        case 128:
                            result = (_width * zoomLevel);
                            break;
                    }
                    break;
                case 1:
                    switch (zoomLevel)
                    {
                        case 0:
                            // Level 0 over a drawing zoom of 1 narrows by a quarter, e.g. width 4
                            // becomes 3.
                            result = (float)(_width * .75);
                            break;
                        case 1:
                            result = _width;
                            break;
                        case 2:
                        case 4:
                        case 8:
                        case 16:
                        case 32:
                        case 64:
                        case 128:
                            result = (_width * zoomLevel);
                            break;
                    }
                    break;
                case 2:
                    switch (zoomLevel)
                    {
                        case 0:
                            // Level 0 is scaled below level 1 here: width 6 drawn at 2 becomes 2
                            // at level 0 and 3 at level 1.
                            result = _width / 3;
                            break;
                        case 1:
                            result = _width / 2;
                            break;
                        case 2:
                            result = _width;
                            break;
                        case 4:
                        case 8:
                        case 16:
                        case 32:
                        case 64:
                        case 128:
                            // zoomLevel / 2 is integer division, but every level listed here is a
                            // multiple of 2, so it is exact: width 3 at level 8 gives 3 * 4 = 12.
                            result = (_width * (zoomLevel / 2));
                            break;
                    }
                    break;
                case 4:
                    switch (zoomLevel)
                    {
                        case 0:
                            // These divisions are in float and may give fractional widths: width 3
                            // drawn at 4 and viewed at 1 gives 0.75.
                            result = _width / 6;
                            break;
                        case 1:
                            result = _width / 4;
                            break;
                        case 2:
                            result = _width / 2;
                            break;
                        case 4:
                            result = _width;
                            break;
                        case 8:
                        case 16:
                        case 32:
                        case 64:
                        case 128:
                            result = (_width * (zoomLevel / 4));
                            break;

                    }
                    break;
                case 8:
                    switch (zoomLevel)
                    {
                        case 0:
                            result = _width / 12;
                            break;
                        case 1:
                            result = _width / 8;
                            break;
                        case 2:
                            result = _width / 4;
                            break;
                        case 4:
                            result = _width / 2;
                            break;
                        case 8:
                            result = _width;
                            break;
                        case 16:
                        case 32:
                        case 64:
                        case 128:
                            // Example: width 2 drawn at 8 and viewed at 32 gives 2 * 4 = 8.
                            result = (_width * (zoomLevel / 8));
                            break;
                    }
                    break;
                case 16:
                    switch (zoomLevel)
                    {
                        case 0:
                            result = _width / 24;
                            break;
                        case 1:
                            result = _width / 16;
                            break;
                        case 2:
                            result = _width / 8;
                            break;
                        case 4:
                            result = _width / 4;
                            break;
                        case 8:
                            result = _width / 2;
                            break;
                        case 16:
                            result = _width;
                            break;
                        case 32:
                        case 64:
                        case 128:
                            result = (_width * (zoomLevel / 16));
                            break;
                    }
                    break;
                case 32:
                    switch (zoomLevel)
                    {
                        case 0:
                            result = _width / 48;
                            break;
                        case 1:
                            result = _width / 32;
                            break;
                        case 2:
                            result = _width / 16;
                            break;
                        case 4:
                            result = _width / 8;
                            break;
                        case 8:
                            result = _width / 4;
                            break;
                        case 16:
                            result = _width / 2;
                            break;
                        case 32:
                            result = _width;
                            break;
                        case 64:
                        case 128:
                            result = (_width * (zoomLevel / 32));
                            break;
                    }
                    break;
                case 64:
                    switch (zoomLevel)
                    {
                        case 0:

                            result = _width / 96;
                            break;
                        case 1:
                            result = _width / 64;
                            break;
                        case 2:
                            result = _width / 32;
                            break;
                        case 4:
                            result = _width / 16;
                            break;
                        case 8:
                            result = _width / 8;
                            break;
                        case 16:
                            result = _width / 4;
                            break;
                        case 32:
                            result = _width / 2;
                            break;
                        case 64:
                            result = _width;
                            break;
                        case 128:
                            // Only level 128 is above 64 here, so this doubles the width.
                            result = (_width * (zoomLevel / 64));
                            break;
                    }
                    break;
                case 128:
                    switch (zoomLevel)
                    {
                        case 0:
                            // 128 is the highest recognised level, so from this drawing zoom every
                            // level equals the width or narrows it.
                            result = _width / 192;
                            break;
                        case 1:
                            result = _width / 128;
                            break;
                        case 2:
                            result = _width / 64;
                            break;
                        case 4:
                            result = _width / 32;
                            break;
                        case 8:
                            result = _width / 16;
                            break;
                        case 16:
                            result = _width / 8;
                            break;
                        case 32:
                            result = _width / 4;
                            break;
                        case 64:
                            result = _width / 2;
                            break;
                        case 128:
                            result = _width;
                            break;
                    }
                    break;
            }
            return result;
        }
        /// <summary>
        /// Writes one line element holding the id, arrow flag, drawing zoom, colour as an ARGB
        /// integer, width, dash style name and point list. Numbers and the flag use plain ToString,
        /// so the float values follow the current culture and the flag is written as True or False;
        /// anything reading the XML back has to parse those same formats.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("line");
            writer.WriteElementString("lineid", id.ToString());
            writer.WriteElementString("lineisarrow", arrow.ToString());
            writer.WriteElementString("linedrawnatzoom", _zoomDrawn.ToString());
            writer.WriteElementString("linecolor", _color.ToArgb().ToString());
            writer.WriteElementString("linewidth", _width.ToString());
            writer.WriteElementString("linedashstyle", _dashStyle.ToString());
            // The linecoords element is written even when there are no points, so it can be empty.
            writer.WriteStartElement("linecoords");
            if (colCoords.Count > 0)
            {
                foreach (Point location in colCoords)
                {
                    // Each point becomes its own linecoord element with x and y children, in list
                    // order, which keeps the segment order for redrawing.
                    writer.WriteStartElement("linecoord");
                    writer.WriteElementString("x", location.X.ToString());
                    writer.WriteElementString("y", location.Y.ToString());
                    writer.WriteEndElement();
                }
            }
            // The first call closes linecoords and the second closes line; both are needed to keep
            // the writer's nesting balanced for the next element.
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
    }
}
