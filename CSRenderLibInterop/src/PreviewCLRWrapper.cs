using System;
using System.Threading;
using WPFCSRenderLib.Interfaces;

namespace CSRenderLibInterop
{

	public unsafe partial class PreviewCLRWrapper : IPreviewManager, IDisposable
	{
		// --- IPreviewManager ---
		public virtual event EventHandler<ReceivedVideoFrameEventArgs> ReceivedVideoFrameMessage;

		public virtual event EventHandler<ReceivedSharedPlayHeadDataUpdateEventArgs> ReceivedSharedPlayHeadDataMessage;

		public virtual event EventHandler<ReceivedSharedPlayStateUpdateEventArgs> ReceivedSharedPlayStateMessage;

		// --- Private events

		private delegate void ReceivedVideoFrameMessageDelegate(Gdiplus.Bitmap* bitmap, long time);

		private delegate void ReceivedSharedPlayHeadDataMessageDelegate(long time);

		private delegate void ReceivedSharedPlayStateMessageDelegate();

		// --- Private member variables ---
		private CSRenderLib.PreviewServiceManager* _actualPreviewService;

		/// <summary>
		/// Kept as fields so the delegates handed to the native engine stay reachable; a delegate
		/// collected while native code still holds its pointer would crash on the next callback.
		/// </summary>
		private ReceivedVideoFrameMessageDelegate _receivedVideoFrameMessageDelegate;
		/// <summary>
		/// One instance is reused for every frame, so handlers must copy what they need before the
		/// next frame overwrites it.
		/// </summary>
		private ReceivedVideoFrameEventArgs _receivedVideoFrameEventArgs;
		private ReceivedSharedPlayHeadDataMessageDelegate _receivedSharedPlayHeadDataMessageDelegate;
		private ReceivedSharedPlayStateMessageDelegate _receivedSharedPlayStateMessageDelegate;

		/// <summary>
		/// Stored from the constructor, which creates the engine from them.
		/// </summary>
		private int _rendererType;
		private bool _useHardwareDecoding;

		/// <summary>
		/// The thread whose COM initialization the wrapper must undo, or null when there is none.
		/// </summary>
		private Thread _comInitializedThread;
	}

}
