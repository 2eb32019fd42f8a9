/*
 * Closes the wrapped window after setting its DialogResult, which a modal caller reads once
 * ShowDialog returns.
 */
using System.Windows;

namespace Theming.ViewModels
{
	public class ViewService : IViewService
	{
		private readonly Window _window;

		public ViewService(Window window)
		{
			_window = window;
		}

		public void DismissView(bool dialogResult)
		{
			_window.DialogResult = dialogResult;
			_window.Close();
		}
	}
}
