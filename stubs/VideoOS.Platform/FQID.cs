// Stand-in for XProtect's VideoOS.Platform SDK: only the members that src/ calls.
using System;
using System.Globalization;
using System.Xml;

namespace VideoOS.Platform
{
    /// <summary>
    /// Identifies an object of the system by its ObjectId
    /// </summary>
    public class FQID
    {
        /// <summary>
        /// The id of the object
        /// </summary>
        public Guid ObjectId { get; set; }

        /// <summary>
        /// Identifies the object with <paramref name="objectId"/>
        /// </summary>
        public FQID(Guid objectId)
        {
            ObjectId = objectId;
        }

        /// <summary>
        /// Reads back the FQID element written by <see cref="Serialize"/>
        /// </summary>
        public FQID(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            ObjectId = Guid.Parse(doc.DocumentElement["ObjectId"].InnerText);
        }

        /// <summary>
        /// Writes this FQID as one element named FQID
        /// </summary>
        public void Serialize(XmlWriter writer)
        {
            writer.WriteStartElement("FQID");
            writer.WriteElementString("ObjectId", ObjectId.ToString("D", CultureInfo.InvariantCulture));
            writer.WriteEndElement();
        }
    }
}
