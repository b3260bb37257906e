/*
 * Keeps the application's settings in a document tree loaded from one XML file and gives typed,
 * lock-guarded access to it. Initialize resolves the path and loads the file, and it must run
 * before any other member, because every accessor dereferences the loaded document; Reload and
 * FlushToFile then reuse the path it stored. Application-wide options are name/value entries under
 * the first application element. Each printer model carries its own option list, a table of device
 * events and a container of installed printer instances, and each instance has its own options.
 * Every change sets a dirty flag that only a successful save clears. Event text lookups combine
 * resource strings with supply data queried from the printer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using DriverUI.dvm;

namespace NorviRix
{
    /// <summary>
    /// Wraps the generated document classes so callers work with plain strings, ints, bools and
    /// config objects instead of tree nodes. One instance owns one loaded document at a time.
    /// </summary>
    public class AppConfig
    {
        /// <summary>
        /// Guards m_docConfig and every walk or edit of its tree. A C# lock is reentrant for the
        /// thread that holds it, so methods that call GetModelFromPrinter while already holding it
        /// do not deadlock.
        /// </summary>
        private readonly object _threadLock = new object();

/// <summary>
/// True from the first change made through a setter, a new printer added by AddPrinterInstance, a
/// removal by DeletePrinterInstance or a Set*Config call, until SaveToFile succeeds. It is read
/// without taking the lock, and Reload leaves it as it was.
/// </summary>
public bool IsDirty { get { return m_isDirty; } }


        /// <summary>
        /// Names of the application-level option entries. Each typed property below finds its entry
        /// by comparing the entry's name with one of these exact strings.
        /// </summary>
        private const string OPT_EMULATION_MODE = "emulationMode";
        private const string OPT_LANGUAGE = "language";
        private const string OPT_QUERY_INTERVAL = "queryInterval";
        private const string OPT_QUERY_TIMEOUT = "queryTimeout";
        private const string OPT_ALERT_FLASH_ICON = "alertFlashIcon";
        private const string OPT_ALERT_MSG_ENABLE = "alertMsgEnable";
        private const string OPT_ALERT_MSG_DURATION = "alertMsgDuration";
        private const string OPT_ALERT_MSG_OPACITY = "alertMsgOpacity";
        /// <summary>
        /// Names of the option entries kept on each model and each installed printer. They are
        /// public so other code can use the same keys. These eight names are the fixed set that
        /// SetPrinterConfig and SetModelConfig always write.
        /// </summary>
        public const string OPT_LOG_ERROR = "logError";
        public const string OPT_LOG_INFORMATION = "logInformation";
        public const string OPT_LOG_WARNING = "logWarning";
        public const string OPT_LOG_PASSWORD = "logPassword";
        public const string OPT_ALERT_ERROR = "alertError";
        public const string OPT_ALERT_INFORMATION = "alertInformation";
        public const string OPT_ALERT_WARNING = "alertWarning";
        public const string OPT_ALERT_PASSWORD = "alertPassword";


        //////////////////////////////////////////////////////////////////////////
        // Config Document Object Access Members
        private norviRix.norviRix2 m_docConfig;
        /// <summary>
        /// Set by each change made to the tree through this class and cleared only inside
        /// SaveToFile after the write has returned, so a failed save leaves it set.
        /// </summary>
        private bool m_isDirty = false;
        /// <summary>
        /// The resolved path chosen by Initialize. Reload and FlushToFile both use it, so they act
        /// on that file and never take a path from the caller again.
        /// </summary>
        private string m_configPathName;

        #region CONFIGURATION FILE MANAGEMENT
        //////////////////////////////////////////////////////////////////////////
        // Initialize the configuration from the XML data file
        public void Initialize(string configFile)
        {
            // The name is used as given when a file exists there; otherwise it is treated as
            // relative to the executable's folder. For example, "config.xml" missing from the
            // working directory becomes StartupPath + "\config.xml". This second path is not
            // checked, so a missing file is left for LoadFromFile to deal with.
            string filePathName = (File.Exists(configFile) ? configFile : Application.StartupPath + "\\" + configFile);

            m_configPathName = filePathName;
            lock (_threadLock)
            {
                // The whole document reference is replaced under the lock, so a reader on another
                // thread sees either the old tree or the new one, never a half-assigned field.
                m_docConfig = norviRix.norviRix2.LoadFromFile(filePathName);
            }
        }
        /// <summary>
        /// Rereads the file chosen by Initialize and drops every unsaved edit held in memory. It
        /// has to be called after Initialize, because before that the stored path is unset.
        /// </summary>
        public void Reload()
        {
            lock (_threadLock)
            {
                m_docConfig = norviRix.norviRix2.LoadFromFile(m_configPathName);
            }
        }

        /// <summary>
        /// Writes the in-memory document back to the file it was loaded from. The bool result of
        /// SaveToFile is dropped here, so a failed write is seen only in the console output.
        /// </summary>
        public void FlushToFile()
        {
            SaveToFile(m_configPathName);
        }

        /// <summary>
        /// Accepts any path, so it can also write a copy. On success the dirty flag is cleared even
        /// when fileName is not the loaded file, which means IsDirty then no longer reflects the
        /// original file.
        /// </summary>
        public bool SaveToFile(string fileName)
        {
            bool bRes = true;
            try
            {
                lock (_threadLock)
                {
                // The save and the flag reset share one lock, so no edit from another thread can
                // slip in between them and wrongly count as saved.
                m_docConfig.SaveToFile(fileName, true);
                m_isDirty = false;
                }
            }
            catch (Exception e)
            {
                // Any exception from the save is printed to the console and reported as false. The
                // flag reset above is skipped, so the document stays marked dirty.
                Console.WriteLine("{0} Exception caught.", e);
                bRes = false;
            }

            return bRes;
        }
        #endregion

        // General Purpose Configuration
        public string Version
        {
            // Returns the version value stored on the first top-level document element. Any text
            // in the file is returned unchanged and is not parsed.
            get
            {
                string sVer = "1.0";
                lock (_threadLock)
                {
                    norviRix.norviRixType doc = m_docConfig.norviRix3.First;
                    sVer = doc.version.Value;
                }
                return sVer;
            }
        }

        public string Language
        {
            // Scans the application option entries in order and takes the first one whose name
            // matches. When no entry exists the default "en" is returned, so a config file may
            // leave this option out entirely.
            get
            {
                string sRes = "en";
                lock (_threadLock)
                {
                    norviRix.norviRixType doc = m_docConfig.norviRix3.First;
                    // Only the first application element is consulted. Every option property in
                    // this class reads and writes that same element.
                    norviRix.applicationType app = doc.application.First;
                    foreach (norviRix.optionType opt in app.option)
                    {
                        if (OPT_LANGUAGE == opt.name.Value)
                        {
                            sRes = opt.value2.Value;
                            break;
                        }
                    }
                }
                return sRes;
            }
            // Updates the first matching entry in place, or appends a new name/value entry when
            // none exists, so repeated sets through this property never create duplicates. The
            // dirty flag is set even when the new value equals the old one.
            set
            {
                lock (_threadLock)
                {
                    norviRix.norviRixType doc = m_docConfig.norviRix3.First;
                    norviRix.applicationType app = doc.application.First;
                    bool bFound = false;
                    foreach (norviRix.optionType opt in app.option)
                    {
                        if (OPT_LANGUAGE == opt.name.Value)
                        {
                            opt.value2.Value = value;
                            bFound = true;
                            break;
                        }
                    }

                    // Reached only when the scan ended without a match. The new entry goes at the
                    // end of the option list.
                    if (!bFound)
                    {
                        norviRix.optionType ot = app.option.Append();

                        ot.name.Value = OPT_LANGUAGE;
                        ot.value2.Value = value;
                    }

                    m_isDirty = true;

                }
            }
        }

        public bool AlertMsgEnable
        {
            // Defaults to true when the option is absent. Convert.ToBoolean accepts "True" or
            // "False" in any letter case and throws FormatException for other text such as "1" or
            // "yes", so a hand-edited value must use those words.
            get
            {
                bool bRes = true;
                lock (_threadLock)
                {
                    norviRix.norviRixType doc = m_docConfig.norviRix3.First;
                    norviRix.applicationType app = doc.application.First;
                    foreach (norviRix.optionType opt in app.option)
                    {
                        if (OPT_ALERT_MSG_ENABLE == opt.name.Value)
                        {
                            bRes = Convert.ToBoolean(opt.value2.Value);
                            break;
                        }
                    }
                }
                return bRes;
            }
            set
            {
                lock (_threadLock)
                {
                    norviRix.norviRixType doc = m_docConfig.norviRix3.First;
                    norviRix.applicationType app = doc.application.First;
                    bool bFound = false;
                    foreach (norviRix.optionType opt in app.option)
                    {
                        if (OPT_ALERT_MSG_ENABLE == opt.name.Value)
                        {
                            // Convert.ToString on a bool writes "True" or "False", which is the
                            // form Convert.ToBoolean reads back in the getter.
                            opt.value2.Value = Convert.ToString(value);
                            bFound = true;
                            break;
                        }
                    }

                    if (!bFound)
                    {
                        norviRix.optionType ot = app.option.Append();

                        ot.name.Value = OPT_ALERT_MSG_ENABLE;
                        ot.value2.Value = Convert.ToString(value);
                    }

                    m_isDirty = true;

                }
            }
        }

        public int AlertMsgDuration
        {
            // Defaults to 10 when the option is absent. Convert.ToInt32 throws FormatException for
            // non-numeric text and OverflowException for values outside the int range; no unit or
            // range is enforced here.
            get
            {
                int iRes = 10;
                lock (_threadLock)
                {
                    norviRix.norviRixType doc = m_docConfig.norviRix3.First;
                    norviRix.applicationType app = doc.application.First;
                    foreach (norviRix.optionType opt in app.option)
                    {
                        if (OPT_ALERT_MSG_DURATION == opt.name.Value)
                        {
                            iRes = Convert.ToInt32(opt.value2.Value);
                            break;
                        }
                    }
                }
                return iRes;
            }
            // Any int is accepted and stored as decimal text. A later read parses that text
            // straight back.
            set
            {
                lock (_threadLock)
                {
                    norviRix.norviRixType doc = m_docConfig.norviRix3.First;
                    norviRix.applicationType app = doc.application.First;
                    bool bFound = false;
                    foreach (norviRix.optionType opt in app.option)
                    {
                        if (OPT_ALERT_MSG_DURATION == opt.name.Value)
                        {
                            opt.value2.Value = Convert.ToString(value);
                            bFound = true;
                            break;
                        }
                    }

                    if (!bFound)
                    {
                        norviRix.optionType ot = app.option.Append();

                        ot.name.Value = OPT_ALERT_MSG_DURATION;
                        ot.value2.Value = Convert.ToString(value);
                    }

                    m_isDirty = true;

                }
            }
        }

        public int AlertMsgOpacity
        {
            // Defaults to 50 when the option is absent. It is parsed the same way as
            // AlertMsgDuration, and neither the getter nor the setter limits the range.
            get
            {
                int iRes = 50;
                lock (_threadLock)
                {
                    norviRix.norviRixType doc = m_docConfig.norviRix3.First;
                    norviRix.applicationType app = doc.application.First;
                    foreach (norviRix.optionType opt in app.option)
                    {
                        if (OPT_ALERT_MSG_OPACITY == opt.name.Value)
                        {
                            iRes = Convert.ToInt32(opt.value2.Value);
                            break;
                        }
                    }
                }
                return iRes;
            }
            set
            {
                lock (_threadLock)
                {
                    norviRix.norviRixType doc = m_docConfig.norviRix3.First;
                    norviRix.applicationType app = doc.application.First;
                    bool bFound = false;
                    foreach (norviRix.optionType opt in app.option)
                    {
                        if (OPT_ALERT_MSG_OPACITY == opt.name.Value)
                        {
                            opt.value2.Value = Convert.ToString(value);
                            bFound = true;
                            break;
                        }
                    }

                    if (!bFound)
                    {
                        norviRix.optionType ot = app.option.Append();

                        ot.name.Value = OPT_ALERT_MSG_OPACITY;
                        ot.value2.Value = Convert.ToString(value);
                    }

                    m_isDirty = true;

                }
            }
        }

        public int QueryInterval
        {
            // Defaults to 4000 when the option is absent. The setter writes the integer as decimal
            // text, so 2500 is stored as "2500" and the getter returns 2500.
            get
            {
                int iRes = 4000;
                lock (_threadLock)
                {
                    norviRix.norviRixType doc = m_docConfig.norviRix3.First;
                    norviRix.applicationType app = doc.application.First;
                    foreach (norviRix.optionType opt in app.option)
                    {
                        if (OPT_QUERY_INTERVAL == opt.name.Value)
                        {
                            iRes = Convert.ToInt32(opt.value2.Value);
                            break;
                        }
                    }

                }
                return iRes;
            }
            set
            {
                lock (_threadLock)
                {
                    norviRix.norviRixType doc = m_docConfig.norviRix3.First;
                    norviRix.applicationType app = doc.application.First;
                    bool bFound = false;
                    foreach (norviRix.optionType opt in app.option)
                    {
                        if (OPT_QUERY_INTERVAL == opt.name.Value)
                        {
                            opt.value2.Value = Convert.ToString(value);
                            bFound = true;
                            break;
                        }
                    }

                    if (!bFound)
                    {
                        norviRix.optionType ot = app.option.Append();

                        ot.name.Value = OPT_QUERY_INTERVAL;
                        ot.value2.Value = Convert.ToString(value);
                    }

                    m_isDirty = true;

                }
            }
        }

        public int QueryTimeout
        {
            // Defaults to 30 when the option is absent. It uses the same read, update-in-place and
            // append pattern as the other integer options.
            get
            {
                int iRes = 30;
                lock (_threadLock)
                {
                    norviRix.norviRixType doc = m_docConfig.norviRix3.First;
                    norviRix.applicationType app = doc.application.First;
                    foreach (norviRix.optionType opt in app.option)
                    {
                        if (OPT_QUERY_TIMEOUT == opt.name.Value)
                        {
                            iRes = Convert.ToInt32(opt.value2.Value);
                            break;
                        }
                    }
                }
                return iRes;
            }
            set
            {
                lock (_threadLock)
                {
                    norviRix.norviRixType doc = m_docConfig.norviRix3.First;
                    norviRix.applicationType app = doc.application.First;
                    bool bFound = false;
                    foreach (norviRix.optionType opt in app.option)
                    {
                        if (OPT_QUERY_TIMEOUT == opt.name.Value)
                        {
                            opt.value2.Value = Convert.ToString(value);
                            bFound = true;
                            break;
                        }
                    }

                    if (!bFound)
                    {
                        norviRix.optionType ot = app.option.Append();

                        ot.name.Value = OPT_QUERY_TIMEOUT;
                        ot.value2.Value = Convert.ToString(value);
                    }

                    m_isDirty = true;

                }
            }
        }

        public bool AlertFlashIcon
        {
            // Defaults to true when the option is absent, like AlertMsgEnable.
            get
            {
                bool bRes = true;
                lock (_threadLock)
                {
                    norviRix.norviRixType doc = m_docConfig.norviRix3.First;
                    norviRix.applicationType app = doc.application.First;
                    foreach (norviRix.optionType opt in app.option)
                    {
                        if (OPT_ALERT_FLASH_ICON == opt.name.Value)
                        {
                            bRes = Convert.ToBoolean(opt.value2.Value);
                            break;
                        }

                    }
                }
                return bRes;
            }
            set
            {
                lock (_threadLock)
                {
                    norviRix.norviRixType doc = m_docConfig.norviRix3.First;
                    norviRix.applicationType app = doc.application.First;
                    bool bFound = false;
                    foreach (norviRix.optionType opt in app.option)
                    {
                        if (OPT_ALERT_FLASH_ICON == opt.name.Value)
                        {
                            opt.value2.Value = Convert.ToString(value);
                            bFound = true;
                            break;
                        }
                    }

                    if (!bFound)
                    {
                        norviRix.optionType ot = app.option.Append();

                        ot.name.Value = OPT_ALERT_FLASH_ICON;
                        ot.value2.Value = Convert.ToString(value);
                    }

                    m_isDirty = true;

                }
            }
        }

        public bool EmulationMode
        {
            // Defaults to false when the option is absent. It is the only boolean option in this
            // class that is off when missing.
            get
            {
                bool bRes = false;
                lock (_threadLock)
                {
                    norviRix.norviRixType doc = m_docConfig.norviRix3.First;
                    norviRix.applicationType app = doc.application.First;
                    foreach (norviRix.optionType opt in app.option)
                    {
                        if (OPT_EMULATION_MODE == opt.name.Value)
                        {
                            bRes = Convert.ToBoolean(opt.value2.Value);
                            break;
                        }
                    }
                }
                return bRes;
            }
            set
            {
                lock (_threadLock)
                {
                    norviRix.norviRixType doc = m_docConfig.norviRix3.First;
                    norviRix.applicationType app = doc.application.First;
                    bool bFound = false;
                    foreach (norviRix.optionType opt in app.option)
                    {
                        if (OPT_EMULATION_MODE == opt.name.Value)
                        {
                            opt.value2.Value = Convert.ToString(value);
                            bFound = true;
                            break;
                        }
                    }

                    if (!bFound)
                    {
                        norviRix.optionType ot = app.option.Append();

                        ot.name.Value = OPT_EMULATION_MODE;
                        ot.value2.Value = Convert.ToString(value);
                    }

                    m_isDirty = true;

                }
            }
        }
 
        public List<string> PrinterModels
        {
            // Builds a new list of every model name in document order, or an empty list when the
            // document has no printer model elements. Changing the returned list does not alter
            // the document.
            get
            {
                List<string> lModel = new List<string>();
                lock (_threadLock)
                {

                    norviRix.norviRixType doc = m_docConfig.norviRix3.First;
                    if (doc.printerModel.Exists)
                    {
                        foreach (norviRix.printerModelType printerModel in doc.printerModel)
                        {
                            lModel.Add(printerModel.name.Value);
                        }
                    }
                }
                return lModel;
            }
        }


        /// <summary>
        /// Looks only at the first model whose name is an exact, case-sensitive match. It returns
        /// an empty list when the model is unknown or has no installed printers container, and only
        /// the first such container is read.
        /// </summary>
        public List<string> GetPrinterInstancesOfThisModel(string modelName)
        {
            List<string> lInstance = new List<string>();
            lock (_threadLock)
            {
                norviRix.norviRixType doc = m_docConfig.norviRix3.First;
                if (doc.printerModel.Exists)
                {
                    foreach (norviRix.printerModelType printerModel in doc.printerModel)
                    {
                        if (printerModel.name.Value == modelName)
                        {
                            if (!printerModel.installedPrinters.Exists)
                                break;
                            norviRix.installedPrintersType installedPrinter = printerModel.installedPrinters.First;
                            foreach (norviRix.printerType printer in installedPrinter.printer)
                            {
                                lInstance.Add(printer.name.Value);
                            }
                            break;
                        }
                    }
                }
            }
            return lInstance;

        }

        /// <summary>
        /// Adds a printer under the first model with the given name. It returns true when the
        /// printer was added or was already there, and false when the model is unknown, when the
        /// model has no installed printers container (none is created here), or when an exception
        /// occurs. A duplicate leaves both the document and the dirty flag unchanged.
        /// </summary>
        public bool AddPrinterInstance(string modelName, string printerName)
        {
            bool bRes = false;
            lock (_threadLock)
            {

                norviRix.norviRixType doc = m_docConfig.norviRix3.First;
                if (doc.printerModel.Exists)
                {
                    foreach (norviRix.printerModelType printerModel in doc.printerModel)
                    {
                        if (printerModel.name.Value == modelName)
                        {
                            try
                            {
                                if (printerModel.installedPrinters.Exists)
                                {
                                    norviRix.installedPrintersType installedPrinter = printerModel.installedPrinters.First;
                                    bool bAlreadyExists = false;
                                    // The duplicate check is an exact name match within this model
                                    // only, so the same name may still exist under another model.
                                    foreach (norviRix.printerType printer in installedPrinter.printer)
                                    {
                                        if (printerName == printer.name.Value)
                                        {
                                            bAlreadyExists = true;
                                            break;
                                        }
                                    }
                                    if (!bAlreadyExists)
                                    {
                                        norviRix.printerType newPrinter = installedPrinter.printer.Append();
                                        newPrinter.name.Value = printerName;

                                        // The new printer starts with a copy of each of the
                                        // model's option entries, name and value. For example, a
                                        // model holding logError=False produces a printer with
                                        // logError=False until SetPrinterConfig changes it.
                                        foreach (norviRix.optionType2 opt in printerModel.option)
                                        {
                                            norviRix.optionType3 newOpt = newPrinter.option.Append();
                                            newOpt.name.Value = opt.name.Value;
                                            newOpt.value2.Value = opt.value2.Value;
                                        }

                                        m_isDirty = true;
                                    }
                                    bRes = true;
                                }
                                // Stops after the first model with a matching name whatever the
                                // outcome, so later models with the same name are never touched.
                                break;
                            }
                            catch (Exception e)
                            {
                                // The failure is printed and reported as false. Any entries
                                // appended before the exception are not removed.
                                Console.WriteLine("{0} Exception caught.", e);
                                bRes = false;
                                break;
                            }
                        }
                    }
                }
            }
            return bRes;
        }

        /// <summary>
        /// Walks every model and removes, within each, the first printer with that name, so a name
        /// listed under two models is removed from both. It returns true if at least one removal
        /// happened.
        /// </summary>
        public bool DeletePrinterInstance(string printerName)
        {
            bool bRes = false;
            lock (_threadLock)
            {
                norviRix.norviRixType doc = m_docConfig.norviRix3.First;
                if (doc.printerModel.Exists)
                {
                    foreach (norviRix.printerModelType printerModel in doc.printerModel)
                    {
                        if (!printerModel.installedPrinters.Exists)
                            continue;
                        norviRix.installedPrintersType installedPrinter = printerModel.installedPrinters.First;
                        for (int i = 0; i < installedPrinter.printer.Count; i++)
                        {
                            if (installedPrinter.printer[i].name.Value == printerName)
                            {
                                // The break right after RemoveAt ends the scan of this list, so
                                // the index shift caused by the removal never skips or revisits an
                                // entry.
                                installedPrinter.printer.RemoveAt(i);
                                m_isDirty = true;
                                bRes = true;
                                break;
                            }
                        }
                    }
                }
            }

            return bRes;
        }


        /// <summary>
        /// Searches only the named model, unlike GetPrinterConfig and DeletePrinterInstance. It
        /// returns false when the model is unknown, when the model has no installed printers
        /// container, or when the name is not listed.
        /// </summary>
        public bool FindPrinterInstance(string modelName, string printerName)
        {
            bool bRes = false;
            lock (_threadLock)
            {

                norviRix.norviRixType doc = m_docConfig.norviRix3.First;
                if (doc.printerModel.Exists)
                {
                    foreach (norviRix.printerModelType printerModel in doc.printerModel)
                    {
                        if (modelName == printerModel.name.Value)
                        {
                            if (!printerModel.installedPrinters.Exists)
                                break;
                            norviRix.installedPrintersType installedPrinter = printerModel.installedPrinters.First;
                            foreach (norviRix.printerType printer in installedPrinter.printer)
                            {
                                if (printer.name.Value == printerName)
                                {
                                    bRes = true;
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }
            }

            return bRes;

        }

        /// <summary>
        /// Builds a PrinterConfig from a printer's own option entries. Every flag starts as true
        /// and is overridden only by an entry with one of the eight known names; other names are
        /// ignored. It returns null when no installed printer has this name.
        /// </summary>
        public PrinterConfig GetPrinterConfig(string printerName)
        {
            PrinterConfig printerConfig = null;
            lock (_threadLock)
            {

                norviRix.norviRixType doc = m_docConfig.norviRix3.First;
                if (doc.printerModel.Exists)
                {
                    foreach (norviRix.printerModelType printerModel in doc.printerModel)
                    {
                        if (!printerModel.installedPrinters.Exists)
                            continue;
                        norviRix.installedPrintersType installedPrinter = printerModel.installedPrinters.First;
                        // The break below ends only this loop over printers, and the outer loop
                        // keeps visiting models. When several models list the same printer name,
                        // the config built from the last of them is the one returned.
                        foreach (norviRix.printerType printer in installedPrinter.printer)
                        {
                            if (printer.name.Value == printerName)
                            {
                                bool logError = true;
                                bool logWarning = true;
                                bool logInformation = true;
                                bool logPassword = true;
                                bool alertError = true;
                                bool alertWarning = true;
                                bool alertInformation = true;
                                bool alertPassword = true;


                                // If an option name appears twice, the later entry wins, because
                                // each match overwrites the local flag. Entries logError=False
                                // followed by logError=True give LogError true.
                                foreach (norviRix.optionType3 opt in printer.option)
                                {
                                    switch (opt.name.Value)
                                    {
                                        case OPT_LOG_ERROR:
                                            logError = Convert.ToBoolean(opt.value2.Value);
                                            break;
                                        case OPT_LOG_INFORMATION:
                                            logInformation = Convert.ToBoolean(opt.value2.Value);
                                            break;
                                        case OPT_LOG_PASSWORD:
                                            logPassword = Convert.ToBoolean(opt.value2.Value);
                                            break;
                                        case OPT_LOG_WARNING:
                                            logWarning = Convert.ToBoolean(opt.value2.Value);
                                            break;
                                        case OPT_ALERT_ERROR:
                                            alertError = Convert.ToBoolean(opt.value2.Value);
                                            break;
                                        case OPT_ALERT_INFORMATION:
                                            alertInformation = Convert.ToBoolean(opt.value2.Value);
                                            break;
                                        case OPT_ALERT_PASSWORD:
                                            alertPassword = Convert.ToBoolean(opt.value2.Value);
                                            break;
                                        case OPT_ALERT_WARNING:
                                            alertWarning = Convert.ToBoolean(opt.value2.Value);
                                            break;
                                    }
                                }
                                // The constructor takes the log flags in error, warning,
                                // information, password order and then the alert flags in the same
                                // order. This differs from the case order in the switch above, so
                                // keep the argument positions aligned when adding a flag.
                                printerConfig = new PrinterConfig(printerModel.name.Value, printerName, logError, logWarning, logInformation, logPassword, alertError, alertWarning, alertInformation, alertPassword);
                                break;
                            }
                        }
                    }
                }
            }
            return printerConfig;
        }

        /// <summary>
        /// Writes all eight per-printer options from the given config onto every installed printer
        /// named PrinterName, updating existing entries and appending missing ones. It returns true
        /// in every case and marks the document dirty even when no printer matched.
        /// </summary>
        public bool SetPrinterConfig(PrinterConfig printerConfig)
        {

            bool bRes = true;

            // The fixed set of option names that is written. Each has a case in the switch below
            // that picks the matching property of printerConfig.
            string[] arOpts = { OPT_LOG_ERROR, OPT_LOG_INFORMATION, OPT_LOG_PASSWORD, OPT_LOG_WARNING, OPT_ALERT_ERROR, OPT_ALERT_INFORMATION, OPT_ALERT_WARNING, OPT_ALERT_PASSWORD };


            lock (_threadLock)
            {

                norviRix.norviRixType doc = m_docConfig.norviRix3.First;
                foreach (norviRix.printerModelType printerModel in doc.printerModel)
                {
                    if (!printerModel.installedPrinters.Exists)
                        continue;
                    norviRix.installedPrintersType installedPrinter = printerModel.installedPrinters.First;
                    foreach (norviRix.printerType printer in installedPrinter.printer)
                    {
                        if (printer.name.Value == printerConfig.PrinterName)
                        {
                            foreach (string optName in arOpts)
                            {
                                bool bOptFound = false;
                                string optVal = "true";
                                switch (optName)
                                {
                                    case OPT_LOG_ERROR:
                                        optVal = Convert.ToString(printerConfig.LogError);
                                        break;
                                    case OPT_LOG_INFORMATION:
                                        optVal = Convert.ToString(printerConfig.LogInformation);
                                        break;
                                    case OPT_LOG_PASSWORD:
                                        optVal = Convert.ToString(printerConfig.LogPassword);
                                        break;
                                    case OPT_LOG_WARNING:
                                        optVal = Convert.ToString(printerConfig.LogWarning);
                                        break;
                                    case OPT_ALERT_ERROR:
                                        optVal = Convert.ToString(printerConfig.AlertError);
                                        break;
                                    case OPT_ALERT_INFORMATION:
                                        optVal = Convert.ToString(printerConfig.AlertInformation);
                                        break;
                                    case OPT_ALERT_PASSWORD:
                                        optVal = Convert.ToString(printerConfig.AlertPassword);
                                        break;
                                    case OPT_ALERT_WARNING:
                                        optVal = Convert.ToString(printerConfig.AlertWarning);
                                        break;
                                }
                                // Only the first entry with this name is updated, so any later
                                // duplicate keeps its old value.
                                foreach (norviRix.optionType3 opt in printer.option)
                                {
                                    if (optName == opt.name.Value)
                                    {
                                        opt.value2.Value = optVal;
                                        bOptFound = true;
                                        break;
                                    }
                                }
                                if (!bOptFound)
                                {
                                    norviRix.optionType3 newOpt = printer.option.Append();
                                    newOpt.name.Value = optName;
                                    newOpt.value2.Value = optVal;
                                }
                            }
                            // Ends only the loop over this model's printers; other models are
                            // still searched, so a name listed under several models is updated in
                            // each of them.
                            break;
                        }
                    }
                }
            }

            // Set outside the lock and without checking whether any printer was found.
            m_isDirty = true;

            return bRes;
        }

        /// <summary>
        /// Parses the model's own option entries the same way GetPrinterConfig parses a printer's;
        /// these are the entries AddPrinterInstance copies into new printers. Only the first model
        /// with a matching name is read, and the result is null for an unknown model.
        /// </summary>
        public PrinterConfig GetModelConfig(string modelName)
        {
            PrinterConfig modelConfig = null;
            lock (_threadLock)
            {
                norviRix.norviRixType doc = m_docConfig.norviRix3.First;
                if (doc.printerModel.Exists)
                {
                    foreach (norviRix.printerModelType printerModel in doc.printerModel)
                    {
                        if (printerModel.name.Value == modelName)
                        {
                            bool logError = true;
                            bool logWarning = true;
                            bool logInformation = true;
                            bool logPassword = true;
                            bool alertError = true;
                            bool alertWarning = true;
                            bool alertInformation = true;
                            bool alertPassword = true;


                            foreach (norviRix.optionType2 opt in printerModel.option)
                            {
                                switch (opt.name.Value)
                                {
                                    case OPT_LOG_ERROR:
                                        logError = Convert.ToBoolean(opt.value2.Value);
                                        break;
                                    case OPT_LOG_INFORMATION:
                                        logInformation = Convert.ToBoolean(opt.value2.Value);
                                        break;
                                    case OPT_LOG_PASSWORD:
                                        logPassword = Convert.ToBoolean(opt.value2.Value);
                                        break;
                                    case OPT_LOG_WARNING:
                                        logWarning = Convert.ToBoolean(opt.value2.Value);
                                        break;
                                    case OPT_ALERT_ERROR:
                                        alertError = Convert.ToBoolean(opt.value2.Value);
                                        break;
                                    case OPT_ALERT_INFORMATION:
                                        alertInformation = Convert.ToBoolean(opt.value2.Value);
                                        break;
                                    case OPT_ALERT_PASSWORD:
                                        alertPassword = Convert.ToBoolean(opt.value2.Value);
                                        break;
                                    case OPT_ALERT_WARNING:
                                        alertWarning = Convert.ToBoolean(opt.value2.Value);
                                        break;
                                }
                            }
                            // An empty printer name is passed because these settings belong to the
                            // model rather than to one printer.
                            modelConfig = new PrinterConfig(printerModel.name.Value, "", logError, logWarning, logInformation, logPassword, alertError, alertWarning, alertInformation, alertPassword);
                            break;
                        }
                    }
                }
            }
            return modelConfig;

        }

        /// <summary>
        /// Writes the eight options onto the first model whose name equals modelConfig.ModelName.
        /// Printers already installed keep their own copied options, so a change here reaches only
        /// printers added afterwards. It always returns true and sets the dirty flag even when no
        /// model matched.
        /// </summary>
        public bool SetModelConfig(PrinterConfig modelConfig)
        {
            bool bRes = true;
            string[] arOpts = { OPT_LOG_ERROR, OPT_LOG_INFORMATION, OPT_LOG_PASSWORD, OPT_LOG_WARNING, OPT_ALERT_ERROR, OPT_ALERT_INFORMATION, OPT_ALERT_WARNING, OPT_ALERT_PASSWORD };

            lock (_threadLock)
            {
                norviRix.norviRixType doc = m_docConfig.norviRix3.First;
                foreach (norviRix.printerModelType printerModel in doc.printerModel)
                {
                    if (printerModel.name.Value == modelConfig.ModelName)
                    {
                        foreach (string optName in arOpts)
                        {
                            bool bOptFound = false;
                            string optVal = "true";
                            switch (optName)
                            {
                                case OPT_LOG_ERROR:
                                    optVal = Convert.ToString(modelConfig.LogError);
                                    break;
                                case OPT_LOG_INFORMATION:
                                    optVal = Convert.ToString(modelConfig.LogInformation);
                                    break;
                                case OPT_LOG_PASSWORD:
                                    optVal = Convert.ToString(modelConfig.LogPassword);
                                    break;
                                case OPT_LOG_WARNING:
                                    optVal = Convert.ToString(modelConfig.LogWarning);
                                    break;
                                case OPT_ALERT_ERROR:
                                    optVal = Convert.ToString(modelConfig.AlertError);
                                    break;
                                case OPT_ALERT_INFORMATION:
                                    optVal = Convert.ToString(modelConfig.AlertInformation);
                                    break;
                                case OPT_ALERT_PASSWORD:
                                    optVal = Convert.ToString(modelConfig.AlertPassword);
                                    break;
                                case OPT_ALERT_WARNING:
                                    optVal = Convert.ToString(modelConfig.AlertWarning);
                                    break;
                            }
                            foreach (norviRix.optionType2 opt in printerModel.option)
                            {
                                if (optName == opt.name.Value)
                                {
                                    opt.value2.Value = optVal;
                                    bOptFound = true;
                                    break;
                                }
                            }
                            if (!bOptFound)
                            {
                                norviRix.optionType2 newOpt = printerModel.option.Append();
                                newOpt.name.Value = optName;
                                newOpt.value2.Value = optVal;
                            }
                        }
                        break;
                    }
                }
            }
            m_isDirty = true;

            return bRes;
        }

        /// <summary>
        /// Reports whether the printer's model has a status-category device event with this ID.
        /// When the printer is not installed, GetModelFromPrinter returns an empty name and the
        /// model search compares against that.
        /// </summary>
        public bool IsThisStatusCategory(string printerName, int deviceID)
        {
            bool bRes = false;
            lock (_threadLock)
            {
                // This runs while the lock is already held. The lock is reentrant, so the nested
                // acquisition inside GetModelFromPrinter succeeds on the same thread.
                string model = GetModelFromPrinter(printerName);

                norviRix.norviRixType doc = m_docConfig.norviRix3.First;
                if (doc.printerModel.Exists)
                {
                    foreach (norviRix.printerModelType printerModel in doc.printerModel)
                    {
                        if (printerModel.name.Value == model)
                        {
                            if (!printerModel.deviceEvent.Exists)
                                break;
                            foreach (norviRix.deviceEventType device in printerModel.deviceEvent)
                            {
                                // Both conditions must hold on the same event, so an error or
                                // password event with the same ID does not count.
                                if (device.category.EnumerationValue == norviRix.categoryType.EnumValues.eStatus && device.deviceID.Value == deviceID)
                                {
                                    bRes = true;
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }
            }
            return bRes;
        }


        /// <summary>
        /// Returns the logging details of the first status event of the printer's model with this
        /// device ID. It returns null when the printer, its model, the model's event table or a
        /// matching event is missing.
        /// </summary>
        public LogEventConfig GetStatusLogConfig(string printerName, int deviceID)
        {
            LogEventConfig logEventConfig = null;
            lock (_threadLock)
            {
                string model = GetModelFromPrinter(printerName);

                norviRix.norviRixType doc = m_docConfig.norviRix3.First;
                if (doc.printerModel.Exists)
                {
                    foreach (norviRix.printerModelType printerModel in doc.printerModel)
                    {
                        if (printerModel.name.Value == model)
                        {
                            if (!printerModel.deviceEvent.Exists)
                                break;
                            LogEventConfig.CategoryType category = LogEventConfig.CategoryType.eStatus;
                            // Severity falls back to Error when the event's level is none of the
                            // three mapped values.
                            System.Diagnostics.EventLogEntryType sev = System.Diagnostics.EventLogEntryType.Error;
                            foreach (norviRix.deviceEventType i in printerModel.deviceEvent)
                            {
                                if (i.category.EnumerationValue == norviRix.categoryType.EnumValues.eStatus && i.deviceID.Value == deviceID)
                                {
                                    switch (i.level.EnumerationValue)
                                    {
                                        case norviRix.levelType.EnumValues.eError:
                                            sev = System.Diagnostics.EventLogEntryType.Error;
                                            break;
                                        case norviRix.levelType.EnumValues.eWarning:
                                            sev = System.Diagnostics.EventLogEntryType.Warning;
                                            break;
                                        case norviRix.levelType.EnumValues.eInformation:
                                            sev = System.Diagnostics.EventLogEntryType.Information;
                                            break;
                                    }
                                    // The result carries the device ID, the event's string ID, the
                                    // fixed status category, the mapped severity, the event
                                    // element's own text and the printer name.
                                    logEventConfig = new LogEventConfig(deviceID, i.stringID.Value, category, sev, i.Value, printerName);
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }
            }
            return logEventConfig;
        }

        /// <summary>
        /// Same lookup as GetStatusLogConfig, but for error and password events. The first event of
        /// either category with this ID decides the result, and its category is copied into it.
        /// </summary>
        public LogEventConfig GetErrorLogConfig(string printerName, int deviceID)
        {
            LogEventConfig logEventConfig = null;
            lock (_threadLock)
            {
                string model = GetModelFromPrinter(printerName);

                norviRix.norviRixType doc = m_docConfig.norviRix3.First;
                if (doc.printerModel.Exists)
                {
                    foreach (norviRix.printerModelType printerModel in doc.printerModel)
                    {
                        if (printerModel.name.Value == model)
                        {
                            if (!printerModel.deviceEvent.Exists)
                                break;
                            LogEventConfig.CategoryType category = LogEventConfig.CategoryType.eNone;
                            System.Diagnostics.EventLogEntryType sev = System.Diagnostics.EventLogEntryType.Error;
                            foreach (norviRix.deviceEventType i in printerModel.deviceEvent)
                            {
                                // Status events are filtered out here. A device ID used for both a
                                // status and an error event therefore resolves to the error event
                                // in this method and to the status event in GetStatusLogConfig.
                                if (i.category.EnumerationValue == norviRix.categoryType.EnumValues.eError || i.category.EnumerationValue == norviRix.categoryType.EnumValues.ePassword)
                                {
                                    if (i.deviceID.Value == deviceID)
                                    {
                                        switch (i.category.EnumerationValue)
                                        {
                                            case norviRix.categoryType.EnumValues.eError:
                                                category = LogEventConfig.CategoryType.eError;
                                                break;
                                            case norviRix.categoryType.EnumValues.ePassword:
                                                category = LogEventConfig.CategoryType.ePassword;
                                                break;
                                            case norviRix.categoryType.EnumValues.eStatus:
                                                category = LogEventConfig.CategoryType.eStatus;
                                                break;
                                        }
                                        switch (i.level.EnumerationValue)
                                        {
                                            case norviRix.levelType.EnumValues.eError:
                                                sev = System.Diagnostics.EventLogEntryType.Error;
                                                break;
                                            case norviRix.levelType.EnumValues.eWarning:
                                                sev = System.Diagnostics.EventLogEntryType.Warning;
                                                break;
                                            case norviRix.levelType.EnumValues.eInformation:
                                                sev = System.Diagnostics.EventLogEntryType.Information;
                                                break;
                                        }
                                        logEventConfig = new LogEventConfig(deviceID, i.stringID.Value, category, sev, i.Value, printerName);
                                        break;
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
            }
            return logEventConfig;

        }

        /// <summary>
        /// Reads resource key "Event_" + stringID + "_contextid"; for example, stringID "RibbonOut"
        /// reads "Event_RibbonOut_contextid". It returns false with an empty string when the key is
        /// absent. The document is not touched, so no lock is taken.
        /// </summary>
        public bool GetContextIdString(string stringID, out string sContextId)
        {
            bool bRes = false;
            sContextId = "";

            string str = Properties.Resources.ResourceManager.GetString("Event_" + stringID + "_contextid");
            if (str != null)
            {
                bRes = true;
                sContextId = str;
            }

            return bRes;
        }
        /// <summary>
        /// Finds the first occurrence of the ASCII marker and takes the bytes after it up to, but
        /// not including, the last two bytes of the whole buffer. It then removes semicolons and
        /// returns the text before the first comma. It returns an empty string for null or empty
        /// input and when the marker is absent.
        /// </summary>
        private string UpdateRibbonReorder(byte[] arInfo)
        {
            string sFeature = string.Empty;
            if (arInfo == null) return sFeature;
            if (arInfo.Length == 0) return sFeature;

            byte[] arPattern = System.Text.Encoding.ASCII.GetBytes("Ribbon Info:");

            int pos = 0;

            // Each position compares up to pattern-length bytes using Skip and Take. Near the end,
            // Take yields fewer bytes, so SequenceEqual fails and a marker cut off by the end of
            // the buffer is not matched.
            for (pos = 0; pos < arInfo.Length; pos++)
            {
                if ((arPattern.SequenceEqual(arInfo.Skip(pos).Take(arPattern.Length))) == true)
                {
                    int endPos = pos + arPattern.Length;

                    // The count is Length minus endPos minus 2. For a 19-byte buffer holding
                    // "Ribbon Info:P1,X;" and two more bytes, endPos is 12 and the count is 5,
                    // giving "P1,X;", then "P1,X", then "P1". With fewer than two bytes after the
                    // marker the count is negative and GetString throws
                    // ArgumentOutOfRangeException.
                    string text = System.Text.Encoding.ASCII.GetString(arInfo, endPos, (arInfo.Length - (endPos + 2))).Replace(";", "");

                    string[] arFeature = text.Split(new char[] { ',' });
                    // Split always yields at least one element, so index 0 exists even when there
                    // is no comma. With exactly two bytes after the marker the text is empty and
                    // so is the result.
                    sFeature = arFeature[0];
                    break;
                }
            }

            return sFeature;
        }

        /// <summary>
        /// Same parsing as UpdateRibbonReorder, but with the 10-byte marker "Film Info:". "Film
        /// Info:F7;" followed by two more bytes gives "F7".
        /// </summary>
        private string UpdateFilmReorder(byte[] arInfo)
        {
            string sFeature = string.Empty;
            if (arInfo == null) return sFeature;
            if (arInfo.Length == 0) return sFeature;

            byte[] arPattern = System.Text.Encoding.ASCII.GetBytes("Film Info:");

            int pos = 0;

            for (pos = 0; pos < arInfo.Length; pos++)
            {
                if ((arPattern.SequenceEqual(arInfo.Skip(pos).Take(arPattern.Length))) == true)
                {
                    int endPos = pos + arPattern.Length;

                    string text = System.Text.Encoding.ASCII.GetString(arInfo, endPos, (arInfo.Length - (endPos + 2))).Replace(";", "");

                    string[] arFeature = text.Split(new char[] { ',' });
                    sFeature = arFeature[0];
                    break;
                }
            }

            return sFeature;
        }

        /// <summary>
        /// Same parsing with the 9-byte marker "Lam Info:". Both laminate event pairs in
        /// GetEventString go through this one method.
        /// </summary>
        private string UpdateLamReorder(byte[] arInfo)
        {
            string sFeature = string.Empty;
            if (arInfo == null) return sFeature;
            if (arInfo.Length == 0) return sFeature;

            byte[] arPattern = System.Text.Encoding.ASCII.GetBytes("Lam Info:");

            int pos = 0;

            for (pos = 0; pos < arInfo.Length; pos++)
            {
                if ((arPattern.SequenceEqual(arInfo.Skip(pos).Take(arPattern.Length))) == true)
                {
                    int endPos = pos + arPattern.Length;

                    string text = System.Text.Encoding.ASCII.GetString(arInfo, endPos, (arInfo.Length - (endPos + 2))).Replace(";", "");

                    string[] arFeature = text.Split(new char[] { ',' });
                    sFeature = arFeature[0];
                    break;
                }
            }

            return sFeature;
        }

        /// <summary>
        /// Fills the description, cause and resolution from resources keyed by stringID. When the
        /// description key is missing it returns false with all three outputs empty, and the
        /// printer is not queried.
        /// </summary>
        public bool GetEventString(string printerName, string stringID, out string desc, out string cause, out string resolve)
        {
            bool bRes = false;
            desc = "";
            cause = "";
            resolve = "";

            // GUI is forced into a specific culture/language, while this program and resources assembly is not.
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentCulture;

            // Keys follow the pattern "Event_" + stringID + "_desc", with "_cause" and "_resolve"
            // for the other two outputs. The lookups use the UI culture just set on this thread,
            // and that setting stays in force for later resource calls on the same thread.
            string str = Properties.Resources.ResourceManager.GetString("Event_" + stringID + "_desc");
            if (str != null)
            {
                bRes = true;
                desc = str;

                string reFeature = string.Empty;
                byte[] arInfo = null;
                // Only supply events query the printer. The string switch is case-sensitive, so
                // "ribbonLow" and "RibbonOut" match only as written, and any other ID skips the
                // query.
                switch (stringID)
                {
                    case "ribbonLow":
                    case "RibbonOut":
                        // Sends the command stored in resources to the named printer and parses
                        // the reply. A null or empty reply parses to an empty string, so no
                        // reorder text is added.
                        arInfo = BidiPrinter.QueryPrinter(printerName, Properties.Resources.RibbonInfo_cmd);
                        reFeature = UpdateRibbonReorder(arInfo);
                        break;

                    case "FilmLow":
                    case "FilmOut":
                        arInfo = BidiPrinter.QueryPrinter(printerName, Properties.Resources.FilmInfo_cmd);
                        reFeature = UpdateFilmReorder(arInfo);
                        break;

                    case "LaminateLow1":
                    case "LaminateOut1":
                        arInfo = BidiPrinter.QueryPrinter(printerName, Properties.Resources.LamInfo_cmd);
                        reFeature = UpdateLamReorder(arInfo);
                        break;

                    // The second laminate pair sends the same command and reads the same marker as
                    // the first.
                    case "LaminateLow2":
                    case "LaminateOut2":
                        arInfo = BidiPrinter.QueryPrinter(printerName, Properties.Resources.LamInfo_cmd);
                        reFeature = UpdateLamReorder(arInfo);
                        break;

                }
                // A description of "Ribbon low" with feature "P1" becomes "Ribbon low (" + the
                // localized reorder label + ":P1)". When parsing found nothing, the description is
                // left as it was.
                if (reFeature.Length != 0)
                {
                    desc += " (" + Properties.Resources.ResourceManager.GetString("reorderLocalized") + ":" + reFeature + ")";
                }

                // Cause and resolution are optional. A missing one stays empty, but the method
                // still returns true.
                str = Properties.Resources.ResourceManager.GetString("Event_" + stringID + "_cause");
                if (str != null)
                {
                    cause = str;
                }
                str = Properties.Resources.ResourceManager.GetString("Event_" + stringID + "_resolve");
                if (str != null)
                {
                    resolve = str;
                }
                // read both cause and resolution from resources
            }

            return bRes;

        }
        /// <summary>
        /// Maps an installed printer name to the name of the first model that lists it, or returns
        /// an empty string when no model does. It takes the lock itself and is also called from
        /// methods that already hold it.
        /// </summary>
        public string GetModelFromPrinter(string printerName)
        {
            string sModelName = "";
            bool binstalled = false;
            lock (_threadLock)
            {
                norviRix.norviRixType doc = m_docConfig.norviRix3.First;
                if (doc.printerModel.Exists)
                {
                    foreach (norviRix.printerModelType printerModel in doc.printerModel)
                    {
                        if (!printerModel.installedPrinters.Exists)
                            continue;
                        norviRix.installedPrintersType installed = printerModel.installedPrinters.First;
                        foreach (norviRix.printerType printer in installed.printer)
                        {
                            if (printerName == printer.name.Value)
                            {
                                sModelName = printerModel.name.Value;
                                binstalled = true;
                                break;
                            }
                        }
                        // The flag lets the outer loop stop as well, because the break above
                        // leaves only the loop over printers.
                        if (binstalled)
                        {
                            break;
                        }
                    }
                }
            }
            return sModelName;
        }
    }
}
