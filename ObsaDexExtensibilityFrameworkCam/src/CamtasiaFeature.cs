using System.ComponentModel.Composition;

namespace ObsaDex.ExtensibilityFramework.Camtasia
{
    /// <summary>
    /// Being InheritedExport, every concrete subclass is exported to MEF as IFeature with no
    /// attribute of its own.
    /// </summary>
    [InheritedExport(typeof(IFeature))]
    [FeatureMetadata("11.2.0.0")]
    public abstract class CamtasiaFeature : Feature
    { }
}
