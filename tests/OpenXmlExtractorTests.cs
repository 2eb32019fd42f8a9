/*
 * Builds a one-slide presentation in a fresh temporary folder, runs the extractor executable on it
 * as a separate process, and checks the exit code and the file it writes. The constructor gives
 * slide 256 five pictures, with ids 2 to 6, and one plain shape with id 7; each picture reaches
 * its media in a different way or has none, so each id drives one outcome. Extract runs one
 * extraction per call, and xUnit makes a new instance for each test, so each test has its own
 * folder and deck, which Dispose removes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Presentation;
using Xunit;
using A = DocumentFormat.OpenXml.Drawing;

namespace Tests
{
    public class OpenXmlExtractorTests : IDisposable
    {
        /// <summary>
        /// The embedded media contents; the success test compares the extracted files byte for byte
        /// with these arrays.
        /// </summary>
        private static readonly byte[] VideoBytes = { 1, 2, 3, 4, 5 };
        private static readonly byte[] AudioBytes = { 9, 8, 7 };
        /// <summary>
        /// A random name per instance keeps tests from sharing or overwriting each other's deck and
        /// output.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string _deck;

        public OpenXmlExtractorTests()
        {
            Directory.CreateDirectory(_folder);
            _deck = Path.Combine(_folder, "deck.pptx");
            using (var document = PresentationDocument.Create(_deck, PresentationDocumentType.Presentation))
            {
                var presentationPart = document.AddPresentationPart();
                // Slide id 256 is the id the tests pass to the extractor; the relationship id
                // "rIdSlide" must match the part added on the next line.
                presentationPart.Presentation = new Presentation(new SlideIdList(new SlideId { Id = 256U, RelationshipId = "rIdSlide" }));
                var slidePart = presentationPart.AddNewPart<SlidePart>("rIdSlide");

                // The media part types decide the extensions that the success test expects on the
                // output, .avi for the video and .mp3 for the audio.
                var video = document.CreateMediaDataPart(MediaDataPartType.Avi);
                video.FeedData(new MemoryStream(VideoBytes));
                slidePart.AddVideoReferenceRelationship(video, "rIdVideo");
                var audio = document.CreateMediaDataPart(MediaDataPartType.Mp3);
                audio.FeedData(new MemoryStream(AudioBytes));
                slidePart.AddAudioReferenceRelationship(audio, "rIdAudio");
                // This relationship points outside the package, so no media data can be read
                // through it; picture 6 links to it and the test expects exit code 6.
                slidePart.AddExternalRelationship("http://schemas.openxmlformats.org/officeDocument/2006/relationships/video", new Uri("elsewhere.mp4", UriKind.Relative), "rIdElsewhere");

                slidePart.Slide = new Slide(new CommonSlideData(new ShapeTree(
                    Picture(2, new A.VideoFromFile { Link = "rIdVideo" }),
                    Picture(3, new A.AudioFromFile { Link = "rIdAudio" }),
                    Picture(4),
                    Picture(5, new A.VideoFromFile { Link = "" }),
                    Picture(6, new A.VideoFromFile { Link = "rIdElsewhere" }),
                    new Shape(new NonVisualShapeProperties(new NonVisualDrawingProperties { Id = 7U, Name = "text" },
                        new NonVisualShapeDrawingProperties(), new ApplicationNonVisualDrawingProperties())))));
            }
        }

        /// <summary>
        /// Media elements go under ApplicationNonVisualDrawingProperties; called with none, as for
        /// picture 4, the picture refers to no media at all.
        /// </summary>
        private static Picture Picture(uint id, params OpenXmlElement[] media)
        {
            return new Picture(new NonVisualPictureProperties(
                new NonVisualDrawingProperties { Id = id, Name = "picture" + id },
                new NonVisualPictureDrawingProperties(),
                new ApplicationNonVisualDrawingProperties(media)));
        }

        /// <summary>
        /// Returns the extractor's exit code; the destination is given without an extension, and
        /// the tests look for the file with the media's extension added to it.
        /// </summary>
        private int Extract(string slideId, int shapeId, string destination)
        {
            // The executable's path comes from an assembly metadata entry; Single throws if that
            // entry is absent or given twice.
            var exe = typeof(OpenXmlExtractorTests).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == "ExtractorExe").Value;
            // Paths are quoted so that a temporary folder with spaces still arrives as one
            // argument; without the shell, the process's exit code can be read back.
            var startInfo = new ProcessStartInfo("mono", $"\"{exe}\" \"{_deck}\" {slideId} {shapeId} \"{destination}\"") { UseShellExecute = false };
            using (var process = Process.Start(startInfo))
            {
                // Waits with no timeout, so an extractor that hangs also hangs the test.
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        [Fact]
        public void ExtractsTheLinkedVideoAndAudioWithTheirExtensions()
        {
            var destination = Path.Combine(_folder, "out");
            Assert.Equal(0, Extract("256", 2, destination));
            // One destination serves both calls because the added extensions differ, .avi then
            // .mp3.
            Assert.Equal(VideoBytes, File.ReadAllBytes(destination + ".avi"));
            Assert.Equal(0, Extract("256", 3, destination));
            Assert.Equal(AudioBytes, File.ReadAllBytes(destination + ".mp3"));
        }

        /// <summary>
        /// Expected codes, traced through the deck: slide 257 does not exist (1), shape 7 is not a
        /// picture (3), picture 4 has no media (4), picture 5 has an empty link (5), picture 6
        /// links outside the package (6).
        /// </summary>
        [Theory]
        [InlineData("257", 2, 1)]
        [InlineData("256", 7, 3)]
        [InlineData("256", 4, 4)]
        [InlineData("256", 5, 5)]
        [InlineData("256", 6, 6)]
        public void ExitCodeTellsWhatWentWrong(string slideId, int shapeId, int exitCode)
        {
            Assert.Equal(exitCode, Extract(slideId, shapeId, Path.Combine(_folder, "out")));
        }

        [Fact]
        public void UnwritableDestinationExitsEight()
        {
            // The "missing" folder is never created, so the output cannot be written and the test
            // expects code 8.
            Assert.Equal(8, Extract("256", 2, Path.Combine(_folder, "missing", "out")));
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }
    }
}
