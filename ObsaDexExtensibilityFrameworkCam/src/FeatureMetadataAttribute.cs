using System;
using System.ComponentModel.Composition;

namespace ObsaDex.ExtensibilityFramework
{
    /// <summary>
    /// MEF metadata of a feature export: the framework version it was built for.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class FeatureMetadataAttribute : Attribute
    {
        public FeatureMetadataAttribute(string version)
        {
            Version = version;
        }

        public string Version { get; }
    }
}
