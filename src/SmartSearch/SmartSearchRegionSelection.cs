using System;
using System.Drawing;
using VideoOS.Platform;

namespace VideoOS.SearchAgents.Shared
{
    /// <summary>
    /// Data object containing information about a single region selection.
    /// </summary>
    public class SmartSearchRegionSelection
    {
        private string _mask = null;
        private int _threshold = 0;

        /// <summary>
        /// Item, identifying which camera this region selection is on
        /// </summary>
        public Item Item { get; set; }

        /// <summary>
        /// Current client-screen size
        /// </summary>
        public Size Size { get; set; }

        /// <summary>
        /// Brick mask
        /// </summary>
        public string Mask
        {
            get
            {
                return _mask;
            }
            set
            {
                // Skipping equal values keeps Changed from firing when nothing changed. Strings
                // are compared by content.
                if (Equals(_mask, value))
                {
                    return;
                }
                _mask = value;
                FireChangedEvent();
            }
        }

        /// <summary>
        /// Levels of difference
        /// </summary>
        public int Threshold
        {
            get
            {
                return _threshold;
            }
            set
            {
                if (Equals(_threshold, value))
                {
                    return;
                }
                _threshold = value;
                FireChangedEvent();
            }
        }

        /// <summary>
        /// SmartSearchFilterValue subscribes to this event. Only Mask and Threshold raise it, so
        /// setting Item or Size gives no notification.
        /// </summary>
        internal event EventHandler Changed;

        private void FireChangedEvent()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
