/*
 * Visibility resolver that keeps the theme picker shown in every case.
 */
namespace Theming.PickerControl
{
	public class ShowThemePickerAlwaysVisibilityResolver : IThemePickerVisibilityResolver
	{

		public bool ShouldShowThemePicker => true;
	}
}
