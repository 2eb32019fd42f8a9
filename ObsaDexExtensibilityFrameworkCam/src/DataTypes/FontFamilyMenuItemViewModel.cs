/*
 * View model for a font family menu entry that can hold nested entries and, when its command runs,
 * passes itself to a selection action supplied by the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using WPFCommonControls.ViewModels;
using WPFCommonViewModel.Command;

namespace ObsaDex.ExtensibilityFramework.Camtasia.DataTypes
{
    public class FontFamilyMenuItemViewModel : HeaderSeparatorItemBase
    {
        public ICommand Command { get; set; }
        public bool ShouldEscapeUnderscores { get; set; }
        private Action<FontFamilyMenuItemViewModel> _selectFontFamilyAction;
        public Action<FontFamilyMenuItemViewModel> SelectFontFamilyAction
        {
            get => _selectFontFamilyAction;
            set
            {
                // Command is rebuilt only when SetProperty returns true; until an action is set,
                // Command is null unless it was assigned directly.
                if (SetProperty(ref _selectFontFamilyAction,value,nameof(SelectFontFamilyAction)))
                {
                    Command = new RelayCommand(() => _selectFontFamilyAction(this),() => true);
                }
            }
        }
	    
        public bool IsEnabled { get; set; } = true;

        private List<FontFamilyMenuItemViewModel> _subMenuItems = new List<FontFamilyMenuItemViewModel>();
        public List<FontFamilyMenuItemViewModel> SubMenuItems => _subMenuItems;
    }
}
