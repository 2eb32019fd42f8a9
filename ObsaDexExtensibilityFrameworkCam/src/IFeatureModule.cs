namespace ObsaDex.ExtensibilityFramework
{
    /// <summary>
    /// A part that a feature offers to the host; the host shows it by its module interface.
    /// </summary>
    public interface IFeatureModule
    {
    }
}
