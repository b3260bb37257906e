using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace HDP6600.DriverUI.utl
{
    public static class EmbeddedAssemblyLoader
    {
        private static Dictionary<string, Assembly> _libs = new Dictionary<string, Assembly>();

        /// <summary>
        /// Loads an embedded assembly.
        /// 
        /// Uses a static dictonary to cache the assembly requested to save time.
        /// </summary>
        /// <returns>The Assembly</returns>
        public static Assembly FindAssembly(object sender, ResolveEventArgs args)
        {
            // Keep only the simple name, so requests differing in version or culture share one
            // cache entry.
            string dllName = new AssemblyName(args.Name).Name;

            Assembly a = null;

            if (_libs.TryGetValue(dllName, out a))
            {
                return a;
            }

            //The full path of the dll in it's current location
            string resourceName = typeof(EmbeddedAssemblyLoader).Namespace + ".Resources." + dllName + ".dll";

            //Create the file stream for the dll
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                if (stream != null)//Found it yay!
                {
                    a = Assembly.Load(new BinaryReader(stream).ReadBytes((int)  stream.Length));
                }
            }

            // Null is cached too, so a missing resource is not searched for again.
            _libs[dllName] = a;
            return a;
        }
    }
}
