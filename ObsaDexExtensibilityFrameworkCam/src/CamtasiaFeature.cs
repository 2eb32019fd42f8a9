/*
 * Each subclass is exported through MEF under the IFeature contract, tagged with the framework's
 * current version constant.
 */
using System.ComponentModel.Composition;

namespace ObsaDex.ExtensibilityFramework.Camtasia
{
    [InheritedExport(typeof(IFeature))]
    [FeatureMetadata(VersionConstants.CurrVersion)]
    public abstract class CamtasiaFeature : Feature
    { }
}
