/*
 * Border that shows one of two UI elements, depending on whether a named feature is switched on.
 * FeatureName, EnabledUIElement and DisabledUIElement are plain dependency properties with no
 * callbacks. Assigning FeatureSwitchAppContext hands the work to FeatureSwitchableBorderLogic,
 * which asks the context about FeatureName and puts the matching element into Child. The choice is
 * made only when the context value changes, so the name and both elements must already be set by
 * then. Later edits to them, or a change in the feature's state, leave Child as it is until a
 * different context instance is assigned.
 */
using System.Windows;
using System.Windows.Controls;

namespace ObsaDex.ExtensibilityFramework.Camtasia
{
    public class FeatureSwitchableBorder : Border
    {
        public static readonly DependencyProperty FeatureNameProperty =
            DependencyProperty.Register(nameof(FeatureName), 
                typeof(string), 
                typeof(FeatureSwitchableBorder),
                new PropertyMetadata(string.Empty));

        public string FeatureName
        {
            get => (string) GetValue(FeatureNameProperty);
            set => SetValue(FeatureNameProperty, value);
        }

        public static readonly DependencyProperty EnabledUIElementProperty =
            DependencyProperty.Register(nameof(EnabledUIElement), 
                typeof(UIElement), 
                typeof(FeatureSwitchableBorder),
                new PropertyMetadata(null));

        public UIElement EnabledUIElement
        {
            get => (UIElement) GetValue(EnabledUIElementProperty);
            set => SetValue(EnabledUIElementProperty, value);
        }

        public static readonly DependencyProperty DisabledUIElementProperty =
            DependencyProperty.Register(nameof(DisabledUIElement), 
                typeof(UIElement), 
                typeof(FeatureSwitchableBorder),
                new PropertyMetadata(null));

        public UIElement DisabledUIElement
        {
            get => (UIElement) GetValue(DisabledUIElementProperty);
            set => SetValue(DisabledUIElementProperty, value);
        }

        /// <summary>
        /// Only this property registers a change callback, so it alone drives the Child swap.
        /// </summary>
        public static readonly DependencyProperty FeatureSwitchAppContextProperty =
            DependencyProperty.Register(nameof(FeatureSwitchAppContext), 
                typeof(IFeatureSwitchAppContext), 
                typeof(FeatureSwitchableBorder),
                new PropertyMetadata(null, OnFeatureSwitchAppContextChanged));

        public IFeatureSwitchAppContext FeatureSwitchAppContext
        {
            get => (IFeatureSwitchAppContext) GetValue(FeatureSwitchAppContextProperty);
            set => SetValue(FeatureSwitchAppContextProperty, value);
        }

        /// <summary>
        /// The static callback that PropertyMetadata requires; it forwards the new context to the
        /// instance method on the border that changed.
        /// </summary>
        private static void OnFeatureSwitchAppContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            ((FeatureSwitchableBorder) sender).OnFeatureSwitchAppContextChanged((IFeatureSwitchAppContext) e.NewValue);
        }

        /// <summary>
        /// Clearing the context to null does nothing, and the current Child stays in place.
        /// </summary>
        private void OnFeatureSwitchAppContextChanged(IFeatureSwitchAppContext featureSwitchAppContext)
        {
            if (featureSwitchAppContext != null)
            {
                FeatureSwitchableBorderLogic logic = new FeatureSwitchableBorderLogic(featureSwitchAppContext);
                logic.SetChildItem(FeatureName,this,EnabledUIElement,DisabledUIElement);
            }
        }
    }
}
