/*
 * Turns a theme into indented JSON and back. After reading, it restores the links JSON does not
 * carry: it registers the three known settings collections in the theme's list and gives each
 * resource and tag its owning collection.
 */
using Newtonsoft.Json;

namespace Theming.Model.JsonConversion
{
	public class JsonThemeSerializer : IThemeSerializer
	{
		public string SerializeTheme( ITheme theme )
		{
			return JsonConvert.SerializeObject( theme, Formatting.Indented );
		}

		public ITheme DeserializeTheme( string json )
		{
			Theme theme = JsonConvert.DeserializeObject<Theme>( json );

			PostDeserializeDependencyPass( theme );

			return theme;
		}

		private void PostDeserializeDependencyPass( Theme theme )
		{
			theme.AddKnownSettingsToThemeSettingsList();

			// dynamic lets one loop call the generic AddParentThemeSettingCollectionDependency for
			// collections of any element type, such as Color or MediaSource.
			foreach( dynamic themeSettingCollection in theme.ThemeSettings )
			{
				foreach( var resource in themeSettingCollection.Resources )
				{
					resource.AddParentThemeSettingCollectionDependency( themeSettingCollection );
				}

				foreach( var tag in themeSettingCollection.Tags )
				{
					tag.AddParentThemeSettingCollectionDependency( themeSettingCollection );
				}
			}
		}
	}
}
