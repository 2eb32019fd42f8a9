namespace ObsaDex.ExtensibilityFramework.Camtasia
{
    /// <summary>
    /// Denotes a feature that supplies a tabbed page to be used in Camtasia's Properties pane.
    /// Camtasia handles all logic related to which tab is selected and layout of those tabs.
    /// </summary>
    public interface IExtensibleTab : IFeatureModule
    {
        /// <summary>
        /// Header, Content and HeaderToolTip are object so either plain values or WPF elements may
        /// be given.
        /// </summary>
        object Header { get; }

        object Content { get; }

        object HeaderToolTip { get; }
    }
}
