/*
 * Mutable pair of a file's name and text; with no Equals override, lists compare instances by
 * reference.
 */
namespace Theming
{
    public class FileInfo
    {
        public string FileName
        {
            get; set;
        }

        public string FileContents
        {
            get; set;
        }
    }
}
