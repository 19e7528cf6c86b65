// Stand-in for XProtect's VideoOS.Platform SDK: only the members that src/ calls.
using System;

namespace VideoOS.Platform.Search.FilterValues
{
    /// <summary>
    /// Base of a search filter's value
    /// </summary>
    public abstract class FilterValueBase
    {
        /// <summary>
        /// Raised when the value changes
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// Raises <see cref="Changed"/>
        /// </summary>
        protected void FireChangedEvent()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Text shown for the value where nothing more specific is given
        /// </summary>
        public abstract string FallbackDisplayValue();

        /// <summary>
        /// The value as text
        /// </summary>
        public abstract string Serialize();

        /// <summary>
        /// Restores the value from the text of <see cref="Serialize"/>
        /// </summary>
        public abstract bool Deserialize(string data);
    }
}

namespace VideoOS.Platform.Search.FilterConfigurations
{
    /// <summary>
    /// Base of a search filter's settings
    /// </summary>
    public abstract class FilterConfigurationBase
    {
    }
}
