/*
 * Declares a feature module identified by an effect type and a category.
 */
namespace ObsaDex.ExtensibilityFramework.Camtasia
{
    public interface IBehaviorModule : IFeatureModule
    {
        string EffectType { get; }

        string Category { get; }
    }
}
