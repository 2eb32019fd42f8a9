/*
 * Chooses which of two elements a Decorator displays, based on the feature switch context's answer
 * for a feature name. The constructor requires the context and throws on null. Each SetChildItem
 * call replaces the container's Child, so a null element for the chosen state leaves the container
 * empty.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ObsaDex.ExtensibilityFramework.Camtasia
{
    public class FeatureSwitchableBorderLogic
    {
        private readonly IFeatureSwitchAppContext _featureSwitchAppContext;

        public FeatureSwitchableBorderLogic(IFeatureSwitchAppContext featureSwitchAppContext)
        {
            if(featureSwitchAppContext == null)
            {
                throw new ArgumentNullException(nameof(featureSwitchAppContext));
            }
            _featureSwitchAppContext = featureSwitchAppContext;
        }

        public void SetChildItem(string featureName, Decorator container, UIElement enabledUIElement,
            UIElement disabledUIElement)
        {
            if (_featureSwitchAppContext.IsFeatureEnabled(featureName))
            {
                container.Child = enabledUIElement;
            }
            else
            {
                container.Child = disabledUIElement;
            }
        }
    }
}
