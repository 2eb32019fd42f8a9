/*
 * Presents one named color slot of a theme for editing; the slot is empty while there is no
 * resource for it. Color edits are written back to the theme only while a resource exists. The add
 * and remove commands create or delete that resource, and _themeResource always tracks the theme's
 * current one.
 */
using System;
using System.Windows.Input;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;
using Color = System.Windows.Media.Color;
using IColorGenerator = Theming.Model.IColorGenerator;
using IThemeResource = Theming.Model.IThemeResource<System.Windows.Media.Color>;
using ITheme = Theming.Model.ITheme;

namespace Theming.ViewModels
{
	public class ThemeColorViewModel:ViewModelBase
	{
		private readonly ITheme _theme;
		private IThemeResource _themeResource;
		private readonly IColorGenerator _colorGenerator;
		private Color _color;
		private ICommand _removeColorCommand;
		private ICommand _addColorCommand;

		public string Name { get; }
		public IThemeResource ThemeResource => _themeResource;
		private string _label = string.Empty;

		public ThemeColorViewModel(string name, ITheme theme, IThemeResource themeResource, IColorGenerator colorGenerator)
		{
			if (name == null)
				throw new ArgumentNullException(nameof(name));
			if (theme == null)
				throw new ArgumentNullException(nameof(theme));
			if (colorGenerator == null)
				throw new ArgumentNullException(nameof(colorGenerator));

			Name = name;
			this._theme = theme;
			this._themeResource = themeResource;
			// A null resource leaves the color at default(Color) until one is added.
			this._color = themeResource?.Value ?? default(Color);
			this._colorGenerator = colorGenerator;
		}

		public string Label
		{
			get { return _label; }
			set { SetProperty(ref _label, value); }
		}

		public Color Color
		{
			get { return _color; }
			set
			{
				// Ignored while there is no resource; UpdateResource returns the resource that
				// replaces the stored one.
				if(HasColor && SetProperty(ref _color, value))
					_themeResource = _theme.UpdateResource(_color, _themeResource.Name);
			}
		}

		public bool HasColor => ThemeResource != null;

		public ICommand RemoveColorCommand
		{
			get
			{
				return _removeColorCommand ??
				       (_removeColorCommand = new RelayCommand(RemoveColor, () => true));
			}
		}

		private void RemoveColor()
		{
			_theme.RemoveResource(_themeResource);
			_themeResource = null;
			OnPropertyChanged("HasColor");
		}

		public ICommand AddColorCommand => _addColorCommand ?? (_addColorCommand = new RelayCommand(AddColor));
		
		private void AddColor()
		{
			var color = _colorGenerator.GenerateColor();
			_themeResource = _theme.AddResource(color, Name);
			// The setter raises the change notification and, since a resource now exists, writes
			// the color back when it differs from the previous value.
			Color = color;
			OnPropertyChanged(nameof(HasColor));
		}
	}
}
