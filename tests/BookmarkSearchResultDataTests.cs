/*
 * Checks how a bookmark search result takes its id, title, times and camera from a bookmark. Only
 * a newer version of the same bookmark may replace it; null and other bookmarks are refused.
 */
using System;
using VideoOS.Platform;
using VideoOS.Platform.Data;
using Xunit;

namespace VideoOS.SearchAgents.Shared.Tests
{
    public class BookmarkSearchResultDataTests
    {
        /// <summary>
        /// A fixed UTC instant lets expected times be compared exactly; the helper puts the trigger
        /// 5 seconds and the end 30 seconds after it.
        /// </summary>
        private static readonly DateTime Begin = new DateTime(2026, 12, 1, 10, 0, 0, DateTimeKind.Utc);

        private static Bookmark NewBookmark(Guid id, Item camera, string header)
        {
            return new Bookmark
            {
                BookmarkFQID = new FQID(id),
                DeviceFQID = camera.FQID,
                Header = header,
                TimeBegin = Begin,
                TimeTrigged = Begin.AddSeconds(5),
                TimeEnd = Begin.AddSeconds(30),
            };
        }

        [Fact]
        public void BuiltFromBookmarkAndUpdatedWithItsNewerVersion()
        {
            Item camera = new Item(new FQID(Guid.NewGuid()));
            // Configuration.Instance is shared by the whole process, and a fresh Guid keeps this
            // camera apart from other tests' cameras. Registering it lets the result resolve this
            // very instance.
            Configuration.Instance.AddItem(camera);
            Guid id = Guid.NewGuid();

            BookmarkSearchResultData result = new BookmarkSearchResultData(NewBookmark(id, camera, "Door"));
            Assert.Equal(id, result.Id);
            Assert.Equal("Door", result.Title);
            Assert.Equal(Begin, result.BeginTime);
            // The padded times equal the bookmark's own, so no padding is added.
            Assert.Equal(Begin, result.BeginTimeWithPadding);
            Assert.Equal(Begin.AddSeconds(30), result.EndTime);
            Assert.Equal(Begin.AddSeconds(30), result.EndTimeWithPadding);
            Assert.Equal(Begin.AddSeconds(5), result.TriggerTime);
            Assert.Same(camera, result.Item);
            Assert.Empty(result.RelatedItems);

            Bookmark newer = NewBookmark(id, camera, "Door opened");
            result.UpdateBookmark(newer);
            Assert.Same(newer, result.Bookmark);
            Assert.Equal("Door opened", result.Title);
        }

        [Fact]
        public void UpdateBookmarkRefusesNullAndAnotherBookmark()
        {
            Item camera = new Item(new FQID(Guid.NewGuid()));
            // This camera is not registered, yet construction succeeds, so these checks do not
            // depend on the item being found.
            Bookmark bookmark = NewBookmark(Guid.NewGuid(), camera, "Door");
            BookmarkSearchResultData result = new BookmarkSearchResultData(bookmark);

            Assert.Throws<ArgumentNullException>(() => result.UpdateBookmark(null));
            Assert.Throws<ArgumentException>(() => result.UpdateBookmark(NewBookmark(Guid.NewGuid(), camera, "Other")));
            Assert.Throws<ArgumentNullException>(() => new BookmarkSearchResultData(null));
            // After both refusals the original bookmark is still held.
            Assert.Same(bookmark, result.Bookmark);
        }
    }
}
