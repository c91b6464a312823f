using System;
using System.Reflection;
using System.Resources;

namespace FileEncryption
{
	//this is so we can add an assembly resolver
	internal sealed partial class AssemblyResolver
	{
		static readonly Assembly resolvedAssembly;

		/// <summary>
		/// Runs once before first use, so both handlers are attached before any resolution is
		/// attempted.
		/// </summary>
		static AssemblyResolver()
		{
			AppDomain.CurrentDomain.AssemblyResolve +=new ResolveEventHandler(OnAssemblyResolve);
			AppDomain.CurrentDomain.ResourceResolve +=new ResolveEventHandler(OnResourceResolve);


            String resourceName = FindEmbeddedAssemblyName(Assembly.GetExecutingAssembly());

            // Kept in a static read-only field, so the lookup happens only once per application
            // domain.
            resolvedAssembly = EmbeddedAssemblyLoader.Load(resourceName);
		}

		/// <summary>
		/// The name of the first manifest resource that is an assembly carried inside this one,
		/// or null.
		/// </summary>
		static String FindEmbeddedAssemblyName(Assembly assembly)
		{
			foreach (String name in assembly.GetManifestResourceNames())
				if (name.EndsWith(".dll"))
					return name;
			return null;
		}

		static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
		{
			if (resolvedAssembly != null && resolvedAssembly.FullName == args.Name)
				return resolvedAssembly;
			return null;
		}

		static Assembly OnResourceResolve(object sender, ResolveEventArgs args)
		{
			if (resolvedAssembly != null && resolvedAssembly.GetManifestResourceInfo(args.Name) != null)
				return resolvedAssembly;
			return null;
		}
    }
}
