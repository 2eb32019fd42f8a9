namespace Theming.Model
{
    /// <summary>
    /// Interface for holding a Source file path.
    /// </summary>
    public interface IMediaSource
    {
        /// <summary>
        /// The source file path.
        /// </summary>
        string SourcePath { get; set; }
    }
}
