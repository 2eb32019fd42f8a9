/*
 * One typed group of resources and tags in a theme. Json.NET reads each item with
 * InterfaceToConcreteGenericJsonConverter, which closes ThemeResource<> or ThemeTag<> over the
 * item's type argument; for example, IThemeResource<Color> becomes ThemeResource<Color>. Items
 * read this way have no parent link until the serializer's dependency pass runs.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Theming.Model.JsonConversion;

namespace Theming.Model
{
	internal class ThemeSettings<T> : IThemeSettings<T>
	{
		[JsonProperty(PropertyName = jsonResources, ItemConverterType = typeof(InterfaceToConcreteGenericJsonConverter), ItemConverterParameters = new object[] { typeof(ThemeResource<>) })]
		public ICollection<IThemeResource<T>> Resources { get; private set; }

		[JsonProperty(PropertyName = jsonTags, ItemConverterType = typeof(InterfaceToConcreteGenericJsonConverter), ItemConverterParameters= new object[]{typeof(ThemeTag<>)})]
		public ICollection<IThemeTagInternal<T>> Tags { get; private set; }

		[JsonConstructor]
		internal ThemeSettings()
		{
		}

		/// <summary>
		/// Stores the given collections themselves, not copies.
		/// </summary>
		internal ThemeSettings( ICollection<IThemeResource<T>> resources, ICollection<IThemeTagInternal<T>> tags )
		{
			if( resources == null )
			{
				throw new ArgumentNullException( jsonResources );
			}

			if( tags == null )
			{
				throw new ArgumentNullException( jsonTags );
			}

			this.Resources = resources;
			this.Tags = tags;
		}

		private const string jsonResources = "resources";
		private const string jsonTags = "tags";
	}
}
