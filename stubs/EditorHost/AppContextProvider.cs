// Stand-in for the editor host's app context provider: serves the host's services it is given.
using System.Linq;
using ObsaDex.ExtensibilityFramework;

namespace EditorHost
{
    public class AppContextProvider : IAppContextProvider
    {
        private readonly IAppContext[] _appContexts;

        public AppContextProvider(params IAppContext[] appContexts)
        {
            _appContexts = appContexts;
        }

        public T GetContext<T>() where T : IAppContext
        {
            return _appContexts.OfType<T>().First();
        }
    }
}
