/*
 * Represents one unit at a coordinate. The constructor loads its symbol bitmap from an embedded
 * resource, a file path or the campaign's custom graphic folder, plus an optional echelon marker.
 * Draw renders the symbol recoloured and scaled for the zoom, then its range circles, waypoint
 * path and CoC lines, reading display flags and the unit list from static members of frmMain.
 * Links to other units are GUID strings, one in hq and a list in subs, resolved by string
 * comparison against frmMain.colUnits. The constructor, UseColorScheme and RemoveColorScheme set
 * the colour ints and their Color properties together, and WriteXml and WriteWaypointXml serialize
 * the unit and its lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Drawing.Imaging;
using System.Xml;

namespace Zalvatec
{
   public class Unit
   {
      public Unit(string name, string side, Point coord, string symbolName, bool transparency, string symbolSet, int foreColorValue, int backColorValue, string echelon, string echelonName)
      {
         _unitName = name;
         _coord = coord;
         // Draw positions the symbol at tmpPoint, not coord, so a new unit starts out drawn at its
         // coordinate.
         _tmpPoint = coord;
         _force = side;
         _symbolName = symbolName;
         _guid = Guid.NewGuid();
         _transparency = transparency;
         // This yes/no string is set only here. UseColorScheme and RemoveColorScheme change
         // transparency without updating it, and WriteXml derives its yes/no from the bool.
         if (_transparency) _transparent = "yes"; else _transparent = "no";
         _symbolSet = symbolSet;
         this.foreColorValue = foreColorValue;
         this.backColorValue = backColorValue;

         this.colorBack = Color.FromArgb(this.backColorValue);
         this.colorFore = Color.FromArgb(this.foreColorValue);

         _echelon = echelon;
         _echelonName = echelonName;

         _colWaypoints = new List<Waypoint>();
         _movingTowardWaypoint = -1;

         _colUnitRangeCircles = new List<Circle>();

         _colUnitAttributes = new List<Zalvatec.Attribute>();

         _subs = new List<string>();
         // An empty hq means no link: WriteXml then omits unithq, and Draw's green line matches no
         // unit.
         _hq = "";

         System.Reflection.Assembly _assembly = this.GetType().Assembly;

         // Non-custom sets first look for an embedded resource named exactly symbolName. If there
         // is none, the name is taken as a file path, and the Bitmap constructor throws if that
         // can't be loaded.
         if (symbolSet != "custom")
         {
            Stream theStream = _assembly.GetManifestResourceStream(String.Format("{0}", symbolName));
            if (theStream != null)
            {
               _symbol = new Bitmap(theStream);
               // Only the nato set has white made transparent on the stored bitmap; other sets
               // keep white so Draw can remap it to the back colour.
               if (symbolSet == "nato") _symbol.MakeTransparent(System.Drawing.Color.White);
            }
            else
            {
               _symbol = new Bitmap(symbolName);
            }


            // The echelon marker is loaded only for non-custom sets with a non-empty echelon, and
            // only from resources. When no resource matches, echelonSymbol keeps its current
            // value.
            if (_echelon != "")
            {
               theStream = _assembly.GetManifestResourceStream(String.Format(_echelon));
               if (theStream != null)
               {
                  echelonSymbol = new Bitmap(theStream);
                  echelonSymbol.MakeTransparent(System.Drawing.Color.White);
               }
            }
         }
         else
         {
            try
            {
               // Builds campaignPath\campaigns\<shortName>\custom graphic\<symbolName>, then swaps
               // the backslashes for the platform separator so the same path works where '/' is
               // used.
               _symbol = new Bitmap((frmMain.campaignPath + "\\campaigns\\" + frmMain.campaign.shortName + "\\custom graphic\\" + symbolName).Replace('\\', Path.DirectorySeparatorChar));
            }
            catch (Exception)
            {
               throw;
            }
         }
      }

      /// <summary>
      /// Reloads the symbol and echelon marker the same way the constructor does, but stores
      /// neither name. symbolName and echelon keep their old values, so WriteXml still writes
      /// those. Whether a marker is loaded at all depends on the unit's current echelon, not on
      /// newEchelon.
      /// </summary>
      public void UpdateSymbol(string newSymbol, string newEchelon)
      {
         if (symbolSet != "custom")
         {
            System.Reflection.Assembly _assembly = this.GetType().Assembly;
            Stream theStream = _assembly.GetManifestResourceStream(String.Format("{0}", newSymbol));
            if (theStream != null)
            {
               _symbol = new Bitmap(theStream);
               if (symbolSet == "nato") _symbol.MakeTransparent(System.Drawing.Color.White);
            }
            else
            {
               _symbol = new Bitmap(newSymbol);
            }


            if (echelon != "")
            {
               theStream = _assembly.GetManifestResourceStream(String.Format(newEchelon));
               if (theStream != null)
               {
                  echelonSymbol = new Bitmap(theStream);
                  echelonSymbol.MakeTransparent(System.Drawing.Color.White);
               }
            }
         }
         else
         {
            try
            {
               _symbol = new Bitmap((frmMain.campaignPath + "\\campaigns\\" + frmMain.campaign.shortName + "\\custom graphic\\" + newSymbol).Replace('\\', Path.DirectorySeparatorChar));
            }
            catch (Exception)
            {
               throw;
            }
         }

      }

      public void Draw(Graphics g, Rectangle destRect, Rectangle srcRect, float zoomLevel, double unitSizeMod, int hScroll, int vScroll)
      {     
         int left = 0;
         int top = 0;
         double zm = 0;
        
         // Zoom 0 draws at half size; any other zoom multiplies directly, unlike Label's table.
         // Example: a 64-pixel-wide symbol with unitSizeMod 1, CustomUnitSizeMod 1.5 and zoom 2 is
         // drawn 192 pixels wide.
         if (zoomLevel == 0)
            zm = 0.50;
         else
            zm = zoomLevel;

         int iW = (int)(symbol.Width * unitSizeMod * _customUnitSizeMod * zm);
         int iH = (int)(symbol.Height * unitSizeMod * _customUnitSizeMod * zm);

         left = destRect.X + (int)((tmpPoint.X - hScroll) * ((float)destRect.Width / (float)srcRect.Width));
         top = destRect.Y + (int)((tmpPoint.Y - vScroll) * ((float)destRect.Height / (float)srcRect.Height));

         System.Drawing.Imaging.ColorMap[] colorMap = new System.Drawing.Imaging.ColorMap[2];
         colorMap[0] = new System.Drawing.Imaging.ColorMap();
         colorMap[1] = new System.Drawing.Imaging.ColorMap();

         Bitmap image = symbol;
         if (transparency)
         {
            // A copy is made transparent, so the unit's own bitmap keeps its white for when
            // transparency is switched off later.
            image = new Bitmap(symbol);
            image.MakeTransparent(System.Drawing.Color.White);
         }
         else
         {
            // White becomes the back colour only when the unit is opaque; in transparent mode its
            // white pixels are already clear in the copy.
            colorMap[0].OldColor = Color.White;
            colorMap[0].NewColor = System.Drawing.Color.FromArgb(backColorValue);
         }

         colorMap[1].OldColor = Color.Black;
         // Black always becomes the fore colour. The remap matches exact colours only, so grey
         // edge pixels keep their original shade.
         colorMap[1].NewColor = System.Drawing.Color.FromArgb(foreColorValue);
         ImageAttributes attr = new ImageAttributes();
         attr.SetRemapTable(colorMap);

         // screenRect is centred on the drawn position: left 400 with iW 48 gives X 376.
         screenRect = new Rectangle(new Point(left - iW / 2, top - iH / 2), new Size(iW, iH));
         g.DrawImage(image, screenRect, 0, 0, symbol.Width, symbol.Height, GraphicsUnit.Pixel, attr);
         attr.Dispose();
         // Only the temporary transparent copy is disposed; the unit's own bitmap stays in use.
         if (image != symbol) image.Dispose();


         // Both '(none)' and an empty string mean no marker. Symbol sets other than allied and
         // nato draw none either way.
         if (echelon != "(none)" && echelon != "")
         {
            float factor;
            if (symbolSet == "allied")
            {
               // factor is the drawn width over the bitmap width, so the marker keeps its
               // proportion to the symbol. Example: a 50-pixel symbol drawn 100 wide gives factor
               // 2, which places the marker 4 right and 6 down from the corner at double size.
               factor = ((float)screenRect.Width / (float)_symbol.Width);
               Rectangle destRect2 = new Rectangle((int)System.Math.Round(screenRect.X + 2.0 * factor), (int)System.Math.Round(screenRect.Y + 3.0 * factor), (int)System.Math.Round(echelonSymbol.Width * factor), (int)System.Math.Round(echelonSymbol.Height * factor));
               g.DrawImage(echelonSymbol, destRect2, 0, 0, echelonSymbol.Width, echelonSymbol.Height, GraphicsUnit.Pixel);
            }
            else if (symbolSet == "nato")
            {
               // The marker is stretched to the symbol's drawn width, with its height scaled by
               // the same ratio, and placed directly above screenRect. Example: a 40x10 marker
               // over an 80-wide symbol is 20 high, with its top 20 above screenRect.Y.
               Rectangle destRect2 = new Rectangle(screenRect.X, screenRect.Y - (int)(echelonSymbol.Height * ((float)screenRect.Width / (float)echelonSymbol.Width)), screenRect.Width, (int)(echelonSymbol.Height * ((float)screenRect.Width / (float)echelonSymbol.Width)));
               g.DrawImage(echelonSymbol, destRect2, 0, 0, echelonSymbol.Width, echelonSymbol.Height, GraphicsUnit.Pixel);
            }

         }

         // Circles are drawn only while frmMain.viewRangeCircles is set, each with the same
         // transform as the unit.
         if (colUnitRangeCircles != null && colUnitRangeCircles.Count > 0 && frmMain.viewRangeCircles)
         {
            for (int i = 0; i < colUnitRangeCircles.Count; i++)
               colUnitRangeCircles[i].Draw(g, destRect, srcRect, zoomLevel, hScroll, vScroll);
         }


         // draw waypoints...
         if (colWaypoints != null && colWaypoints.Count > 0)
         {
            Color clrPenW = Color.Black;
            // For nato symbols the pen colour comes from a marker in symbolName ('.f ', '.h ', '.n
            // ' or '.u ', checked in that order); a nato name with none of them keeps black. Other
            // sets use the unit's back colour.
            if (symbolSet == "nato")
            {
               if (symbolName.Contains(".f "))
                  clrPenW = System.Drawing.Color.LightBlue;
               else if (symbolName.Contains(".h "))
                  clrPenW = System.Drawing.Color.Salmon;
               else if (symbolName.Contains(".n "))
                  clrPenW = System.Drawing.Color.LightGreen;
               else if (symbolName.Contains(".u "))
                  clrPenW = System.Drawing.Color.Yellow; 
            }
            else
               clrPenW = colorBack;
            
            Pen pW = new Pen(clrPenW, 2);

            Waypoint wptTmp = null;
            // The path starts at the unit's drawn centre and joins each waypoint in turn.
            int oldX = left;
            int oldY = top;
            // While the simulator runs or the unit is drawn away from coord, only the path from
            // movingTowardWaypoint on is drawn. The index must then be 0 or more, and an index at
            // or past Count draws nothing. Otherwise every waypoint is drawn.
            if (frmMain.simulatorRunning || tmpPoint != coord)
            {
               for (int i = _movingTowardWaypoint; i < colWaypoints.Count; i++)
               {
                  wptTmp = colWaypoints[i];

                  int x = destRect.X + (int)((wptTmp.x - hScroll) * ((float)destRect.Width / (float)srcRect.Width));
                  int y = destRect.Y + (int)((wptTmp.y - vScroll) * ((float)destRect.Height / (float)srcRect.Height));

                  g.DrawLine(pW, oldX, oldY, x, y);

                  oldX = x;
                  oldY = y;
               }
            }
            else
            {
               for (int i = 0; i < colWaypoints.Count; i++)
               {
                  wptTmp = colWaypoints[i];

                  int x = destRect.X + (int)((wptTmp.x - hScroll) * ((float)destRect.Width / (float)srcRect.Width));
                  int y = destRect.Y + (int)((wptTmp.y - vScroll) * ((float)destRect.Height / (float)srcRect.Height));

                  g.DrawLine(pW, oldX, oldY, x, y);



                  oldX = x;
                  oldY = y;
               }
            }
            pW.Dispose();
         }

         // draw CoC...

         if (frmMain.drawCoC && subs.Count > 0)
         {
            Color clrPen = System.Drawing.Color.MidnightBlue;
            Pen p = new Pen(clrPen, 4.0F);

            int oldX = left;
            int oldY = top;

            foreach (string guidS in subs)
            {
               foreach (Unit unit in frmMain.colUnits)
               {
                  if (unit.guid.ToString().Equals(guidS))
                  {
                     int x = destRect.X + (int)((unit.coord.X - hScroll) * ((float)destRect.Width / (float)srcRect.Width));
                     int y = destRect.Y + (int)((unit.coord.Y - vScroll) * ((float)destRect.Height / (float)srcRect.Height));
                     g.DrawLine(p, oldX, oldY, x, y);
                  }
               }
            }
            p.Dispose();
         }

         // For the one unit whose GUID string equals frmMain.drawCoCForUnitGUID, blue lines go to
         // its subs and a green line goes to its hq unit. This can run alongside the drawCoC
         // block, which then draws the same blue lines again.
         if (frmMain.singleUnitCoC && frmMain.drawCoCForUnitGUID.Equals(guid.ToString()))
         {
            Color clrPen = System.Drawing.Color.MidnightBlue;
            Pen p = new Pen(clrPen, 4.0F);

            int oldX = left;
            int oldY = top;

            foreach (string guidS in subs)
            {
               foreach (Unit unit in frmMain.colUnits)
               {
                  if (unit.guid.ToString().Equals(guidS))
                  {
                     int x = destRect.X + (int)((unit.coord.X - hScroll) * ((float)destRect.Width / (float)srcRect.Width));
                     int y = destRect.Y + (int)((unit.coord.Y - vScroll) * ((float)destRect.Height / (float)srcRect.Height));
                     g.DrawLine(p, oldX, oldY, x, y);

                     // Stops at the first unit with this GUID, unlike the drawCoC loop.
                     break;
                  }
               }
            }

            clrPen = System.Drawing.Color.Green;
            p.Dispose();
            p = new Pen(clrPen, 4.0F);

            foreach (Unit unit in frmMain.colUnits)
            {
               // An empty hq matches nothing, since a Guid's string form is never empty.
               if (unit.guid.ToString().Equals(hq))
               {
                  int x = destRect.X + (int)((unit.coord.X - hScroll) * ((float)destRect.Width / (float)srcRect.Width));
                  int y = destRect.Y + (int)((unit.coord.Y - vScroll) * ((float)destRect.Height / (float)srcRect.Height));
                  g.DrawLine(p, oldX, oldY, x, y);

                  break;
               }
            }
            p.Dispose();
         }
      }

      /// <summary>
      /// Returns the path length in coordinate units from coord through the first wayptCount
      /// waypoints, or -1 when there are no waypoints or wayptCount exceeds their number. A count
      /// of 0 or 1 still gives the first leg. Example: coord (0,0) with waypoints (3,4) and (6,8)
      /// gives 5 for a count of 1 and 10 for 2.
      /// </summary>
      public double WayptLength(int wayptCount)
      {
         double oldR = -1;
         if (colWaypoints.Count > 0 && wayptCount <= colWaypoints.Count )
         {
            // The first leg starts at coord, not tmpPoint, so the length is measured from the
            // unit's stored position.
            oldR = Math.Sqrt(System.Math.Abs(_coord.X - colWaypoints[0].x) * System.Math.Abs(_coord.X - colWaypoints[0].x) + System.Math.Abs(_coord.Y - colWaypoints[0].y) * System.Math.Abs(_coord.Y - colWaypoints[0].y));
            for (int i = 0; i < wayptCount - 1; i++)
            {
               oldR += Math.Sqrt(System.Math.Abs(colWaypoints[i].x - colWaypoints[i + 1].x) * System.Math.Abs(colWaypoints[i].x - colWaypoints[i + 1].x) + System.Math.Abs(colWaypoints[i].y - colWaypoints[i + 1].y) * System.Math.Abs(colWaypoints[i].y - colWaypoints[i + 1].y));
            }
         }
         return oldR;
      }

      public void WriteXml(XmlWriter writer)
      {
         writer.WriteStartElement("unit");

         writer.WriteElementString("unitname", unitName);
         writer.WriteElementString("unitxcoordinate", coord.X.ToString());
         writer.WriteElementString("unitycoordinate", coord.Y.ToString());
         writer.WriteElementString("unitforce", force);
         writer.WriteElementString("unitechelonname", echelonName);
         writer.WriteElementString("unitechelonsymbol", echelon);
         writer.WriteElementString("unitsymbolname", symbolName);
         writer.WriteElementString("unitsymbolset", symbolSet);
         writer.WriteElementString("unitbackgroundcolorvalue", backColorValue.ToString());
         writer.WriteElementString("unitforegroundcolorvalue", foreColorValue.ToString());
         writer.WriteElementString("customunitsizemod", _customUnitSizeMod.ToString());
         writer.WriteElementString("unitcolorschemeid", colorSchemeGuid);
         // hq is written only when set, and subs only when there is at least one, with each GUID
         // as its own subshq element inside unitsubs.
         if (_hq != "") writer.WriteElementString("unithq", _hq);

         if (_subs.Count > 0)
         {
            writer.WriteStartElement("unitsubs");

            foreach (string sub in _subs)
            {
               writer.WriteElementString("subshq", sub.ToString());
            }

            writer.WriteEndElement();
         }

         if (transparency)
            writer.WriteElementString("unittransparent", "yes");
         else
            writer.WriteElementString("unittransparent", "no");

         writer.WriteElementString("unitguid", guid.ToString());

         if (colWaypoints.Count > 0)
         {
            writer.WriteStartElement("waypoints");

            foreach (Waypoint wp in colWaypoints)
            {
               wp.WriteXml(writer);
            }

            writer.WriteEndElement();
         }

         if (colUnitRangeCircles.Count > 0)
         {
            writer.WriteStartElement("unitrangecircles");
            foreach (Circle circle in colUnitRangeCircles)
            {
               circle.UnitWriteXml(writer);
            }
            writer.WriteEndElement();
         }

         // Waypoints and range circles share one wrapper element, but each attribute gets its own
         // unitattributes wrapper.
         if (colUnitAttributes.Count > 0)
         {
            foreach (Zalvatec.Attribute attr in colUnitAttributes)
            {
               writer.WriteStartElement("unitattributes");
               attr.UnitWriteXml(writer);
               writer.WriteEndElement();
            }
         }

         // Only a unit that has its own area writes its id.
         if (_areaID != "")
            writer.WriteElementString("unitareaid", _areaID);

         writer.WriteEndElement();
      }

      /// <summary>
      /// Writes nothing for a unit with no waypoints. Otherwise the unit's GUID comes first, so the
      /// waypoint list can be matched back to its unit.
      /// </summary>
      public void WriteWaypointXml(XmlWriter writer)
      {
         if (colWaypoints.Count > 0)
         {
            writer.WriteStartElement("unitwaypoint");
            writer.WriteElementString("unitguid", guid.ToString());
            foreach (Waypoint wp in colWaypoints)
            {
               wp.WriteXml(writer);
            }
            writer.WriteEndElement();
         }
      }

      /// <summary>
      /// Moves the first waypoint's start forward to the campaign's current time when it lies in
      /// the past. It never moves it back and leaves later waypoints alone.
      /// </summary>
      public void recalcWpt()
      {
         if (colWaypoints.Count > 0)
         {
            if (colWaypoints[0].starting < frmMain.campaign.dateTime)
            {
               colWaypoints[0].starting = frmMain.campaign.dateTime;
            }
         }
      }

      /// <summary>
      /// Re-centres each range circle on coord by offsetting its corner by half its size. Both
      /// offsets use Size.Width, so the centring holds for circles as tall as they are wide.
      /// Example: coord (500,300) and width 200 put the corner at (400,200). Nothing calls this
      /// when coord is set, so it must be called after coord changes.
      /// </summary>
      public void UpdateRangeCircles()
      {
         if (colUnitRangeCircles != null && colUnitRangeCircles.Count > 0)
         {
            for (int i = 0; i < colUnitRangeCircles.Count; i++)
            {
               colUnitRangeCircles[i].Coord = new Point(coord.X - colUnitRangeCircles[i].Size.Width / 2, coord.Y - colUnitRangeCircles[i].Size.Width / 2);
            }
         }
      }

      /// <summary>
      /// Copies the scheme's colours and transparency and records its GUID for WriteXml. The ints
      /// and Color properties are set together here; setting foreColorValue or backColorValue on
      /// their own leaves colorFore and colorBack unchanged. Draw reads the ints on every call, so
      /// the symbol needs no reload.
      /// </summary>
      public void UseColorScheme(ColorScheme scheme)
      {
         _colorSchemeGuid = scheme.guid.ToString();
         _foreColorValue = scheme.foreColorValue;
         _backColorValue = scheme.backColorValue;
         colorBack = Color.FromArgb(backColorValue);
         colorFore = Color.FromArgb(foreColorValue);
         transparency = scheme.transparency;
      }

      /// <summary>
      /// Goes back to opaque black on white.
      /// </summary>
      public void RemoveColorScheme()
      {
         _colorSchemeGuid = "";
         _foreColorValue = Color.Black.ToArgb();
         _backColorValue = Color.White.ToArgb();
         colorBack = Color.FromArgb(backColorValue);
         colorFore = Color.FromArgb(foreColorValue);            
         transparency = false;
      }


      #region Properties
      public string unitName
      {
         get { return _unitName; }
         set { _unitName = value; }
      }

      public Point coord
      {
         get { return _coord; }
         set { _coord = value; }
      }

      public Bitmap symbol
      {
         get { return _symbol; }
         set { _symbol = value; }
      }

      public string force
      {
         get { return _force; }
         set { _force = value; }
      }

      public string symbolName
      {
         get { return _symbolName; }
         set { _symbolName = value; }
      }

      public Color colorBack
      {
         get { return _colorBack; }
         set { _colorBack = value; }
      }

      public string echelon
      {
         get { return _echelon; }
         set { _echelon = value; }
      }

      public Rectangle screenRect
      {
         get { return _screenRect; }
         set { _screenRect = value; }
      }

      public Guid guid
      {
         get { return _guid; }
         set { _guid = value; }
      }

      public string symbolSet
      {
         get { return _symbolSet; }
         set { _symbolSet = value; }
      }

      public Color colorFore
      {
         get { return _colorFore; }
         set { _colorFore = value; }
      }

      public bool transparency
      {
         get { return _transparency; }
         set { _transparency = value; }
      }

      public string transparent
      {
         get { return _transparent; }
         set { _transparent = value; }
      }

      public int foreColorValue
      {
         get { return _foreColorValue; }
         set { _foreColorValue = value; }
      }

      public int backColorValue
      {
         get { return _backColorValue; }
         set { _backColorValue = value; }
      }

      public List<Waypoint> colWaypoints
      {
         get { return _colWaypoints; }
         set { _colWaypoints = value; }
      }

      public string echelonName
      {
         get { return _echelonName; }
         set { _echelonName = value; }
      }


      /// <summary>
      /// Drawn position, which can differ from coord; when they differ, Draw draws only the
      /// remaining part of the waypoint path.
      /// </summary>
      public Point tmpPoint
      {
         get { return _tmpPoint; }
         set { _tmpPoint = value; }
      }

      public int movingTowardWaypoint
      {
         get { return _movingTowardWaypoint; }
         set { _movingTowardWaypoint = value; }
      }

      public Point tmpStartPoint
      {
         get { return _tmpStartPoint; }
         set { _tmpStartPoint = value; }
      }

      public int tickCount
      {
         get { return _tickCount; }
         set { _tickCount = value; }
      }

      public List<Circle> colUnitRangeCircles
      {
         get { return _colUnitRangeCircles; }
         set { _colUnitRangeCircles = value; }
      }


      /// <summary>
      /// Per-unit size multiplier applied on top of Draw's unitSizeMod; it defaults to 1.0 and
      /// WriteXml saves it.
      /// </summary>
      public double CustomUnitSizeMod
      {
         get { return _customUnitSizeMod; }
         set { _customUnitSizeMod = value; }
      }

      public List<Zalvatec.Attribute> colUnitAttributes
      {
         get { return _colUnitAttributes; }
         set { _colUnitAttributes = value; }
      }

      /// <summary>
      /// GUID string of the linked hq unit, or empty for none.
      /// </summary>
      public string hq
      {
         get { return _hq; }
         set { _hq = value; }
      }

      public List<string> subs
      {
         get { return _subs; }
         set { _subs = value; }
      }

      public string colorSchemeGuid
      {
         get { return _colorSchemeGuid; }
         set { _colorSchemeGuid = value; }
      }

      public string areaID
      {
         get { return _areaID; }
         set { _areaID = value; }
      }

      public Bitmap echelonSymbol
      {
         get { return _echelonSymbol; }
         set { _echelonSymbol = value; }
      }
      #endregion
      #region Member Variables
      private string _unitName;
      private string _force;
      private string _echelon;
      private string _echelonName;
      private Point _coord;
      private Bitmap _symbol;
      private Bitmap _echelonSymbol;
      private string _symbolName;
      private Color _colorBack;
      private Color _colorFore;
      private Rectangle _screenRect;
      private Guid _guid;
      private string _symbolSet;
      private bool _transparency;
      private string _transparent;
      private int _foreColorValue;
      private int _backColorValue;
      private List<Waypoint> _colWaypoints;
      private Point _tmpPoint;
      private Point _tmpStartPoint;
      private int _movingTowardWaypoint;
      private int _tickCount = 0;
      private List<Circle> _colUnitRangeCircles;
      private double _customUnitSizeMod = 1.0;
      private List<Zalvatec.Attribute> _colUnitAttributes;
      private string _hq;
      private List<string> _subs;
      private string _colorSchemeGuid;
      private string _areaID = "";

      private System.Globalization.CultureInfo myCIintl = new System.Globalization.CultureInfo("en-GB", false);
      #endregion
   }
}
