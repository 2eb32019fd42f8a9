/*
 * Declares a feature module that supplies nested font family list entries and an event raised when
 * that collection changes.
 */
using System.Collections.Generic;
using ObsaDex.ExtensibilityFramework.Camtasia.DataTypes;

namespace ObsaDex.ExtensibilityFramework.Camtasia
{
    public interface IFontFamilyCollectionModule : IFeatureModule
    {
        IEnumerable<HeaderSeparatorCollectionItem> SubCollection { get; }

        event System.EventHandler CollectionChanged;
    }
}
