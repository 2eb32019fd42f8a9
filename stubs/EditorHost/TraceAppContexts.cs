// Stand-ins for the editor host's usage statistics and online help: each records what it is given.
using System.Diagnostics;
using ObsaDex.ExtensibilityFramework.Camtasia.AppContexts;

namespace EditorHost
{
    public class AnalyticsAppContext : IAnalyticsAppContext
    {
        public void SignalEvent(string eventToTrack)
        {
            Trace.WriteLine("analytics: " + eventToTrack);
        }
    }

    public class HelpAppContext : IHelpAppContext
    {
        public void LaunchOnlineHelp(string redirectTarget)
        {
            Trace.WriteLine("online help: " + redirectTarget);
        }
    }
}
