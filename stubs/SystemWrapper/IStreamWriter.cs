// Stand-in for SystemInterface's IStreamWriter and IStreamWriterFactory (library not served here).
using System;

namespace SystemInterface.IO
{
    public interface IStreamWriter : IDisposable
    {
        void Write(string value);
    }

    public interface IStreamWriterFactory
    {
        IStreamWriter Create(string path);
    }
}
