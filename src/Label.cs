/*
 * Holds one text label at a coordinate in a scrollable source space and draws it with GDI+,
 * optionally on a filled and/or bordered box. Draw picks a font size from the zoom level, scales
 * the coordinate from the source rectangle into the destination rectangle and records the drawn
 * rectangle in screenRect. FindCurrentSize measures with the same zoom table but draws nothing.
 * Clone copies the settings under a new ID, and WriteXml saves them as one label element.
 */
using System;
using System.Drawing;

namespace Zalvatec
{
   public class Label
   {
      private string _text;
      /// <summary>
      /// ARGB value that the constructor builds fontColor from. WriteXml saves this number, not
      /// fontColor, so a fontColor set later on its own is drawn but not saved; _boxColor and
      /// boxBackColor behave the same way.
      /// </summary>
      private int _color;
      private Color _fontColor;
      private Point _coord;
      private Font _font;
      private Guid _ID;
      private FontStyle _fontStyle;
      private bool _box;
      private bool _tranparent;
      private int _boxColor;
      private Color _boxBackColor;
      private bool _border;
      /// <summary>
      /// Destination-space rectangle of the text from the last Draw that passed the coordinate
      /// check; it stays empty until then.
      /// </summary>
      private Rectangle _screenRect;

      public string text
      {
         get { return _text; }
         set { _text = value; }
      }

      public int color
      {
         get { return _color; }
         set { _color = value; }
      }

      public Point coord
      {
         get { return _coord; }
         set { _coord = value; }
      }

      public Font font
      {
         get { return _font; }
         set { _font = value; }
      }

      public Guid ID
      {
         get { return _ID; }
         set { _ID = value; }
      }

      public bool box
      {
         get { return _box; }
         set { _box = value; }
      }

      public bool tranparent
      {
         get { return _tranparent; }
         set { _tranparent = value; }
      }

      public int boxColor
      {
         get { return _boxColor; }
         set { _boxColor = value; }
      }

      public bool border
      {
         get { return _border; }
         set { _border = value; }
      }

      public FontStyle fontStyle
      {
         get { return _fontStyle; }
         set { _fontStyle = value; }
      }

      public Color fontColor
      {
         get { return _fontColor; }
         set { _fontColor = value; }
      }

      public Color boxBackColor
      {
         get { return _boxBackColor; }
         set { _boxBackColor = value; }
      }

      public Rectangle screenRect
      {
         get { return _screenRect; }
         set { _screenRect = value; }
      }

      /// <summary>
      /// Fixed culture that WriteXml uses for the font size, so the written decimal separator
      /// doesn't depend on the machine's locale.
      /// </summary>
      private System.Globalization.CultureInfo myCIintl = new System.Globalization.CultureInfo("en-GB", false);

      public Label(string text, int color, Point coord, Font font, bool box, bool border, bool tranparent, int boxColor)
      {
         this.text = text;
         this.color = color;
         this.coord = coord;
         this.font = font;
         ID = Guid.NewGuid();
         fontColor = Color.FromArgb(color);
         this.box = box;
         this.border = border;
         this.tranparent = tranparent;
         this.boxColor = boxColor;
         boxBackColor = Color.FromArgb(boxColor);
      }

      public void Draw(Graphics g, Rectangle destRect, Rectangle srcRect, float zoomLevel, int hScroll, int vScroll)
      {
         int left = 0;
         int top = 0;
         float fontSize = 0;

         // Zoom is truncated to an int. At 4 the font keeps its own size and each doubling of zoom
         // doubles it, so 16 gives four times. 0, which fractional zooms such as 0.5 also become,
         // divides by eight, and values not in the table, such as 3, fall back to the unscaled
         // size.
         switch ((int)zoomLevel)
         {
            case 0: fontSize = font.Size / 8; break;
            case 1: fontSize = font.Size / 4; break;
            case 2: fontSize = font.Size / 2; break;
            case 4: fontSize = font.Size; break;
            case 8: fontSize = font.Size * 2; break;
            case 16: fontSize = font.Size * 4; break;
            case 32: fontSize = font.Size * 8; break;
            case 64: fontSize = font.Size * 16; break;
            case 128: fontSize = font.Size * 32; break;
            default: fontSize = font.Size; break;
         }

            // A label whose X or Y is -999 or lower is not drawn, and screenRect keeps whatever it
            // held before.
            if (_coord.X > -999 && _coord.Y > -999)
            {
               Font f = new Font(font.FontFamily, fontSize, font.Style);
               SizeF textSize = new SizeF();
               textSize = g.MeasureString(text, f);

               SizeF textSizeOriginal = new SizeF();
               textSizeOriginal = g.MeasureString(text, font);

               // Left edge: shift the coordinate left by a sixth of the unscaled text width,
               // remove the scroll, then scale by destination width over source width. Example: X
               // 300, hScroll 100 and unscaled width 60 give 190; with a destination 800 wide and
               // a source 400 wide that becomes 380 past destRect.X.
               left = destRect.X + (int)((coord.X - hScroll - textSizeOriginal.Width / 6) * ((float)destRect.Width / (float)srcRect.Width));
               top = destRect.Y + (int)((coord.Y - vScroll - textSizeOriginal.Height / 6) * ((float)destRect.Height / (float)srcRect.Height));

               Rectangle textRect = new Rectangle(left, top, (int)textSize.Width, (int)textSize.Height);

               // Fill and border both need box. tranparent suppresses only the fill, and the
               // border is always black whatever the box colour.
               if (box)
               {
                  if (!tranparent)
                  {
                     using (SolidBrush brush = new SolidBrush(boxBackColor)) g.FillRectangle(brush, textRect);
                  }

                  if (border)
                  {
                     using (Pen pen = new Pen(Color.Black)) g.DrawRectangle(pen, textRect);
                  }
               }

               using (SolidBrush brush = new SolidBrush(fontColor)) g.DrawString(text, f, brush, left, top);
               // The zoomed font is created on each call and disposed here; the label's own font
               // is left alone.
               f.Dispose();

               screenRect = textRect;
            }
      }

      public Label Clone()
      {
         // The copy gets an ID of its own, as a new label does; the Font instance is shared,
         // not duplicated.
         Label copyLabel = new Label(text, _color, coord, _font, _box, _border, _tranparent, _boxColor);
         // The constructor rebuilt fontColor and boxBackColor from the int values. These lines
         // overwrite them with the source's current Color values, which can differ if they were
         // set directly.
         copyLabel.fontStyle = _fontStyle;
         copyLabel.boxBackColor = _boxBackColor;
         copyLabel.fontColor = _fontColor;

         return copyLabel;
      }

      public SizeF FindCurrentSize(Graphics g, float zoomLevel)
      {
         float fontSize = 0;

         // This is the same zoom-to-font-size table as in Draw; the two must change together or
         // the measured size stops matching the drawn text.
         switch ((int)zoomLevel)
         {
            case 0: fontSize = font.Size / 8; break;
            case 1: fontSize = font.Size / 4; break;
            case 2: fontSize = font.Size / 2; break;
            case 4: fontSize = font.Size; break;
            case 8: fontSize = font.Size * 2; break;
            case 16: fontSize = font.Size * 4; break;
            case 32: fontSize = font.Size * 8; break;
            case 64: fontSize = font.Size * 16; break;
            case 128: fontSize = font.Size * 32; break;
            default: fontSize = font.Size; break;
         }

         Font f = new Font(font.FontFamily, fontSize, font.Style);
         SizeF textSize = new SizeF();
         // This only measures: unlike Draw, it makes no coordinate check and does not update
         // screenRect.
         textSize = g.MeasureString(text, f);
         f.Dispose();

         return textSize;
      }

      public void WriteXml(System.Xml.XmlWriter writer)
      {
         writer.WriteStartElement("label");
         writer.WriteElementString("labelID", ID.ToString());
         writer.WriteElementString("labelxcoordinate", coord.X.ToString());
         writer.WriteElementString("labelycoordinate", coord.Y.ToString());
         writer.WriteElementString("labeltext", text);
         writer.WriteElementString("labelfontname", font.Name);
         writer.WriteElementString("labelfontstyle", font.Style.ToString());
         writer.WriteElementString("labelfontsize", font.Size.ToString(myCIintl));
         writer.WriteElementString("labelfontcolor", color.ToString());
         writer.WriteElementString("labelbox", box.ToString());
         writer.WriteElementString("labelboxborder", border.ToString());
         writer.WriteElementString("labelboxtransparent", tranparent.ToString());
         writer.WriteElementString("labelboxcolor", boxColor.ToString());
         writer.WriteEndElement();
      }
   }
}
