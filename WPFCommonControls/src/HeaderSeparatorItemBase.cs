using WPFCommonViewModel.ViewModel;

namespace WPFCommonControls.ViewModels
{
    /// <summary>
    /// An item of a menu or combo box: its text, or a separator.
    /// </summary>
    public class HeaderSeparatorItemBase : ViewModelBase
    {
        private string _stringVal = string.Empty;
        private bool _isSeparator;

        public string StringVal
        {
            get => _stringVal;
            set => SetProperty(ref _stringVal, value);
        }

        public bool IsSeparator
        {
            get => _isSeparator;
            set => SetProperty(ref _isSeparator, value);
        }
    }
}
