using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace WPFCommonControls.AttachedBehaviors
{
    /// <summary>
    /// Popups that stay open on click are closed here when their window no longer needs them.
    /// </summary>
    public static class PopupStaysOpenOnClickBehavior
    {
        /// <summary>
        /// When closePopups is true, every popup still open in the application is closed.
        /// </summary>
        public static void ClosePopupsIfNecessary(bool closePopups)
        {
            if (!closePopups)
            {
                return;
            }

            // An open popup shows its content in a presentation source of its own, whose root's
            // logical parent is the popup.
            var openPopups = PresentationSource.CurrentSources.OfType<PresentationSource>()
                .Select(source => (source.RootVisual as FrameworkElement)?.Parent as Popup)
                .Where(popup => popup != null && popup.IsOpen)
                .ToList();
            foreach (var popup in openPopups)
            {
                popup.IsOpen = false;
            }
        }
    }
}
