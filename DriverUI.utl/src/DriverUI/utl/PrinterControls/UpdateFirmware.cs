/*
 * Sends a firmware file to a named Windows printer as one raw spooler job, then polls the
 * printer's job status until the update counts as complete or timed out. doUpdate first requires a
 * status code of 32 and then writes the whole file through the winspool calls in
 * SendBytesToPrinter. It then loops with one-second sleeps and calls getPrinterStatus on every
 * eleventh pass. getPrinterStatus uses IsMatch to find a JOB: label in the bidirectional query
 * reply and parses a number from it. The loop writes Stage, Elapsed and Updating, which other code
 * can read meanwhile, and FirmwareUpdateStageDisplay turns Stage into resource text.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using DriverUI.dvm;

namespace DriverUI.utl.PrinterControls
{
    public class UpdateFirmware
    {
        public string PrinterName { get; set; }

        /// <summary>
        /// ASCII bytes of the label JOB:, which getPrinterStatus searches for in the raw status
        /// reply.
        /// </summary>
        private static readonly byte[] _cmdJobLabel = {Convert.ToByte('J'), Convert.ToByte('O'),
                                                       Convert.ToByte('B'), Convert.ToByte(':')};

        #region PInvokes

        /// <summary>
        /// Passed as level 1 to StartDocPrinterW. Sequential layout keeps the three string pointers
        /// in declaration order, so the fields must not be reordered.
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
        /// SendBytesToPrinter treats any nonzero return from these integer-returning imports as
        /// success.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "OpenPrinter",
            SetLastError = true, CharSet = CharSet.Auto, ExactSpelling = false)]
        private static extern Int32 OpenPrinter(string pPrinterName, out IntPtr phPrinter, IntPtr pDefault);

        [DllImport("winspool.drv", EntryPoint = "ClosePrinter", SetLastError = true)]
        private static extern Int32 ClosePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", EntryPoint = "StartDocPrinterW", SetLastError = true, CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        private static extern UInt32 StartDocPrinter(IntPtr hPrinter, Int32 level, [In] ref DOC_INFO_1W di);

        [DllImport("winspool.drv", EntryPoint = "EndDocPrinter", SetLastError = true)]
        private static extern Int32 EndDocPrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", EntryPoint = "StartPagePrinter", SetLastError = true)]
        private static extern Int32 StartPagePrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", EntryPoint = "EndPagePrinter", SetLastError = true)]
        private static extern Int32 EndPagePrinter(IntPtr hPrinter);

        /// <summary>
        /// Reports through dwWritten how many bytes were accepted, so a short write can be told
        /// apart from a full one.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "WritePrinter", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        private static extern bool WritePrinter(IntPtr hPrinter, Byte[] bytes, UInt32 dwCount, out UInt32 dwWritten);
        #endregion

        /// <summary>
        /// UpdateComplete and UpdateTimedOut are the end states, and every place in doUpdate that
        /// sets one of them also sets Updating to false.
        /// </summary>
        private enum UpdateStage
        {
            Downloading,
            PreparingToUpdate,
            BeginningUpdate,
            Updating,
            FinalizingUpdate,
            UpdateComplete,
            UpdateTimedOut
        }

        /// <summary>
        /// The default branch is reached only for a Stage value outside the declared enum members.
        /// </summary>
        public string FirmwareUpdateStageDisplay
        {
            get
            {
                switch (Stage)
                {
                    case UpdateStage.Downloading:
                        return Properties.Resources.Downloading;
                    case UpdateStage.PreparingToUpdate:
                        return Properties.Resources.PreparingToUpdate;
                    case UpdateStage.BeginningUpdate:
                        return Properties.Resources.BeginningUpdate;
                    case UpdateStage.Updating:
                        return Properties.Resources.UpdatingPleaseWait;
                    case UpdateStage.FinalizingUpdate:
                        return Properties.Resources.Finalizing;
                    case UpdateStage.UpdateComplete:
                        return Properties.Resources.UpdateComplete;
                    case UpdateStage.UpdateTimedOut:
                        return Properties.Resources.TimedOutTryAgain;
                    default:
                        throw new ArgumentOutOfRangeException("stage");
                }
            }
        }

        private UpdateStage Stage { get; set; }

        public DateTime Elapsed { get; set; }
        private DateTime UpdateStartTime { get; set; }

        public string Progress { get; set; }

        /// <summary>
        /// The poll loop checks this on every pass, so it exits with a false result once this
        /// becomes false.
        /// </summary>
        public Boolean Updating { get; set; }

        public UpdateFirmware(string strPrinter)
        {
            PrinterName = strPrinter;
            // Gives the display property a defined stage before doUpdate has run.
            Stage = UpdateStage.BeginningUpdate;
            Updating = false;
        }

        /// <summary>
        /// Blocks the calling thread for the whole update and returns true only on the
        /// UpdateComplete path; every other exit returns false.
        /// </summary>
        public Boolean doUpdate(string strUpdateFilePath)
        {
            Stage = UpdateStage.BeginningUpdate;
            UpdateStartTime = DateTime.UtcNow;

            Updating = true;

            bool bCompleted = false;

            // The update is sent only if the printer first reports 32. Any other code, including
            // -1 when no usable JOB segment came back, skips sending.
            int result = getPrinterStatus(PrinterName);
            if (result != 32)
            {
                Stage = UpdateStage.UpdateTimedOut;
                // Updating stays true for two more seconds while the timed-out stage is already
                // set.
                System.Threading.Thread.Sleep(2000);
                Updating = false;
            }
            else
            {

                try
                {
                    // A missing or unreadable file throws here and ends in the catch below with a
                    // false result.
                    Byte[] bytes = File.ReadAllBytes(strUpdateFilePath);
                    if (!SendBytesToPrinter(PrinterName, bytes, (UInt32)bytes.Length))
                    {
                        Stage = UpdateStage.UpdateTimedOut;
                        System.Threading.Thread.Sleep(2000);
                        Updating = false;
                    }
                    else
                    {
                        int statusCounter = 0;

                        // The loop only ends when a status branch clears Updating. If a status
                        // query throws, the catch below clears Updating and the result is false.
                        while (Updating)
                        {
                            TimeSpan elapsed = DateTime.UtcNow - UpdateStartTime;

                            // Uses today's date with the elapsed time as the time of day, so 2
                            // minutes 5 seconds becomes today at 00:02:05.
                            Elapsed = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, elapsed.Hours, elapsed.Minutes, elapsed.Seconds);

                            System.Threading.Thread.Sleep(1000);

                            // The counter reaches 11 on the eleventh one-second pass. The query
                            // therefore runs about every 11 seconds plus its own duration, and the
                            // counter then starts again at 0.
                            if (++statusCounter > 10)   // don't really need status by sittting here for 10000ms (10s) per cycle, so only ask printer for status every 10 * 1S (10S) delay time
                            {
                                statusCounter = 0;
                                result = getPrinterStatus(PrinterName);

                                switch (result)
                                {
                                    // Code 32 only counts as completion after the stage has
                                    // reached FinalizingUpdate; seeing 32 earlier leaves the stage
                                    // unchanged and keeps polling until the 250-second limit.
                                    case 32:    // Printer is ready so firmware update is complete
                                        if (Stage == UpdateStage.FinalizingUpdate)
                                        {
                                            Stage = UpdateStage.UpdateComplete;
                                            Updating = false;
                                            bCompleted = true;
                                        }
                                        else if (elapsed.TotalSeconds > 250)
                                        {
                                            Stage = UpdateStage.UpdateTimedOut;
                                            Updating = false;
                                        }
                                        break;

                                    case 64:    // Printer is refusing to print because updating firmware
                                        // Also pulls the stage back from FinalizingUpdate to
                                        // Updating if the printer reports 64 again.
                                        Stage = UpdateStage.Updating;

                                        if (elapsed.TotalSeconds > 250) // firmware update normal takes 120S, so if haven't completed after 250S, punt
                                        {
                                            Stage = UpdateStage.UpdateTimedOut;
                                            Updating = false;
                                        }
                                        break;

                                    // Other codes advance the stage one step per query:
                                    // BeginningUpdate goes to Updating, then Updating goes to
                                    // FinalizingUpdate. For example, replies of 64, -1 and 32
                                    // produce Updating, FinalizingUpdate and then UpdateComplete.
                                    default:
                                        switch (Stage)
                                        {
                                            case UpdateStage.BeginningUpdate:
                                                Stage = UpdateStage.Updating;
                                                break;
                                            case UpdateStage.Updating:
                                                Stage = UpdateStage.FinalizingUpdate;
                                                break;
                                            case UpdateStage.FinalizingUpdate:
                                                // still waiting for printer to tell us we are done.

                                                // firmware update normal takes 120S, so if haven't completed after 250S, punt
                                                if (elapsed.TotalSeconds > 250)
                                                {
                                                    Stage = UpdateStage.UpdateTimedOut;
                                                    Updating = false;
                                                }
                                                break;
                                        }
                                        break;
                                }
                            } // done with status call
                        } // done with update loop
                    }
                }
                catch (Exception)
                {
                    // Also reached when a status reply has a fourth field that int.Parse rejects
                    // inside the loop.
                    Stage = UpdateStage.UpdateTimedOut;
                    Updating = false;
                }
            }
            return bCompleted;
        }

        /// <summary>
        /// Nests open, start document and start page, and undoes each step that succeeded in
        /// reverse order whatever the write result. Success requires WritePrinter to return true
        /// and every byte to be written.
        /// </summary>
        private bool SendBytesToPrinter(string szPrinterName, Byte[] bytes, UInt32 dwCount)
        {
            Boolean bSuccess = false;    // Assume failure unless you specifically succeed.
            UInt32 dwWritten = 0;
            IntPtr hPrinter = new IntPtr(0);
            DOC_INFO_1W di = new DOC_INFO_1W();	// Describes your document (name/port/datatype).
            di.pDocName = "firmwareUpdate";
            // RAW makes the spooler pass the bytes to the printer without rendering them.
            di.pDataType = "RAW";
            // Open a printer handle.
            if (OpenPrinter(szPrinterName, out hPrinter, IntPtr.Zero) != 0)
            {
                if (StartDocPrinter(hPrinter, 1, ref di) != 0)
                {
                    if (StartPagePrinter(hPrinter) != 0)
                    {
                        // A partial write, such as 900 of 1000 bytes, counts as failure even
                        // though WritePrinter returned true.
                        bSuccess = WritePrinter(hPrinter, bytes, dwCount, out dwWritten) && (dwCount == dwWritten);

                        EndPagePrinter(hPrinter);
                    }
                    EndDocPrinter(hPrinter);
                }
                ClosePrinter(hPrinter);
            }

            return bSuccess;
        }

        /// <summary>
        /// Returns the fourth comma-separated field of a JOB: segment, or -1 if there is no segment
        /// with exactly four fields. When several segments qualify, the last one wins.
        /// </summary>
        private int getPrinterStatus(string szPrinterName)
        {
            int result = -1;
            Byte[] bytes = BidiPrinter.QueryPrinter(szPrinterName, Properties.Resources.JobStatus_cmd);
            for (int iSpot = 0; iSpot < bytes.Length; iSpot++)
            {
                if (IsMatch(bytes, iSpot, _cmdJobLabel))
                {
                    // Moves past the label so the value starts at the first byte after the colon.
                    iSpot += _cmdJobLabel.Length;
                    int iLength = 0;
                    // Reads up to the next semicolon, or to the end of the reply if there is none.
                    while ((iSpot + iLength < bytes.Length) &&
                           (Convert.ToByte(';') != bytes[iSpot + iLength]))
                        iLength++;
                    String strStatus = System.Text.Encoding.UTF8.GetString(bytes, iSpot, iLength);
                    string[] values = strStatus.Split(',');
                    // A segment such as a,b,c,64 yields 64. Segments with a different field count
                    // leave result unchanged.
                    if (values.Count() == 4)
                        result = int.Parse(values[3]);
                    // With the loop's own increment, this steps over the semicolon before the
                    // search resumes.
                    iSpot += iLength;
                }
            }

            return result;
        }

        /// <summary>
        /// Compares pattern with array starting at position. It returns false when the pattern
        /// would run past the end, so with 10 bytes, position 8 and a 4-byte pattern, 4 &gt; 2
        /// returns false.
        /// </summary>
        bool IsMatch(byte[] array, int position, byte[] pattern)
        {
            if (pattern.Length > (array.Length - position))
                return false;

            for (int index = 0; index < pattern.Length; index++)
                if (array[position + index] != pattern[index])
                    return false;

            return true;
        }
    }
}
