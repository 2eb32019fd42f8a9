// Stand-in for SystemWrapper's FileWrap (library not served here): hands on to System.IO.File.
using System.IO;
using SystemInterface.IO;

namespace SystemWrapper.IO
{
    public class FileWrap : IFile
    {
        public string ReadAllText(string path) => File.ReadAllText(path);

        public void Delete(string path) => File.Delete(path);
    }
}
