/*
 * Builds themes with a new id, the current model version and three empty settings collections
 * already registered. CreateDefaultTheme fills one with fixed colours, an accent tag and a font;
 * CreateRandomTheme does the same with generated colours. Resources are added before the tag,
 * because AddTag needs the resource object that AddResource returns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using Theming.Properties;

namespace Theming.Model
{
	public class ThemeFactory : IThemeFactory
	{
		public ITheme CreateTheme(string name)
		{
			var themeModelVersion = ThemeModelVersion.ModelVersion.ToString();
			var themeId = Guid.NewGuid();

			return CreateTheme( themeId, themeModelVersion, name );
		}

		/// <summary>
		/// Order matters: the three settings must be assigned before
		/// AddKnownSettingsToThemeSettingsList, otherwise nulls are registered and every typed
		/// lookup fails.
		/// </summary>
		internal ITheme CreateTheme( Guid id, string version, string name )
		{
			var theme = new Theme( id, version, name );

			theme.ColorSettings = new ThemeSettings<Color>( new List<IThemeResource<Color>>(),
																new List<IThemeTagInternal<Color>>() );

			theme.FontSettings = new ThemeSettings<ThemeTextAttributeList>( new List<IThemeResource<ThemeTextAttributeList>>(),
																   new List<IThemeTagInternal<ThemeTextAttributeList>>() );

			theme.MediaSettings = new ThemeSettings<MediaSource>( new List<IThemeResource<MediaSource>>(),
																   new List<IThemeTagInternal<MediaSource>>() );

			theme.AddKnownSettingsToThemeSettingsList();

			return theme;
		}

		#region default themes
		public ITheme CreateDefaultTheme()
		{
			// The public overload creates a new id and version.
			var theme = CreateTheme( UserFacingStrings.IDS_Theme_DefaultName );

			// ARGB hex strings parsed by WPF's ColorConverter; the leading FF byte means fully
			// opaque.
			var brushForeground     = (Color) ColorConverter.ConvertFromString( "#FFD8DEE3" );
			var brushBackground1    = (Color) ColorConverter.ConvertFromString( "#FF23282F" );
			var brushBackground2    = (Color) ColorConverter.ConvertFromString( "#FF363E45" );
			var brushUniqueAccent1  = (Color) ColorConverter.ConvertFromString( "#FF739922" );

			theme.AddResource( brushForeground, ResourceAndTagNames.Foreground );
			theme.AddResource( brushBackground1, ResourceAndTagNames.Background1 );
			theme.AddResource( brushBackground2, ResourceAndTagNames.Background2 );

			// Kept because AddTag takes the resource object, although the tag stores only its
			// name.
			var resourceBrushUniqueAccent1 = theme.AddResource( brushUniqueAccent1, ResourceAndTagNames.Accent1 );

			// Links the annotation background tag to the accent colour through the resource's
			// name.
			theme.AddTag( ResourceAndTagNames.AnnotationBackgroundColor, resourceBrushUniqueAccent1 );
			
			var textAttribute = new ThemeTextAttributeList() { FontName = "Montserrat" };
			// Stored in the font collection, which is chosen because the value's type is
			// ThemeTextAttributeList.
			theme.AddResource( textAttribute, ResourceAndTagNames.Font1 );

			return theme;
		}
		#endregion default themes

		#region Random Generator for unit tests
		public ITheme CreateRandomTheme(string name)
		{
			var theme = CreateTheme( name );

			// Each colour comes from the generator for its resource name and is then stored under
			// that same name.
			var colorForeground     = ColorGenerator.GetGenerator( ResourceAndTagNames.Foreground ).GenerateColor();
			var colorBackground1    = ColorGenerator.GetGenerator( ResourceAndTagNames.Background1 ).GenerateColor();
			var colorBackground2    = ColorGenerator.GetGenerator( ResourceAndTagNames.Background2 ).GenerateColor();
			var colorUniqueAccent1  = ColorGenerator.GetGenerator( ResourceAndTagNames.Accent1 ).GenerateColor();

			theme.AddResource( colorForeground, ResourceAndTagNames.Foreground );
			theme.AddResource( colorBackground1, ResourceAndTagNames.Background1 );
			theme.AddResource( colorBackground2, ResourceAndTagNames.Background2 );

			var resourceColorUniqueAccent1 = theme.AddResource( colorUniqueAccent1, ResourceAndTagNames.Accent1 );

			theme.AddTag( ResourceAndTagNames.AnnotationBackgroundColor, resourceColorUniqueAccent1 );

			var textAttribute = new ThemeTextAttributeList() { FontName = "Montserrat" };
			theme.AddResource( textAttribute, ResourceAndTagNames.Font1 );

			return theme;
		}
		#endregion Random Generator for unit tests
	}
}
