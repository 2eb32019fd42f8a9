namespace ObsaDex.ExtensibilityFramework.Camtasia
{
    /// <summary>
    /// CurrVersion is the framework version in the FeatureMetadata attribute on CamtasiaFeature.
    /// </summary>
    internal static class VersionConstants
    {
        public const string CurrYear = "2018";
        public const string CurrVersion = "11.2.0.0";
    }
}
