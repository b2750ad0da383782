/*
 * Holds a named color scheme, made of foreground and background color values stored as integers, a
 * transparency flag and a Guid identity. WriteXml writes it out as one colorscheme XML element.
 */
using System;
using System.Xml;

namespace Zalvatec
{
    public class ColorScheme
    {
        private string _name;
        private bool _transparency;
        private int _foreColorValue;
        private int _backColorValue;
        private Guid _guid;

        public bool transparency
        {
            get { return _transparency;}
            set { _transparency = value; }
        }
        public int foreColorValue
        {
            get { return _foreColorValue;}
            set { _foreColorValue = value; }
        }
        public int backColorValue
        {
            get { return _backColorValue;}
            set { _backColorValue = value; }
        }
        public string name
        {
            get { return _name; }
            set { _name = value;  }
        }
        public Guid guid
        {
            get { return _guid; }
            set { _guid = value; }
        }

        /// <summary>
        /// Creates a new scheme with a fresh Guid.
        /// </summary>
        public ColorScheme(string name, bool transparency, int foreColorValue, int backColorValue)
        {
            _name = name;
            _transparency = transparency;
            _foreColorValue = foreColorValue;
            _backColorValue = backColorValue;
            _guid = Guid.NewGuid();
        }

        /// <summary>
        /// Keeps the Guid it is given, so the caller can recreate a scheme under an identity it
        /// already has.
        /// </summary>
        public ColorScheme(string name, bool transparency, int foreColorValue, int backColorValue, Guid guid)
        {
            _name = name;
            _transparency = transparency;
            _foreColorValue = foreColorValue;
            _backColorValue = backColorValue;
            _guid = guid;
        }

        /// <summary>
        /// Writes name, guid, background and foreground values as decimal integer text, and
        /// transparency as bool.ToString text, in that element order.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("colorscheme");
            writer.WriteElementString("colorschemename", name);
            writer.WriteElementString("colorschemeguid", guid.ToString());
            writer.WriteElementString("colorschemebackgroundcolorvalue", backColorValue.ToString());
            writer.WriteElementString("colorschemeforegroundcolorvalue", foreColorValue.ToString());
            writer.WriteElementString("colorschemetransaprency", transparency.ToString());
            writer.WriteEndElement();
        }
    }
}
