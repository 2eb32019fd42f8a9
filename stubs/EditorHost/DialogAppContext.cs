// Stand-in for the editor host's dialogs: plain windows built in code.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ObsaDex.ExtensibilityFramework.Camtasia.AppContexts;

namespace EditorHost
{
    public class DialogAppContext : IDialogAppContext
    {
        /// <summary>
        /// OK is taken only when every rule passes; a cancelled dialog gives null.
        /// </summary>
        public string ShowDialogWithTextBox(Window owner, string headerText, string labelForTextBox,
            IEnumerable<ValidationRule> validationRules, int maxLength, string initialTextBoxValue)
        {
            var textBox = new TextBox { MaxLength = maxLength, Text = initialTextBoxValue };
            var errorText = new TextBlock { Foreground = Brushes.Red };
            var okButton = new Button { Content = "OK", IsDefault = true };
            var dialog = NewDialog(owner, headerText, new Label { Content = labelForTextBox }, textBox, errorText,
                Buttons(okButton, new Button { Content = "Cancel", IsCancel = true }));
            okButton.Click += (_, __) =>
            {
                var failure = validationRules.Select(rule => rule.Validate(textBox.Text, CultureInfo.CurrentCulture)).FirstOrDefault(result => !result.IsValid);
                errorText.Text = failure?.ErrorContent as string;
                if (failure == null)
                {
                    dialog.DialogResult = true;
                }
            };
            return dialog.ShowDialog() == true ? textBox.Text : null;
        }

        public bool ShowConfirmationDialog(Window owner, string headerText, string primaryButtonContent, string secondaryButtonContent, string content)
        {
            var primaryButton = new Button { Content = primaryButtonContent, IsDefault = true };
            var dialog = NewDialog(owner, headerText, new TextBlock { Text = content },
                Buttons(primaryButton, new Button { Content = secondaryButtonContent, IsCancel = true }));
            primaryButton.Click += (_, __) => dialog.DialogResult = true;
            return dialog.ShowDialog() == true;
        }

        private static Window NewDialog(Window owner, string headerText, params UIElement[] rows)
        {
            var panel = new StackPanel { Margin = new Thickness(12) };
            foreach (var row in rows)
            {
                panel.Children.Add(row);
            }
            return new Window { Owner = owner, Title = headerText, Content = panel, SizeToContent = SizeToContent.WidthAndHeight, ResizeMode = ResizeMode.NoResize };
        }

        private static StackPanel Buttons(params Button[] buttons)
        {
            var panel = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            foreach (var button in buttons)
            {
                panel.Children.Add(button);
            }
            return panel;
        }
    }
}
