/*
 * Drives PreviewCLRWrapper over a timeline whose duration and edit rate are set on
 * PreviewServiceManager, and records video frame times, playhead messages and play states through
 * the wrapper's events. Each assertion comes straight after Play, PlaySelection or PlayTo, so
 * every callback is expected to have arrived before those calls return. With the settings below,
 * frames arrive 100 time units apart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CSRenderLib;
using CSRenderLibInterop;
using Xunit;

namespace Tests
{
    public class PreviewWrapperTests : IDisposable
    {
        private readonly PreviewCLRWrapper _preview;
        private readonly List<long> _frames = new List<long>();
        private readonly List<long> _playheads = new List<long>();
        private readonly List<bool> _playStates = new List<bool>();

        public PreviewWrapperTests()
        {
            // These settings are static and must be set before the wrapper is built; the tests
            // expect GetTimelineDuration and GetEditRate to report them back.
            PreviewServiceManager.TimelineDuration = 1000;
            PreviewServiceManager.TimelineEditRate = 10;
            _preview = new PreviewCLRWrapper(0, false);
            _preview.ReceivedSharedPlayHeadDataMessage += (_, e) => _playheads.Add(e.PlayheadTime);
            // Records IsRunning as it stands when each play-state message arrives, so a start logs
            // true and an end logs false.
            _preview.ReceivedSharedPlayStateMessage += (_, e) => _playStates.Add(_preview.IsRunning());
        }

        [Fact]
        public void PlayingASelectionGivesItsFramesAtTheEditRate()
        {
            var bitmaps = new List<System.Drawing.Bitmap>();
            _preview.ReceivedVideoFrameMessage += (_, e) => { _frames.Add(e.Time); bitmaps.Add(e.VideoFrame); };

            // From 200 to 500 the frames are 200, 300 and 400, so the end time gives no frame; the
            // playhead still reports 500.
            _preview.PlaySelection(200, 500);

            Assert.Equal(new long[] { 200, 300, 400 }, _frames);
            for (int frame = 0; frame < _frames.Count; frame++)
            {
                for (int y = 0; y < PreviewServiceManager.FrameHeight; y++)
                {
                    for (int x = 0; x < PreviewServiceManager.FrameWidth; x++)
                    {
                        // Each pixel must equal PixelAt for that frame's time; ToArgb gives a
                        // signed int, so the expected value is cast to match.
                        Assert.Equal((int)PreviewServiceManager.PixelAt(_frames[frame], x, y), bitmaps[frame].GetPixel(x, y).ToArgb());
                    }
                }
            }
            Assert.Equal(new long[] { 200, 300, 400, 500 }, _playheads);
            Assert.Equal(new[] { true, false }, _playStates);
            Assert.False(_preview.IsRunning());
        }

        [Fact]
        public void PlayAndPlayToStartAtThePlayheadThatSeekMovesWithinTheTimeline()
        {
            _preview.ReceivedVideoFrameMessage += (_, e) => _frames.Add(e.Time);
            Assert.Equal(1000, _preview.GetTimelineDuration());
            Assert.Equal(10, _preview.GetEditRate());

            // 1001 is past the duration of 1000 and is refused with no playhead message; 700 is
            // accepted and gives the single message checked next.
            Assert.False(_preview.SeekToTime(1001));
            Assert.True(_preview.SeekToTime(700));
            Assert.Equal(new long[] { 700 }, _playheads);

            // Play then starts at the sought 700; frames run to 900 inclusive, while the last
            // playhead message is the duration, 1000.
            _preview.PlayTo(900);
            _preview.Play();

            Assert.Equal(new long[] { 700, 800, 900 }, _frames);
            Assert.Equal(1000, _playheads.Last());
        }

        [Fact]
        public void PauseStopsARunningPlay()
        {
            _preview.ReceivedVideoFrameMessage += (_, e) =>
            {
                _frames.Add(e.Time);
                if (e.Time == 300)
                {
                    // Pausing from inside the frame handler at 300 ends the play, so no later
                    // frame arrives and a false play state follows.
                    _preview.Pause();
                }
            };

            _preview.Play();

            Assert.Equal(new long[] { 0, 100, 200, 300 }, _frames);
            Assert.Equal(new[] { true, false }, _playStates);
            Assert.False(_preview.IsRunning());
        }

        [Fact]
        public void DisposingStopsTheEngineCallingBack()
        {
            _preview.ReceivedVideoFrameMessage += (_, e) =>
            {
                _frames.Add(e.Time);
                if (e.Time == 300)
                {
                    // Disposing inside the handler stops the callbacks, so neither later frames
                    // nor a false play state arrive.
                    _preview.Dispose();
                }
            };

            _preview.Play();

            Assert.Equal(new long[] { 0, 100, 200, 300 }, _frames);
            Assert.Equal(new[] { true }, _playStates);
        }

        public void Dispose()
        {
            // In the disposal test this is a second Dispose of the same wrapper.
            _preview.Dispose();
        }
    }
}
