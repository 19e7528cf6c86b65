using VideoOS.Platform.Search.FilterConfigurations;

namespace VideoOS.SearchAgents.Shared
{
    /// <summary>
    /// Smart Search specific filter settings, see <see cref="FilterConfigurationBase"/>
    /// </summary>
    public sealed class SmartSearchFilterConfiguration : FilterConfigurationBase
    {
        /// <summary>
        /// The maximum amount of regions the user are allowed to select. Default value is int.MaxValue
        /// </summary>
        public int MaximumRegionsAllowed { get; set; } = int.MaxValue;
    }
}
