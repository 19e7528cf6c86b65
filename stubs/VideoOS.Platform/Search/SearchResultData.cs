// Stand-in for XProtect's VideoOS.Platform SDK: only the members that src/ calls.
using System;
using System.Collections.Generic;

namespace VideoOS.Platform.Search
{
    /// <summary>
    /// Base of the data of one search result
    /// </summary>
    public abstract class SearchResultData
    {
        /// <summary>
        /// A result identified by <paramref name="id"/>
        /// </summary>
        protected SearchResultData(Guid id)
        {
            Id = id;
        }

        /// <summary>
        /// Identifies the result
        /// </summary>
        public Guid Id { get; private set; }

        /// <summary>
        /// Title shown for the result
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Begin time, padding included
        /// </summary>
        public DateTime BeginTimeWithPadding { get; set; }

        /// <summary>
        /// Begin time
        /// </summary>
        public DateTime BeginTime { get; set; }

        /// <summary>
        /// End time
        /// </summary>
        public DateTime EndTime { get; set; }

        /// <summary>
        /// End time, padding included
        /// </summary>
        public DateTime EndTimeWithPadding { get; set; }

        /// <summary>
        /// When the result was triggered
        /// </summary>
        public DateTime TriggerTime { get; set; }

        /// <summary>
        /// The item the result is on
        /// </summary>
        public Item Item { get; set; }

        /// <summary>
        /// Other items related to the result
        /// </summary>
        public IEnumerable<Item> RelatedItems { get; set; }
    }
}
