using System;
using System.Linq;
using System.Reflection;
using OpenXmlExtractor.Properties;

                

namespace OpenXmlExtractor
{
    class Program
    {

		/// <summary>
		/// Helper method to resolve the dll file DocumentFormat.OpenXml, which is embedded in the exe as a resource rather than loaded from disk
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
		/// <returns></returns>
		private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
		{
			if (args.Name.Contains("DocumentFormat.OpenXml"))
			{
				// The whole assembly is loaded from the embedded resource bytes.
				return Assembly.Load(Resources.DocumentFormat_OpenXml);
			}
			// Returning null leaves every other name unresolved, so the default load failure
			// stands.
			return null;
		}

		/// <summary>
		/// Initializes the program (used to call the helper method, CurrentDomain_AssemblyResolve, above
		/// </summary>
		private static void Initialize()
		{
			// The handler is registered before anything touches the library, so the first load of
			// the DocumentFormat.OpenXml assembly can go through it.
			AppDomain.CurrentDomain.AssemblyResolve +=
				new ResolveEventHandler(CurrentDomain_AssemblyResolve);
		}

        static int Main(string[] args)
        {
			// Initialize must run before DoExtract, which uses the embedded library's types.
			Initialize();
			return Extractor.DoExtract(args);
        }
    }
}
