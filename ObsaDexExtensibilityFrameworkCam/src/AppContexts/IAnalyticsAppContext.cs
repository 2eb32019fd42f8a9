namespace ObsaDex.ExtensibilityFramework.Camtasia.AppContexts
{
    /// <summary>
    /// Allows features to send events to Camtasia's Statistics Manager, which records feature usage statistics. Agreement to these analytics is captured when users install and first use Camtasia.
    /// </summary>
    public interface IAnalyticsAppContext : IAppContext
    {
        /// <summary>
        /// Collects information about the invoking user and application and makes that information available through Camtasia's Statistics Manager.
        /// </summary>
        /// <param name="eventToTrack">The event to track, does not need to be predefined</param>
        void SignalEvent(string eventToTrack);
    }
}
