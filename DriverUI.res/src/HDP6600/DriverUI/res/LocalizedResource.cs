/*
 * Resolves an assembly request by loading a DLL embedded in this assembly, chosen by the current
 * UI language, and caches each result by short assembly name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;

namespace HDP6600.DriverUI.res
{
    public class LocalizedResource
    {
        /// <summary>
        /// Keyed by short name only, so the first result stays for later requests, even after the
        /// UI culture changes; a failed lookup is cached as null.
        /// </summary>
        private static Dictionary<string, Assembly> _libs = new Dictionary<string, Assembly>();
        public static Assembly FindResource(Object sender, ResolveEventArgs args)
        {
            string shortAssemblyName = new AssemblyName(args.Name).Name;

            Assembly assembly;
            if (_libs.TryGetValue(shortAssemblyName, out assembly))
            {
                return assembly;
            }

            CultureInfo ci = Thread.CurrentThread.CurrentUICulture;

            // For UI language "de" and short name "X", this yields
            // "HDP6600.DriverUI.res.Resources.de.X.dll".
            string resourceName = typeof(LocalizedResource).Namespace + ".Resources." +
                ci.TwoLetterISOLanguageName + "." + shortAssemblyName + ".dll";

            using (Stream resFilestream =
                Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                if (resFilestream != null)
                {
                    BinaryReader reader = new BinaryReader(resFilestream);
                    // The whole resource stream is read into memory and loaded from those bytes.
                    assembly = Assembly.Load(reader.ReadBytes((int)resFilestream.Length));
                }
            }
            _libs[shortAssemblyName] = assembly;
            return assembly;
        }
    }
}
