/*
 * Resolves an assembly request by loading a DLL embedded in this assembly, chosen by the current
 * UI culture's two-letter language code, and caches the result by simple assembly name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Globalization;
using System.IO;

namespace DriverUI.res
{
    public class LocalizedResource
    {
        /// <summary>
        /// A stored null also counts as a hit, so a name that was not found returns null later
        /// without another lookup.
        /// </summary>
        private static Dictionary<string, Assembly> _libs = new Dictionary<string, Assembly>();
    
        public static Assembly FindResource(object sender, ResolveEventArgs args)
        {
            AssemblyName myAssemblyName = new AssemblyName(args.Name);
            
            string libraryName = myAssemblyName.Name;
        
            Assembly ret = null;
            if (_libs.TryGetValue(libraryName, out ret))
            {
                return ret;
            }
        
            CultureInfo cultureInfo = Thread.CurrentThread.CurrentUICulture;
    
            // For UI culture fr-FR and request "Foo, Version=…", this gives
            // "DriverUI.res.Resources.fr.Foo.dll".
            String resourceName = typeof (LocalizedResource).Namespace + ".Resources." + cultureInfo.TwoLetterISOLanguageName + "." + libraryName + ".dll";
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                if (stream != null)
                {
                    byte[] buffer = new BinaryReader(stream).ReadBytes((int)stream.Length);
                    // Loads the DLL from its raw bytes rather than from a file path.
                    ret = Assembly.Load(buffer);
                }
            }
    
            _libs[libraryName] = ret;
            return ret;
        }     
    }
}
