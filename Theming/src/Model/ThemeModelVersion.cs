/*
 * Theme model version 0.0.1; ThemingFeature names its saved-themes folder after Major.
 */
namespace Theming.Model
{
	public static class ThemeModelVersion
	{
		public static System.Version ModelVersion { get; private set; } = new System.Version(0, 0, 1);
	}
}
