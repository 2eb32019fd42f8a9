/*
 * Hides a UI element whose feature is switched off, choosing the method from its logical parent's
 * type. It is removed from an ItemsControl's Items, collapsed inside a Panel, or detached as a
 * Decorator's Child. Enabled features, and any other parent type, leave the element untouched.
 */
using System.Windows;
using System.Windows.Controls;

namespace Theming.UI
{
    internal class FeatureSwitchLogic
    {
        public FeatureSwitchLogic(ObsaDex.ExtensibilityFramework.Camtasia.IFeatureSwitchAppContext featureSwitchAppContext)
        {
            _featureSwitchAppContext = featureSwitchAppContext;
        }

        internal void SetAvailability(string featureName, UIElement element, UIElement parent)
        {
            if (!_featureSwitchAppContext.IsFeatureEnabled(featureName))
            {
                if (parent is ItemsControl parentItemsControl)
                {
                    parentItemsControl.Items.Remove(element);
                }
                else if (parent is Panel)
                {
                    // Collapsed keeps the element among the panel's children but gives it no
                    // layout space.
                    element.Visibility = Visibility.Collapsed;
                }
                else if (parent is Decorator parentDecorator)
                {
                    parentDecorator.Child = null;
                }
            }
        }

        private ObsaDex.ExtensibilityFramework.Camtasia.IFeatureSwitchAppContext _featureSwitchAppContext;
    }
}
