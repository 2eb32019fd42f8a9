/*
 * Window code-behind that asks PopupStaysOpenOnClickBehavior to close popups whenever the dialog
 * stops being the active window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WPFCommonControls.AttachedBehaviors;

namespace Theming.UI
{
    public partial class ThemeManagerDialog : Window
    {
        public ThemeManagerDialog()
        {
            InitializeComponent();
            Deactivated += OnDeactivated;
        }

        private void OnDeactivated(object sender, EventArgs e)
        {
            PopupStaysOpenOnClickBehavior.ClosePopupsIfNecessary(true);
        }
    }
}
