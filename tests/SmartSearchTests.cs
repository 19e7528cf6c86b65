/*
 * Checks which edits raise a smart-search filter value's Changed event and what its fallback
 * display value gives. Also checks the round trip through Serialize and Deserialize, how cameras
 * are found again, when restoring fails, and the default region limit.
 */
using System;
using System.Drawing;
using System.Linq;
using VideoOS.Platform;
using Xunit;

namespace VideoOS.SearchAgents.Shared.Tests
{
    public class SmartSearchTests
    {
        /// <summary>
        /// Each camera gets a fresh Guid because Configuration.Instance is one per process;
        /// register decides whether Deserialize can find the camera there.
        /// </summary>
        private static Item NewCamera(bool register)
        {
            Item camera = new Item(new FQID(Guid.NewGuid()));
            if (register)
            {
                Configuration.Instance.AddItem(camera);
            }
            return camera;
        }

        private static SmartSearchRegionSelection NewSelection(Item item)
        {
            // A fixed size, mask and threshold let the round trip be checked value by value.
            return new SmartSearchRegionSelection { Item = item, Size = new Size(640, 480), Mask = "0F0F", Threshold = 5 };
        }

        [Fact]
        public void HeldSelectionChangesRaiseChangedUntilRemoved()
        {
            SmartSearchFilterValue value = new SmartSearchFilterValue();
            int changes = 0;
            value.Changed += (s, e) => changes++;
            SmartSearchRegionSelection selection = new SmartSearchRegionSelection();
            value.Selections.Add(selection);

            // The mask change and the first threshold change count; setting the same threshold
            // again does not, giving 2.
            selection.Mask = "FF";
            selection.Threshold = 3;
            selection.Threshold = 3;
            Assert.Equal(2, changes);
            // The fallback display value is the count of held selections as text.
            Assert.Equal("1", value.FallbackDisplayValue());

            value.Selections.Remove(selection);
            // Once the selection is removed, its edits no longer reach the value's Changed event.
            selection.Threshold = 4;
            Assert.Equal(2, changes);
            Assert.Equal("0", value.FallbackDisplayValue());
        }

        [Fact]
        public void SerializeLeavesOutSelectionsWithoutItemAndDeserializeRestoresThroughConfiguration()
        {
            Item camera = NewCamera(true);
            SmartSearchFilterValue value = new SmartSearchFilterValue();
            value.Selections.Add(NewSelection(camera));
            // A selection with no Item is left out of the text, so only one selection comes back.
            value.Selections.Add(NewSelection(null));

            SmartSearchFilterValue restored = new SmartSearchFilterValue();
            Assert.True(restored.Deserialize(value.Serialize()));

            SmartSearchRegionSelection selection = restored.Selections.Single();
            // This is the same instance because the camera was registered and is looked up by its
            // ObjectId.
            Assert.Same(camera, selection.Item);
            Assert.Equal(new Size(640, 480), selection.Size);
            Assert.Equal("0F0F", selection.Mask);
            Assert.Equal(5, selection.Threshold);
        }

        [Fact]
        public void DeserializeWithResolverUsesTheCallersItem()
        {
            Item camera = NewCamera(false);
            SmartSearchFilterValue value = new SmartSearchFilterValue();
            value.Selections.Add(NewSelection(camera));
            Item other = NewCamera(false);

            SmartSearchFilterValue restored = new SmartSearchFilterValue();
            // The resolver ignores what it is given and returns another unregistered camera,
            // showing that it takes the place of the configuration lookup.
            Assert.True(restored.Deserialize(value.Serialize(), e => other));
            Assert.Same(other, restored.Selections.Single().Item);
        }

        [Fact]
        public void DeserializeReturnsFalseForUnresolvedItemOrMalformedElement()
        {
            SmartSearchFilterValue unregistered = new SmartSearchFilterValue();
            unregistered.Selections.Add(NewSelection(NewCamera(false)));
            // An unregistered camera cannot be resolved, so Deserialize returns false.
            Assert.False(new SmartSearchFilterValue().Deserialize(unregistered.Serialize()));

            SmartSearchFilterValue registered = new SmartSearchFilterValue();
            registered.Selections.Add(NewSelection(NewCamera(true)));
            // Replace relies on the exact serialized text; if the threshold element were written
            // differently, nothing would change and the assertion below would fail.
            string malformed = registered.Serialize().Replace("<Threshold>5<", "<Threshold>five<");
            Assert.False(new SmartSearchFilterValue().Deserialize(malformed));
        }

        [Fact]
        public void MaximumRegionsAllowedIsUnboundedUntilSet()
        {
            SmartSearchFilterConfiguration configuration = new SmartSearchFilterConfiguration();
            // With no limit set, the maximum reads as int.MaxValue.
            Assert.Equal(int.MaxValue, configuration.MaximumRegionsAllowed);
            configuration.MaximumRegionsAllowed = 3;
            Assert.Equal(3, configuration.MaximumRegionsAllowed);
        }
    }
}
