using System;
using System.Windows.Input;

namespace WPFCommonViewModel
{
    public class DisposableOverrideCursor : IDisposable
    {
        public DisposableOverrideCursor(Cursor cursor)
        {
            Mouse.OverrideCursor = cursor;
        }

        ~DisposableOverrideCursor()
        {
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_isDisposed)
            {
                // Only an explicit Dispose restores the pointer; finalization leaves it unchanged.
                if (disposing)
                {
                    // Disposes and clears whatever cursor is current at that moment, which may not
                    // be the one passed in.
                    Mouse.OverrideCursor?.Dispose();
                    Mouse.OverrideCursor = null;
                }

                _isDisposed = true;
            }
        }

        private bool _isDisposed;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
