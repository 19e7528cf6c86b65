using System;
using System.Linq;
using VideoOS.Platform;
using VideoOS.Platform.Data;
using VideoOS.Platform.Search;

namespace VideoOS.SearchAgents.Shared
{
    /// <summary>
    /// Bookmark specific search result data, containing the <see cref="Bookmark"/>
    /// </summary>
    public class BookmarkSearchResultData : SearchResultData
    {
        /// <summary>
        /// The <see cref="Bookmark"/> contained in the result
        /// </summary>
        public Bookmark Bookmark { get; private set; }


        /// <summary>
        /// Data class containing bookmark specific search result information.
        /// </summary>
        /// <param name="bookmark"> the <see cref="Bookmark"/> that the result will be based upon</param>
        public BookmarkSearchResultData(Bookmark bookmark) : base(bookmark?.BookmarkFQID.ObjectId ?? Guid.Empty)
        {
            // A null bookmark gives the base an empty Id, and this call then throws
            // ArgumentNullException.
            UpdateBookmark(bookmark);
        }

        /// <summary>
        /// Updates the internal data with the new <paramref name="bookmark"/>, based on its content.<br/>
        /// The same result instance will continue to be used, but with new compound information.<br/>
        /// <br/>
        /// Should only be used if the <see cref="Bookmark"/>s has been updated, by comparing it with <see cref="Bookmark"/>.<br/>
        /// </summary>
        public void UpdateBookmark(Bookmark bookmark)
        {
            if (bookmark == null)
            {
                throw new ArgumentNullException(nameof(bookmark));
            }
            // Only an empty Id skips this check. From the constructor, Id already equals this
            // ObjectId, so the check matters only on later updates.
            if (Id != Guid.Empty && bookmark.BookmarkFQID.ObjectId != Id)
            {
                throw new ArgumentException("Bookmark ObjectId can not be updated", nameof(bookmark));
            }
            Bookmark = bookmark;
            Title = bookmark.Header;
            // Both padded and unpadded times use the bookmark's own bounds, so no padding is
            // added.
            BeginTimeWithPadding = bookmark.TimeBegin;
            BeginTime = bookmark.TimeBegin;
            EndTime = bookmark.TimeEnd;
            EndTimeWithPadding = bookmark.TimeEnd;
            TriggerTime = bookmark.TimeTrigged;
            Item = bookmark.GetDeviceItem();
            // Bookmark results never carry related items.
            RelatedItems = Enumerable.Empty<Item>();
        }
    }
}
