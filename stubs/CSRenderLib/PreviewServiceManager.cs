// Stand-in for the editor's native preview engine (a renderer, not rebuilt here): a plain timeline
// engine. A time unit is one millisecond; at an edit rate of R frames per second, frame n lies at
// time n * 1000 / R, rounded to the nearest unit. Frames are rendered at once, one after the other,
// on the calling thread; the renderer type and hardware decoding change nothing here.
using System;
using System.Runtime.InteropServices;

namespace CSRenderLib
{
    public unsafe struct PreviewServiceManager
    {
        public const int FrameWidth = 8;
        public const int FrameHeight = 4;
        public const int FrameStride = FrameWidth * 4 + 8;

        /// <summary>
        /// The loaded project's timeline, set before an engine is created, as the editor does when
        /// it loads a project.
        /// </summary>
        public static long TimelineDuration;
        public static double TimelineEditRate;

        private long _duration;
        private double _editRate;
        private long _playhead;
        private bool _isRunning;
        private IntPtr _frameCallback;
        private IntPtr _playheadCallback;
        private IntPtr _playStateCallback;

        public static PreviewServiceManager* Create(int rendererType, bool useHardwareDecoding)
        {
            var engine = (PreviewServiceManager*)Marshal.AllocHGlobal(sizeof(PreviewServiceManager));
            *engine = new PreviewServiceManager { _duration = TimelineDuration, _editRate = TimelineEditRate };
            return engine;
        }

        public void SetCallbacks(IntPtr frameCallback, IntPtr playheadCallback, IntPtr playStateCallback)
        {
            _frameCallback = frameCallback;
            _playheadCallback = playheadCallback;
            _playStateCallback = playStateCallback;
        }

        public void ClearCallbacks()
        {
            SetCallbacks(IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// The pixel at (x, y) of the frame at a time: opaque, time in its middle bytes, its own index
        /// in the low byte.
        /// </summary>
        public static uint PixelAt(long time, int x, int y)
        {
            return 0xFF000000u | (uint)(time & 0xFFFF) << 8 | (uint)(y * FrameWidth + x);
        }

        public void Play() => Render(_playhead, _duration);

        public void PlayTo(long end) => Render(_playhead, end);

        public void PlaySelection(long start, long end) => Render(start, end);

        public void Pause()
        {
            _isRunning = false;
            TellPlayState();
        }

        public bool IsRunning() => _isRunning;

        public bool SeekToTime(long time)
        {
            if (time < 0 || time > _duration)
            {
                return false;
            }

            _playhead = time;
            if (_playheadCallback != IntPtr.Zero)
            {
                ((delegate* unmanaged[Cdecl]<long, void>)_playheadCallback)(time);
            }
            return true;
        }

        public long GetTimelineDuration() => _duration;

        public double GetEditRate() => _editRate;

        /// <summary>
        /// Renders the frames whose times lie from start up to, not including, end, until paused.
        /// </summary>
        private void Render(long start, long end)
        {
            _isRunning = true;
            TellPlayState();
            for (long frame = 0; _isRunning && FrameTime(frame) < end; frame++)
            {
                long time = FrameTime(frame);
                if (time >= start)
                {
                    RenderFrame(time);
                    SeekToTime(time);
                }
            }

            if (_isRunning)
            {
                // Played to the end of the range: the playhead rests there.
                _isRunning = false;
                SeekToTime(end);
                TellPlayState();
            }
        }

        private long FrameTime(long frame) => (long)Math.Round(frame * 1000 / _editRate);

        private void RenderFrame(long time)
        {
            var pixels = (byte*)Marshal.AllocHGlobal(FrameStride * FrameHeight);
            for (int y = 0; y < FrameHeight; y++)
            {
                for (int x = 0; x < FrameWidth; x++)
                {
                    ((uint*)(pixels + y * FrameStride))[x] = PixelAt(time, x, y);
                }
            }

            var bitmap = new Gdiplus.Bitmap { Width = FrameWidth, Height = FrameHeight, Stride = FrameStride, Pixels = pixels };
            if (_frameCallback != IntPtr.Zero)
            {
                ((delegate* unmanaged[Cdecl]<Gdiplus.Bitmap*, long, void>)_frameCallback)(&bitmap, time);
            }
            // The frame's memory is gone once the callback returns.
            Marshal.FreeHGlobal((IntPtr)pixels);
        }

        private void TellPlayState()
        {
            if (_playStateCallback != IntPtr.Zero)
            {
                ((delegate* unmanaged[Cdecl]<void>)_playStateCallback)();
            }
        }
    }
}
