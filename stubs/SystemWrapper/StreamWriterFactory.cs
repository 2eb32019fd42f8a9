// Stand-in for SystemWrapper's StreamWriterFactory and StreamWriterWrap (library not served here):
// hands on to System.IO.StreamWriter.
using System.IO;
using SystemInterface.IO;

namespace SystemWrapper.IO
{
    public class StreamWriterFactory : IStreamWriterFactory
    {
        public IStreamWriter Create(string path) => new StreamWriterWrap(new StreamWriter(path));
    }

    public class StreamWriterWrap : IStreamWriter
    {
        private readonly StreamWriter _streamWriter;

        public StreamWriterWrap(StreamWriter streamWriter)
        {
            _streamWriter = streamWriter;
        }

        public void Write(string value) => _streamWriter.Write(value);

        public void Dispose() => _streamWriter.Dispose();
    }
}
