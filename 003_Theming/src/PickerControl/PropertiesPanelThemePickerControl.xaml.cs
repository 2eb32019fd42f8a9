using System.Windows;
using System.Windows.Controls;

namespace Theming.PickerControl
{
    /// <summary>
    /// Interaction logic for PropertiesPanelThemePickerControl.xaml
    /// </summary>
    public partial class PropertiesPanelThemePickerControl : UserControl
    {
        /// <summary>
        /// Host control for the properties-panel picker. Its content is not defined in this XAML.
        /// </summary>
        public PropertiesPanelThemePickerControl()
        {
            InitializeComponent();
        }
    }
}
