/*
 * Holds one path point in image pixels with its speed, time window and preceding point, and
 * derives the straight-line length from that point. It also tests whether a click lands on the
 * point and writes itself to XML. Only the full constructor computes Length; the short one leaves
 * Length, the previous point and both times at their defaults.
 */
using System;
using System.Xml;
using System.Globalization;

namespace Zalvatec
{
	public class Waypoint
	{
		private int _x;
		private int _y;
		private double _speed;
		private DateTime _starting;
		private DateTime _ending;
		
		private int _prevX;
		private int _prevY;
		private double _length;
		
		public int x  { get { return _x; } set { _x = value; } }
		public int y { get { return _y; } set { _y = value; } }
		public double speed  { get { return _speed; } set { _speed = value; } }
		public DateTime starting { get { return _starting; } set { _starting = value; } }
		public DateTime ending { get { return _ending; } set { _ending = value; } }
		public int prevX { get { return _prevX; } set {_prevX = value; } }
		public int prevY { get { return _prevY; }  set { _prevY = value; } }
		public double Length { get {return _length; } set{ _length = value; } }
		
		/// <summary>
		/// A fixed en-GB culture, so speed is always written with a dot as the decimal separator.
		/// </summary>
		private readonly CultureInfo myCIintl = new CultureInfo("en-GB",false);
		
		public Waypoint(int x, int y,double speed)
		{
			this._x = x;
			this._y = y;
			this._speed = speed;
			
		}

		public Waypoint(int x, int y,int prevX, int prevY, double speed, DateTime start, DateTime end)
		{
			this._x = x;
			this._y = y;
			this._speed = speed;
			this._starting = start;
			this._ending = end;
			this._prevX = prevX;
			this._prevY = prevY;
			
			// Euclidean distance to the previous point, where the Abs calls leave the squares
			// unchanged; for example, (3,4) from (0,0) gives 5.
			this.Length = Math.Sqrt(Math.Abs(_x - _prevX) * Math.Abs(_x - _prevX) + Math.Abs(_y - _prevY) * Math.Abs(_y - _prevY)); 
		}

		/// <summary>
		/// True when both coordinates lie within 3 of the waypoint, which makes a 7x7 square hit
		/// area with inclusive edges.
		/// </summary>
		public bool Near(int x, int y)
		{			
			if(x >= this.x - 3 && x <= this.x + 3 && y >= this.y - 3 && y <= this.y + 3)
				return true;
			else
				return false;
		}
		
		public void WriteXml(XmlWriter writer)
		{
			writer.WriteStartElement("waypoint");

			writer.WriteElementString("x",x.ToString());
			writer.WriteElementString("y",y.ToString());
			writer.WriteElementString("prevx",prevX.ToString());
			writer.WriteElementString("prevy",prevY.ToString());
			writer.WriteElementString("speed",speed.ToString(myCIintl));
			// Dates use the current culture's default format, unlike speed, and Length is not
			// written, so only the full constructor can rebuild it from the saved points.
			writer.WriteElementString("startdate",starting.ToString());
			writer.WriteElementString("enddate",ending.ToString());		
			
			writer.WriteEndElement();
		}
	}
}
