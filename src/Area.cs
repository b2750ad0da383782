/*
 * Holds one drawable map area and paints it onto a Graphics surface, along with its fill style,
 * color and border flag. A polygon area is given by a list of vertices, and a rectangle or ellipse
 * by a corner and a size. Draw, DrawOARect, Contains, Move and WriteXml all read the same fields,
 * so changing type, fillStyle, colCoords, coord or size changes drawing, hit-testing and XML
 * output together. Drawing maps each stored point to the screen by subtracting the scroll offsets
 * and scaling by the ratio of destRect size to srcRect size. Contains, Near and Move work directly
 * in the stored, unscaled space.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;

namespace Zalvatec
{
    public class Area
    {
        private Guid _id;
        /// <summary>
        /// Vertices used when type is "polygon". Their order is the drawing and edge order, and
        /// Contains and Near read them in that order.
        /// </summary>
        private List<Point> _colCoords;
        private HatchBrush _hatchBrush;
        private SolidBrush _solidBrush;
        /// <summary>
        /// Pattern used only by the "hatch" fill style.
        /// </summary>
        private HatchStyle _hatchStyle;
        private Color _foregroundColor;
        /// <summary>
        /// Matched against "polygon", "rectangle" and "ellipse". Any other value makes Draw paint
        /// nothing and makes Contains use the box test.
        /// </summary>
        private string _type;
        /// <summary>
        /// Top-left corner for rectangle and ellipse areas, in the same unscaled space as
        /// colCoords.
        /// </summary>
        private Point _coord;
        private Size _size;
        /// <summary>
        /// Matched against "solid", "outline" and "hatch". With any other value, polygons of three
        /// or more vertices, rectangles, ellipses and DrawOARect draw nothing.
        /// </summary>
        private string _fillStyle;
        /// <summary>
        /// When true, solid and hatch fills get a black outline, and a two-point polygon is drawn
        /// in black instead of the foreground color.
        /// </summary>
        private bool _border;
        private bool _aoArea;
        /// <summary>
        /// Rotation in degrees, applied only by DrawOARect around the unit's center.
        /// </summary>
        private int _angle;

        public Guid id
        {
            get{return _id;}
            set{_id = value;}
        }
        public List<Point> colCoords
        {
            get { return _colCoords; }
            set { _colCoords = value; }
        }
        public HatchBrush hatchBrush
        {
            get { return _hatchBrush; }
            set { _hatchBrush = value; }
        }
        public SolidBrush solidBrush
        {
            get { return _solidBrush; }
            set { _solidBrush = value; }
        }
        public HatchStyle hatchStyle
        {
            get { return _hatchStyle; }
            set { _hatchStyle = value; }
        }
        public Color foregroundColor
        {
            get { return _foregroundColor; }
            set { _foregroundColor = value; }
        }
        public string type
        {
            get { return _type; }
            set { _type = value; }
        }
        public Point coord
        {
            get { return _coord; }
            set { _coord = value; }
        }
        public Size size
        {
            get { return _size; }
            set { _size = value; }
        }
        public string fillStyle
        {
            get { return _fillStyle; }
            set { _fillStyle = value; }
        }
        public bool border
        {
            get { return _border; }
            set { _border = value; }
        }
        public bool aoArea
        {
            get { return _aoArea; }
            set { _aoArea = value; }
        }
        public int angle
        {
            get { return _angle; }
            set { _angle = value; }
        }

        /// <summary>
        /// Gives each new area a fresh Guid and an empty vertex list. coord starts at (-999, -999)
        /// with zero size, so a rectangle or ellipse keeps those values until the caller sets coord
        /// and size.
        /// </summary>
        public Area(Color color, string type, string fillstyle, HatchStyle hatchStyle, bool border)
        {
            _id = Guid.NewGuid();
            _colCoords = new List<Point>();

            _coord = new Point(-999, -999);
            _size = new Size(0, 0);

            _foregroundColor = color;
            _type = type;
            _fillStyle = fillstyle;
            _hatchStyle = hatchStyle;
            _border = border;
            _aoArea = false;
            _angle = 0;
        }

        /// <summary>
        /// Each point maps as destRect.X + (int)((world - hScroll) * destRect.Width /
        /// srcRect.Width), and likewise for Y. For example, destRect.X 0, widths 800 and 400,
        /// hScroll 100 and world X 150 give 0 + 50 * 2 = 100. The int cast truncates toward zero.
        /// </summary>
        public void Draw(Graphics g, Rectangle destRect, Rectangle srcRect, float zoomLevel, int hScroll, int vScroll)
        {
            int x1, y1, x2, y2;

            switch (_type)
            {
                case "polygon":
                    {
                        GraphicsPath path = new GraphicsPath();

                        // Two vertices cannot form a filled shape, so they are drawn as a
                        // one-pixel line and fillStyle is ignored. With zero or one vertex nothing
                        // is drawn.
                        if (_colCoords.Count == 2)
                        {
                            Color c;

                            if (_border) c = Color.Black;
                            else c = _foregroundColor;

                            Point p = _colCoords[0];
                            x1 = destRect.X + (int)((p.X - hScroll) * ((float)destRect.Width / (float)srcRect.Width));
                            y1 = destRect.Y + (int)((p.Y - vScroll) * ((float)destRect.Height / (float)srcRect.Height));

                            p = _colCoords[1];
                            x2 = destRect.X + (int)((p.X - hScroll) * ((float)destRect.Width / (float)srcRect.Width));
                            y2 = destRect.Y + (int)((p.Y - vScroll) * ((float)destRect.Height / (float)srcRect.Height));

                            path.AddLine(x1, y1, x2, y2);
                            using (Pen pen = new Pen(c, 1.0f)) g.DrawPath(pen, path);
                        }
                        else
                        {
                            if (_colCoords.Count > 2)
                            {
                                // Screen-space copy of every vertex, in list order, for
                                // FillPolygon and DrawPolygon.
                                Point[] colP = new Point[_colCoords.Count];
                                int counter = 0;

                                foreach (Point p in _colCoords)
                                {
                                    x1 = destRect.X + (int)((p.X - hScroll) * ((float)destRect.Width / (float)srcRect.Width));
                                    y1 = destRect.Y + (int)((p.Y - vScroll) * ((float)destRect.Height / (float)srcRect.Height));

                                    colP[counter] = new Point(x1, y1);
                                    counter++;
                                }

                                switch (_fillStyle)
                                {
                                    case "solid":
                                        {
                                            // The fill is drawn first so the optional black border
                                            // stays on top of it.
                                            using (SolidBrush brush = new SolidBrush(_foregroundColor)) g.FillPolygon(brush, colP);

                                            if (_border)
                                                using (Pen pen = new Pen(Color.Black)) g.DrawPolygon(pen, colP);

                                            break;
                                        }
                                    case "outline":
                                        {
                                            using (Pen pen = new Pen(_foregroundColor)) g.DrawPolygon(pen, colP);
                                            break;
                                        }
                                    case "hatch":
                                        {
                                            // The hatch background has alpha 0, so only the
                                            // pattern lines in the foreground color show and
                                            // whatever lies beneath stays visible.
                                            using (HatchBrush brush = new HatchBrush(_hatchStyle, _foregroundColor, Color.FromArgb(0, Color.White))) g.FillPolygon(brush, colP);

                                            if (_border)
                                                using (Pen pen = new Pen(Color.Black)) g.DrawPolygon(pen, colP);

                                            break;
                                        }
                                }
                            }
                        }

                        path.Dispose();
                        break;
                    }
                case "rectangle":
                    {
                        // Mapping the far corner (coord + size), rather than scaling size alone,
                        // makes the screen width x2 - x1. For example, coord X 100, width 50,
                        // ratio 2 and hScroll 0 give x1 200 and x2 300, so 100 pixels.
                        x1 = destRect.X + (int)((_coord.X - hScroll) * ((float)destRect.Width / (float)srcRect.Width));
                        y1 = destRect.Y + (int)((_coord.Y - vScroll) * ((float)destRect.Height / (float)srcRect.Height));
                        x2 = destRect.X + (int)(((_coord.X + _size.Width) - hScroll) * ((float)destRect.Width / (float)srcRect.Width));
                        y2 = destRect.Y + (int)(((_coord.Y + _size.Height) - vScroll) * ((float)destRect.Height / (float)srcRect.Height));

                        switch (_fillStyle)
                        {
                            case "solid":
                                {
                                    using (SolidBrush brush = new SolidBrush(_foregroundColor)) g.FillRectangle(brush, new Rectangle(x1, y1, x2 - x1, y2 - y1));

                                    if (_border)
                                        using (Pen pen = new Pen(Color.Black)) g.DrawRectangle(pen, new Rectangle(x1, y1, x2 - x1, y2 - y1));

                                    break;
                                }
                            case "outline":
                                {
                                    using (Pen pen = new Pen(_foregroundColor)) g.DrawRectangle(pen, new Rectangle(x1, y1, x2 - x1, y2 - y1));
                                    break;
                                }
                            case "hatch":
                                {
                                    using (HatchBrush brush = new HatchBrush(_hatchStyle, _foregroundColor, Color.FromArgb(0, Color.White))) g.FillRectangle(brush, new Rectangle(x1, y1, x2 - x1, y2 - y1));

                                    if (_border)
                                        using (Pen pen = new Pen(Color.Black)) g.DrawRectangle(pen, new Rectangle(x1, y1, x2 - x1, y2 - y1));

                                    break;
                                }
                        }
                        
                        break;
                    }
                case "ellipse":
                    {
                        // Same corner mapping as the rectangle case. The ellipse is inscribed in
                        // the rectangle from (x1, y1) to (x2, y2).
                        x1 = destRect.X + (int)((_coord.X - hScroll) * ((float)destRect.Width / (float)srcRect.Width));
                        y1 = destRect.Y + (int)((_coord.Y - vScroll) * ((float)destRect.Height / (float)srcRect.Height));
                        x2 = destRect.X + (int)(((_coord.X + _size.Width) - hScroll) * ((float)destRect.Width / (float)srcRect.Width));
                        y2 = destRect.Y + (int)(((_coord.Y + _size.Height) - vScroll) * ((float)destRect.Height / (float)srcRect.Height));

                        switch (_fillStyle)
                        {
                            case "solid":
                                {
                                    using (SolidBrush brush = new SolidBrush(_foregroundColor)) g.FillEllipse(brush, new Rectangle(x1, y1, x2 - x1, y2 - y1));

                                    if (_border)
                                        using (Pen pen = new Pen(Color.Black)) g.DrawEllipse(pen, new Rectangle(x1, y1, x2 - x1, y2 - y1));

                                    break;
                                }
                            case "outline":
                                {
                                    using (Pen pen = new Pen(_foregroundColor)) g.DrawEllipse(pen, new Rectangle(x1, y1, x2 - x1, y2 - y1));
                                    break;
                                }
                            case "hatch":
                                {
                                    using (HatchBrush brush = new HatchBrush(_hatchStyle, _foregroundColor, Color.FromArgb(0, Color.White))) g.FillEllipse(brush, new Rectangle(x1, y1, x2 - x1, y2 - y1));

                                    if (_border)
                                        using (Pen pen = new Pen(Color.Black)) g.DrawEllipse(pen, new Rectangle(x1, y1, x2 - x1, y2 - y1));

                                    break;
                                }
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Draws a rectangle centered on unitCenter rather than on coord, rotated by angle degrees
        /// around unitCenter's screen position. It then draws a dark green line with an arrowhead
        /// from the center to the middle of the top edge. type is not consulted.
        /// </summary>
        public void DrawOARect(Graphics g, Rectangle destRect, Rectangle srcRect, float zoomLevel, int hScroll, int vScroll, Point unitCenter)
        {
            int x1, y1, x2, y2;
            Point p = new Point();
            Matrix myMatrix = new Matrix();

            // Half-extent example: size.Width 1000, GetPixPrKm returning 20 and kmPrGrid 1 give
            // 1000 * 20 / 2000 = 10 units on either side of unitCenter.X, before the usual scroll
            // and scale mapping.
            x1 = destRect.X + (int)(((unitCenter.X-(((float)size.Width*frmMain.GetPixPrKm())/(2000*frmMain.mainMap.kmPrGrid))) - hScroll) * ((float)destRect.Width / (float)srcRect.Width));
            y1 = destRect.Y + (int)(((unitCenter.Y-(((float)size.Height*frmMain.GetPixPrKm())/(2000*frmMain.mainMap.kmPrGrid))) - vScroll) * ((float)destRect.Height / (float)srcRect.Height));
            x2 = destRect.X + (int)(((unitCenter.X + (((float)size.Width * frmMain.GetPixPrKm()) / (2000 * frmMain.mainMap.kmPrGrid))) - hScroll) * ((float)destRect.Width / (float)srcRect.Width));
            y2 = destRect.Y + (int)(((unitCenter.Y + (((float)size.Height * frmMain.GetPixPrKm()) / (2000 * frmMain.mainMap.kmPrGrid))) - vScroll) * ((float)destRect.Height / (float)srcRect.Height));

            // p is unitCenter on screen. It is both the rotation pivot and the start of the arrow.
            p.X = destRect.X + (int)((unitCenter.X - hScroll) * ((float)destRect.Width / (float)srcRect.Width));
            p.Y = destRect.Y + (int)((unitCenter.Y - vScroll) * ((float)destRect.Height / (float)srcRect.Height));
            myMatrix.RotateAt(_angle, p);

            // Assigning Transform replaces whatever transform g held. Everything drawn until the
            // reset, including the arrow, is rotated around p.
            g.Transform = myMatrix;
            switch (_fillStyle)
            {
                case "solid":
                    {
                        using (SolidBrush brush = new SolidBrush(_foregroundColor)) g.FillRectangle(brush, new Rectangle(x1, y1, x2 - x1, y2 - y1));

                        if (_border)
                            using (Pen pen = new Pen(Color.Black)) g.DrawRectangle(pen, new Rectangle(x1, y1, x2 - x1, y2 - y1));

                        break;
                    }
                case "outline":
                    {
                        using (Pen pen = new Pen(_foregroundColor)) g.DrawRectangle(pen, new Rectangle(x1, y1, x2 - x1, y2 - y1));
                        break;
                    }
                case "hatch":
                    {
                        using (HatchBrush brush = new HatchBrush(_hatchStyle, _foregroundColor, Color.FromArgb(0, Color.White))) g.FillRectangle(brush, new Rectangle(x1, y1, x2 - x1, y2 - y1));

                        if (_border)
                            using (Pen pen = new Pen(Color.Black)) g.DrawRectangle(pen, new Rectangle(x1, y1, x2 - x1, y2 - y1));

                        break;
                    }
            }

            // The arrow reuses the foreground alpha, so it is as translucent as the area. The pen
            // is 5 pixels wide.
            Pen myPen = new Pen(Color.FromArgb(_foregroundColor.A, Color.DarkGreen), 5);
            Point p1 = new Point();
            Point p2 = new Point();
            Point[] pa = new Point[3];

            p1 = p;
            p2.X = p.X;
            // p2 has the same Y as y1, so in the unrotated frame it lies straight above p on the
            // top edge. The rotation therefore turns the arrow along with the rectangle.
            p2.Y = destRect.Y + (int)(((unitCenter.Y - (((float)size.Height * frmMain.GetPixPrKm()) / (2000 * frmMain.mainMap.kmPrGrid))) - vScroll) * ((float)destRect.Height / (float)srcRect.Height));

            // Arrowhead triangle: p2 is the tip, and the other two corners sit 5 * zoomLevel left
            // and right of it and the same distance down. For example, zoomLevel 2 offsets them by
            // 10 pixels.
            pa[0] = new Point(p2.X - (int)(5*zoomLevel), p2.Y + (int)(5 * zoomLevel));
            pa[1] = p2;
            pa[2] = new Point(p2.X + (int)(5 * zoomLevel), p2.Y + (int)(5 * zoomLevel));

            g.DrawLine(myPen, p1, p2);
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(_foregroundColor.A, Color.DarkGreen))) g.FillPolygon(brush, pa);

            // Resetting and reassigning leaves g with the identity transform, not the one it had
            // before the call, so later drawing is unrotated.
            myMatrix.Reset();
            g.Transform = myMatrix;
            myMatrix.Dispose();
            myPen.Dispose();
        }

        /// <summary>
        /// Writes one area element, with common fields first and then geometry by type. Booleans go
        /// out as bool.ToString text, the color as its signed ARGB integer and the hatch style as
        /// its enum name.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("area");
            writer.WriteElementString("areaid", _id.ToString());
            writer.WriteElementString("areatype", _type);
            writer.WriteElementString("areafillstyle", _fillStyle);
            writer.WriteElementString("areahatchstyle", _hatchStyle.ToString());
            writer.WriteElementString("areaborder", _border.ToString());
            writer.WriteElementString("areacolor", _foregroundColor.ToArgb().ToString());
            writer.WriteElementString("aoarea", _aoArea.ToString());
            writer.WriteElementString("angle", _angle.ToString());

            // Polygons write every vertex as an x/y child in list order. Rectangles and ellipses
            // write corner and size. Any other type writes no geometry.
            switch (_type)
            {
                case "polygon":
                    {
                        writer.WriteStartElement("areapolygoncoords");

                        foreach (Point p in _colCoords)
                        {
                            writer.WriteStartElement("areapolygoncoord");
                            writer.WriteElementString("x", p.X.ToString());
                            writer.WriteElementString("y", p.Y.ToString());
                            writer.WriteEndElement();
                        }
                        
                        writer.WriteEndElement();

                        break;
                    }
                case "rectangle":
                case "ellipse":
                    {
                        writer.WriteElementString("areacoordx", _coord.X.ToString());
                        writer.WriteElementString("areacoordy", _coord.Y.ToString());
                        writer.WriteElementString("areawidth", _size.Width.ToString());
                        writer.WriteElementString("areaheight", _size.Height.ToString());
                        break;
                    }
            }

            // With aoArea set, the size is written here as well, so a rectangle or ellipse that is
            // also an aoArea gets areawidth and areaheight twice.
            if (_aoArea)
            {
                writer.WriteElementString("areawidth", _size.Width.ToString());
                writer.WriteElementString("areaheight", _size.Height.ToString());
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// The point must be in the same unscaled space as the stored geometry. Polygons use an
        /// even-odd crossing count. Every other type, ellipse included, uses the inclusive box from
        /// coord to coord + size.
        /// </summary>
        public bool Contains(Point point)
        {
            if (_type == "polygon")
            {
                Point[] pa = new Point[_colCoords.Count];
                int i = 0;

                foreach (Point p in _colCoords)
                {
                    pa[i] = p;
                    i++;
                }

                int n = 0;
                float x = point.X;
                float y = point.Y;

                // Checks each edge between consecutive vertices, then the closing edge from the
                // last vertex back to the first. An odd number of crossings means the point is
                // inside.
                for (i = 1; i < pa.Length; i++)
                {
                    if (DoesIntersect(point, pa[i], pa[i - 1]))
                        n++;
                }

                if (DoesIntersect(point, pa[pa.Length - 1], pa[0]))
                    n++;

                return (((n % 2) != 0));
            }
            else
            {
                // Example: coord (10, 20) and size 30 x 40 accept X from 10 to 40 and Y from 20 to
                // 60, edges included.
                if (point.X >= _coord.X && point.X <= (_coord.X + _size.Width) && point.Y >= _coord.Y && point.Y <= (_coord.Y + _size.Height))
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Returns the index of the first vertex whose X and Y both lie within 3 units of (x, y), a
        /// 7 by 7 box with edges included, or -1 if none does. It reads only colCoords, so an area
        /// with no vertices gives -1.
        /// </summary>
        public int Near(int x, int y)
        {
            int i = -1;
            int hit = 0;

            foreach (Point p in _colCoords)
            {
                if (x >= p.X - 3 && x <= p.X + 3 && y >= p.Y - 3 && y <= p.Y + 3)
                {
                    i = hit;
                    break;
                }

                hit++;
            }

            return i;
        }

        /// <summary>
        /// Polygons are shifted so the first vertex lands on (x, y) and the others keep their
        /// offsets from it. Rectangles and ellipses are centered on (x, y).
        /// </summary>
        public void Move(int x, int y)
        {
            if (_type == "polygon")
            {
                // dx and dy are the offset from the target back to vertex 0, and subtracting them
                // from every vertex keeps the shape intact. For example, moving vertex 0 from (10,
                // 10) to (15, 12) gives dx -5 and dy -2, so (20, 30) becomes (25, 32).
                int dx = _colCoords[0].X - x;
                int dy = _colCoords[0].Y - y;
                Point tmpP;

                for (int i = 0; i < _colCoords.Count; i++)
                {
                    tmpP = new Point(_colCoords[i].X - dx, _colCoords[i].Y - dy);
                    _colCoords[i] = tmpP;
                }

            }
            else
            {
                // Integer halving drops the remainder. For example, size 7 x 6 centered at (50,
                // 40) puts coord at (47, 37).
                _coord = new Point(x+(-(_size.Width / 2)), y+(-(_size.Height / 2)));
            }
        }

        /// <summary>
        /// Reports whether the edge from point2 to point1 crosses the vertical line through point
        /// at a Y greater than point.Y, which is the ray from point toward increasing Y.
        /// </summary>
        private bool DoesIntersect(Point point, Point point1, Point point2)
        {
            float x1 = point2.X;
            float y1 = point2.Y;
            float x2 = point1.X;
            float y2 = point1.Y;

            // One end must lie left of point.X and the other at or right of it. This half-open
            // rule counts a vertex on the line for only one of its two edges. It also guarantees
            // x1 != x2, so the slope below never divides by zero.
            if ((x1 < point.X && x2 >= point.X) || (x1 >= point.X && x2 < point.X))
            {
                // Linear interpolation of the edge at point.X; the variable x holds the edge's Y
                // value there.
                float x = ((y1 - y2) / (x1 - x2)) * (point.X - x2) + y2;
                if (x > point.Y)
                {
                    return true;
                }
                else
                    return false;
            }
            else
            {
                return false;
            }
        }

    }
}
