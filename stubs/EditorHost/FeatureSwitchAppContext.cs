// Stand-in for the editor host's feature switches: a registered state per feature, and an override
// above it until cleared.
using System.Collections.Generic;
using ObsaDex.ExtensibilityFramework.Camtasia;

namespace EditorHost
{
    public class FeatureSwitchAppContext : IFeatureSwitchAppContext
    {
        private readonly Dictionary<string, bool> _registered = new Dictionary<string, bool>();
        private readonly Dictionary<string, bool> _overridden = new Dictionary<string, bool>();

        /// <summary>
        /// An unknown feature is off.
        /// </summary>
        public bool IsFeatureEnabled(string featureName)
        {
            return _overridden.TryGetValue(featureName, out var enabled) || _registered.TryGetValue(featureName, out enabled) ? enabled : false;
        }

        /// <summary>
        /// The default is taken only while no state is stored for the feature.
        /// </summary>
        public void RegisterFeature(string featureName, bool defaultRegistrationValue)
        {
            if (!_registered.ContainsKey(featureName))
            {
                _registered[featureName] = defaultRegistrationValue;
            }
        }

        public void OverrideEnabledState(string featureName, bool enabled)
        {
            _overridden[featureName] = enabled;
        }

        public void ClearOverride(string featureName)
        {
            _overridden.Remove(featureName);
        }

        public bool IsEnabledStateOverridden(string featureName)
        {
            return _overridden.ContainsKey(featureName);
        }
    }
}
