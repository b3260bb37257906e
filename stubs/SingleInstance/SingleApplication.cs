// Stand-in for the SingleInstance library's SingleApplication: runs the application only when no
// other copy of it runs. A named Mutex is not shared between processes on Mono, so the copy that
// runs holds a lock on a file in the temp folder, named after the program.
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace SingleInstance
{
    public static class SingleApplication
    {
        /// <summary>
        /// Runs the message loop with the context, or returns at once when another copy holds
        /// the lock.
        /// </summary>
        public static bool Run(ApplicationContext context)
        {
            string name = Assembly.GetEntryAssembly().GetName().Name;
            string lockFile = Path.Combine(Path.GetTempPath(), name + "." + Environment.UserName + ".lock");
            using (var stream = new FileStream(lockFile, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                try
                {
                    stream.Lock(0, 1);
                }
                catch (IOException)
                {
                    Console.WriteLine("{0} is already running.", name);
                    return false;
                }
                Application.Run(context);
                stream.Unlock(0, 1);
            }
            return true;
        }
    }
}
