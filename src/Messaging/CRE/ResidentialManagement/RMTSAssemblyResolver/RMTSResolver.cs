using System;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;

namespace Sage.Messaging.CRE.ResidentialManagement.RMTSAssemblyResolver
{
	/// <summary>
	/// This class uses the COM interop to expose the RMTSResolver and its methods.
	/// Because the class file is decorated with ClassInterface and Guid attributes, 
	/// these attributes are used to generate the COM type.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("6D09527F-DBF2-48c5-99AC-7A5F9928C64A")]
	public class RMTSResolver : IRMTSResolver
	{
		public RMTSResolver()
		{
			// The handler is taken off before it is added, so however many instances there are, the
			// AppDomain holds it once.
			AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(ResolveAssembly);
			AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(ResolveAssembly);
		}

		private static System.Reflection.Assembly ResolveAssembly(object sender, ResolveEventArgs args)
		{
			// Use the AssemblyResolve event to load assemblies from the shared folder.

			System.Reflection.Assembly resolvedAssembly = null;

			string strLibPath;
			// A full name such as "Foo, Version=..., Culture=..." keeps only the text before the
			// first comma, so "Foo" maps to Foo.dll in the shared folder.
			if (args.Name.IndexOf(',') < 0)
			{
				// attempt to load the dll: the name is a simple assembly name
				strLibPath = Path.Combine(Sage.Configuration.Paths.SharedFolder, args.Name + ".dll");
			}
			else
			{
				// attempt to load the dll with the dll extension
				strLibPath = Path.Combine(Sage.Configuration.Paths.SharedFolder, args.Name.Substring(0, args.Name.IndexOf(',')) + ".dll");
			}

			if (File.Exists(strLibPath))
			{
				resolvedAssembly = System.Reflection.Assembly.LoadFile(strLibPath);
			}
				
			// A null return lets the runtime report its usual load failure.
			return resolvedAssembly;
		}

		
	}
}
