// Stand-in for XProtect's VideoOS.Platform SDK: only the members that src/ calls.
// The real system fills its configuration; here the host registers items with AddItem.
using System;
using System.Collections.Concurrent;

namespace VideoOS.Platform
{
    /// <summary>
    /// The items known to the system
    /// </summary>
    public class Configuration
    {
        private readonly ConcurrentDictionary<Guid, Item> _items = new ConcurrentDictionary<Guid, Item>();

        /// <summary>
        /// The one configuration of the process
        /// </summary>
        public static Configuration Instance { get; } = new Configuration();

        /// <summary>
        /// Registers <paramref name="item"/> under its FQID's ObjectId
        /// </summary>
        public void AddItem(Item item)
        {
            _items[item.FQID.ObjectId] = item;
        }

        /// <summary>
        /// The registered item with the ObjectId of <paramref name="fqid"/>, null where there is none
        /// </summary>
        public Item GetItem(FQID fqid)
        {
            Item item;
            return fqid != null && _items.TryGetValue(fqid.ObjectId, out item) ? item : null;
        }
    }
}
