/*
 * Defines an attached "Name" property. When it is set on a UI element, the code asks the static
 * FeatureSwitchAppContext whether that named feature is enabled, and FeatureSwitchLogic hides or
 * detaches the element if it is not. FeatureSwitchAppContext must be assigned before the property
 * is set; a change made while the context is null is ignored.
 */
using System.Windows;

namespace Theming.UI
{
    public class FeatureSwitch : DependencyObject
    {
        public static ObsaDex.ExtensibilityFramework.Camtasia.IFeatureSwitchAppContext FeatureSwitchAppContext { get; set; }

        public static readonly DependencyProperty NameProperty =
            DependencyProperty.RegisterAttached(_name, typeof(string), typeof(FeatureSwitch), new FrameworkPropertyMetadata(string.Empty, OnNameChanged));

        /// <summary>
        /// A const, so it is usable in the static initializer of NameProperty above even though it
        /// is declared later.
        /// </summary>
        private const string _name = "Name";

        public static void SetName(UIElement element, string value)
        {
            element.SetValue(NameProperty, value);
        }

        public static string GetName(UIElement element)
        {
            return (string)element.GetValue(NameProperty);
        }

        private static void OnNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Without a context nothing is done, and the element stays as declared.
            if (FeatureSwitchAppContext != null)
            {
                // The logical parent decides how the element is taken out. Its type picks one of
                // removal from items, collapsing, or detaching.
                var parent = LogicalTreeHelper.GetParent(d);
                var featureSwitchLogic = new FeatureSwitchLogic(FeatureSwitchAppContext);
                featureSwitchLogic.SetAvailability(e.NewValue.ToString(), (UIElement)d, (UIElement)parent);
            }
        }
    }
}
