using System;
using System.Xml;

namespace Zalvatec
{
	/// <summary>
	/// Attribute class - Holds attribute object
	/// </summary>
	public class Attribute
	{
        /// <summary>
        /// Get/Set attribute name
        /// </summary>
        public String name
        {
            get { return this._name; }
            set { this._name = value; }
        }
        private String _name;

        /// <summary>
        /// Get/Set attribute value
        /// </summary>
        public String value
        {
            get { return this._value; }
            set { this._value = value; }
        }
        private String _value;

        /// <summary>
        /// Constructor - Initialize an attribute object with name and value.
        /// </summary>
        /// <param name="name">Attribute's name</param>
        /// <param name="value">Attribute's value</param>
        public Attribute(String name, String value)
        {
            this._name = name;
            this._value = value;
        }

        /// <summary>
        /// Write container element and its attributes and elements to the XML stream.
        /// </summary>
        /// <param name="writer">XmlWriter object.</param>
        public void WriteXml(XmlWriter writer)
        {
            // Write container element
            writer.WriteStartElement("attribute");
            // The name and value are written as child elements rather than XML attributes. A null
            // value is written as an empty element.
            writer.WriteElementString("attributename",this._name);
            writer.WriteElementString("attributevalue",this._value);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Write container element and its attributes and elements to the XML stream.
        /// </summary>
        /// <param name="writer">XmlWriter object.</param>
        public void UnitWriteXml(XmlWriter writer)
        {
            // Write container element
            writer.WriteStartElement("unitattribute");
            // Uses the "unit" prefixed element names so that unit attributes stay separate from
            // campaign attributes in the same document.
            writer.WriteElementString("unitattributename",this._name);
            writer.WriteElementString("unitattributevalue",this._value);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Clone the attribute object
        /// </summary>
        /// <returns>The cloned object</returns>
        public Object Clone() 
        {
            // A shallow copy is enough here because the only fields are strings, which are
            // immutable.
            return this.MemberwiseClone();
        }
    }
}
