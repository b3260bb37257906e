/*
 * Starts the tray application: hooks embedded assembly loading, makes sure a Windows event log
 * source exists, parses the command line, loads the configuration and runs the tray application
 * until it ends. Static helpers save the configuration, write printer events to the event log as
 * "printer \ string ; sub string ; description", read such entries back from the live log or an
 * exported file, clear or export the log, and switch launch at login in the current user's Run
 * key. Main must set the log source before the log helpers are used, since they all go through
 * m_eventLog.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Windows.Forms;

namespace NorviRix
{
    public static class Program
    {
        /// <summary>
        /// Shared by every log helper; Main sets its Source, and WriteEntry cannot write without
        /// one.
        /// </summary>
        private static System.Diagnostics.EventLog m_eventLog = new System.Diagnostics.EventLog();

        private static AppConfig m_appConfig = new AppConfig();

        //
        // Takes a command line which must contain the config file name
        //
        private static string m_configFile = "";
        
        [STAThread]
        static void Main(string[] args)
        {
            // Registered first so that assembly lookups made by the code that follows can be
            // answered by EmbeddedAssemblyLoader.FindAssembly.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(EmbeddedAssemblyLoader.FindAssembly);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string applicationName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
            try
            {
                // The source name is the assembly name plus ":Printer Event", created in a log
                // named after the assembly. Creating a source usually needs administrator rights;
                // if the check or the creation throws, Main prints the error and exits before
                // reading any option.
                string myLogSourceString = applicationName + ":Printer Event";
                
                // Create the event source if it does not exist.
                if (!System.Diagnostics.EventLog.SourceExists(myLogSourceString))
                {
                    // Create the event source.
                    System.Diagnostics.EventLog.CreateEventSource(myLogSourceString, applicationName);
                }
                m_eventLog.Source = myLogSourceString;
            }
            catch (Exception e)
            {
                Console.WriteLine("{0} Error!: {1}", applicationName, e.Message);
                return;
            }

            bool show_help = false;
            
            // Emulation mode for debugging.
            bool emulation_mode = false;
            
            // Each callback writes straight to a local or field; "c|configFile=" takes a value, so
            // "-c statusMonitor.xml" sets m_configFile, while -h and -e become true when present.
            var p = new NDesk.Options.OptionSet() {
                { "h|help",				"show this message and exit", 				v => show_help = v != null },
                { "e|emulationMode",	"enter application emulation mode", 		v => emulation_mode = v != null },
                { "c|configFile=",      "file name and path to configuration file",  v => m_configFile = v}
            };

            try
            {
                // Parse returns options it does not know instead of throwing, and that result is
                // not used here, so for example a -c without a value is what reaches the catch
                // below.
                p.Parse (args);
            }
            catch (NDesk.Options.OptionException e)
            {
                Console.Write ("{0}: ", applicationName);
                Console.WriteLine (e.Message);
                Console.WriteLine ("Try `{0} --help' for more information.", applicationName);
                return;
            }

            if (show_help)
            {
                Console.WriteLine ("Usage: {0} [-e] [-c [configuration file]]", applicationName);
                Console.WriteLine ("Specify the configuration file.");
                Console.WriteLine ("e.g. {0} -c statusMonitor.xml", applicationName);
                Console.WriteLine ();
                Console.WriteLine ("Options:");
                p.WriteOptionDescriptions (Console.Out);
                return;
            }

            // Need to specify a configuration file.
            if (m_configFile.Length == 0)
            {
                // Reached when -c was never given, since m_configFile keeps its empty initial
                // value.
                Console.WriteLine("Must specify configuration and string definition files. Try `{0} --help' for more information.", applicationName);
                return;
            }

            try
            {
                m_appConfig.Initialize(m_configFile);
                // Set after Initialize returns; if Initialize throws, the flag is never applied
                // and Main exits.
                m_appConfig.EmulationMode = emulation_mode;
            }
            catch (Exception e)
            {
                Console.WriteLine("{0} Error!: {1}", applicationName, e.Message);
                return;
            }
            
            // Run blocks until the tray application ends; the icon is shown before it and hidden
            // once it returns.
            TaskTrayApplication taskTrayApplication = new TaskTrayApplication(m_appConfig);
            taskTrayApplication.ShowNotifyIcon();
            SingleInstance.SingleApplication.Run(taskTrayApplication);
            taskTrayApplication.HideNotifyIcon();
        }

        public static void SaveConfigurationToFile()
        {
            // Writes the file only when the configuration has unsaved changes, back to the path
            // it was loaded from.
            if (m_appConfig.IsDirty)
            {
                m_appConfig.FlushToFile();
            }
        }

        /// <summary>
        /// Looks up the texts for stringID through the configuration and writes one entry in the
        /// "printer \ string ; sub string ; description" form that GetSystemEvents splits apart.
        /// deviceID becomes the event ID and category the category number; a failed write is only
        /// printed to the console.
        /// </summary>
        public static void LogSystemEvent(string printerName, int deviceID, string stringID, System.Diagnostics.EventLogEntryType eType, LogEventConfig.CategoryType category)
        {
            string eString;
            string eSubString;
            string eDescription;
            // This lookup sits outside the try, so an exception from GetEventString reaches the
            // caller.
            m_appConfig.GetEventString(printerName, stringID, out eString, out eSubString, out eDescription);
            try
            {
                string message = printerName + " \\ " + eString + " ; " + eSubString + " ; " + eDescription;
                m_eventLog.WriteEntry(message, eType, deviceID, (short)category);
            }
            catch (Exception e)
            {
                Console.WriteLine("{0}", e.Message);
                return ;
            }
        }
        
        /// <summary>
        /// Turns every entry of the log behind m_eventLog into a LogItem. An empty printerName
        /// returns all entries; otherwise only those whose printer part equals it exactly, case
        /// included. Any exception ends the loop and returns the items collected so far.
        /// </summary>
        public static List<LogItem> GetSystemEvents(string printerName)
        {
            List<LogItem> sevList = new List<LogItem>();
            try
            {
                foreach (System.Diagnostics.EventLogEntry logEntry in m_eventLog.Entries)
                {
                    // Parse message field.
                    // Printer Name \ event string ; event sub string ; description
                    char[] StringDelimiters = { '\\' };
                    // Example: "P1 \ Jam ; Tray ; Paper jam" splits at the backslash into "P1 "
                    // and " Jam ; Tray ; Paper jam", then at the semicolons into three parts
                    // trimmed to "Jam", "Tray" and "Paper jam"; missing parts become empty
                    // strings.
                    string[] substrings = logEntry.Message.Split(StringDelimiters[0]);
                    string pName = substrings.Count() > 0 ? substrings[0] : "";
                    pName = pName.TrimEnd(' ');
                    string entryLog = substrings.Count() > 1 ? substrings[1] : "";
                    
                    string[] substrings2 = entryLog.Split(';');
                    string retID = substrings2.Count() > 0 ? substrings2[0] : "";
                    retID = retID.Trim();
                    string evt = substrings2.Count() > 1 ? substrings2[1] : "";
                    evt = evt.Trim();
                    string desc = substrings2.Count() > 2 ? substrings2[2] : "";
                    desc = desc.Trim();
                    
                    LogItem.PrinterLogEntryType eType = LogItem.PrinterLogEntryType.Error;
                    
                    // Entry types other than Information and Warning, such as audit entries, are
                    // shown as errors.
                    switch (logEntry.EntryType)
                    {
                        case System.Diagnostics.EventLogEntryType.Information:
                            {
                                eType = LogItem.PrinterLogEntryType.Information;
                                break;
                            }
                        case System.Diagnostics.EventLogEntryType.Warning:
                            {
                                eType = LogItem.PrinterLogEntryType.Warning;
                                break;
                            }
                        case System.Diagnostics.EventLogEntryType.Error:
                        default:
                            {
                                eType = LogItem.PrinterLogEntryType.Error;
                                break;
                            }
                    }
                    if (printerName.Length > 0)
                    {
                        if (pName.Equals(printerName))    
                        {
                            sevList.Add(new LogItem(pName.Trim(), eType, (int)logEntry.InstanceId, logEntry.TimeGenerated, retID, evt, desc));
                        }
                    }
                    else
                    {
                        sevList.Add(new LogItem(pName.Trim(), eType, (int)logEntry.InstanceId, logEntry.TimeGenerated, retID, evt, desc));
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("{0}", e.Message);
                return sevList;
            }
            return sevList;
        }

        /// <summary>
        /// Clears the whole log that holds this program's source, not only this source's entries;
        /// the log name is looked up on the local machine ("."). Failures are printed and ignored.
        /// </summary>
        public static void ClearSystemEventLog()
        {
            string sLogName = System.Diagnostics.EventLog.LogNameFromSourceName(m_eventLog.Source, ".");
            try
            {
                EventLogSession els = new EventLogSession();
                els.ClearLog(sLogName);
            }
            catch (Exception e)
            {
                Console.WriteLine("{0}", e.Message);
                return;
            }
        }

        public static void WriteSystemEventsToFile(string fileName, string query)
        {
            string sLogName = System.Diagnostics.EventLog.LogNameFromSourceName(m_eventLog.Source, ".");
            try
            {
                EventLogSession els = new EventLogSession();
                // Writes the events of that log matching query to fileName together with their
                // message texts; ReadSystemEventsFromFile reads such a file back. Failures are
                // printed and ignored.
                els.ExportLogAndMessages(sLogName, PathType.LogName, query, fileName);
            }
            catch (Exception e)
            {
                Console.WriteLine("{0}", e.Message);
                return ;
            }
        }

        /// <summary>
        /// Reads an exported event file record by record until ReadEvent returns null, splitting
        /// each description like GetSystemEvents. Here the event string, sub string and description
        /// are not trimmed and entries are not filtered by printer.
        /// </summary>
        public static List<LogItem> ReadSystemEventsFromFile(string fileName)
        {
            List<LogItem> sevList = new List<LogItem>();

            try
            {
                EventLogReader evlReader = new EventLogReader(fileName, PathType.FilePath);
                EventRecord eventInstance = evlReader.ReadEvent();
                while (eventInstance != null)
                {
                    EventLogRecord evlRecord = (EventLogRecord)eventInstance;
                    foreach (EventProperty prop in evlRecord.Properties)
                    {
                        string s = prop.ToString();
                    }
                    char[] StringDelimiters = { '\\' };
                    string[] substrings = evlRecord.FormatDescription().Split(StringDelimiters[0]);
                    string pName = substrings.Count() > 0 ? substrings[0] : "";
                    pName = pName.TrimEnd(' ');
                    string entryLog = substrings.Count() > 1 ? substrings[1] : "";

                    string[] substrings2 = entryLog.Split(';');
                    string retID = substrings2.Count() > 0 ? substrings2[0] : "";
                    string evt = substrings2.Count() > 1 ? substrings2[1] : "";
                    string desc = substrings2.Count() > 2 ? substrings2[2] : "";

                    LogItem.PrinterLogEntryType eType = LogItem.PrinterLogEntryType.Error;

                    // Critical and Error map to Error, Warning to Warning, and everything else,
                    // LogAlways and Verbose included, to Information.
                    switch (evlRecord.Level.Value)
                    {
                        case (byte)StandardEventLevel.Critical:
                        case (byte)StandardEventLevel.Error:
                            {
                                eType = LogItem.PrinterLogEntryType.Error;
                                break;
                            }
                        case (byte)StandardEventLevel.Warning:
                            {
                                eType = LogItem.PrinterLogEntryType.Warning;
                                break;
                            }
                        case (byte)StandardEventLevel.LogAlways:
                        case (byte)StandardEventLevel.Verbose:
                        default:
                            {
                                eType = LogItem.PrinterLogEntryType.Information;
                                break;
                            }
                    }                    
                    // TimeCreated is nullable; Value throws for a record without a time, which
                    // ends the read through the catch with the items read so far.
                    sevList.Add(new LogItem(pName.Trim(), eType, eventInstance.Id, eventInstance.TimeCreated.Value, retID, evt, desc));
                    eventInstance = evlReader.ReadEvent();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("{0}", e.Message);
                return sevList;
            }
            return sevList;
        }
      
        /// <summary>
        /// True when the current user's Run key has a value named after the assembly, whatever its
        /// content; a missing key or any error gives false.
        /// </summary>
        public static bool GetLaunchOnStartup()
        {
            try
            {
                string sAppName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
                Microsoft.Win32.RegistryKey rkApp = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", false);
                return rkApp != null && rkApp.GetValue(sAppName) != null;
            }
            catch (Exception e)
            {
                Console.WriteLine("{0}", e.Message);
                return false;
            }
        }

        public static void SetLaunchOnStartup(bool bEnable)
        {
            try
            {
                string sAppName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
                Microsoft.Win32.RegistryKey rkApp = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
                if (bEnable)
                {
                    // The stored command is the full current command line, so the program starts
                    // at login with the same options, such as -c and its file.
                    rkApp.SetValue(sAppName, System.Environment.CommandLine);
                }
                else
                {
                    // false as the second argument means a missing value is not an error.
                    rkApp.DeleteValue(sAppName, false);
                }

            }
            catch (Exception e)
            {
                Console.WriteLine("{0}", e.Message);
            }
        }

    }
}
