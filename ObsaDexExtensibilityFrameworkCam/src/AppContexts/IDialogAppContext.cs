/*
 * Declares host dialogs a feature can show over an owner window: a text prompt checked by WPF
 * validation rules, and a confirmation with two buttons.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace ObsaDex.ExtensibilityFramework.Camtasia.AppContexts
{
    public interface IDialogAppContext : IAppContext
    {
        string ShowDialogWithTextBox(Window owner, string headerText, string labelForTextBox, 
            IEnumerable<ValidationRule> validationRules, int maxLength, string initialTextBoxValue);

        bool ShowConfirmationDialog(Window owner, string headerText, string primaryButtonContent, string secondaryButtonContent, string content);
    }
}
