using System.Windows.Input;

namespace WPFCommonControls.Interfaces
{
    /// <summary>
    /// A control from which a color is picked; SelectColorCommand runs with the picked color.
    /// </summary>
    public interface IColorSelector
    {
        ICommand SelectColorCommand { get; set; }
    }
}
