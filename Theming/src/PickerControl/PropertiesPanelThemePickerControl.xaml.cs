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
        /// Host control for the properties-panel picker, shown while the view model asks for it.
        /// </summary>
        public PropertiesPanelThemePickerControl()
        {
            InitializeComponent();
        }
    }
}
