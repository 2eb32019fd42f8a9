/*
 * Color palette control that takes its view model as data context and exposes that view model's
 * SelectColorCommand as its own, so getting or setting it reads or replaces the command on the
 * view model.
 */
using System.Windows.Controls;
using System.Windows.Input;
using WPFCommonControls.Interfaces;
using Theming.ViewModels;

namespace Theming
{
    /// <summary>
    /// Interaction logic for ThemingColorPalette.xaml
    /// </summary>
    internal partial class ThemingColorPalette : UserControl, IColorSelector
    {
        private readonly ThemingColorPaletteViewModel _viewModel;

        internal ThemingColorPalette(ThemingColorPaletteViewModel vm)
        {
            InitializeComponent();
            DataContext = vm;
            _viewModel = vm;
        }

        public ICommand SelectColorCommand
        {
            get => _viewModel.SelectColorCommand;
            set => _viewModel.SelectColorCommand = value;
        }
    }
}
