namespace Theming.ViewModels
{
    /// <summary>
    /// Service that lets a view model dismiss its view.
    /// </summary>
    public interface IViewService
    {
        /// <summary>
        /// Dismisses the view with the given dialog result.
        /// </summary>
        /// <param name="dialogResult">The dialog result.</param>
        void DismissView(bool dialogResult);
    }
}
