using System.Windows;
using System.Windows.Controls;

namespace Theming.PickerControl
{
    /// <summary>
    /// Interaction logic for ThemePicker.xaml
    /// </summary>
    public partial class ThemePicker : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the ThemePicker class.
        /// </summary>
        public ThemePicker()
        {
            // Loads the XAML-defined menu.
            InitializeComponent();
        }
    }
}
