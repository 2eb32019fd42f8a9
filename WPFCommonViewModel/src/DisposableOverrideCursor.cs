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
                    // Clears whatever cursor is current at that moment, which may not be the one
                    // passed in. The cursor is not disposed: it belongs to the caller, and may be a
                    // shared built-in one such as the wait cursor.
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
