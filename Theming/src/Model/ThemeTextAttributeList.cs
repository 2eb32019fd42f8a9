/*
 * Font settings kept as resource values, serialized with a single fontName property.
 */
using Newtonsoft.Json;

namespace Theming.Model
{
	public class ThemeTextAttributeList
	{
		[JsonProperty(PropertyName = jsonFontName)]
		public string FontName { get; set; }

		private const string jsonFontName = "fontName";
	}
}
