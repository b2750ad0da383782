using System;
using System.Collections.Generic;
using System.Xml;

namespace Zalvatec
{
	/// <summary>
	/// The campaign header: its names, the forces taking part, the map file (a name inside the
	/// campaign's own folder) and the campaign's current date and time.
	/// </summary>
	public class Campaign
	{
		private string _fullName;
		private string _shortName;
		private List<string> _forces;
		private string _mapname;
		private DateTime _dateTime;

		public string fullName { get { return _fullName; } set { _fullName = value; } }
		public string shortName { get { return _shortName; } set { _shortName = value; } }
		public List<string> forces { get { return _forces; } set { _forces = value; } }
		public string mapname { get { return _mapname; } set { _mapname = value; } }
		public DateTime dateTime { get { return _dateTime; } set { _dateTime = value; } }

		public Campaign(string fullName, string shortName, List<string> forces, string mapname)
		{
			_fullName = fullName;
			_shortName = shortName;
			// readXmlDoc passes null for a file without forces.
			_forces = (forces != null) ? forces : new List<string>();
			_mapname = mapname;
			_dateTime = DateTime.Now;
		}

		/// <summary>
		/// dateTime is the text readXmlDoc read from campaigndatetime, in the current culture.
		/// </summary>
		public Campaign(string fullName, string shortName, List<string> forces, string mapname, string dateTime)
			: this(fullName, shortName, forces, mapname)
		{
			_dateTime = Convert.ToDateTime(dateTime);
		}

		/// <summary>
		/// Writes the campaigndata element that readXmlDoc reads back.
		/// </summary>
		public void WriteXml(XmlWriter writer)
		{
			writer.WriteStartElement("campaigndata");
			writer.WriteElementString("campaignfullname", _fullName);
			writer.WriteElementString("campaignshortname", _shortName);
			writer.WriteElementString("campaignmapname", _mapname);
			writer.WriteElementString("campaigndatetime", _dateTime.ToString());
			foreach (string force in _forces)
			{
				writer.WriteElementString("campaignforce", force);
			}
			writer.WriteEndElement();
		}
	}
}
