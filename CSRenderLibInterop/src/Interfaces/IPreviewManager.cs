using System;

namespace WPFCSRenderLib.Interfaces
{
    /// <summary>
    /// What the preview engine tells its listeners: rendered frames, playhead moves and play state
    /// changes.
    /// </summary>
    public interface IPreviewManager
    {
        event EventHandler<ReceivedVideoFrameEventArgs> ReceivedVideoFrameMessage;

        event EventHandler<ReceivedSharedPlayHeadDataUpdateEventArgs> ReceivedSharedPlayHeadDataMessage;

        event EventHandler<ReceivedSharedPlayStateUpdateEventArgs> ReceivedSharedPlayStateMessage;
    }

    public class ReceivedVideoFrameEventArgs : EventArgs
    {
        public System.Drawing.Bitmap VideoFrame { get; set; }

        public long Time { get; set; }
    }

    public class ReceivedSharedPlayHeadDataUpdateEventArgs : EventArgs
    {
        public long PlayheadTime { get; set; }
    }

    public class ReceivedSharedPlayStateUpdateEventArgs : EventArgs
    {
    }
}
