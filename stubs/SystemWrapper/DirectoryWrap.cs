// Stand-in for SystemWrapper's DirectoryWrap (library not served here): hands on to System.IO.Directory.
using System.IO;
using SystemInterface.IO;

namespace SystemWrapper.IO
{
    public class DirectoryWrap : IDirectory
    {
        public string[] GetFiles(string path, string searchPattern) => Directory.GetFiles(path, searchPattern);

        public void CreateDirectory(string path) => Directory.CreateDirectory(path);

        public DirectoryInfo GetParent(string path) => Directory.GetParent(path);
    }
}
