/*
 * A lookup key (the tag) that points at a resource in the same settings collection by the
 * resource's name, not by reference. ReferencedResource resolves and assigns that name through the
 * parent collection. Only tag and associatedResource are written to JSON, so the link survives a
 * round trip and still finds a resource whose value was updated.
 */
using System;
using System.Linq;
using Newtonsoft.Json;

namespace Theming.Model
{
	public class ThemeTag<T> : IThemeTagInternal<T>
	{
		private IThemeSettings<T> _parentThemeSettingCollection;

		[JsonProperty(PropertyName = jsonTag)]
		public string Tag { get; set; }

		[JsonProperty(PropertyName = jsonAssociatedResource)]
		public string AssociatedResource { get; set; }

		[JsonIgnore]
		public IThemeResource<T> ReferencedResource
		{
			get
			{
				// Returns null when no resource has that name, for example after the resource was
				// removed or when AssociatedResource is empty.
				return this._parentThemeSettingCollection.Resources.Where(x => x.Name == this.AssociatedResource).FirstOrDefault();
			}
			set
			{
				// Assigning null clears the link to an empty name rather than to null.
				if (value == null)
				{
					this.AssociatedResource = string.Empty;
					return;
				}

				// Only resources already in the parent collection, matched by name, are accepted.
				if(this._parentThemeSettingCollection.Resources.Any(x => x.Name == value.Name))
				{
					this.AssociatedResource = value.Name;
					return;
				}
				
				throw new ArgumentException(ErrorStrings.SettingInvalidResource);
			}
		}

		internal void AddParentThemeSettingCollectionDependency(IThemeSettings<T> parentThemeSettingCollection)
		{
			if (parentThemeSettingCollection == null)
			{
				throw new ArgumentNullException(nameof(parentThemeSettingCollection));
			}

			_parentThemeSettingCollection = parentThemeSettingCollection;
		}

		[JsonConstructor]
		internal ThemeTag()
		{
		}

		private ThemeTag( IThemeSettings<T> parentThemeSettingCollection, string tag )
		{
			if (parentThemeSettingCollection == null)
			{
				throw new ArgumentNullException(nameof(parentThemeSettingCollection));
			}

			if ( string.IsNullOrEmpty( tag ) )
			{
				throw new ArgumentNullException( jsonTag );
			}
			_parentThemeSettingCollection = parentThemeSettingCollection;
			this.Tag = tag;
		}

		internal ThemeTag( IThemeSettings<T> parentThemeSettingCollection, string tag, IThemeResource<T> themeResource )
			: this( parentThemeSettingCollection, tag )
		{
			if( themeResource == null)
			{
				throw new ArgumentNullException( nameof( themeResource ) );
			}

			this.AssociatedResource = themeResource.Name;
		}

		internal ThemeTag( IThemeSettings<T> parentThemeSettingCollection, string tag, string resourceName )
			: this( parentThemeSettingCollection, tag )
		{
			if( string.IsNullOrEmpty( resourceName ) )
			{
				throw new ArgumentNullException(nameof(resourceName));
			}

			// The name must already exist in the parent collection; the overload that takes a
			// resource does not check this.
			if( !this._parentThemeSettingCollection.Resources.Any(x => string.Equals(x.Name, resourceName)))
			{
				throw new ArgumentException(ErrorStrings.MissingNameErrorMessage);
			}

			this.AssociatedResource = resourceName;
		}

		private const string jsonTag = "tag";
		private const string jsonAssociatedResource = "associatedResource";
	}
}
