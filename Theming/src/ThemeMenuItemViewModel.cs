/*
 * Menu item view model for one theme, carrying check state, a flag for escaping underscores in the
 * label, and a command built from a selection action.
 */
using System;
using WPFCommonControls.ViewModels;
using Theming.Model;
using System.Windows.Input;
using WPFCommonViewModel.Command;

namespace Theming
{
    public class ThemeMenuItemViewModel : HeaderSeparatorItemBase
    {
        private Action<ThemeMenuItemViewModel> _selectionAction;

        public ITheme Theme
        {
            get; set;
        }

        public ICommand Command
        {
            get; set;
        }

        public bool IsCheckable
        {
            get; set;
        }

        public bool ShouldEscapeUnderscores
        {
            get; set;
        }

        public Action<ThemeMenuItemViewModel> SelectionAction
        {
            get { return _selectionAction; }
            set
            {
                if (SetProperty(ref _selectionAction, value))
                {
                    // Only when SetProperty reports a change is Command replaced, with a
                    // RelayCommand that can always execute and passes this item to the current
                    // action; assigning the same action again keeps the old command.
                    Command = new RelayCommand(() => { _selectionAction(this); }, () => { return true; });
                }
            }
        }

        private bool _isChecked;
        public bool IsChecked
        {
            get { return _isChecked; }
            set { SetProperty(ref _isChecked, value); }
        }
    }
}
