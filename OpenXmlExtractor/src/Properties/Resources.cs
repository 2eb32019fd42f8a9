using System.IO;
using System.Reflection;

namespace OpenXmlExtractor.Properties
{
    /// <summary>
    /// Resources embedded in the exe.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The bytes of the DocumentFormat.OpenXml assembly.
        /// </summary>
        internal static byte[] DocumentFormat_OpenXml
        {
            get
            {
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("OpenXmlExtractor.DocumentFormat.OpenXml.dll"))
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    stream.CopyTo(memoryStream);
                    return memoryStream.ToArray();
                }
            }
        }
    }
}
