// Stand-in for XProtect's VideoOS.Platform SDK: only the members that src/ calls.
namespace VideoOS.Platform
{
    /// <summary>
    /// An object of the system, such as a camera
    /// </summary>
    public class Item
    {
        /// <summary>
        /// Identifies the item
        /// </summary>
        public FQID FQID { get; set; }

        /// <summary>
        /// An item identified by <paramref name="fqid"/>
        /// </summary>
        public Item(FQID fqid)
        {
            FQID = fqid;
        }
    }
}
