// NorviRix copy of DriverUI.clr.EmbeddedAssemblyLoader: the resource names key on this namespace.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;

namespace NorviRix
{
    /// <summary>
    /// Loads assemblies from DLLs embedded as manifest resources. FindAssembly has the signature of
    /// an AssemblyResolve handler.
    /// </summary>
    public static class EmbeddedAssemblyLoader
    {

        /// <summary>
        /// Cache keyed by simple assembly name. A name with no resource is stored as null, so later
        /// requests return null without searching again.
        /// </summary>
        static Dictionary<string, Assembly> _libs = new Dictionary<string, Assembly>();
        public static System.Reflection.Assembly FindAssembly(object sender,
                                                    System.ResolveEventArgs args)
        {
            string assemblyName = new System.Reflection.AssemblyName(args.Name).Name;
            Assembly assem = null;
            if (_libs.TryGetValue(assemblyName, out assem))
            {
                return assem;
            }
            string resourceName = typeof(EmbeddedAssemblyLoader).Namespace + ".Resources." + assemblyName + ".dll";
            using (Stream stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                if (stream != null)
                {
                    byte[] buffer   = new BinaryReader(stream).ReadBytes((int)stream.Length);
                    assem = System.Reflection.Assembly.Load(buffer);
                }
            }
            _libs[assemblyName] = assem;
            return assem;
        }

    }

}
