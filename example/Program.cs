/*
 * Walks a host through the library. It registers two cameras with the shared configuration and
 * fills a smart-search filter value with two region selections while counting Changed events. It
 * then round-trips that value through its text form, builds a bookmark search result, updates it,
 * and shows that another bookmark is refused. Registration comes first because restoring
 * selections and resolving the result's camera both look items up by ObjectId in
 * Configuration.Instance.
 */
using System;
using System.Drawing;
using VideoOS.Platform;
using VideoOS.Platform.Data;

namespace VideoOS.SearchAgents.Shared.Example
{
    /// <summary>
    /// Uses the library as a search agent would, doing the host's part through the VideoOS.Platform stand-in.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            Item entrance = new Item(new FQID(Guid.NewGuid()));
            Item parking = new Item(new FQID(Guid.NewGuid()));
            Configuration.Instance.AddItem(entrance);
            Configuration.Instance.AddItem(parking);

            SmartSearchFilterConfiguration configuration = new SmartSearchFilterConfiguration();
            // The limit is only printed here; the tests show it reads as int.MaxValue until it is
            // set.
            configuration.MaximumRegionsAllowed = 4;
            Console.WriteLine("Maximum regions allowed: {0}", configuration.MaximumRegionsAllowed);

            SmartSearchFilterValue value = new SmartSearchFilterValue();
            int changes = 0;
            value.Changed += (sender, e) => changes++;
            SmartSearchRegionSelection first = new SmartSearchRegionSelection { Item = entrance, Size = new Size(640, 480) };
            value.Selections.Add(first);
            // Mask and threshold are set after Add because the tests show Changed is raised only
            // for edits to selections the value holds.
            first.Mask = "00FF00FF";
            first.Threshold = 10;
            SmartSearchRegionSelection second = new SmartSearchRegionSelection { Item = parking, Size = new Size(1280, 720) };
            value.Selections.Add(second);
            second.Mask = "FFFF0000";
            second.Threshold = 20;
            first.Threshold = 15;
            Console.WriteLine("Changes told of: {0}", changes);
            // The tests show this text is the number of held selections.
            Console.WriteLine("Fallback display value: {0}", value.FallbackDisplayValue());

            string xml = value.Serialize();
            Console.WriteLine(xml);
            SmartSearchFilterValue restored = new SmartSearchFilterValue();
            // Deserialize gives false when a saved camera cannot be found in the configuration, so
            // the registrations at the start keep this true.
            Console.WriteLine("Restored: {0}", restored.Deserialize(xml));
            foreach (SmartSearchRegionSelection selection in restored.Selections)
            {
                Console.WriteLine("  camera {0}, size {1}x{2}, mask {3}, threshold {4}",
                    selection.Item.FQID.ObjectId, selection.Size.Width, selection.Size.Height, selection.Mask, selection.Threshold);
            }

            Guid bookmarkId = Guid.NewGuid();
            // The title, times and camera come from the bookmark; the camera is found through the
            // configuration, so it is the entrance item.
            BookmarkSearchResultData result = new BookmarkSearchResultData(NewBookmark(bookmarkId, entrance, "Door forced"));
            Console.WriteLine("Bookmark result: {0}, {1:u} to {2:u}, triggered {3:u}, camera {4}",
                result.Title, result.BeginTime, result.EndTime, result.TriggerTime, result.Item.FQID.ObjectId);

            // The same bookmark id with a new header is accepted and replaces the title.
            result.UpdateBookmark(NewBookmark(bookmarkId, entrance, "Door forced open"));
            Console.WriteLine("Updated title: {0}", result.Title);
            try
            {
                // A different bookmark id makes UpdateBookmark throw ArgumentException, which is
                // caught below; the held bookmark stays as it was.
                result.UpdateBookmark(NewBookmark(Guid.NewGuid(), parking, "Other"));
            }
            catch (ArgumentException e)
            {
                Console.WriteLine("Another bookmark refused: {0}", e.Message);
            }
        }

        private static Bookmark NewBookmark(Guid id, Item camera, string header)
        {
            // A fixed UTC begin means every bookmark here spans the same minute with its trigger
            // ten seconds in, so only headers and ids differ.
            DateTime begin = new DateTime(2026, 12, 11, 8, 0, 0, DateTimeKind.Utc);
            return new Bookmark { BookmarkFQID = new FQID(id), DeviceFQID = camera.FQID, Header = header,
                TimeBegin = begin, TimeTrigged = begin.AddSeconds(10), TimeEnd = begin.AddMinutes(1) };
        }
    }
}
