/*
 * Combo box item that carries a theme resource of value type T.
 */
using WPFCommonControls.ViewModels;
using Theming.Model;

namespace Theming
{
    public class ResourceComboBoxItem<T> : HeaderSeparatorItemBase
    {
        public IThemeResource<T> Resource
        {
            get; set;
        }
    }
}
