/*
 * Wraps a media file path. It converts implicitly from a string and explicitly back to one, and
 * ToString returns the stored path unchanged. JSON handling goes through
 * ToStringJsonSerializerConverter.
 */
using Newtonsoft.Json;
using Theming.Model.JsonConversion;

namespace Theming.Model
{
	[JsonConverter(typeof(ToStringJsonSerializerConverter))]
    public class MediaSource : IMediaSource
    {
        public string SourcePath { get; set; }

        public MediaSource(string sourcePath)
        {
            SourcePath = sourcePath;
        }

        public static implicit operator MediaSource(string inputString)
        {
            return new MediaSource(inputString);
        }

        public static explicit operator string(MediaSource mediaSource)
        {
            return mediaSource.ToString();
        }
        public override string ToString()
        {
            return this.SourcePath;
        }
    }
}
