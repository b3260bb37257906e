using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace DriverUI.enc
{
   // Referenced assemblies have a dependency on DevExpress
   // This could also apply to other libraries

   public static class EmbeddedAssemblyLoader
   {
      private static Dictionary<string, Assembly> _libs = new Dictionary<string, Assembly>();

      // Function to find the external Assembly
      public static Assembly FindAssembly(object sender, ResolveEventArgs args)
      {
         // Get the assembly name
         string assemblyName = new AssemblyName(args.Name).Name;
         Assembly assembly = null;

         // Check if there is a cached version
         if(_libs.TryGetValue(assemblyName, out assembly))
         {
            return assembly;
         }
         // Read the embeded assembly
         string resourceName = typeof(EmbeddedAssemblyLoader).Namespace + ".Resources." + assemblyName + ".dll";

         using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
         {
            // When no resource matches, null is returned and also cached, so that name is not
            // looked up again.
            if(stream != null)
            {
               byte[] buffer = new BinaryReader(stream).ReadBytes((int)stream.Length);
               // Loading from bytes needs no file on disk. The cache keeps one loaded instance per
               // simple name, so the version and culture in the request are ignored.
               assembly = Assembly.Load(buffer);
            }
         }

         // Save the assembly to a local variable
         _libs[assemblyName] = assembly;

         // return the assembly
         return assembly;
      }
   }
}
