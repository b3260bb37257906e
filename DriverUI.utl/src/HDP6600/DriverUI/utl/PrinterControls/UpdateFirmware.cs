using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Text;
using System.Linq;

using HDP6600.DriverUI.dvm;
using HDP6600.DriverUI.utl.Properties;

namespace HDP6600.DriverUI.utl.PrinterControls
{
    public class UpdateFirmware
    {
        [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int OpenPrinter(string pPrinterName, out IntPtr phPrinter, IntPtr pDefault);

        [DllImport("winspool.drv", EntryPoint = "ClosePrinter", SetLastError = true)]
        private static extern int ClosePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", EntryPoint = "StartDocPrinterW", SetLastError = true, CharSet = CharSet.Unicode, ExactSpelling = true,
           CallingConvention = CallingConvention.StdCall)]
        private static extern UInt32 StartDocPrinter(IntPtr hPrinter, Int32 level, [In] ref DOC_INFO_1W di);

        [DllImport("winspool.drv", EntryPoint = "EndDocPrinter", SetLastError = true)]
        private static extern int EndDocPrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", EntryPoint = "StartPagePrinter", SetLastError = true)]
        private static extern int StartPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", EntryPoint = "EndPagePrinter", SetLastError = true)]
        private static extern int EndPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.Drv", EntryPoint = "WritePrinter", SetLastError = true, ExactSpelling = true,
           CallingConvention = CallingConvention.StdCall)]
        private static extern Boolean WritePrinter(IntPtr hPrinter, Byte[] bytes, UInt32 dwCount, out UInt32 dwWritten);

        #region Public Ctor & dtor
        public UpdateFirmware(string strPrinter)
        {
            PrinterName = strPrinter;
            // The stage starts at BeginningUpdate so the display has text before doUpdate runs.
            Stage = UpdateStage.BeginningUpdate;
            Updating = false;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the Printer name to communicate to.
        /// </summary>
        public string PrinterName { get; set; }

        /// <summary>
        /// Gets the update status for the UI to reflect.
        /// </summary>
        public string FirmwareUpdateStageDisplay
        {
            get
            {
                switch (Stage)
                {
                    case UpdateStage.Downloading:
                        return Resources.Downloading;
                    case UpdateStage.PreparingToUpdate:
                        return Resources.PreparingToUpdate;
                    case UpdateStage.BeginningUpdate:
                        return Resources.BeginningUpdate;
                    case UpdateStage.Updating:
                        return Resources.UpdatingPleaseWait;
                    case UpdateStage.FinalizingUpdate:
                        return Resources.Finalizing;
                    case UpdateStage.UpdateComplete:
                        return Resources.UpdateComplete;
                    case UpdateStage.UpdateTimedOut:
                        return Resources.TimedOutTryAgain;
                    default:
                        // Reached only for a stage value with no case above.
                        throw new ArgumentOutOfRangeException("stage");
                }
            }
        }

        /// <summary>
        /// Gets the Elapsed time during update
        /// </summary>
        public DateTime Elapsed { get; set; }

        /// <summary>
        /// Get the Firmware upload Progress.
        /// </summary>
        public string Progress { get; set; }

        /// <summary>
        /// Gets or sets whether or not an update is in progress.
        /// </summary>
        public bool Updating { get; set; }

        /// <summary>
        /// Gets whether the current update state.
        /// </summary>
        private UpdateStage Stage { get; set; }

        /// <summary>
        /// Gets the time the update was started.
        /// </summary>
        private DateTime UpdateStartTime { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Sends the IQD Firmware update file to printer to update the printer firmware.
        /// </summary>
        /// <param name="strUpdateFilePath">Path of the firmware update file.</param>
        /// <returns>Success or failure</returns>
        public bool doUpdate(string strUpdateFilePath)
        {
            Stage = UpdateStage.BeginningUpdate;
            UpdateStartTime = DateTime.UtcNow;

            Updating = true;

            // Determine our success as we go.
            bool success = false;

            // Before we issue this command to the printer, see if the printer is ready to do so.
            // If not, then give a timeout error so we do not strand the user at this point.
            int printerStatus = getPrinterStatus(PrinterName);
            // A printer that is not ready, including when no status could be parsed (-1), is
            // reported as timed out without sending anything.
            if (StatusReady != printerStatus)
            {
                Stage = UpdateStage.UpdateTimedOut;
                // The pause keeps the timed-out stage visible before Updating drops to false.
                Thread.Sleep(2000);
                Updating = false;
            }
            else
            {
                try
                {
                    // Read the update file into memory.
                    Byte[] updateStream = System.IO.File.ReadAllBytes(strUpdateFilePath);
                    // The cast to uint holds because a byte array length is never negative.
                    if ( !SendBytesToPrinter( PrinterName, updateStream, (uint)updateStream.Length ) )
                    {
                        Stage = UpdateStage.UpdateTimedOut;
                        Thread.Sleep(2000);
                        Updating = false;
                    }
                    else
                    {
                        // Prepare our timer for elapsed time display.
                        int tick = 0;

                        // While we are in Updating mode.
                        while (Updating)
                        {
                            // Determine our elapsed time.
                            TimeSpan et = DateTime.UtcNow - UpdateStartTime;
                            // Only the hours, minutes and seconds of the span are kept, on today's
                            // date, so an update longer than a day would wrap. For example 3 min 5
                            // s elapsed gives today at 00:03:05.
                            Elapsed = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, et.Hours, et.Minutes, et.Seconds);

                            // Sleep to let things do some work.
                            Thread.Sleep(1000);

                            // The status query runs only every 11th pass, about every 11 seconds,
                            // since each pass sleeps one second; elapsed time still refreshes
                            // every second in between.
                            if (++tick > 10)
                            {
                                tick = 0;

                                // Determine our printer status and adjust accordingly.
                                int status = getPrinterStatus(PrinterName);
                                if (StatusReady == status)
                                {
                                    // Ready in an earlier stage is not treated as completion and
                                    // the loop keeps polling until the overall timeout passes.
                                    if (UpdateStage.FinalizingUpdate == Stage)
                                    {
                                        // Update Complete, Rising Sun!
                                        Stage = UpdateStage.UpdateComplete;
                                        Updating = false;
                                        success = true;
                                    }
                                    else if (et.TotalSeconds > (FirmwareUpdateTimeoutSeconds + FirmwareFinalizeTimeoutSeconds))
                                    {
                                        // PREVENT INFINITE STRANDING IN TIMEOUT CONDITIONS.
                                        Stage = UpdateStage.UpdateTimedOut;
                                        Updating = false;
                                    }
                                }
                                else if (StatusUpdating == status)
                                {
                                    // Set our stage to updating after a printer update()
                                    Stage = UpdateStage.Updating;

                                    // The update times out once the printer has reported the
                                    // updating status past 250 seconds from the start.
                                    if (et.TotalSeconds > FirmwareUpdateTimeoutSeconds)
                                    {
                                        // PREVENT INFINITE STRANDING IN TIMEOUT CONDITIONS.
                                        Stage = UpdateStage.UpdateTimedOut;
                                        Updating = false;
                                    }
                                }
                                else
                                {
                                    // Some Error has occured, attempting to stay alive in these failure conditions
                                    // so that the UI remains up, but gracefully fails.
                                    switch (Stage)
                                    {
                                        case UpdateStage.BeginningUpdate:
                                            {
                                                Stage = UpdateStage.Updating;
                                                break;
                                            }

                                        case UpdateStage.Updating:
                                            {
                                                Stage = UpdateStage.FinalizingUpdate;
                                                break;
                                            }

                                        case UpdateStage.FinalizingUpdate:
                                            {
                                                // PREVENT INFINITE STRANDING IN TIMEOUT CONDITIONS.
                                                if (et.TotalSeconds > (FirmwareUpdateTimeoutSeconds + FirmwareFinalizeTimeoutSeconds))
                                                {
                                                    Stage = UpdateStage.UpdateTimedOut;
                                                    Updating = false;
                                                }
                                                break;
                                            }

                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    Stage = UpdateStage.UpdateTimedOut;
                    Updating = false;
                }
            }

            // Return our success or failure.
            return (success);
        }
        #endregion

        // Use interop to call the WritePrinter function.
        private Boolean SendBytesToPrinter(string szPrinterName, Byte[] bytes, UInt32 dwCount)
        {
            bool blnSuccess = false;
            uint dwWritten = 0;
            IntPtr hPrinter = new IntPtr(0);
            DOC_INFO_1W di = new DOC_INFO_1W();

            // Set up our DOC_INFO_1W structure elements and send to the respective printer.
            di.pDocName = "firmwareUpdate";
            // RAW passes the file bytes to the printer without driver rendering.
            di.pDataType = "RAW";

            if( OpenPrinter(szPrinterName, out hPrinter, IntPtr.Zero) != 0 )
            {
                // StartDocPrinter returns a job id, and zero means failure.
                if ( StartDocPrinter(hPrinter, 1, ref di) > 0 )
                {
                    if (StartPagePrinter(hPrinter) != 0)
                    {
                        // A partial write counts as failure, even when WritePrinter itself
                        // succeeds.
                        if ( WritePrinter(hPrinter, bytes, dwCount, out dwWritten) && ( dwCount == dwWritten ) )
                        {
                            blnSuccess = true;
                        }
                        // Each End and Close call runs only when its matching Start or Open
                        // succeeded, so every opened handle, document and page is closed in
                        // reverse order.
                        EndPagePrinter(hPrinter);
                    }
                    EndDocPrinter(hPrinter);
                }
                ClosePrinter(hPrinter);
            }
            return (blnSuccess);
        }

        #region Private Methods
        /// <summary>
        /// Returns the fourth comma-separated field after the last "JOB:" label in the reply, or -1
        /// when no label has exactly four fields.
        /// </summary>
        private int getPrinterStatus( string szPrinterName )
        {
            int status = -1;

            // The query always uses the PrinterName property; the szPrinterName argument is not
            // read.
            byte[] returnData = BidiPrinter.QueryPrinter(PrinterName, Resources.JobStatus_cmd);
            // Every label is parsed, so a later match overwrites the status from an earlier one.
            for (int pos = 0; pos < returnData.Length; ++pos)
            {
                if (IsMatch(returnData, pos, _cmdJobLabel))
                {
                    pos += _cmdJobLabel.Length;
                    Int32 len = 0;
                    // Scans to the next ';' or to the end of the data; an empty field list after
                    // the label yields one element and leaves the status unchanged.
                    for (; ((pos + len) < returnData.Length) && ((Convert.ToByte(';')) != returnData[pos + len]); ++len) ;
                    string[] projectFaults = System.Text.Encoding.UTF8.GetString(returnData, pos, len).Split(new char[] { ',' });
                    if (projectFaults.Count() == 4)
                    {
                        // Int32.Parse throws on a non-numeric field; inside doUpdate that ends the
                        // update through the catch with a false result.
                        status = Int32.Parse( projectFaults[3] );
                    }
                   // Skipping past the field keeps its bytes from being matched again; the loop's
                   // increment then steps over the ';'.
                   pos += len;
                }
            }

            return (status);
        }

        private bool IsMatch(byte[] array, int position, byte[] pattern)
        {
            // Rejects a pattern that would run past the end of the array, so the compare loop
            // never indexes out of range.
            if (pattern.Length > (array.Length - position))
            {
                return false;
            }

            for (int i = 0; i < pattern.Length; i++)
            {
                if (array[position + i] != pattern[i])
                {
                    return false;
                }
            }

            return true;
        }

        private static readonly byte[] _cmdJobLabel = { Convert.ToByte('J'), Convert.ToByte('O'), Convert.ToByte('B'), Convert.ToByte(':') };

        /// <summary>
        /// Status codes compared against the fourth field of the JOB reply.
        /// </summary>
        private const int StatusReady = 32;
        private const int StatusUpdating = 64;
        private const double FirmwareUpdateTimeoutSeconds = 250d;
        private const double FirmwareFinalizeTimeoutSeconds = 250d;
        #endregion

        /// <summary>
        /// Field order must match the native DOC_INFO_1W layout; pOutputFile left null keeps output
        /// on the printer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct DOC_INFO_1W
        {
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pDocName;

            [MarshalAs(UnmanagedType.LPWStr)]
            public string pOutputFile;

            [MarshalAs(UnmanagedType.LPWStr)]
            public string pDataType;
        }

        /// <summary>
        /// FirmwareUpdateStageDisplay maps every member here to a resource string; a new member
        /// without a case there makes the property throw.
        /// </summary>
        private enum UpdateStage
        {
            Downloading,
            PreparingToUpdate,
            BeginningUpdate,
            Updating,
            FinalizingUpdate,
            UpdateComplete,
            UpdateTimedOut,
        }
    }

}
// End of file
