using System;
using System.Drawing;
using System.Xml;
using System.Drawing.Drawing2D;

namespace Zalvatec
{
	/// <summary>
	/// Circle class - Range circle drawn on the map
	/// </summary>
	public class Circle
	{
        /// <summary>
        /// Get/Set the hatchbrush for the circle
        /// </summary>
        public HatchBrush HatchBrush
        {
            get { return this._hatchBrush; }
            set { this._hatchBrush = value; }
        }
        private HatchBrush _hatchBrush;
       
        /// <summary>
        /// Get/Set solidbrush
        /// </summary>
        public SolidBrush SolidBrush
        {
            get { return this._solidBrush; }
            set { this._solidBrush = value; }
        }
        private SolidBrush _solidBrush;

        /// <summary>
        /// Get/Set hatchstyle
        /// </summary>
        public HatchStyle HatchStyle
        {
            get { return this._hatchStyle; }
            set { this._hatchStyle = value; }
        }
        private HatchStyle _hatchStyle;

        /// <summary>
        /// Get/Set forecolor
        /// </summary>
        public Color ForegroundColor
        {
            get { return this._foregroundColor; }
            set { this._foregroundColor = value; }
        }
        private Color _foregroundColor;

        /// <summary>
        /// Get/Set Type
        /// </summary>
        public String Type
        {
            get { return this._type; }
            set { this._type = value; }
        }
        private String _type;

        /// <summary>
        /// Get/Set coordinate
        /// </summary>
        public Point Coord
        {
            get { return this._coord; }
            set { this._coord = value; }
        }
        private Point _coord;

        /// <summary>
        /// Get/Set size
        /// </summary>
        public Size Size
        {
            get { return this._size; }
            set { this._size = value; }
        }
        private Size _size;

        /// <summary>
        /// Get/Set fillstyle
        /// </summary>
        public String FillStyle
        {
            get { return this._fillStyle; }
            set { this._fillStyle = value; }
        }
        private String _fillStyle;

        /// <summary>
        /// Get/Set border
        /// </summary>
        public bool Border
        {
            get { return this._border; }
            set { this._border = value; }
        }
        private bool _border;

        /// <summary>
        /// Get/set transparency
        /// </summary>
        public int Transparency
        {
            get { return this._transparency; }
            set { this._transparency = value; }
        }
        private int _transparency;

        /// <summary>
        /// Get/Set range
        /// </summary>
        public int Range
        {
            get { return this._range; }
            set { this._range = value; }
        }
        private int _range = 0;

        /// <summary>
        /// Constructor - Sets the color, type, fillstyle, hatchstyle, border, transparency and range, and initializes coordinate and size.
        /// </summary>
        /// <param name="color">Circle's foreground color</param>
        /// <param name="type">Type of circle</param>
        /// <param name="fillstyle">Circle fillstyle</param>
        /// <param name="hatchStyle">Hatch style</param>
        /// <param name="border">Show border</param>
        /// <param name="transp">Transparency</param>
        /// <param name="range">Range in meters</param>
        public Circle(Color color, String type, String fillstyle, HatchStyle hatchStyle, bool border, int transp, int range)
        {
            // Set coord
            this._coord = new Point(-999, -999);

            // Set size
            this._size = new Size(0, 0);

            // Set foreground color
            this._foregroundColor = color;

            // Set the type
            this._type = type;

            // Set the fillstyle
            this._fillStyle = fillstyle;

            // Set the hatchstyle
            this._hatchStyle = hatchStyle;

            // Set border
            this._border = border;

            // Set transparency
            this._transparency = transp;

            // Set the range
            this._range = range;
        }

        /// <summary>
        /// Draws the circle.
        /// </summary>
        /// <param name="g">Graphic object.</param>
        /// <param name="destRect">Destination rectangle.</param>
        /// <param name="srcRect">Source rectangle.</param>
        /// <param name="zoomLevel">Zoom level</param>
        /// <param name="hScroll">How much the picture is scrolled horizontally</param>
        /// <param name="vScroll">How much the picture is scrolled vertically</param>
        public void Draw(Graphics g, Rectangle destRect, Rectangle srcRect, float zoomLevel, int hScroll, int vScroll)
        {
            // Calc destination coordinates
            int x1 = destRect.X + (int)((_coord.X-hScroll) * ((float)destRect.Width / srcRect.Width));
            // Each map coordinate is shifted by the scroll offset and then scaled by the dest/src
            // ratio. For example, with a 400px source shown at 800px, coordinate 150 scrolled by
            // 50 maps to destRect.X + 200.
            int y1 = destRect.Y + (int)((_coord.Y-vScroll) * ((float)destRect.Height / srcRect.Height));
            // The right and bottom edges are scaled separately rather than scaling the width, so
            // rounding on both edges matches the left and top.
            int x2 = destRect.X + (int)((_coord.X+_size.Width-hScroll) * ((float)destRect.Width / srcRect.Width));
            int y2 = destRect.Y + (int)((_coord.Y+_size.Height-vScroll) * ((float)destRect.Height / srcRect.Height));
            
            // Any fill style other than "solid" or "hatch" draws nothing, and the border is
            // skipped too.
            switch (_fillStyle) 
            {
                case "solid":
                {
                    // Transparency is not applied here, because the fill uses _foregroundColor
                    // exactly as stored, including its own alpha.
                    using (SolidBrush brush = new SolidBrush (_foregroundColor)) g.FillEllipse(brush, new Rectangle (x1,y1,x2-x1,y2-y1));
                    if (_border)
                    {
                        using (Pen pen = new Pen (Color.Black)) g.DrawEllipse(pen, new Rectangle (x1,y1,x2-x1,y2-y1));
                    }
                    break;
                }
                case "hatch":
                {
                    // The hatch background is fully transparent, so only the hatch lines cover the
                    // map.
                    using (HatchBrush brush = new HatchBrush (_hatchStyle, _foregroundColor, Color.FromArgb(0, Color.White))) g.FillEllipse(brush, new Rectangle (x1,y1,x2-x1,y2-y1));
                    if (_border)
                    {
                        using (Pen pen = new Pen (Color.Black)) g.DrawEllipse(pen, new Rectangle (x1,y1,x2-x1,y2-y1));
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Write circle data to the XML stream.
        /// </summary>
        /// <param name="writer">XmlWriter object.</param>
        public void WriteXml(System.Xml.XmlWriter writer)
        {
            // The element names must match whatever reads this XML back. The color is written as a
            // signed ARGB integer, and the hatch style as its enum name.
            writer.WriteStartElement("rangecircle");
            writer.WriteElementString("rangecircletype",this._type);
            writer.WriteElementString("rangecirclefillstyle",this._fillStyle);
            writer.WriteElementString("rangecirclehatchstyle",this._hatchStyle.ToString());
            writer.WriteElementString("rangecircleborder",this._border.ToString());
            writer.WriteElementString("rangecirclecolor",this._foregroundColor.ToArgb().ToString());
            writer.WriteElementString("rangecircletransparency",this._transparency.ToString());
            writer.WriteElementString("rangecirclerange",this._range.ToString());
            writer.WriteElementString("rangecirclecoordx",this._coord.X.ToString());
            writer.WriteElementString("rangecirclecoordy",this._coord.Y.ToString());
            writer.WriteElementString("rangecirclewidth",this._size.Width.ToString());
            writer.WriteElementString("rangecircleheight",this._size.Height.ToString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Write unit circle data to the XML stream.
        /// </summary>
        /// <param name="writer">XmlWriter object.</param>
        public void UnitWriteXml(System.Xml.XmlWriter writer)
        {
            // Writes the same fields as WriteXml but under names prefixed with "unit", so unit
            // circles and map circles can be told apart in one file.
            writer.WriteStartElement("unitrangecircle");
            writer.WriteElementString("unitrangecircletype",this._type);
            writer.WriteElementString("unitrangecirclefillstyle",this._fillStyle);
            writer.WriteElementString("unitrangecirclehatchstyle",this._hatchStyle.ToString());
            writer.WriteElementString("unitrangecircleborder",this._border.ToString());
            writer.WriteElementString("unitrangecirclecolor",this._foregroundColor.ToArgb().ToString());
            writer.WriteElementString("unitrangecircletransparency",this._transparency.ToString());
            writer.WriteElementString("unitrangecirclerange",this._range.ToString());
            writer.WriteElementString("unitrangecirclecoordx",this._coord.X.ToString());
            writer.WriteElementString("unitrangecirclecoordy",this._coord.Y.ToString());
            writer.WriteElementString("unitrangecirclewidth",this._size.Width.ToString());
            writer.WriteElementString("unitrangecircleheight",this._size.Height.ToString());
            writer.WriteEndElement();
        }

        /// <summary>
        /// Clone the circle object
        /// </summary>
        /// <returns>The cloned object</returns>
        public Object Clone() 
        {
            // The clone is shallow. Point, Size and Color are value types and get copied, but the
            // HatchBrush and SolidBrush references are shared with the original.
            return this.MemberwiseClone();
        }
    }
}
