// Stand-in for XProtect's VideoOS.Platform SDK: only the members that src/ calls.
using System;

namespace VideoOS.Platform.Data
{
    /// <summary>
    /// A bookmark on a device's recording
    /// </summary>
    public class Bookmark
    {
        /// <summary>
        /// Identifies the bookmark
        /// </summary>
        public FQID BookmarkFQID { get; set; }

        /// <summary>
        /// Identifies the device (camera) the bookmark is on
        /// </summary>
        public FQID DeviceFQID { get; set; }

        /// <summary>
        /// The bookmark's headline
        /// </summary>
        public string Header { get; set; }

        /// <summary>
        /// Start of the bookmarked period
        /// </summary>
        public DateTime TimeBegin { get; set; }

        /// <summary>
        /// End of the bookmarked period
        /// </summary>
        public DateTime TimeEnd { get; set; }

        /// <summary>
        /// When the bookmark was triggered
        /// </summary>
        public DateTime TimeTrigged { get; set; }

        /// <summary>
        /// The device item, resolved through <see cref="Configuration.Instance"/>
        /// </summary>
        public Item GetDeviceItem()
        {
            return Configuration.Instance.GetItem(DeviceFQID);
        }
    }
}
