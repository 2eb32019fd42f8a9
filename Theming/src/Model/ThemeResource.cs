/*
 * A named value of type T inside one settings collection, serialized as name and value. It keeps a
 * link to its parent collection, set by the constructor or, after reading JSON, by
 * AddParentThemeSettingCollectionDependency, and uses that link to find the tags that point at it
 * by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Theming.Model
{
	public class ThemeResource<T> : IThemeResource<T>
	{
		private IThemeSettings<T> _parentThemeSettingCollection;

		[JsonProperty(PropertyName = jsonName)]
		public string Name { get; set; }

		[JsonProperty(PropertyName = jsonValue)]
		public T Value { get; set; }

		/// <summary>
		/// Get all the tags that are associated with this resource
		/// </summary>
		[JsonIgnore]
		public ICollection<IThemeTag<T>> AssociatedTags
		{
			get
			{
				// Matches tags whose AssociatedResource equals this Name ordinally. This needs the
				// parent link, so use it only after construction or the dependency pass.
				return
					_parentThemeSettingCollection.Tags.Where( x => string.Equals( x.AssociatedResource, Name ) ).ToList<IThemeTag<T>>();
			}
		}

		[JsonConstructor]
		internal ThemeResource()
		{
		}

		internal void AddParentThemeSettingCollectionDependency(IThemeSettings<T> parentThemeSettingCollection)
		{
			if (parentThemeSettingCollection == null)
			{
				throw new ArgumentNullException(nameof(parentThemeSettingCollection));
			}

			this._parentThemeSettingCollection = parentThemeSettingCollection;
		}

		internal ThemeResource( IThemeSettings<T> parentThemeSettingCollection, string name, T value )
		{
			if( parentThemeSettingCollection == null )
			{
				throw new ArgumentNullException( nameof( parentThemeSettingCollection ) );
			}

			if( string.IsNullOrEmpty( name ) )
			{
				throw new ArgumentNullException( jsonName );
			}

			// default(T) == null holds only for reference and nullable types, so null is rejected
			// there, while value types such as Color always pass.
			if( default( T ) == null && value == null )
			{
				throw new ArgumentNullException( jsonValue );
			}

			this._parentThemeSettingCollection = parentThemeSettingCollection;
			this.Value = value;
			this.Name = name;
		}

		private const string jsonName = "name";
		private const string jsonValue = "value";
	}
}
