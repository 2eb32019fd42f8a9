/*
 * Event data carrying the theme picked in a theme picker.
 */
using System;

namespace Theming.PickerControl
{
	public class SelectedThemeEventArgs : EventArgs
	{
		public Model.ITheme Theme { get; set; }
	}
}
