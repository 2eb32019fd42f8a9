/*
 * Abstract base that a feature can derive from instead of implementing IFeature itself; every
 * member is left to the subclass.
 */
using System.Collections.Generic;

namespace ObsaDex.ExtensibilityFramework
{
    public abstract class Feature : IFeature
    {
        public abstract string Name { get; }

        public abstract bool IsEnabled { get; }

        public abstract void Initialize(IAppContextProvider appContextProvider);

        public abstract IEnumerable<IFeatureModule> GetModules();
    }
}
