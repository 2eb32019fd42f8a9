/*
 * Wraps a native preview engine for managed callers. The constructor enters a single-threaded COM
 * apartment, builds the callback delegates, creates the native service and registers the
 * delegates' function pointers with it. The playback and query methods forward to that service and
 * fall back to doing nothing, false or zero when it is null. The native engine calls back into the
 * private handlers, which turn its data into event args and raise the public events. Dispose
 * clears the callbacks first and undoes COM initialization only on the thread that did it.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using WPFCSRenderLib.Interfaces;

namespace CSRenderLibInterop
{
	public unsafe partial class PreviewCLRWrapper
	{
		private const uint COINIT_APARTMENTTHREADED = 2;

		[DllImport("ole32.dll")]
		private static extern int CoInitializeEx(IntPtr pvReserved, uint dwCoInit);

		[DllImport("ole32.dll")]
		private static extern void CoUninitialize();

		// --- PUBLIC ---

		public PreviewCLRWrapper(int rendererType, bool useHardwareDecoding)
		{
			_rendererType = rendererType;
			_useHardwareDecoding = useHardwareDecoding;

			// The engine needs a single-threaded COM apartment on the constructing thread. Only a
			// successful call (S_OK or S_FALSE) is balanced later, on this same thread.
			_comInitializedThread = CoInitializeEx(IntPtr.Zero, COINIT_APARTMENTTHREADED) >= 0 ? Thread.CurrentThread : null;
			// The delegates must exist before their function pointers are taken below. They stay
			// in fields so they are not collected while native code still holds those pointers.
			CreateDelegates();
			_actualPreviewService = CSRenderLib.PreviewServiceManager.Create(_rendererType, _useHardwareDecoding);
			_actualPreviewService->SetCallbacks(Marshal.GetFunctionPointerForDelegate(_receivedVideoFrameMessageDelegate),
				Marshal.GetFunctionPointerForDelegate(_receivedSharedPlayHeadDataMessageDelegate),
				Marshal.GetFunctionPointerForDelegate(_receivedSharedPlayStateMessageDelegate));
		}

		public void Dispose()
		{
			Dispose(true);
			// After an explicit Dispose the finalizer is skipped, so the cleanup does not run a
			// second time.
			GC.SuppressFinalize(this);
		}

		public virtual void Play()
		{
			// A null service makes this call, like the other forwarding methods, a silent no-op.
			if (_actualPreviewService != null) _actualPreviewService->Play();
		}

		public void PlaySelection(long cstimeStart, long cstimeEnd)
		{
			if (_actualPreviewService != null) _actualPreviewService->PlaySelection(cstimeStart, cstimeEnd);
		}

		public void PlayTo(long cstimeEnd)
		{
			if (_actualPreviewService != null) _actualPreviewService->PlayTo(cstimeEnd);
		}

		public virtual void Pause()
		{
			if (_actualPreviewService != null) _actualPreviewService->Pause();
		}

		public virtual bool IsRunning()
		{
			if (_actualPreviewService != null)
			{
				return _actualPreviewService->IsRunning();
			}
			else
				return false;
		}

		public virtual bool SeekToTime(long seekTime)
		{
			if (_actualPreviewService != null)
			{
				return _actualPreviewService->SeekToTime(seekTime);
			}
			else
				return false;
		}

		public virtual long GetTimelineDuration()
		{
			// Stays 0 when there is no service, so callers cannot tell that case apart from an
			// empty timeline.
			long duration = 0;
			if (_actualPreviewService != null)
			{
				duration = _actualPreviewService->GetTimelineDuration();
			}

			return duration;
		}

		public virtual double GetEditRate()
		{
			double returnVal = 0.0;
			if (_actualPreviewService != null)
			{
				returnVal = _actualPreviewService->GetEditRate();
			}

			return returnVal;
		}

		// --- PROTECTED ---

		protected virtual void Dispose(bool disposing)
		{
			// The engine must stop calling back before the delegates can be collected.
			ClearCallbacks();
			// Balances the constructor's CoInitializeEx once, and only on the thread that made it;
			// the finalizer never uninitializes COM, since finalizers run on another thread.
			if (disposing && _comInitializedThread == Thread.CurrentThread)
			{
				CoUninitialize();
				_comInitializedThread = null;
			}
		}

		~PreviewCLRWrapper()
		{
			Dispose(false);
		}

		// --- UNMANAGED TO MANAGED ---

		private void CreateDelegates()
		{
			_receivedVideoFrameMessageDelegate = new ReceivedVideoFrameMessageDelegate(ReceivedVideoFrameMessageHandler);
			_receivedSharedPlayHeadDataMessageDelegate = new ReceivedSharedPlayHeadDataMessageDelegate(ReceivedSharedPlayHeadDataMessageHandler);
			_receivedSharedPlayStateMessageDelegate = new ReceivedSharedPlayStateMessageDelegate(ReceivedSharedPlayStateMessageHandler);

			// One args object is reused for every video frame, and each frame overwrites its
			// fields. Subscribers that need the data after their handler returns must copy it out.
			_receivedVideoFrameEventArgs = new ReceivedVideoFrameEventArgs();
		}

		private void ClearCallbacks()
		{
			_actualPreviewService->ClearCallbacks();
		}

		private void ReceivedVideoFrameMessageHandler(Gdiplus.Bitmap* bitmap, long time)
		{
			// Each frame becomes a new managed Bitmap that does not depend on the native frame.
			// Nothing in this class disposes these bitmaps.
			_receivedVideoFrameEventArgs.VideoFrame = MediaSourceHelper.GdiplusBitmapPtrToCSharpBitmap(bitmap);
			_receivedVideoFrameEventArgs.Time = time;

			ReceivedVideoFrameMessage?.Invoke(this, _receivedVideoFrameEventArgs);
		}

		private void ReceivedSharedPlayHeadDataMessageHandler(long time)
		{
			// Unlike video frames, play-head updates get a fresh args object for each call.
			ReceivedSharedPlayHeadDataUpdateEventArgs eventArgs = new ReceivedSharedPlayHeadDataUpdateEventArgs();
			eventArgs.PlayheadTime = time;

			ReceivedSharedPlayHeadDataMessage?.Invoke(this, eventArgs);
		}

		private void ReceivedSharedPlayStateMessageHandler()
		{
			ReceivedSharedPlayStateUpdateEventArgs eventArgs = new ReceivedSharedPlayStateUpdateEventArgs();

			ReceivedSharedPlayStateMessage?.Invoke(this, eventArgs);
		}
	}
}
