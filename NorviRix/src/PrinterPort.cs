using System.Collections.Generic;
using System.Linq;
using System.Text;
using System;
using System.Xml.Serialization;
using DriverUI.dvm;

namespace NorviRix
{
    /// <summary>
    /// Owns one printer's cached DeviceStatus; each QueryDeviceForStatus call queries the printer
    /// again and feeds the fresh job, error and global lists into that same object so it can work
    /// out what was added, changed or removed.
    /// </summary>
    internal class PrinterPort 
    {
        /// <summary>
        /// Construct a new PrinterPort object to communicate with the specified printer
        /// </summary>
        /// <param name="strPrinterName"></param>
        public PrinterPort(string strPrinterName)
        {
            m_printerName = strPrinterName;
        }
        
        /// <summary>
        /// Construct a new PrinterPort object to communicate with a printer
        /// </summary>
        protected PrinterPort()
        {
        }

        /// <summary>
        /// Record labels searched for byte by byte in the replies.
        /// </summary>
        static readonly byte[] _cmdErrLabel = new byte[] { Convert.ToByte('E'), Convert.ToByte('R'), Convert.ToByte('R'), Convert.ToByte(':') };
        static readonly byte[] _cmdJobLabel = new byte[] { Convert.ToByte('J'), Convert.ToByte('O'), Convert.ToByte('B'), Convert.ToByte(':') };

        /// <summary>
        /// Name of printer
        /// </summary>
        private string m_printerName = string.Empty;
        /// <summary>
        /// Kept for the object's whole life, because the added/deleted lists are worked out against
        /// the previous poll's contents.
        /// </summary>
        private DeviceStatus m_deviceStatus = new DeviceStatus();

        /// <summary>
        /// Get data from printer and parse into printer error list
        /// </summary>
        private bool UpdatePrinterErrorStatus()
        {
            // True only when the printer returned at least one byte; an empty reply leaves the
            // stored error list as it was.
            bool bNoError = false;
            List<PrintError> _deviceErrorList = new List<PrintError>();
            byte[] curPrinterErrorStatus = BidiPrinter.QueryPrinter(m_printerName, NorviRix.Properties.Resources.PrinterError_cmd);
            for (int position = 0; position < curPrinterErrorStatus.Length; position++)
            {
                // Each matched record runs up to the next ';' or the end of the buffer, e.g.
                // "ERR:3,12,text,5;" gives the fields "3", "12", "text" and "5".
                if (IsMatch(curPrinterErrorStatus, position, _cmdErrLabel))
                {
                    // Skip past "ERR:" and get rest of header line.
                    position += _cmdErrLabel.Length;
                    int sub = 0;
                    while ((position + sub) < curPrinterErrorStatus.Length && System.Convert.ToByte(';') != curPrinterErrorStatus[position + sub])
                        sub++;
                    string errorString = Encoding.UTF8.GetString(curPrinterErrorStatus, position, sub);
                    System.Char delimiter = ',';
                    string[] substrings = errorString.Split(delimiter);
                    // Records without exactly four fields are skipped; a non-numeric value in field
                    // 0, 1 or 3 of a four-field record makes int.Parse throw out of the whole poll.
                    if (substrings.Count() == 4)
                    {
                        // An all-zero record such as "0,0,0,0" is not an error, so it is left out
                        // of the list.
                        if (0 != int.Parse(substrings[0]) || 0 != int.Parse(substrings[1]) || "0" != substrings[2] || 0 != int.Parse(substrings[3]))
                        {
                            // Field order in the reply is 0 and 1 numeric, 2 text, 3 numeric; the
                            // constructor takes field 3 first, then field 2, then fields 0 and 1.
                            _deviceErrorList.Add(new PrintError(int.Parse(substrings[3]), substrings[2], int.Parse(substrings[0]), int.Parse(substrings[1])));
                        }
                    }
                    // Moves to the ';'; the loop's increment then steps past it.
                    position += sub;
                }
            }
            if (curPrinterErrorStatus.Count() > 0)
            {
                m_deviceStatus.UpdateErrorAddedAndDeletedLists(_deviceErrorList);
                bNoError = true;
            }
            return bNoError;
        }

        /// <summary>
        /// Get data from printer and parse into printer job list
        /// </summary>
        private bool UpdateGlobalStatusAndJobAddedDeletedLists()
        {
            bool bNoError = false;
            byte[] curPrinterJobStatus = BidiPrinter.QueryPrinter(m_printerName, NorviRix.Properties.Resources.PrintJobStatus_cmd);
            // An empty reply counts as failure, and the caller then resets every list to its "no
            // device" state.
            if (curPrinterJobStatus.Count() > 0)
            {
                List<JobStatus> _deviceJobList = new List<JobStatus>();
                List<GlobalStatus> _deviceGlobalStatus = new List<GlobalStatus>();
                for (int position = 0; position < curPrinterJobStatus.Length; position++)
                {
                    if (IsMatch(curPrinterJobStatus, position, _cmdJobLabel))
                    {
                        // Skip past "Job:" and get rest of header line.
                        position += _cmdJobLabel.Length;
                        int sub = 0;
                        while ((position + sub) < curPrinterJobStatus.Length && System.Convert.ToByte(';') != curPrinterJobStatus[position + sub])
                            sub++;
                        string jobInfoString = Encoding.UTF8.GetString(curPrinterJobStatus, position, sub);
                        System.Char delimiter = ',';
                        string[] substrings = jobInfoString.Split(delimiter);
                        // Four fields make a global status record and three make a job record,
                        // e.g. "JOB:17,user,2;" becomes a job with number 17, text "user" and
                        // status 2; any other field count is ignored.
                        if (substrings.Count() == 4)
                        {
                            // When there are several four-field records, GlobalPrinterStatus keeps
                            // the last one, but the list gets an entry for each.
                            m_deviceStatus.GlobalPrinterStatus = int.Parse(substrings[3]);
                            _deviceGlobalStatus.Add(new GlobalStatus(m_deviceStatus.GlobalPrinterStatus));
                        }
                        else if (substrings.Count() == 3)
                        {
                            _deviceJobList.Add(new JobStatus(int.Parse(substrings[0]), substrings[1], int.Parse(substrings[2])));
                        }
                        position += sub;
                    }
                }
                // Handed over even when empty, so jobs missing from this reply are treated as
                // removed.
                m_deviceStatus.UpdateJobAddedDeletedAndChangedLists(_deviceJobList);
                m_deviceStatus.UpdateGlobalStatusList(_deviceGlobalStatus);
                bNoError = true;
            }
            return bNoError;
        }

        /// <summary>
        /// See if the given pattern exists in array at position
        /// </summary>
        /// <param name="array"></param>
        /// <param name="position"></param>
        /// <param name="pattern"></param>
        /// <returns>
        /// True if pattern exists in array at position, false if not
        /// </returns>
        private bool IsMatch(byte[] array, int position, byte[] pattern)
        {
            // Stops the compare from reading past the end when a label would run off the buffer.
            if (pattern.Length > (array.Length - position))
                return false;

            for (int i = 0; i < pattern.Length; i++)
            {
                if (array[position + i] != pattern[i])
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Query the printer for its spool queue status
        /// </summary>
        public virtual DeviceStatus QueryDeviceForStatus()
        {
            // Errors are asked for only after the job query succeeds; an unreachable printer skips
            // the error query altogether.
            bool bSuccessfullPrintStatus = UpdateGlobalStatusAndJobAddedDeletedLists();
            if (bSuccessfullPrintStatus)
            {
                bool bSuccessfullPrintErrorStatus = UpdatePrinterErrorStatus();
                if (!bSuccessfullPrintErrorStatus)
                {
                    // A failed error query is handed on as an empty list, so every error seen
                    // earlier is reported as cleared.
                    List<PrintError> _deviceErrorList = new List<PrintError>();
                    m_deviceStatus.UpdateErrorAddedAndDeletedLists(_deviceErrorList);
                }
            }
            else
            {
                List<JobStatus> _deviceJobList = new List<JobStatus>();
                m_deviceStatus.UpdateJobAddedDeletedAndChangedLists(_deviceJobList);
                List<GlobalStatus> _deviceGlobalStatus = new List<GlobalStatus>();
                // 66 is the status given when the printer cannot be reached; it runs through the
                // normal global status list so that listeners see a state change.
                m_deviceStatus.GlobalPrinterStatus = 66;   // No device found
                _deviceGlobalStatus.Add(new GlobalStatus(m_deviceStatus.GlobalPrinterStatus));
                m_deviceStatus.UpdateGlobalStatusList(_deviceGlobalStatus);
                List<PrintError> _deviceErrorList = new List<PrintError>();
                m_deviceStatus.UpdateErrorAddedAndDeletedLists(_deviceErrorList);
            }
            return m_deviceStatus;
        }

    }
}
