/*
 * Declares the host's feature switches by name: registration with a default, enabled queries, and
 * overrides that can be set, checked and cleared.
 */
namespace ObsaDex.ExtensibilityFramework.Camtasia
{
    public interface IFeatureSwitchAppContext : IAppContext
    {
        bool IsFeatureEnabled(string featureName);
        void RegisterFeature(string featureName, bool defaultRegistrationValue);
        void OverrideEnabledState(string featureName, bool enabled);
        void ClearOverride(string featureName);
        bool IsEnabledStateOverridden(string featureName);
    }
}
