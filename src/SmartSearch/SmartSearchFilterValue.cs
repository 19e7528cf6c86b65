using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Xml;
using VideoOS.Platform;
using VideoOS.Platform.Search.FilterValues;

namespace VideoOS.SearchAgents.Shared
{
    /// <summary>
    /// Smart Search specific filter value.<br/>
    /// This includes support for a specific collection of <see cref="SmartSearchRegionSelection"/>.
    /// </summary>
    public sealed class SmartSearchFilterValue : FilterValueBase
    {
        /// <summary>
        /// Collection that allows Add, Remove and Clear of <see cref="SmartSearchRegionSelection"/>
        /// </summary>
        public ICollection<SmartSearchRegionSelection> Selections { get; }

        /// <summary>
        /// Filter value for Smart Search support.
        /// </summary>
        public SmartSearchFilterValue()
        {
            ObservableCollection<SmartSearchRegionSelection> selections = new ObservableCollection<SmartSearchRegionSelection>();
            selections.CollectionChanged += SelectionsOnCollectionChanged;
            Selections = selections;
        }

        private void SelectionsOnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Subscribing on Add and unsubscribing on Remove lets edits inside a contained
            // selection reach this filter value.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (SmartSearchRegionSelection newItem in e.NewItems)
                {
                    newItem.Changed += RegionSelectionOnChanged;
                }
            }

            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (SmartSearchRegionSelection oldItem in e.OldItems)
                {
                    oldItem.Changed -= RegionSelectionOnChanged;
                }
            }
        }


        private void RegionSelectionOnChanged(object sender, EventArgs e)
        {
            // A Mask or Threshold change on any contained selection raises this filter value's
            // changed event.
            FireChangedEvent();
        }

        /// <summary>
        /// The fallback value returned, if no more specific presentation data has been provided.
        /// </summary>
        /// <returns>A representation of Smart Search Filter Values, based on the content of this instance</returns>
        public override string FallbackDisplayValue()
        {
            // Only the number of selections is shown. For example, three selections display as
            // "3".
            return string.Format(CultureInfo.CurrentCulture, "{0}", Selections.Count);
        }


        /// <summary>
        /// Provides the xml representation of the data contained in the Selections collection.
        /// </summary>
        public override string Serialize()
        {
            // The output has no XML declaration. Deserialize reads it by path from the root
            // element RegionSelectionFilterValue.
            XmlWriterSettings settings = new XmlWriterSettings() { Indent = true, OmitXmlDeclaration = true };
            using (StringWriter stream = new StringWriter(CultureInfo.InvariantCulture))
            using (XmlWriter writer = XmlWriter.Create(stream, settings))
            {
                writer.WriteStartElement("RegionSelectionFilterValue");
                writer.WriteStartElement("RegionSelections");
                foreach (SmartSearchRegionSelection selection in Selections)
                {
                    // A selection with no item FQID is skipped without notice, so a round trip can
                    // return fewer selections than were stored.
                    if (selection.Item?.FQID == null)
                    {
                        continue;
                    }
                    writer.WriteStartElement("RegionSelection");
                    // The FQID is written as a child element, which the default resolver in
                    // Deserialize(string) reads back.
                    selection.Item.FQID.Serialize(writer);
                    writer.WriteStartElement("Size");
                    // Invariant culture matches the invariant parsing in Deserialize, so the
                    // numbers round-trip under any current culture.
                    writer.WriteAttributeString("Width", selection.Size.Width.ToString(CultureInfo.InvariantCulture));
                    writer.WriteAttributeString("Height", selection.Size.Height.ToString(CultureInfo.InvariantCulture));
                    writer.WriteEndElement();
                    writer.WriteElementString("Mask", selection.Mask);
                    writer.WriteElementString("Threshold", selection.Threshold.ToString(CultureInfo.InvariantCulture));
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
                // The writer buffers output, so it must be flushed before the StringWriter's
                // content is read.
                writer.Flush();
                return stream.ToString();
            }
        }


        /// <summary>
        /// Provides a hook in for custom deserialization.<br/>
        /// Useful if using the same serialized format as SmartSearchFilterValue, but with additional data.<br/>
        /// Also allows custom resolving of items, based on the data. (By default, uses Configuration.Instance.GetItem with the serialized FQID)
        /// </summary>
        ///<returns>True if successfull</returns>
        public bool Deserialize(string data, Func<XmlElement, Item> resolver)
        {
            XmlDocument doc = new XmlDocument();
            // Malformed XML throws here, outside the try, so it propagates instead of returning
            // false.
            doc.LoadXml(data);

            // Parsed selections are appended to the existing collection, which is not cleared
            // first.
            foreach (XmlElement xmlElement in doc.SelectNodes("RegionSelectionFilterValue/RegionSelections/RegionSelection"))
            {
                try
                {
                    SmartSearchRegionSelection regionSelection = new SmartSearchRegionSelection();
                    regionSelection.Item = resolver.Invoke(xmlElement);
                    if (regionSelection.Item == null)
                    {
                        // Selections added from earlier elements stay in the collection when a
                        // later element fails.
                        return false;
                    }

                    // A missing element or attribute, or a non-numeric value, throws inside the
                    // try and leads to a false return.
                    regionSelection.Threshold = Int32.Parse(xmlElement["Threshold"].InnerText, CultureInfo.InvariantCulture);
                    regionSelection.Mask = xmlElement["Mask"].InnerText;
                    XmlAttributeCollection size = xmlElement["Size"].Attributes;
                    int width = Int32.Parse(size["Width"].Value, CultureInfo.InvariantCulture);
                    int height = Int32.Parse(size["Height"].Value, CultureInfo.InvariantCulture);
                    regionSelection.Size = new System.Drawing.Size(width, height);
                    // Adding to the collection subscribes this filter value to the selection's
                    // Changed event.
                    Selections.Add(regionSelection);
                }
                catch
                {
                    // Unable to decode one of the elements
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// Deserialized the data into the Selections collection, using Configuration.Instance.GetItem as the resolver.
        /// </summary>
        public override bool Deserialize(string data)
        {
            return Deserialize(data, (e) => Configuration.Instance.GetItem(new FQID(e["FQID"].OuterXml)));
        }
    }
}
