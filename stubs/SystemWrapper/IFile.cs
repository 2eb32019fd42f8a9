// Stand-in for SystemInterface's IFile (library not served here): the members the theming plug-in calls.
namespace SystemInterface.IO
{
    public interface IFile
    {
        string ReadAllText(string path);

        void Delete(string path);
    }
}
