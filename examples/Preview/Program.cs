using System;
using CSRenderLib;
using CSRenderLibInterop;

namespace Preview
{
    /// <summary>
    /// Drives the preview wrapper over the stand-in engine and prints what the engine does.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            // As the editor does when it loads a project: a 1 second timeline at 10 frames a second.
            PreviewServiceManager.TimelineDuration = 1000;
            PreviewServiceManager.TimelineEditRate = 10;

            using (var preview = new PreviewCLRWrapper(0, false))
            {
                preview.ReceivedVideoFrameMessage += (_, e) => Console.WriteLine($"frame at {e.Time}: {e.VideoFrame.Width}x{e.VideoFrame.Height}");
                preview.ReceivedSharedPlayHeadDataMessage += (_, e) => Console.WriteLine($"playhead at {e.PlayheadTime}");
                preview.ReceivedSharedPlayStateMessage += (_, e) => Console.WriteLine($"play state: {(preview.IsRunning() ? "playing" : "stopped")}");

                Console.WriteLine($"duration {preview.GetTimelineDuration()}, edit rate {preview.GetEditRate()}");
                Console.WriteLine($"seek to 500: {preview.SeekToTime(500)}");
                Console.WriteLine($"seek to 1500: {preview.SeekToTime(1500)}");
                Console.WriteLine("play selection 200 to 500");
                preview.PlaySelection(200, 500);
                Console.WriteLine("pause");
                preview.Pause();
            }
        }
    }
}
