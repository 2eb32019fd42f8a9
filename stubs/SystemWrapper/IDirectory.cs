// Stand-in for SystemInterface's IDirectory (library not served here): the members the theming plug-in calls.
using System.IO;

namespace SystemInterface.IO
{
    public interface IDirectory
    {
        string[] GetFiles(string path, string searchPattern);

        void CreateDirectory(string path);

        DirectoryInfo GetParent(string path);
    }
}
