/*
 * Pans and zooms one bitmap map inside a view, draws it with an optional grid and an overview
 * inset, and converts between view points, image pixels and grid references. The methods share
 * three pieces of state: the source rectangle (the part of the image shown), the scroll values
 * (its top-left corner in image pixels) and the zoom level. The zoom and resize methods reshape
 * the source rectangle and return new scrollbar values, and Draw then places the rectangle at the
 * scroll values and paints it. Draw must run first, since it sets the view ratio and the
 * destination rectangle that the level-1 zooms, GetCoord, DrawPath and FormResize read.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;


namespace Zalvatec
{
	/// <summary>
	/// The zoom methods return an ArrayList of four ints in the order horizontal max, horizontal
	/// value, vertical max, vertical value, and the caller copies them to its scrollbars.
	/// </summary>
	public class Map
	{
		private string _mapName;
		private Bitmap _mapImage;
		private int _hScrollValue;
		private int _hScrollMax;
		private int _vScrollValue;
		private int _vScrollMax;	
		/// <summary>
		/// Grid spacing in image pixels; Draw and PixelToGrid divide by it, so it must be non-zero
		/// whenever the grid is set.
		/// </summary>
		private int _pixPrKm;
		private int _kmPrGrid;
		/// <summary>
		/// These default to -1 and hold the labels of the first grid column and row; grid code runs
		/// only when _mapGridset is true.
		/// </summary>
		private int _startXCoord = -1;
		private int _startYCoord = -1;
		/// <summary>
		/// Image pixel of the grid origin: vertical lines step rightward from its X and horizontal
		/// lines step upward from its Y.
		/// </summary>
		private Point _startCoordPoint = new Point(-1,-1);
		/// <summary>
		/// 0 shows the whole map letterboxed, 1 fills the view at full image height or width, and
		/// higher levels zoom in; every test uses exact float equality.
		/// </summary>
		private float _zoomLevel;
		
		private Point _currentCoord = new Point(-1,-1);
		/// <summary>
		/// Part of the image shown, in image pixels; the zoom methods set its size and Draw sets
		/// its position from the scroll values.
		/// </summary>
		private Rectangle _srcRect = new Rectangle(0,0,0,0);
		/// <summary>
		/// Screen area the image was last drawn into; at zoom 0 it is the letterboxed rectangle,
		/// otherwise it equals the whole view.
		/// </summary>
		private Rectangle _tmpDestRect = new Rectangle(0,0,0,0);
		private bool _mapGridset = false;
		/// <summary>
		/// Width divided by height of the image, the source rectangle and the view; a larger value
		/// means wider.
		/// </summary>
		private float mapRelation;
		private float srcRelation;
		private float viewRelation;
				
		public string mapName { get{ return _mapName;} set{ _mapName = value;} }
		public Bitmap mapImage { get{ return _mapImage; }set{ _mapImage = value; } }
		public int hScrollValue { get {return _hScrollValue;} set {_hScrollValue = value;} }
		public int hScrollMax { get {return _hScrollMax;} set {_hScrollMax = value;} }
		public int vScrollValue { get {return _vScrollValue;} set {_vScrollValue = value;} }
		public int vScrollMax { get {return _vScrollMax;} set {_vScrollMax = value;} }
		public int pixPrKm { get {return _pixPrKm;} set { _pixPrKm = value; } }
		public int startXCoord {get {return _startXCoord;} set {_startXCoord = value;} }
		public int startYCoord {get {return _startYCoord;} set {_startYCoord = value;} }
		public Point startCoordPoint {get {return _startCoordPoint;} set {_startCoordPoint = value;} }
		public float zoomLevel {get {return _zoomLevel;} set {_zoomLevel = value;} }
		public Point currentCoord {get {return _currentCoord;} set {_currentCoord = value;} }
		public Rectangle tmpDestRect {get {return _tmpDestRect;} set {_tmpDestRect = value;} }
		public bool mapGridset {get {return _mapGridset;} set {_mapGridset = value;} }
		public Rectangle srcRect {get {return _srcRect;} set {_srcRect = value;} }
		public float MapRelation{ get {return mapRelation;} set {mapRelation = value;} }
		public float ViewRelation {get {return viewRelation;} set {viewRelation = value;} }
		public int kmPrGrid { get { return _kmPrGrid; } set { _kmPrGrid = value; } }
				
		/// <summary>
		/// Starts at zoom 0 with the source covering the whole image; for example, a 2000x1000
		/// image gives MapRelation 2.0. ViewRelation stays 0 until Draw runs.
		/// </summary>
		public Map(Bitmap mImage)
		{	
			_mapImage = mImage;
			_zoomLevel = 0f;
			_hScrollMax = 0;
			_hScrollValue = 0;
			_vScrollMax = 0;
			_vScrollValue = 0;		
			
			_srcRect.Width = mapImage.Width;
			_srcRect.Height = mapImage.Height;
			
			// calculate the map ratio
			this.MapRelation = (float)mapImage.Width / (float)mapImage.Height;
			this.srcRelation = (float)_srcRect.Width / (float)_srcRect.Height;
		}
		
		public ArrayList ZoomIn(float zLevel)
		{
			this.zoomLevel = zLevel;
			
			if(zLevel == 1f) // the new zoom level is zoomed out to view the entire map, calculate new srcrect
			{
				// change the scrollbars to represent the new view ratio
				// need to know if the image-ratio is larger than the view-ratio
				// if the image-ratio is larger the the scrollbars will be set to
				// horisontal only.
				
				if(this.MapRelation > this.ViewRelation)
				{
					_srcRect.Height = mapImage.Height;
					_srcRect.Width = (int)((float)_srcRect.Height * this.ViewRelation);
					
					this.vScrollMax = 0;
					this.vScrollValue = 0;
					
					// A source wider than the image would give a negative maximum, so the maximum
					// is floored at 0.
					if(mapImage.Width - _srcRect.Width < 0){ this.hScrollMax = 0;}
					else{ this.hScrollMax = mapImage.Width - _srcRect.Width; }
						
					
					// calculate new hscrollvalue so that we're placed in the center
					this.hScrollValue = this.hScrollMax / 2;
					
					ArrayList ret = new ArrayList();
					ret.Add(this.hScrollMax);
					ret.Add(this.hScrollValue);
					ret.Add(this.vScrollMax);
					ret.Add(this.vScrollValue);
					
					return ret;
				}
				else
				{
					// When the map is as wide as the view or narrower, the source takes the full
					// image width and only vertical scrolling remains.
					_srcRect.Width = mapImage.Width;
					_srcRect.Height = (int)((float)_srcRect.Width / this.ViewRelation);
					
					this.hScrollMax = 0;
					this.hScrollValue = 0;
					
					if(mapImage.Height - _srcRect.Height < 0) { this.vScrollMax = 0; }
					else { this.vScrollMax = mapImage.Height - _srcRect.Height; }

					
					// calculate new vscrollvalue so that we're placed in the center
					this.vScrollValue = this.vScrollMax / 2;
					
					ArrayList ret = new ArrayList();
					ret.Add(this.hScrollMax);
					ret.Add(this.hScrollValue);
					ret.Add(this.vScrollMax);
					ret.Add(this.vScrollValue);
					
					return ret;
				}
				
			}
			else // not zoomed all the way out, calculate new srcrect
			{
				// Halving both sides doubles the magnification; integer division drops the odd
				// pixel.
				_srcRect.Height = _srcRect.Height / 2;
				_srcRect.Width = _srcRect.Width / 2;
				
				// calculate new scroll bar values
				if(mapImage.Width - _srcRect.Width < 0) { this.hScrollMax = 0; }
				else { this.hScrollMax = mapImage.Width - _srcRect.Width; }

				// Adding half the new width keeps the centre: a left edge v and old width W give
				// centre v+W/2, and the new left edge is v+W/4. Example: a 1333 wide source at 333
				// becomes 666 wide at 666, and the centre stays near 999.
				this.hScrollValue = this.hScrollValue + _srcRect.Width / 2;
				
				
				if(mapImage.Height - _srcRect.Height < 0) { this.vScrollMax = 0; }
				else { this.vScrollMax = mapImage.Height - _srcRect.Height; }

				this.vScrollValue = this.vScrollValue + _srcRect.Height / 2;
				
				ArrayList ret = new ArrayList();
				ret.Add(this.hScrollMax);
				ret.Add(this.hScrollValue);
				ret.Add(this.vScrollMax);
				ret.Add(this.vScrollValue);
				
				return ret;
			}
		}
		
		// this version of zoomin ensures that the center of the view is put on the
		// the mapcoordinate that is clicked by us.
		public ArrayList ZoomCoordinate(float zLevel, Point coord)
		{
			// Sizes the source rectangle as ZoomIn does, but sets the scroll values so that coord,
			// in image pixels, lands at the view centre, clamped to 0..max.
			this.zoomLevel = zLevel;
			
					
			if(zLevel == 1f) // the new zoom level is zoomed out to view the entire map, calculate new srcrect
			{
				if(this.MapRelation > this.ViewRelation)
				{
					_srcRect.Height = mapImage.Height;
					_srcRect.Width = (int)((float)_srcRect.Height * this.ViewRelation);				
					this.vScrollMax = 0;
					this.vScrollValue = 0;
					
					if(mapImage.Width - _srcRect.Width < 0){ this.hScrollMax = 0;}
					else{ this.hScrollMax = mapImage.Width - _srcRect.Width; }
						
					// Example: coord.X 1800 with a 1333 wide source and hScrollMax 667 gives newH
					// 1134, which is clamped to 667.
					int newH = coord.X - _srcRect.Width / 2;
					
					// we must correct this so that the scrollbar don't get set to a too small and ouside match
					if(newH < 0) {this.hScrollValue = 0;}
					else if(newH > this.hScrollMax) { this.hScrollValue = this.hScrollMax; }
					else {this.hScrollValue = newH; }
					
					ArrayList ret = new ArrayList();
					ret.Add(this.hScrollMax);
					ret.Add(this.hScrollValue);
					ret.Add(this.vScrollMax);
					ret.Add(this.vScrollValue);
					
					return ret;
				}
				else
				{
					_srcRect.Width = mapImage.Width;
					_srcRect.Height = (int)((float)_srcRect.Width / this.ViewRelation);
					
					this.hScrollMax = 0;
					this.hScrollValue = 0;
					
					if(mapImage.Height - _srcRect.Height < 0) { this.vScrollMax = 0; }
					else { this.vScrollMax = mapImage.Height - _srcRect.Height; }

					
					// calculate new vscrollvalue so that we're placed in the center
					int newV = coord.Y - _srcRect.Height/2;
					
					if( newV < 0) { this.vScrollValue = 0;}
					else if ( newV > this.vScrollMax) { this.vScrollValue = this.vScrollMax;}
					else { this.vScrollValue = newV;}
					
					ArrayList ret = new ArrayList();
					ret.Add(this.hScrollMax);
					ret.Add(this.hScrollValue);
					ret.Add(this.vScrollMax);
					ret.Add(this.vScrollValue);
					
					return ret;
					
				}
			}
			else // not zoomed all the way out, calculate new srcrect
			{
				_srcRect.Height = _srcRect.Height / 2;
				_srcRect.Width = _srcRect.Width / 2;
				
				
				// calculate new scroll bar values
				if(mapImage.Width - _srcRect.Width < 0) { this.hScrollMax = 0; }
				else { this.hScrollMax = mapImage.Width - _srcRect.Width; }

				if(mapImage.Height - _srcRect.Height < 0) { this.vScrollMax = 0; }
				else { this.vScrollMax = mapImage.Height - _srcRect.Height; }

				// Example: coord (1000,500) with a 666x500 source on a 2000x1000 image gives newH
				// 667 and newV 250, both within their maxima of 1334 and 500.
				int newH = (int) ((float)coord.X - (float)_srcRect.Width / 2f);
				
				if(newH < 0) {this.hScrollValue = 0; }
				else if (newH > this.hScrollMax) {this.hScrollValue = this.hScrollMax; }
				else {this.hScrollValue = newH;}
				
				int newV = (int) ((float)coord.Y - (float)_srcRect.Height / 2f);
				
				if(newV < 0) {this.vScrollValue = 0;}
				else if (newV > this.vScrollMax) {this.vScrollValue = this.vScrollMax;}
				else {this.vScrollValue = newV;}
					
				
				ArrayList ret = new ArrayList();
				ret.Add(this.hScrollMax);
				ret.Add(this.hScrollValue);
				ret.Add(this.vScrollMax);
				ret.Add(this.vScrollValue);
				
				return ret;

			}
				
		}
		
		/// <summary>
		/// Undoes the zoom steps: level 0 restores the whole image, level 1 refits it to the view,
		/// and higher levels double the source rectangle.
		/// </summary>
		public ArrayList ZoomOut(float zLevel)
		{
			this.zoomLevel = zLevel;
			
			// Draw letterboxes the whole image at level 0 without reading the scroll values, so
			// all four scrollbar values come back as 0.
			if(zLevel == 0f) // fully zoomed out, the srcrect covers the entire map
			{
				_srcRect.Height = mapImage.Height;
				_srcRect.Width = mapImage.Width;
				_srcRect.X = 0;
				_srcRect.Y = 0;
				
				ArrayList ret = new ArrayList();
				
				ret.Add(0);
				ret.Add(0);
				ret.Add(0);
				ret.Add(0);

				
				return ret;
			}
			else if(zLevel == 1f) // the new zoom level is zoomed out to view the entire map, calculate new srcrect
			{
				if(this.MapRelation > this.ViewRelation)
				{
					_srcRect.Height = mapImage.Height;
					_srcRect.Width = (int)((float)_srcRect.Height * this.ViewRelation);
					
					this.vScrollMax = 0;
					this.vScrollValue = 0;
					
					if(mapImage.Width - _srcRect.Width < 0){ this.hScrollMax = 0;}
					else{ this.hScrollMax = mapImage.Width - _srcRect.Width; }
						
					
					// calculate new hscrollvalue so that we're placed in the center
					if(hScrollValue - _srcRect.Width / 4 < 0) { this.hScrollValue = 0; }
					else if(hScrollValue > hScrollMax) {this.hScrollValue = this.hScrollMax;}
					else {this.hScrollValue = hScrollValue - _srcRect.Width / 4; }
					
					ArrayList ret = new ArrayList();
					ret.Add(this.hScrollMax);
					ret.Add(this.hScrollValue);
					ret.Add(this.vScrollMax);
					ret.Add(this.vScrollValue);
					
					return ret;
				}
				else
				{
					_srcRect.Width = mapImage.Width;
					_srcRect.Height = (int)((float)_srcRect.Width / this.ViewRelation);
					
					this.hScrollMax = 0;
					this.hScrollValue = 0;
					
					if(mapImage.Height - _srcRect.Height < 0) { this.vScrollMax = 0; }
					else { this.vScrollMax = mapImage.Height - _srcRect.Height; }

					
					// calculate new vscrollvalue so that we're placed in the center
					if(vScrollValue - _srcRect.Height / 4 < 0) { this.vScrollValue = 0; }
					else if(vScrollValue > vScrollMax) {this.vScrollValue = vScrollMax;}
					else {this.vScrollValue = vScrollValue - _srcRect.Height / 4; }
					
					ArrayList ret = new ArrayList();
					ret.Add(this.hScrollMax);
					ret.Add(this.hScrollValue);
					ret.Add(this.vScrollMax);
					ret.Add(this.vScrollValue);
					
					return ret;
					
				}
				
			}
			else // not zoomed all the way out, calculate new srcrect
			{
				// Doubling both sides halves the magnification.
				_srcRect.Height = _srcRect.Height * 2;
				_srcRect.Width = _srcRect.Width * 2;
				
				// calculate new scroll bar values
				if(mapImage.Width - _srcRect.Width < 0) { this.hScrollMax = 0; }
				else { this.hScrollMax = mapImage.Width - _srcRect.Width; }

				if(mapImage.Height - _srcRect.Height < 0) { this.vScrollMax = 0; }
				else { this.vScrollMax = mapImage.Height - _srcRect.Height; }

				// Subtracting a quarter of the new width keeps the centre: an old left edge v and
				// width W give centre v+W/2, the new width is 2W, and the new left edge is v-W/2.
				// Example: a 666 wide source at 666 becomes 1332 wide at 333.
				if(hScrollValue - _srcRect.Width / 4 < 0) { this.hScrollValue = 0; }
				else if(hScrollValue > hScrollMax) {this.hScrollValue = this.hScrollMax; }
				else {this.hScrollValue = hScrollValue - _srcRect.Width / 4; }
				
				if(vScrollValue - _srcRect.Height / 4 < 0) { this.vScrollValue = 0; }
				else if(vScrollValue > vScrollMax) {this.vScrollValue = vScrollMax; }
				else {this.vScrollValue = vScrollValue - _srcRect.Height / 4; }
				
				ArrayList ret = new ArrayList();
				ret.Add(this.hScrollMax);
				ret.Add(this.hScrollValue);
				ret.Add(this.vScrollMax);
				ret.Add(this.vScrollValue);
				
				return ret;

			}
				
		}
		
		/// <summary>
		/// Records the view ratio and destination rectangle, paints the map, then draws the grid
		/// when both drawMapGrid and the grid flag are set.
		/// </summary>
		public void Draw(Graphics g, Rectangle destRect, bool drawMapGrid, bool printGridCoords )
		{
			this.ViewRelation = (float)destRect.Width / (float)destRect.Height;
			this._tmpDestRect = destRect;
			
			
			
			// first draw the map
			// should the ratio be preserved
			if(this.zoomLevel == 0)
			{
				// Letterbox example: a 2000x1000 map in an 800x600 view gives an 800x400 rectangle
				// 100 pixels down, and the whole source is scaled into it.
				if(this.MapRelation > this.ViewRelation)
				{
					//change the height to fit the map in the entire width
					this._tmpDestRect.Width = destRect.Width;
					this._tmpDestRect.Height = (int)((float)this._tmpDestRect.Width / MapRelation);
					
					this._tmpDestRect.X = destRect.X;
					this._tmpDestRect.Y = destRect.Y + (destRect.Height - _tmpDestRect.Height) / 2;
				}
				else
				{
					this._tmpDestRect.Height = destRect.Height;
					this._tmpDestRect.Width = (int)((float)this._tmpDestRect.Height * MapRelation);

					this._tmpDestRect.X = destRect.X + (destRect.Width - this._tmpDestRect.Width) / 2;
					this._tmpDestRect.Y = destRect.Y;
				}
				
				g.DrawImage(mapImage, _tmpDestRect, _srcRect, GraphicsUnit.Pixel);	
			}
			else if(this.zoomLevel == 1)
			{
				// At other levels the source rectangle moves to the scroll position and is
				// stretched over the whole view.
				this._srcRect.X = hScrollValue;
				this._srcRect.Y = vScrollValue;
					
				g.DrawImage(mapImage, destRect, _srcRect, GraphicsUnit.Pixel);
			}
			else
			{
				this._srcRect.X = hScrollValue;
				this._srcRect.Y = vScrollValue;
					
				g.DrawImage(mapImage, destRect, _srcRect, GraphicsUnit.Pixel);
			}
			
			// now draw the grid if specified
			if(drawMapGrid && this._mapGridset)
			{
				// Number of whole grid squares across and down; this is integer division, so a
				// pixPrKm of 0 throws DivideByZeroException.
				int horikms = (int)(this._mapImage.Width / this.pixPrKm);
				int verikms = (int)(this._mapImage.Height / this.pixPrKm);
				
				int x;
				int y;
				
				// A Font, brush and pens are created on every call and disposed once drawn.
				Font f = new Font("Arial", (float)8);
				SolidBrush brush = new SolidBrush(Color.Red);
				
				
				if(zoomLevel == 0) // grid is drawn taking care of perserving mapratio
				{
					// vertical lines
					for(int i = 0; i <= horikms; i++)
					{
						x = (int)(((float)this.startCoordPoint.X + ((float)i * this.pixPrKm)) / ((float)this.mapImage.Width / (float)this._tmpDestRect.Width)) + this._tmpDestRect.X;
										
						y = this._tmpDestRect.Y;
						
						// A line whose top point falls outside the drawn area is skipped rather
						// than clipped.
						if(this._tmpDestRect.Contains(x,y))
						{	
							Pen pen = new Pen(Color.Red);
							
							if(printGridCoords)
							{
								// With labels, the line starts 12 pixels lower, and the label
								// shifts left 4 pixels per character so it sits roughly centred on
								// the line.
								g.DrawLine(pen, x, y + 12, x, y + this.tmpDestRect.Height);
								
								string drawString=(this.startXCoord + i).ToString("00");
								g.DrawString(drawString, f, brush, x - drawString.Length * 4, y);
							}
							
							else
								g.DrawLine(pen, x, y, x, y + this.tmpDestRect.Height);
							pen.Dispose();
						}
					}
					
					// horisontal lines
					for(int j = verikms; j >=0 ; j--)
					{
						x = this._tmpDestRect.X;
						
						// Rows count upward from the origin, so row j lies j squares above
						// startCoordPoint.Y in image pixels.
						y = (int)((((float)this.startCoordPoint.Y - ((float)j * this.pixPrKm))) / ((float)this.mapImage.Height / (float)this._tmpDestRect.Height) + this._tmpDestRect.Y);
						
						if(this._tmpDestRect.Contains(x,y))
						{							
							Pen pen = new Pen(Color.Red);

							if(printGridCoords)
							{
								string drawString = (this.startYCoord + j).ToString("00");
								// The line starts 8 pixels per label character to the right, and
								// the label is drawn 6 pixels above it at the left edge.
								g.DrawLine(pen, x + drawString.Length * 8, y, x + this._tmpDestRect.Width, y);
								g.DrawString(drawString,f,brush,x,y - 6);
							}
							
							else
								g.DrawLine(pen, x, y, x + this._tmpDestRect.Width, y);
							pen.Dispose();
						}
					}
				}
				else if(zoomLevel == 1f) // map is viewed fully zoomed out preserving ratio
				{
					// At level 1 only one axis scrolls, so each branch subtracts only that axis's
					// scroll value: horizontal when the map is wider, vertical otherwise.
					if(MapRelation > ViewRelation)
					{
						for(int i = 0; i <= horikms; i++)
						{
							x = (int)((((float)this.startCoordPoint.X + ((float)i * this.pixPrKm)) - this.hScrollValue) / ((float)this._srcRect.Width / (float)this._tmpDestRect.Width));
							
							y = this._tmpDestRect.Y;
							
							if(destRect.Contains(x,y))
							{
								Pen pen = new Pen(Color.Red);
								
								if(printGridCoords)
								{
									g.DrawLine(pen, x, y + 12, x, y + this.tmpDestRect.Height);
									
									string drawString=(this.startXCoord + i).ToString("00");
									g.DrawString(drawString, f, brush, x - drawString.Length * 4, y);

								}
								
								else
									g.DrawLine(pen, x, y, x, y + this.tmpDestRect.Height);
								pen.Dispose();
							}
						}
						
						// horisontal lines
						for(int j = 0;j <= verikms ; j++)
						{
							x = destRect.X;
							
							y = (int)((((float)this.startCoordPoint.Y - ((float)j * this.pixPrKm)) ) / ((float)this._srcRect.Height / (float)this._tmpDestRect.Height) + this._tmpDestRect.Y);
							
							if(destRect.Contains(x,y))
							{
								Pen pen = new Pen(Color.Red);

								if(printGridCoords)
								{
									string drawString = (this.startYCoord + j).ToString("00");
									g.DrawLine(pen, x + drawString.Length * 8, y, x + this._tmpDestRect.Width, y);
									g.DrawString(drawString,f,brush,x,y - 6);
								}
								
								else
									g.DrawLine(pen, x, y, x + this._tmpDestRect.Width, y);
								pen.Dispose();
							}
						}
					}
					else
					{
						for(int i = 0; i <= horikms; i++)
						{
							x = (int)(((float)this.startCoordPoint.X + ((float)i * this.pixPrKm))  / ((float)this._srcRect.Width / (float)this._tmpDestRect.Width));
							
							y = this._tmpDestRect.Y;
							
							if(destRect.Contains(x,y))
							{
								Pen pen = new Pen(Color.Red);
								
								if(printGridCoords)
								{
									g.DrawLine(pen, x, y + 12, x, y + this.tmpDestRect.Height);
									
									string drawString=(this.startXCoord + i).ToString("00");
									g.DrawString(drawString, f, brush, x - drawString.Length * 4, y);

								}
								
								else
									g.DrawLine(pen, x, y, x, y + this.tmpDestRect.Height);
								pen.Dispose();
							}
						}
						
						// horisontal lines
						for(int j = 0;j <= verikms; j++)
						{
							x = destRect.X;
							
							y = (int)((((float)this.startCoordPoint.Y - ((float)j * this.pixPrKm) - this.vScrollValue) ) / ((float)this._srcRect.Height / (float)this._tmpDestRect.Height) + this._tmpDestRect.Y);
							
							if(destRect.Contains(x,y))
							{
								Pen pen = new Pen(Color.Red);

								if(printGridCoords)
								{
									string drawString = (this.startYCoord + j).ToString("00");
									g.DrawLine(pen, x + drawString.Length * 8, y, x + destRect.Width, y);
									g.DrawString(drawString,f,brush,x,y - 6);
								}
								
								else
									g.DrawLine(pen, x, y, x + destRect.Width, y);
								pen.Dispose();
							}
						}
					
					}				
				}
				else // map zoomed in, grid drawn not preserving aspects ratio
				{
					for(int i = 0; i <= horikms; i++)
					{
						// Zoomed in: shift by the scroll position, scale source pixels to view
						// pixels, then offset by the view origin.
						x = (int)((((float)this.startCoordPoint.X + ((float)i * this.pixPrKm)) - this.hScrollValue) / ((float)this._srcRect.Width / (float)destRect.Width) + destRect.X);
										
						y = destRect.Y;
						
						if(destRect.Contains(x,y))
						{
							Pen pen = new Pen(Color.Red);

							if(printGridCoords)
							{
								g.DrawLine(pen, x, y + 12, x, y + destRect.Height);
								
								string drawString=(this.startXCoord + i).ToString("00");
								g.DrawString(drawString, f, brush, x - drawString.Length * 4, y);
							}
							
							else
								g.DrawLine(pen, x, y, x, y + destRect.Height);
							pen.Dispose();
						}
					}
					
					for(int j = 0;j <= verikms; j++)
					{
						x = destRect.X;
						
						y = (int)((((float)this.startCoordPoint.Y - ((float)j * this.pixPrKm) - this.vScrollValue) ) / ((float)this._srcRect.Height / (float)destRect.Height) + destRect.Y);
						
						if(destRect.Contains(x,y))
						{
							Pen pen = new Pen(Color.Red);

							if(printGridCoords)
							{
								string drawString = (this.startYCoord + j).ToString("00");
								g.DrawLine(pen, x + drawString.Length * 8, y, x + destRect.Width, y);
								g.DrawString(drawString,f,brush,x,y - 6);
							}
							
							else
								g.DrawLine(pen, x, y, x + destRect.Width, y);
							pen.Dispose();
						}
					}

				}
				f.Dispose();
				brush.Dispose();
			}
		}
		
		/// <summary>
		/// Draws the whole image letterboxed into destRect and outlines the part currently shown;
		/// it uses a local ratio, so the main view's ratio is left alone.
		/// </summary>
		public int[] DrawOverview(Graphics g, Rectangle destRect) // so we can have a map overview
		{
			Rectangle rect = destRect;
			
			float viewRelation = (float)destRect.Width / (float) destRect.Height;
			
			if(this.MapRelation > viewRelation)
			{
				rect.Width = destRect.Width;
				rect.Height = (int)((float)rect.Width / MapRelation);
				
				rect.X = destRect.X;
				rect.Y = destRect.Y + (destRect.Height - rect.Height) / 2;
			}
			else
			{
				rect.Height = destRect.Height;
				rect.Width = (int)((float)rect.Height * MapRelation);
				
				rect.X = destRect.X + (destRect.Width - rect.Width) / 2;
				rect.Y = destRect.Y;
			}
			
			g.DrawImage(mapImage, rect, new Rectangle(0,0,mapImage.Width, mapImage.Height), GraphicsUnit.Pixel);
			
			// Example: a 2000x1000 image in a 200x200 inset gives a 200x100 rectangle at scale
			// 0.1, so a 666 wide source at scroll 666 becomes a box about 67 wide, starting about
			// 67 pixels right of the inset's edge.
			float overX = (float) rect.X + hScrollValue * ((float)rect.Width / (float)mapImage.Width);
			float overY = (float) rect.Y + vScrollValue * ((float)rect.Height / (float)mapImage.Height);
			float overW = (float) _srcRect.Width * ((float) rect.Width / (float)mapImage.Width);
			float overH = (float) _srcRect.Height * ((float) rect.Height / (float)mapImage.Height);
			
			using (Pen pen = new Pen(Color.Black, 2)) g.DrawRectangle(pen, overX, overY, overW, overH);
			
			// The result holds the fitted image rectangle followed by the view box, truncated to
			// ints, so callers can hit-test the inset.
			int[] ret = {rect.X, rect.Y, rect.Width, rect.Height, (int)overX, (int)overY, (int)overW, (int)overH};
			
			return ret;
		}
		/// <summary>
		/// Maps each image-pixel point to the screen using the scroll position and the scale from
		/// the last Draw, draws the segments between consecutive points, then draws one more from
		/// the last listed point to lastPoint. pointList must hold at least one point, because an
		/// empty list makes the indexing after the loop throw ArgumentOutOfRangeException.
		/// </summary>
		public void DrawPath(Graphics g, System.Collections.Generic.List<Point> pointList, Point lastPoint, Pen drawPen)
		{
			float x1,x2,y1,y2;

			for(int i = 0; i < pointList.Count - 1; i++)
			{	
				x1 = (float)this._tmpDestRect.X + (int)((pointList[i].X - this.hScrollValue) * ((float)this._tmpDestRect.Width / (float)this.srcRect.Width));
				y1 = (float)this._tmpDestRect.Y + (int)((pointList[i].Y - this.vScrollValue) * ((float)this._tmpDestRect.Height / (float)this.srcRect.Height));
				x2 = (float)this._tmpDestRect.X + (int)((pointList[i + 1].X - this.hScrollValue) * ((float)this._tmpDestRect.Width / (float)this.srcRect.Width));
				y2 = (float)this._tmpDestRect.Y + (int)((pointList[i + 1].Y - this.vScrollValue) * ((float)this._tmpDestRect.Height / (float)this.srcRect.Height));

				g.DrawLine(drawPen,x1,y1,x2,y2);
				
			}
			x1 = (float)_tmpDestRect.X + (int)((pointList[pointList.Count - 1].X - hScrollValue) * ((float)_tmpDestRect.Width / (float)srcRect.Width));

			y1 = (float)_tmpDestRect.Y + (int)((pointList[pointList.Count - 1].Y - vScrollValue) * ((float)_tmpDestRect.Height / (float)srcRect.Height));

			x2 = (float)_tmpDestRect.X + (int)((lastPoint.X - hScrollValue) * ((float)_tmpDestRect.Width / (float)srcRect.Width));

			y2 = (float)_tmpDestRect.Y + (int)((lastPoint.Y - vScrollValue) * ((float)_tmpDestRect.Height / (float)srcRect.Height));

			g.DrawLine(drawPen, x1, y1, x2, y2);
		}
		
		/// <summary>
		/// Inverts Draw's mapping: turns a view point into image pixels, stores the result in
		/// currentCoord and returns it.
		/// </summary>
		public Point GetCoord(Point coord)
		{
			int x,y;
			x = 0; y = 0;
			
			if(zoomLevel == 0)
			{
				// Points in the letterbox margin give (0,0). Example: a rectangle (0,100,800,400)
				// over a 2000x1000 image maps (400,300) to (1000,500).
				if(this._tmpDestRect.Contains(coord))
				{
					x = (int)((float)(coord.X - (float)_tmpDestRect.X) * ((float)mapImage.Width / (float)_tmpDestRect.Width)) ;
					y = (int)((float)(coord.Y - (float)_tmpDestRect.Y) * ((float)mapImage.Height / (float)_tmpDestRect.Height));
				}
				else{x = 0; y = 0;}
			}
			else if(zoomLevel == 1f)
			{
				if(MapRelation > ViewRelation) // the vertical is resized to perserve ratio
				{
					// In this branch the source height equals the image height, so scaling y by
					// the image height is the same as scaling by the source height; the else
					// branch mirrors this for width.
					x = (int)((float)hScrollValue +(float) coord.X * ((float)_srcRect.Width / (float)_tmpDestRect.Width));
					y = (int)((float)vScrollValue + (float) coord.Y * ((float)mapImage.Height / (float)_tmpDestRect.Height));
				}
				else // the horisontal is resized to perserve ratio
				{
					x = (int)((float)hScrollValue +(float) coord.X * ((float)mapImage.Width / (float)_tmpDestRect.Width));
					y = (int)((float)vScrollValue + (float) coord.Y * ((float)_srcRect.Height / (float)_tmpDestRect.Height));
					
				}
			}
			else // partly zoomed in
			{
				x = (int)((float)hScrollValue +(float) coord.X * ((float)_srcRect.Width / (float)_tmpDestRect.Width));
				y = (int)((float)vScrollValue + (float) coord.Y * ((float)_srcRect.Height / (float)_tmpDestRect.Height));
			}
			
			this.currentCoord = new Point(x,y);
			return new Point(x,y);
		}
		
		/// <summary>
		/// Converts an image pixel to a grid reference made of four two-digit strings: column,
		/// hundredths across the square, row, hundredths up the square. It returns an empty list
		/// when no grid is set.
		/// </summary>
		public ArrayList PixelToGrid(int X, int Y)
		{
			string X1 = "00";
			string X2 = "00";
			string Y1 = "00";
			string Y2 = "00";
			
			ArrayList ret = new ArrayList();
			
			if(this._mapGridset)
			{
				// A point left of the origin falls in the column before startXCoord.
				if(X < startCoordPoint.X)
				{	
					X1 = (startXCoord - 1).ToString("00");
					X2 = ((X + pixPrKm - startCoordPoint.X) * (100f / pixPrKm)).ToString("00");
				}
				else
				{
					// Example: origin X 100, pixPrKm 50, startXCoord 10 and X 235 give column
					// 10+135/50 = 12 and q = 3 squares to the right edge. The offset is
					// (50-(250-235))*2 = 70, so the result is 12 and 70.
					X1 = (startXCoord + (int)((X - startCoordPoint.X) / pixPrKm)).ToString("00");
					
					int q = Convert.ToInt32(X1) - startXCoord + 1;
					
					int temp = (int) ((pixPrKm - ((startCoordPoint.X + (q * pixPrKm)) - X)) * (100f / pixPrKm));
					X2 = temp.ToString("00");
				}
				
				// Rows grow upward, so a larger Y lies below the origin and falls in the row
				// before startYCoord.
				if(Y > startCoordPoint.Y)
				{
					Y1 = (startYCoord - 1).ToString("00");
					Y2 = ((startCoordPoint.Y + pixPrKm - Y) * (100f / pixPrKm)).ToString("00");
				}
				else
				{
					// Example: origin Y 900, pixPrKm 50, startYCoord 5 and Y 820 give row 5+80/50
					// = 6 and q = 2. The offset is (850-820)*2 = 60, so the result is 06 and 60.
					Y1 = (startYCoord + (int)((startCoordPoint.Y - Y) / pixPrKm)).ToString("00");
					
					int q = Convert.ToInt32(Y1) - startYCoord + 1;
					int temp = (int) (((startCoordPoint.Y - ((q-1) * pixPrKm)) - Y) *(100f / pixPrKm));
					Y2 = temp .ToString("00");
				}
				
				
				ret.Add(X1);
				ret.Add(X2);
				ret.Add(Y1);
				ret.Add(Y2);
				
			}
			
			return ret;
		}
		
		/// <summary>
		/// Keeps the current magnification when the view changes size by scaling the source
		/// rectangle by the ratio of new to last drawn size, then returns the horizontal and
		/// vertical maxima. It must run before Draw stores the new size; for example, a 666 wide
		/// source in an 800 wide view becomes 832 wide in a 1000 wide view.
		/// </summary>
		public ArrayList FormResize(Rectangle newDestRect)
		{
			if(this.zoomLevel > 0f)
			{
				_srcRect.Width = (int)(_srcRect.Width * ((float)newDestRect.Width / (float)_tmpDestRect.Width));
				_srcRect.Height = (int)(_srcRect.Height * ((float)newDestRect.Height / (float)_tmpDestRect.Height));

				hScrollMax = mapImage.Width - _srcRect.Width;
				vScrollMax = mapImage.Height - _srcRect.Height;
			}
			ArrayList ret = new ArrayList();
			ret.Add(hScrollMax);
			ret.Add(vScrollMax);
			
			return ret;

		}

		public void WriteXml(XmlWriter writer)
		{
			// this map is assumed to be a backgroundmap
			// we only need to store it's grid properties
			writer.WriteStartElement("mapgriddata");
			
			// The element names are the keys a reader must match; numbers use the current
			// culture's default format, and the flag is written as True or False.
			writer.WriteElementString("mappixprkm", this.pixPrKm.ToString());
			writer.WriteElementString("mapkmprgrid", this.kmPrGrid.ToString());
			writer.WriteElementString("mapgridstartcoordpointx", this.startCoordPoint.X.ToString());
			writer.WriteElementString("mapgridstartcoordpointy", this.startCoordPoint.Y.ToString());
			writer.WriteElementString("mapgridset", this.mapGridset.ToString());
			writer.WriteElementString("mapstartxcoord", this.startXCoord.ToString());
			writer.WriteElementString("mapstartycoord", this.startYCoord.ToString());
			
			writer.WriteEndElement();
		}

	}
}
