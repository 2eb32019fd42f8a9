/*
 * Decides picker visibility by asking the theme-state app context whether the selected media
 * contains themable quick properties, computed fresh on every read.
 */
using System;
using ObsaDex.ExtensibilityFramework.Camtasia.AppContexts;

namespace Theming.PickerControl
{
	public class QuickPropertiesThemePickerVisibilityResolver:IThemePickerVisibilityResolver
	{
		private readonly IThemeStateAppContext _themeStateAppContext;

		public QuickPropertiesThemePickerVisibilityResolver(IThemeStateAppContext themeStateAppContext)
		{
			if (themeStateAppContext == null)
				throw new ArgumentNullException(nameof(themeStateAppContext));

			_themeStateAppContext = themeStateAppContext;
		}

		public bool ShouldShowThemePicker => _themeStateAppContext.DoesSelectedMediaContainThemableQuickProperties();
	}
}
