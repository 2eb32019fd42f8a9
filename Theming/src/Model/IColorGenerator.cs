/*
 * A single-method contract for producing a WPF Color.
 */
using System.Windows.Media;

namespace Theming.Model
{
    public interface IColorGenerator
    {
        Color GenerateColor();        
    }
}
