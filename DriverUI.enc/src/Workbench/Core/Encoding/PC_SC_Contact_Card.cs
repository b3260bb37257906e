/*
 * Runs self-tests and information queries against PC/SC card encoders. Static helpers each open a
 * fresh PCSCContactEncoder for one reader capability. The SAM path opens a dispatcher, its SAM and
 * a per-technology programmer, then reports the card serial inside a secure session.
 * PerformReadTest instead reads the card's ATR and, from byte patterns, picks a memory-card,
 * contactless, iClass or prox test. Progress text flows through UpdateStatusText to the optional
 * smartCard, and no-card conditions go out through ECardTestEvent. ParseProxATR changes a machine
 * registry value for its duration and puts back the value setRegKey returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using HidGlobal.Asn1.Messaging.Artemis;
using HidGlobal.Asn1.Messaging.Artemis.Support;
using HidGlobal.Smartcard.CardEdge.Artemis;
using HidGlobal.Smartcard.CardEdge.DESfire;
using HidGlobal.Smartcard.CardEdge.Mifare;
using HidGlobal.UniversalEncoder;
using HidGlobal.UniversalEncoder.Stubs.DESFireProgrammer;
using HidGlobal.UniversalEncoder.Stubs.MifareProgrammer;
using HidGlobal.UniversalEncoder.Stubs.ProxProgrammer;
using HidGlobal.UniversalEncoder.Stubs.SeosProgrammer;
using HidGlobal.UniversalEncoder.Stubs.PicopassProgrammer;
using HDP6600.DriverUI.enc;
using Microsoft.Win32;
using NLog;
using Workbench.Core.PCSC;
using Workbench.Core.Printers.Encoding;
using Workbench.Core.Encoding.SmartCards;

using WorkbenchSmartCard = Workbench.Core.Encoding.SmartCards.SmartCard;

namespace Workbench.Core.Encoding
{
    public class PC_SC_Contact_Card : EncodingBase
    {
        /// <summary>
        /// Assigned to SecureChannelMasterKey on every SAM programmer before StartSecureSession, so
        /// all five SAM tests open their sessions with the same key text.
        /// </summary>
        private const string DEFAULT_SECURE_CHANNEL_KEY = "YOUR_SECURE_CHANNEL_MASTER_KEY";

        /// <summary>
        /// Shared by all instances; records the SAM version, DESFire hardware-info read failures
        /// and reader-list errors.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        public event ECardTestEventHandler ECardTestEvent;

        /// <summary>
        /// Invokes each subscriber separately rather than the multicast delegate as a whole. A
        /// target implementing ISynchronizeInvoke that reports InvokeRequired (such as a form
        /// created on another thread) is called on its own thread through the blocking Invoke.
        /// Other targets run on the current thread via DynamicInvoke. Any subscriber's exception is
        /// swallowed, so the remaining subscribers still run and PerformReadTest, which raises this
        /// from its catch blocks, still reaches its Close call.
        /// </summary>
        protected virtual void OnECardTestEvent(ECardTestEventArgs e)
        {
            // Copying the delegate to a local means a subscriber removed between the null check
            // and the loop cannot leave a null reference behind.
            var handler = ECardTestEvent;
            if (handler != null)
            {
                // in case of windows forms GUI, automatic thread marshalling
                foreach (var rcvr in handler.GetInvocationList())
                {
                    var syncRcvr = rcvr.Target as System.ComponentModel.ISynchronizeInvoke;
                    try
                    {
                        if (syncRcvr != null && syncRcvr.InvokeRequired)
                            syncRcvr.Invoke(rcvr, new object[] { e });
                        else
                            rcvr.DynamicInvoke(e);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Receives every status line through OnResponseReceived; it stays null when the
        /// one-argument constructor is used, and status text is then dropped.
        /// </summary>
        private WorkbenchSmartCard smartCard;

        #region Public Members
        private string _readerName;
        /// <summary>
        /// None of the methods in this class read this property; each reader-facing method takes
        /// the reader name as a parameter instead.
        /// </summary>
        public string ReaderName { get { return _readerName; } set { _readerName = value; } }
        #endregion
        #region Constructor
        /// <summary>
        /// Without a smart card object, UpdateStatusText has nowhere to send messages, so tests run
        /// through this instance report only through return values and ECardTestEvent.
        /// </summary>
        public PC_SC_Contact_Card(string printer)
        {
            CurrentPrinter = printer;
        }

        public PC_SC_Contact_Card(string printer, WorkbenchSmartCard scard)
        {
            smartCard = scard;
            CurrentPrinter = printer;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Each static reader helper builds its own PCSCContactEncoder bound to the named reader
        /// and asks for one capability, so the helpers share no state and need no instance of this
        /// class.
        /// </summary>
        public static string GetReaderVendorName(string strReader)
        {
            PCSCContactEncoder objContactEncoder;
            objContactEncoder = new PCSCContactEncoder();
            objContactEncoder.Initialize(strReader);
            return (objContactEncoder.GetReaderCapabilitiesString(SCardReaderCapability.VendorName));
        }

        /// <summary>
        /// Returns the reader serial number
        /// </summary>
        /// <param name="strReader"></param>
        /// <returns></returns>
        public static string GetReaderIFDSerialNo(string strReader)
        {
            PCSCContactEncoder objContactEncoder;
            objContactEncoder = new PCSCContactEncoder();
            objContactEncoder.Initialize(strReader);
            // The serial number capability goes through the byte-to-string getter, unlike the
            // vendor name, type, system name and friendly name, which use the string getter.
            return (objContactEncoder.GetReaderCapabilitiesByteToString(SCardReaderCapability.VendorIFDSerialNo));
        }

        /// <summary>
        /// Returns the reader firmware version
        /// </summary>
        /// <param name="strReader"></param>
        /// <returns></returns>
        public static string GetReaderIFDVersion(string strReader)
        {
            PCSCContactEncoder objContactEncoder;
            objContactEncoder = new PCSCContactEncoder();
            objContactEncoder.Initialize(strReader);
            // The firmware version comes from a dedicated getter on the encoder rather than from a
            // capability query.
            return (objContactEncoder.getVendorIFDVersion());
        }

        /// <summary>
        /// Returns the reader type name
        /// </summary>
        /// <param name="strReader"></param>
        /// <returns></returns>
        public static string GetReaderIFDType(string strReader)
        {
            PCSCContactEncoder objContactEncoder;
            objContactEncoder = new PCSCContactEncoder();
            objContactEncoder.Initialize(strReader);
            return (objContactEncoder.GetReaderCapabilitiesString(SCardReaderCapability.VendorIFDType));
        }

        /// <summary>
        /// Returns the System Name
        /// </summary>
        /// <param name="strReader"></param>
        /// <returns></returns>
        public static string GetReaderSystemName(string strReader)
        {
            PCSCContactEncoder objContactEncoder;
            objContactEncoder = new PCSCContactEncoder();
            objContactEncoder.Initialize(strReader);
            return (objContactEncoder.GetReaderCapabilitiesString(SCardReaderCapability.DeviceSystemName));
        }

        /// <summary>
        /// Returns the Friendly Name
        /// </summary>
        /// <param name="strReader"></param>
        /// <returns></returns>
        public static string GetReaderFriendlyName(string strReader)
        {
            PCSCContactEncoder objContactEncoder;
            objContactEncoder = new PCSCContactEncoder();
            objContactEncoder.Initialize(strReader);
            return (objContactEncoder.GetReaderCapabilitiesString(SCardReaderCapability.DeviceFriendlyName));
        }

        /// <summary>
        /// Returns the maximum data rate
        /// </summary>
        /// <param name="strReader"></param>
        /// <returns></returns>
        public static string GetReaderMaxDataRate(string strReader)
        {
            PCSCContactEncoder objContactEncoder;
            objContactEncoder = new PCSCContactEncoder();
            objContactEncoder.Initialize(strReader);
            // The maximum data rate is fetched as an integer capability and returned as its string
            // form.
            return (objContactEncoder.GetReaderCapabilitiesIntToString(SCardReaderCapability.ProtocolMaxDataRate));
        }

        /// <summary>
        /// Builds a Proxcard Instance based on the current configuration
        /// </summary>
        /// <param name="atr"></param>
        /// <html><ul><li>FacilityCode: {0}<br>
        ///           CardNumber:   {1}
        ///</li></ul></html>
        /// <returns>bool</returns>
        private bool ParseProxATR(byte[] atr, out string formatName)
        {
            // Returns true and sets formatName to the first matching format's name, after sending
            // facility code and card number to the status text. When no parser accepts the ATR it
            // returns false with formatName left as "Unknown". The registry value is switched
            // before parsing and restored after the loop whether or not a format matched.
            bool bResult = false;

            // Set the Prox Format parameter to Auto-detect
            int prevCurrentProxFormat = setRegKey(254);

            string FacilityCode = string.Empty, CardNumber = string.Empty;

            // This is the name reported to the caller when none of the four formats parses the
            // ATR.
            const string AUTO_DETECT = "Unknown";

            formatName = AUTO_DETECT;

            // list the supported formats in the order of which checks it
            ProxFormat proxFormat1 = new ProxFormat("H10301",
                                                    new byte[] { 0x3B, 0x06, 0x01 },
                                                    2,
                                                    3);

            ProxFormat proxFormat2 = new ProxFormat("H10302",
                                                    new byte[] { 0x3B, 0x07, 0x02 },
                                                    0,
                                                    6);

            ProxFormat proxFormat3 = new ProxFormat("H10320",
                                                    new byte[] { 0x3B, 0x05, 0x14 },
                                                    0,
                                                    4);

            ProxFormat proxFormat4 = new ProxFormat("Corp1K",
                                                    new byte[] { 0x3B, 0x07, 0x64 },
                                                    2,
                                                    4);

            // The array order is the match order: the loop stops at the first TryParse that
            // succeeds, so a later format is never tried on an ATR an earlier one already
            // accepted.
            ProxFormat[] supportedFormatParsers = new ProxFormat[] { 

                proxFormat1, // H10301
                proxFormat2, // H10302
                proxFormat3, // H10320
                proxFormat4, // Corp 1000
            };

            // loop over all parsers until we find a compatible format
            foreach (var formatParser in supportedFormatParsers)
            {
                // Each failed attempt may overwrite FacilityCode and CardNumber, but they are only
                // shown for the parser whose TryParse returned true.
                if (formatParser.TryParse(atr, out FacilityCode, out CardNumber))
                {
                    formatName = formatParser.Name;

                    // The resource strings are format strings taking the value as argument {0}.
                    UpdateStatusText(String.Format(HDP6600.DriverUI.enc.Properties.Resources.FacilityCode, FacilityCode));
                    UpdateStatusText(String.Format(HDP6600.DriverUI.enc.Properties.Resources.CardNumber, CardNumber));

                    bResult = true;

                    break;
                }
            }

            // reset the Prox Format parameter to its original value
            setRegKey(prevCurrentProxFormat);
            return bResult;
        }

        /// <summary>
        /// Sets the prox format registry key
        /// </summary>
        /// <param name="iValue"></param>
        /// <returns></returns>
        private int setRegKey(int iValue)
        {
            // Set initial value in case of error
            int iRetValue = 0;
            // Open the Registry Key for the HID Prox Key
            RegistryKey rk = Microsoft.Win32.Registry.LocalMachine;

            // Opens the value under LocalMachine for writing, which normally needs administrative
            // rights. On SecurityException or UnauthorizedAccessException it posts an error line
            // to the status text and returns 0 instead of the previous value. The caller passes
            // whatever is returned back in later to restore the setting.
            try
            {
                RegistryKey hidRegKey = rk.OpenSubKey("System\\CurrentControlSet\\Control\\CardMan", true);

                // Get the Existing Value of the Prox Key to put it back on close
                int iPrevValue;
                // The GetValue default means an absent ProxFormat value reads as 0. The cast
                // expects the stored value to be an integer.
                iPrevValue = (int)hidRegKey.GetValue("ProxFormat", 0);
                hidRegKey.SetValue("ProxFormat", iValue);

                // The previous value only replaces the 0 fallback after SetValue has succeeded.
                iRetValue = iPrevValue;
            }
            catch (SecurityException)
            {
                UpdateStatusText("ERROR: Unable to set Registry Key");
            }
            catch (UnauthorizedAccessException)
            {
                UpdateStatusText("ERROR: Unable to set Registry Key");
            }

            // return the original key value
            return (iRetValue);
        }

        /// <summary>
        /// Returns the SAM version
        /// </summary>
        /// <param name="strReader"></param>
        /// <returns></returns>
        /// Test for Smart Card Encoder and SAM

        public string GetSamSIOVersion(string strReader)
        {
            // Test for Smart Card Encoder and SAM
            string sVInfo = null;
            // The nested using blocks dispose the SAM controller before the dispatcher. The text
            // is built from the first two elements of Version; for elements 2 and 5 the result is
            // "SAM Version: 2.5". Errors from the dispatcher or SAM propagate to the caller.
            using (var dispatcher = new GPDispatcher(strReader))
            {
                using (var samCtrl = dispatcher.GetArtemisSam())
                {
                    SamVersionInfo vInfo = samCtrl.GetVersionInfo();
                    sVInfo = $"SAM Version: {vInfo.Version[0].ToString()}.{vInfo.Version[1].ToString()}";
                    logger.Info(sVInfo);
                }
            }

            return sVInfo;
        }

        /// <summary>
        /// Performs the encoder self-test.  The type of test performed 
        /// depends on the card type and the hardware configuration.
        /// </summary>
        /// <param name="strReader"></param>
        /// <param name="cardType"></param>
        /// <returns></returns>
        public string PerformSAMReaderTest(String strReader, SmartCardType cardType)
        {
            // Card types without a case return an empty string. Each case opens and disposes its
            // own dispatcher, SAM and programmer, so calls do not share a session.
            string sOutput = String.Empty;

            switch (cardType)
            {
                case SmartCardType.MIFARE:
                    sOutput = MifareTestWithSAMEncoder(strReader);
                    break;
                case SmartCardType.PROX:
                    sOutput = ProxTestWithSAMEncoder(strReader);
                    break;
                case SmartCardType.Seos:
                    sOutput = SeosTestWithSAMEncoder(strReader);
                    break;
                case SmartCardType.iClass:
                    sOutput = iClassTestWithSAMEncoder(strReader);
                    break;
                case SmartCardType.DesFire:
                    sOutput = DesFireTestWithSAMEncoder(strReader);
                    break;
                default:
                    break;
            }

            return sOutput;
        }

        public string MifareTestWithSAMEncoder(string strReader)
        {
            string sOutput = String.Empty;
            // The master key must be set before StartSecureSession, and ScanFieldForCard runs
            // inside that session. A card-not-found error shows a modal message box and is then
            // rethrown, so the caller still gets the exception. Other Artemis errors are rethrown
            // without a box.
            using (var dispatcher = new GPDispatcher(strReader))
            {
                using (var samCtrl = dispatcher.GetArtemisSam())
                {
                    using (var mifare = new MifareProgrammer(samCtrl))
                    {
                        mifare.SecureChannelMasterKey = DEFAULT_SECURE_CHANNEL_KEY;
                        mifare.StartSecureSession();
                        CardInfo cInfo = null;
                        try
                        {
                            cInfo = mifare.ScanFieldForCard();
                        }
                        catch (ArtemisMessageException aMsgEx)
                        {
                            if (aMsgEx.ErrorCode == ErrorCode.EnumType.erCardNotFound)
                            {
                                MessageBox.Show(HDP6600.DriverUI.enc.Properties.Resources.CardNotFound,
                                    HDP6600.DriverUI.enc.Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            throw aMsgEx;
                        }
                        finally
                        {
                            // Closing in finally ends the secure session whether the scan returned
                            // a card or threw.
                            mifare.CloseSecureSession();
                        }

                        // We have at least one card in the field.
                        var cardType = MifareHelper.DetermineChipType(cInfo);
                        // The serial number is rendered as hex text and upper-cased after the
                        // "CSN: " prefix.
                        sOutput = String.Format("CSN: {0}", cInfo.Csn.ByteArrayToHexString().ToUpper());
                    }
                }
            }

            return sOutput;
        }

        public string ProxTestWithSAMEncoder(string strReader)
        {
            string sOutput = String.Empty;
            using (var dispatcher = new GPDispatcher(strReader))
            {
                using (var samCtrl = dispatcher.GetArtemisSam())
                {
                    using (var prox = new ProxProgrammer(samCtrl))
                    {
                        prox.SecureChannelMasterKey = DEFAULT_SECURE_CHANNEL_KEY;
                        // The prox path reads from the card itself rather than scanning the field.
                        // It powers on, sets the gain, configures for reading and reads block 0,
                        // then turns the field off. The string ReadBlock returns is reported
                        // directly after the "CSN :" label.
                        prox.StartSecureSession();
                        try
                        {
                            prox.TurnOn();
                            prox.SetGain(8);
                            prox.ConfigureForReading();
                            string cardSAK = prox.ReadBlock(0);
                            sOutput = String.Format("CSN :{0}", cardSAK);
                            prox.TurnOff();
                        }
                        catch (ArtemisMessageException aMsgEx)
                        {
                            if (aMsgEx.ErrorCode == ErrorCode.EnumType.erCardNotFound)
                            {
                                MessageBox.Show(HDP6600.DriverUI.enc.Properties.Resources.CardNotFound,
                                    HDP6600.DriverUI.enc.Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            throw aMsgEx;
                        }
                        prox.CloseSecureSession();
                    }
                }
            }

            return sOutput;
        }

        public string SeosTestWithSAMEncoder(string strReader)
        {
            string sOutput = String.Empty;
            using (var dispatcher = new GPDispatcher(strReader))
            {
                using (var samCtrl = dispatcher.GetArtemisSam())
                {
                    using (var seos = new SeosProgrammer(samCtrl))
                    {
                        // Follows the same key-then-session-then-scan order as the MIFARE test,
                        // with the session closed in finally.
                        seos.SecureChannelMasterKey = DEFAULT_SECURE_CHANNEL_KEY;
                        seos.StartSecureSession();
                        CardInfo cInfo = null;
                        try
                        {
                            cInfo = seos.ScanFieldForCard();
                        }
                        catch (ArtemisMessageException aMsgEx)
                        {
                            if (aMsgEx.ErrorCode == ErrorCode.EnumType.erCardNotFound)
                            {
                                MessageBox.Show(HDP6600.DriverUI.enc.Properties.Resources.CardNotFound,
                                    HDP6600.DriverUI.enc.Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            throw aMsgEx;
                        }
                        finally
                        {
                            seos.CloseSecureSession();
                        }

                        var cid = cInfo.Cid.ByteArrayToHexString().ToUpper();
                        // The format string ends with a colon after the serial, so the result
                        // reads "CSN: <hex>:".
                        sOutput = String.Format("CSN: {0}:", cInfo.Csn.ByteArrayToHexString().ToUpper());
                    }
                }
            }

            return sOutput;
        }

        public string iClassTestWithSAMEncoder(string strReader)
        {
            string sOutput = String.Empty;
            using (var dispatcher = new GPDispatcher(strReader))
            {
                using (var samCtrl = dispatcher.GetArtemisSam())
                {
                    using (var iClass = new PicopassProgrammer(samCtrl))
                    {
                        // iClass cards are handled through the Picopass programmer; the steps
                        // match the MIFARE test, including the close in finally.
                        iClass.SecureChannelMasterKey = DEFAULT_SECURE_CHANNEL_KEY;
                        iClass.StartSecureSession();
                        CardInfo cInfo = null;
                        try
                        {
                            cInfo = iClass.ScanFieldForCard();
                        }
                        catch (ArtemisMessageException aMsgEx)
                        {
                            if (aMsgEx.ErrorCode == ErrorCode.EnumType.erCardNotFound)
                            {
                                MessageBox.Show(HDP6600.DriverUI.enc.Properties.Resources.CardNotFound,
                                    HDP6600.DriverUI.enc.Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            throw aMsgEx;
                        }
                        finally
                        {
                            iClass.CloseSecureSession();
                        }
                        sOutput = String.Format("CSN: {0}", cInfo.Csn.ByteArrayToHexString().ToUpper());

                    }
                }
            }

            return sOutput;
        }


        public string DesFireTestWithSAMEncoder(string strReader)
        {
            // Runs in two phases. A failed scan is rethrown, after a message box for
            // card-not-found. The version read after it is optional: any exception there is only
            // logged, so the CSN line is still returned without the hardware description.
            string sOutput = String.Empty;
            using (var dispatcher = new GPDispatcher(strReader))
            {
                using (var samCtrl = dispatcher.GetArtemisSam())
                {
                    using (var desFire = new DESFireProgrammer(samCtrl))
                    {
                        desFire.SecureChannelMasterKey = DEFAULT_SECURE_CHANNEL_KEY;
                        desFire.StartSecureSession();
                        CardInfo cInfo = null;
                        try
                        {
                            cInfo = desFire.ScanFieldForCard();
                        }
                        catch (ArtemisMessageException aMsgEx)
                        {
                            if (aMsgEx.ErrorCode == ErrorCode.EnumType.erCardNotFound)
                            {
                                MessageBox.Show(HDP6600.DriverUI.enc.Properties.Resources.CardNotFound,
                                    HDP6600.DriverUI.enc.Properties.Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            throw aMsgEx;
                        }

                        sOutput = String.Format("CSN : {0}", cInfo.Csn.ByteArrayToHexString().ToUpper());
                        try
                        {
                            // The master-file application (0) is selected before GetCardVersion so
                            // the version query runs at card level.
                            desFire.SelectApp(/* MasterFile */ 0);
                            DESfireVersion vInfo = desFire.GetCardVersion();
                            // For hardware version 1.0 with storage size 0x18, this appends a
                            // newline, "Version : 1.0", another newline and "Card Size :  4k".
                            // There are two spaces because the size text carries its own leading
                            // space.
                            sOutput += String.Format("{0}", GetCardDescription(vInfo.HardwareInfo));
                        }
                        catch (System.Exception)
                        {
                            logger.Info("Unable to read card Hardware Info");
                        }

                        desFire.CloseSecureSession();
                    }
                }
            }

            return sOutput;
        }

        private string GetCardDescription(DESfireInfo desfireCardInfo)
        {
            // Only storage sizes 0x1A, 0x18 and 0x16 are named; any other value leaves the line
            // ending at "Card Size : " with no size.
            StringBuilder cardDescription = new StringBuilder();
            cardDescription.Append(System.Environment.NewLine);
            cardDescription.Append("Version : ");
            cardDescription.Append(desfireCardInfo.MajorVersion.ToString() + "." + desfireCardInfo.MinorVersion.ToString());
            cardDescription.Append(System.Environment.NewLine);
            cardDescription.Append("Card Size : ");
            switch (desfireCardInfo.StorageSize)
            {
                case 0x1A:
                    cardDescription.Append(" 8k");
                    break;
                case 0x18:
                    cardDescription.Append(" 4k");
                    break;
                case 0x16:
                    cardDescription.Append(" 2k");
                    break;
                default:
                    break;
            }
            return cardDescription.ToString();
        }

        public ArrayList getReaderList()
        {
            // Returns reader names in an ArrayList filled by ListReaders using a system-scope
            // context. An InvalidOperationException while listing is logged, and whatever was
            // collected, possibly nothing, is returned. Failures from EstablishContext are not
            // caught and reach the caller.
            ArrayList objPCSCReaderList = new ArrayList();
            SmartCardResMgr objPCSCResMgr;
            //Destroys the old ResMgr instance(if there is one) and creates new ResMgr instance
            objPCSCResMgr = new SmartCardResMgr();
            //Establishes the resource managers context
            objPCSCResMgr.EstablishContext(SCardContextScope.System);
            //Retrieves PC/SC Card Reader Name List and adds it in the objPCSCReaderList array list
            try
            {
                objPCSCResMgr.ListReaders(objPCSCReaderList);
            }
            catch (InvalidOperationException mEx)
            {
                logger.TraceException("Error retrieving PC/SC reader list", mEx);
            }

            //Releases the resources held by ResMgr
            objPCSCResMgr.Dispose();
            return (objPCSCReaderList);
        }

        /// <summary>
        /// Performs the encoder self-test.  The type of test performed
        /// depends on the card type and the hardware configuration.
        /// </summary>
        public string PerformReadTest(string strReader)
        {
            // Reads the card state for the given reader and dispatches on its ATR. The checks are
            // ordered so a more specific pattern wins before the prox parser, which acts as the
            // final fallback. Card-specific results go to status text; the return string only says
            // whether a test ran. GemClubMemo is the exception and returns an empty string.
            String formatName = string.Empty;
            PCSCContactEncoder objContactEncoder;
            SmartCardResMgr objPCSCResMgr;

            objContactEncoder = new PCSCContactEncoder();
            // Initialize yields the resource manager used below for GetStatusChange on the same
            // reader.
            objPCSCResMgr = objContactEncoder.Initialize(strReader);

            SCStateInfo objPCSCStateInfo;

            //Allocate a structure to store the card state info.
            objPCSCStateInfo = new SCStateInfo();
            objPCSCStateInfo.sReaderName = strReader;
            objPCSCStateInfo.nCurrentState = SCStates.Unaware;
            objPCSCStateInfo.nEventState = SCStates.Unaware;

            try
            {
                //Waits for 1sec(1000ms) until the card state differs from SCStates.Unware which is pass in nCurrentState as flag
                objPCSCResMgr.GetStatusChange(1000, ref objPCSCStateInfo);

                // ATRs shorter than 4 bytes skip all pattern checks; the encoder is closed and the
                // not-performed text is returned at the end of the method.
                if (objPCSCStateInfo.vbATR.Length >= 4)
                {
                    byte[] bytPatternArray;
                    byte[] bytPattern3;

                    // bytPatternArray and bytPattern3 are compared from ATR index 0. bytPattern4
                    // is compared at index 7, so a 20-byte ATR holding A0 00 00 03 06 at indices 7
                    // to 11 selects the contactless test. The exact-length check also guarantees
                    // that indices 12 to 14, read later by the contactless helpers, exist.
                    bytPatternArray = new byte[] { 0x3B, 0x02, 0x53 };
                    bytPattern3 = new byte[] { 0x3B, 0x80, 0x80, 0x01, 0x01 };
                    //Pattern for contactless tests
                    byte[] bytPattern4 = new byte[] { 0xA0, 0x00, 0x00, 0x03, 0x06 };

                    if (verifyPattern(objPCSCStateInfo.vbATR, bytPatternArray, 0))
                    {
                        // The memo test's pass or fail result is not returned; it appears only in
                        // the status lines, and the method returns an empty string.
                        PerformGemClubMemoTest(objContactEncoder);
                        return String.Empty;
                    }
                    else if (objPCSCStateInfo.vbATR.Length == 20 && verifyPattern(objPCSCStateInfo.vbATR, bytPattern4, 7))
                    {
                        // The contactless test identifies the card from ATR bytes 12 to 14 and may
                        // run a write/read test, which changes card data.
                        PerformContactlessTest(objPCSCStateInfo.vbATR, objContactEncoder);
                        return HDP6600.DriverUI.enc.Properties.Resources.TestComplete; // no more test is performed
                    }
                    else if (verifyPattern(objPCSCStateInfo.vbATR, bytPattern3, 0))
                    {
                        // On this path the iClass card only has its UID read and shown; no write
                        // test is performed.
                        iClassCard objCard = new iClassCard();
                        objCard.InitializeEncoder(objContactEncoder);
                        UpdateStatusText(HDP6600.DriverUI.enc.Properties.Resources.AboutToGetUID);
                        byte[] bytUID;
                        objCard.GetUID(out bytUID);
                        UpdateStatusText(DumpHexString(bytUID));
                        return HDP6600.DriverUI.enc.Properties.Resources.TestComplete; // no more test is performed
                    }
                    else if (ParseProxATR(objPCSCStateInfo.vbATR, out formatName))
                    {
                        // ParseProxATR has already posted the facility code and card number; this
                        // adds the format name it chose.
                        UpdateStatusText("Card Format: " + formatName);
                        return HDP6600.DriverUI.enc.Properties.Resources.TestComplete; // no more test is performed
                    }

                    // No pattern matched and the prox parser declined, so the raw ATR is dumped as
                    // hex for diagnosis.
                    UpdateStatusText(HDP6600.DriverUI.enc.Properties.Resources.SC_UnknownCardType);
                    UpdateStatusText(DumpHexString(objPCSCStateInfo.vbATR));
                    return HDP6600.DriverUI.enc.Properties.Resources.SC_CardSpecificTestNotPerformed; // no more test is performed
                }
                else
                {
                    objContactEncoder.Close();
                }
            }
            //If no card inserted then throw an exception 
            catch (InvalidOperationException)
            {
                // InvalidOperationException and SmartCardException are both treated as "no card".
                // They are reported through ECardTestEvent rather than status text, so subscribers
                // see them even when no smart card object was supplied.
                OnECardTestEvent(new ECardTestEventArgs(HDP6600.DriverUI.enc.Properties.Resources.SC_NoCardDetected));
                objContactEncoder.Close();
            }
            catch (SmartCardException)
            {
                OnECardTestEvent(new ECardTestEventArgs(HDP6600.DriverUI.enc.Properties.Resources.SC_NoCardDetected));
                objContactEncoder.Close();
            }
            catch (Exception except)
            {
                // Unexpected event... Dump it out
                System.Console.WriteLine("{0} {1}", except.InnerException, except.Message);
                // Any other exception is written only to the console before the encoder is closed,
                // and the method falls through to the not-performed result.
                objContactEncoder.Close();
            }
            return HDP6600.DriverUI.enc.Properties.Resources.SC_CardSpecificTestNotPerformed;
        }

        private bool verifyPattern(byte[] bytTest, byte[] bytPattern, int nStart)
        {
            // Returns true when every pattern byte equals bytTest at nStart plus its index. For
            // nStart 7 and a 5-byte pattern, indices 7 to 11 are compared. It returns false at
            // once when bytTest is shorter than the pattern. The loop stops at the first mismatch.
            // Callers using a nonzero nStart must make sure nStart plus the pattern length fits;
            // the contactless call does this by requiring a 20-byte ATR.
            bool bSucceeded = false;

            if (bytTest.Length >= bytPattern.Length)
            {
                bSucceeded = true;
                for (int i = 0; i < bytPattern.Length && bSucceeded; ++i)
                {
                    if (bytTest[i + nStart] != bytPattern[i])
                    {
                        bSucceeded = false;
                    }
                }
            }

            return bSucceeded;
        }

        public string DumpHexString(byte[] bytBuf)
        {
            // Each byte becomes "0x" plus two upper-case hex digits and a space, so { 0x3B, 0x02 }
            // gives "0x3B 0x02 " with a trailing space. An empty array gives an empty string.
            string sHexBytes = "";
            for (int i = 0; i < bytBuf.Length; ++i)
            {
                sHexBytes += String.Format("0x{0:X2} ", bytBuf[i]);
            }

            return sHexBytes;
        }

        public void DumpHexAsciiString(byte[] bytBuf)
        {
            // Builds the hex column as DumpHexString does, adds two spaces, then an ASCII column
            // where bytes 0x20 to 0x7E print as characters and all others as dots. For { 0x41,
            // 0x0A } the status line is "0x41 0x0A   A.". The text is sent to the status output
            // rather than returned.
            string sHexBytes = "";
            for (int i = 0; i < bytBuf.Length; ++i)
            {
                sHexBytes += String.Format("0x{0:X2} ", bytBuf[i]);
            }

            sHexBytes += "  ";

            for (int i = 0; i < bytBuf.Length; ++i)
            {
                if ((bytBuf[i] >= 0x20) &&
                    (bytBuf[i] <= 0x7E))
                {
                    sHexBytes += String.Format("{0}", (char)bytBuf[i]);
                }
                else
                {
                    sHexBytes += ".";
                }
            }

            UpdateStatusText(sHexBytes);
        }

        public void UpdateStatusText(string strStatus)
        {
            // fire the response received event
            if (smartCard != null)
            {
                // Status messages reach the user only through the smart card's response event;
                // without one, they are silently discarded.
                smartCard.OnResponseReceived(strStatus);
            }
        }

        public bool PerformGemClubMemoTest(ContactEncoder objContactEncoder)
        {
            // Verifies secret code 0, then writes, reads back and compares two different 4-byte
            // patterns in block 0x11 (17). The second pattern reverses the first, so the check
            // proves the block really takes a new value rather than matching data left there
            // earlier. The first failed step ends the chain and the failure lines are posted.
            // After success the block keeps the second pattern, so the test changes card contents.
            bool bSucceeded = false;

            GemClubMemoCard objMemo = new GemClubMemoCard();
            objMemo.InitializeContactEncoder(objContactEncoder);

            // Test the default secret code
            byte[] bytDefaultPinCode = new byte[] { 0x00, 0x00, 0x00, 0x00 };
            byte[] bytTestPattern = new byte[] { 0x11, 0x22, 0x33, 0x44 };
            byte[] bytAntiPattern = new byte[] { 0x44, 0x33, 0x22, 0x11 };

            byte[] bytRetrievedPattern;

            string sSucceeded = HDP6600.DriverUI.enc.Properties.Resources.SC_Succeeded;
            string sVerifyingPattern = HDP6600.DriverUI.enc.Properties.Resources.SC_VerifyingPattern;
            string sAttemptingtoReadBlock = HDP6600.DriverUI.enc.Properties.Resources.SC_AttemptingtoReadBlock;
            string sAttemptingToWritePattern = HDP6600.DriverUI.enc.Properties.Resources.SC_AttemptingToWritePattern;
            int nBlockNumber = 0x11;

            UpdateStatusText(HDP6600.DriverUI.enc.Properties.Resources.SC_AbouttoVerifySecretCode);
            if (objMemo.Verify(GemClubMemoCard.CardSecretCode.CardSecretCode0, bytDefaultPinCode))
            {
                UpdateStatusText(sSucceeded);

                // The format arguments are the write step number (1 or 2), the block number and
                // the four pattern bytes.
                UpdateStatusText(string.Format(sAttemptingToWritePattern, 1, nBlockNumber, bytTestPattern[0], bytTestPattern[1], bytTestPattern[2], bytTestPattern[3]));
                if (objMemo.Update(nBlockNumber, bytTestPattern))
                {
                    UpdateStatusText(sSucceeded);
                    UpdateStatusText(String.Format(sAttemptingtoReadBlock, nBlockNumber));
                    if (objMemo.Read(nBlockNumber, out bytRetrievedPattern))
                    {
                        UpdateStatusText(sSucceeded);
                        UpdateStatusText(sVerifyingPattern);
                        // The memo Read result is compared from offset 0, so only its first four
                        // bytes must match the written pattern.
                        if (verifyPattern(bytRetrievedPattern, bytTestPattern, 0))
                        {
                            UpdateStatusText(sSucceeded);
                            UpdateStatusText(string.Format(sAttemptingToWritePattern, 2, nBlockNumber, bytAntiPattern[0], bytAntiPattern[1], bytAntiPattern[2], bytAntiPattern[3]));
                            if (objMemo.Update(nBlockNumber, bytAntiPattern))
                            {
                                UpdateStatusText(sSucceeded);
                                UpdateStatusText(String.Format(sAttemptingtoReadBlock, nBlockNumber));
                                if (objMemo.Read(nBlockNumber, out bytRetrievedPattern))
                                {
                                    UpdateStatusText(sSucceeded);
                                    UpdateStatusText(sVerifyingPattern);
                                    if (verifyPattern(bytRetrievedPattern, bytAntiPattern, 0))
                                    {
                                        UpdateStatusText(sSucceeded);
                                        UpdateStatusText(HDP6600.DriverUI.enc.Properties.Resources.SC_OverallTestSucceeded);
                                        bSucceeded = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (!bSucceeded)
            {
                UpdateStatusText(HDP6600.DriverUI.enc.Properties.Resources.SC_Failed);
                // The encoder's last command status identifies the step that failed, since only
                // the step's announcement and no success line were posted before it.
                UpdateStatusText(objContactEncoder.GetLastCommandStatusString());
            }

            return bSucceeded;
        }

        public bool PerformContactlessTest(byte[] bytATR, ContactEncoder objContactEncoder)
        {
            // Reports the ATR, then decodes the standard and card identity bytes into flags. The
            // switch that sets the flags raises at most one, so at most one card-specific test
            // runs. The method returns true in every case, whatever the sub-test result, so
            // callers cannot use the return value to detect failure.
            bool nextScriptAction = true;
            UpdateStatusText(HDP6600.DriverUI.enc.Properties.Resources.ContactlessStorageCardDetected + DumpHexString(bytATR));

            ProcessCardStandardInfo(bytATR);

            bool bPerformMIFARETest;
            bool bPerformiClassTest;
            bool bPerformICode1Test;

            ProcessCardNameInfo(bytATR,
                out bPerformMIFARETest,
                out bPerformiClassTest,
                out bPerformICode1Test);

            // perform MIFARE tests if necessary
            if (bPerformMIFARETest)
            {

                PerformMIFARETest(objContactEncoder);
                return (nextScriptAction);
            }

            // perform iClass tests if necessary
            if (bPerformiClassTest)
            {
                PerformiClassTest(objContactEncoder);

                return (nextScriptAction);
            }

            // perform I.CODE1 tests if necessary
            if (bPerformICode1Test)
            {
                PerformICode1Test(objContactEncoder);

                return (nextScriptAction);
            }

            UpdateStatusText(HDP6600.DriverUI.enc.Properties.Resources.SC_CardSpecificTestNotPerformed);

            return (nextScriptAction);
        }

        private void PerformICode1Test(ContactEncoder objContactEncoder)
        {
            // I.CODE1 cards are driven through the MIFARE1430Card class: the UID is fetched, then
            // 8 bytes are read from block 1 into the same buffer variable.
            byte[] bytUID;
           
            MIFARE1430Card objCard = new MIFARE1430Card();
            objCard.InitializeEncoder(objContactEncoder);
            string sText = "About to Get the UID of I.CODE1";
            UpdateStatusText(sText);
            objCard.GetUID(out bytUID);
            DumpHexString(bytUID);
            objCard.ReadBinary(1, 8, out bytUID);
        }

        private void ProcessCardNameInfo(byte[] bytATR,
            out bool bPerformMIFARETest,
            out bool bPerformiClassTest,
            out bool bPerformICode1Test)
        {
            // Combines ATR bytes 13 and 14 into a big-endian identifier. For bytes 0x00 and 0x17
            // it is 0x0017, which names "(iClass)PicoPass 2K" and raises the iClass flag. Any
            // nonzero byte 13 gives a value of 0x100 or more and falls to Unknown. Requires an ATR
            // of at least 15 bytes, which the 20-byte check in PerformReadTest provides.
            string params2Names;
            string cardName = "";
            string sCardInfo = "{0} {1}";

            int nCardID = (bytATR[13] << 8) + bytATR[14];

            // Determine whether we need to perform specific test of not...
            bPerformMIFARETest = false;
            bPerformiClassTest = false;
            bPerformICode1Test = false;
            switch (nCardID)
            {
                case 0x01:
                    cardName = "Mifare Standard 1K";
                    bPerformMIFARETest = true;
                    break;
                case 0x02:
                    cardName = "Mifare Standard 4K";
                    bPerformMIFARETest = true;
                    break;
                case 0x03:
                    cardName = "Mifare Ultra light";
                    bPerformMIFARETest = true;
                    break;
                case 0x37:
                    cardName = "Mifare Plus S";
                    bPerformMIFARETest = true;
                    break;
                case 0x04:
                    cardName = "SLE55R_XXXX";
                    break;
                case 0x06:
                    cardName = "SR176";
                    break;
                case 0x07:
                    cardName = "SRI X4K";
                    break;
                case 0x08:
                    cardName = "AT88RF020";
                    break;
                case 0x09:
                    cardName = "AT88SC0204CRF";
                    break;
                case 0x0A:
                    cardName = "AT88SC0808CRF";
                    break;
                case 0x0B:
                    cardName = "AT88SC1616CRF";
                    break;
                case 0x0C:
                    cardName = "AT88SC3216CRF";
                    break;
                case 0x0D:
                    cardName = "AT88SC6416CRF";
                    break;
                case 0x0E:
                    cardName = "SRF55V10P";
                    break;
                case 0x0F:
                    cardName = "SRF55V02P";
                    break;
                case 0x10:
                    cardName = "SRF55V10S";
                    break;
                case 0x11:
                    cardName = "SRF55V10S";
                    break;
                case 0x12:
                    cardName = "TAG_IT";
                    break;
                case 0x13:
                    cardName = "LRI512";
                    break;
                case 0x14:
                    cardName = "ICODESLI";
                    break;
                case 0x15:
                    cardName = "TEMPSENS";
                    break;
                case 0x16:
                    // This case posts its name directly and leaves cardName empty, so the summary
                    // line after the switch shows the identifier followed by a blank name.
                    UpdateStatusText("I.CODE1");
                    bPerformICode1Test = true;
                    break;

                case 0x17:
                    cardName = "(iClass)PicoPass 2K";
                    bPerformiClassTest = true;
                    break;
                case 0x18:
                    cardName = "(iClass)PicoPass 2KS";
                    bPerformiClassTest = true;
                    break;
                case 0x19:
                    cardName = "(iClass)PicoPass 16K";
                    bPerformiClassTest = true;
                    break;
                case 0x1A:
                    cardName = "(iClass)PicoPass 16Ks";
                    bPerformiClassTest = true;
                    break;
                case 0x1B:
                    cardName = "(iClass)PicoPass 16K(8x2)";
                    bPerformiClassTest = true;
                    break;
                case 0x1C:
                    cardName = "(iClass)PicoPass 16KS(8x2)";
                    bPerformiClassTest = true;
                    break;
                case 0x1D:
                    cardName = "(iClass)PicoPass 32KS(16+16)";
                    bPerformiClassTest = true;
                    break;
                case 0x1E:
                    cardName = "(iClass)PicoPass 32KS(16+8x2)";
                    bPerformiClassTest = true;
                    break;
                case 0x1F:
                    cardName = "(iClass)PicoPass 32KS(8x2+16)";
                    bPerformiClassTest = true;
                    break;
                case 0x20:
                    cardName = "(iClass)PicoPass 32KS(8x2+8x2)";
                    bPerformiClassTest = true;
                    break;

                default:
                    cardName = HDP6600.DriverUI.enc.Properties.Resources.Unknown;
                    break;
            }

            // The identifier line shows both raw bytes through the resource format string,
            // followed by the decoded name.
            params2Names = String.Format(HDP6600.DriverUI.enc.Properties.Resources.SC_CardNameIdentifier, bytATR[13], bytATR[14]);
            UpdateStatusText(String.Format(sCardInfo, params2Names, cardName));
        }

        private void ProcessCardStandardInfo(byte[] bytATR)
        {
            // Maps ATR byte 12 to a standard description: 0x02 gives "ISO 14443 A, part 2" and
            // 0x0A gives "ISO 15693, part 2". Values without a case, such as 0x04 or 0x08, are
            // reported as RFU. The raw byte is also shown through the SC_StandardByte format.
            string params2Format;
            string equipmentType;
            string sCardInfo = "{0} {1}";
            string txt1 = "ISO 14443 {0}, part {1}";
            string txt2 = "ISO 15693, part {0}";
            string txt3 = "Contact (7816-10) {0}";

            switch (bytATR[12])
            {
                case 0x01:
                    equipmentType = String.Format(txt1, "A", "1");
                    break;
                case 0x02:
                    equipmentType = String.Format(txt1, "A", "2");
                    break;
                case 0x03:
                    equipmentType = String.Format(txt1, "A", "3");
                    break;
                case 0x05:
                    equipmentType = String.Format(txt1, "B", "1");
                    break;
                case 0x06:
                    equipmentType = String.Format(txt1, "B", "2");
                    break;
                case 0x07:
                    equipmentType = String.Format(txt1, "B", "3");
                    break;
                case 0x09:
                    equipmentType = String.Format(txt2, "1");
                    break;
                case 0x0A:
                    equipmentType = String.Format(txt2, "2");
                    break;
                case 0x0B:
                    equipmentType = String.Format(txt2, "3");
                    break;
                case 0x0C:
                    equipmentType = String.Format(txt2, "4");
                    break;
                case 0x0D:
                    equipmentType = String.Format(txt3, "I2C");
                    break;
                case 0x0E:
                    equipmentType = String.Format(txt3, "Extended I2C");
                    break;
                case 0x0F:
                    equipmentType = String.Format(txt3, "2WBP");
                    break;
                case 0x10:
                    equipmentType = String.Format(txt3, "3WBP");
                    break;
                default:
                    equipmentType = "RFU(Reserved for Future Use)";
                    break;
            }

            params2Format = String.Format(HDP6600.DriverUI.enc.Properties.Resources.SC_StandardByte, bytATR[12]);
            UpdateStatusText(String.Format(sCardInfo, params2Format, equipmentType));
        }

        public bool PerformiClassTest(ContactEncoder objContactEncoder)
        {
            // Reads and shows the UID and authenticates. It then writes an 8-byte pattern to block
            // 6, reads 8 bytes back and compares them, and repeats with the reversed pattern. The
            // Authenticate result is not used to gate the writes; the chain stops at the first
            // failing write, read or compare. After success block 6 holds the second pattern.
            iClassCard objCard = new iClassCard();
            objCard.InitializeEncoder(objContactEncoder);

            // test pattern used for the iClass szenario
            byte[] bytPattern1 = new byte[] { 0x00, 0x11, 0x22, 0x33, 0x44, 0x55, 0x66, 0x77 };
            byte[] bytPattern2 = new byte[] { 0x77, 0x66, 0x55, 0x44, 0x33, 0x22, 0x11, 0x00 };

            byte[] bytUID;


            bool bSucceeded = false;
            string sMessage = HDP6600.DriverUI.enc.Properties.Resources.AboutToGetUID;

            UpdateStatusText(sMessage);
            objCard.GetUID(out bytUID);
            UpdateStatusText(DumpHexString(bytUID));

            sMessage = HDP6600.DriverUI.enc.Properties.Resources.AboutToAuthenticate;
            UpdateStatusText(sMessage);
            objCard.Authenticate(false, 0x33);

            sMessage = HDP6600.DriverUI.enc.Properties.Resources.AboutToWritePattern1;
            UpdateStatusText(sMessage);

            byte[] bytBuffer;
            int nBlockNumber = 6;


            if (objCard.UpdateBinary(nBlockNumber, bytPattern1))
            {
                sMessage = HDP6600.DriverUI.enc.Properties.Resources.AboutToReadPattern1;
                UpdateStatusText(sMessage);

                // The read length of 8 matches the pattern length, so verifyPattern compares the
                // whole block.
                if (objCard.ReadBinary(nBlockNumber, 8, out bytBuffer))
                {
                    sMessage = HDP6600.DriverUI.enc.Properties.Resources.AboutToVerifyPattern1;
                    UpdateStatusText(sMessage);

                    if (verifyPattern(bytBuffer, bytPattern1, 0))
                    {
                        sMessage = HDP6600.DriverUI.enc.Properties.Resources.AboutToWritePattern2;
                        UpdateStatusText(sMessage);

                        if (objCard.UpdateBinary(nBlockNumber, bytPattern2))
                        {
                            sMessage = HDP6600.DriverUI.enc.Properties.Resources.AboutToReadPattern2;
                            UpdateStatusText(sMessage);

                            if (objCard.ReadBinary(nBlockNumber, 8, out bytBuffer))
                            {
                                sMessage = HDP6600.DriverUI.enc.Properties.Resources.AboutToVerifyPattern2;
                                UpdateStatusText(sMessage);

                                if (verifyPattern(bytBuffer, bytPattern2, 0))
                                {
                                    sMessage = HDP6600.DriverUI.enc.Properties.Resources.Succeeded;
                                    UpdateStatusText(sMessage);

                                    bSucceeded = true;
                                }
                            }
                        }
                    }
                }
            }

            if (!bSucceeded)
            {
                UpdateStatusText(HDP6600.DriverUI.enc.Properties.Resources.SC_Failed);
                UpdateStatusText(objContactEncoder.GetLastCommandStatusString());
            }

            return bSucceeded;
        }

        public bool PerformMIFARETest(ContactEncoder objContactEncoder)
        {
            // Needs a UID first; without one the method goes straight to the failure report. It
            // loads a key and authenticates block 1, falling back once to a second
            // load-and-authenticate. Only when one of the authentications succeeds does it write,
            // read back and compare two 16-byte patterns in block 1, leaving the second pattern on
            // the card.
            bool bSucceeded = false;

            MIFARE1430Card objCard = new MIFARE1430Card();
            objCard.InitializeEncoder(objContactEncoder);

            byte[] bytUID;
            byte[] bytPattern1 = new byte[] { 0x00, 0x11, 0x22, 0x33, 0x44, 0x55, 0x66, 0x77, 0x88, 0x99, 0xAA, 0xBB, 0xCC, 0xDD, 0xEE, 0xFF };
            byte[] bytPattern2 = new byte[] { 0xFF, 0xEE, 0xDD, 0xCC, 0xBB, 0xAA, 0x99, 0x88, 0x77, 0x66, 0x55, 0x44, 0x33, 0x22, 0x11, 0x00 };

            // Default authentication keys
            byte[] bytDefaultAuthenticateKeyA = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
            byte[] bytDefaultAuthenticateKeyB = new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

            UpdateStatusText(HDP6600.DriverUI.enc.Properties.Resources.AboutToGetUID);

            if (objCard.GetUID(out bytUID))
            {
                UpdateStatusText(HDP6600.DriverUI.enc.Properties.Resources.MifareUID + " " + DumpHexString(bytUID));

                byte[] bytBuffer;

                UpdateStatusText(String.Format(HDP6600.DriverUI.enc.Properties.Resources.LoadDefaultKey, 1));
                bool keysValid = false;
                // If this first LoadKeys fails, no fallback is attempted and keysValid stays
                // false, so the method reports failure without an authentication message.
                if (objCard.LoadKeys(true, /* KeyA */ true, /* UseVolatileStorage */ false, 0, 0, bytDefaultAuthenticateKeyA))
                {
                    UpdateStatusText(String.Format(HDP6600.DriverUI.enc.Properties.Resources.DefaultKeyLoadedSuccessfully, 1));
                    UpdateStatusText(String.Format(HDP6600.DriverUI.enc.Properties.Resources.AuthenticateDefaultKey, 1));

                    if (objCard.Authenticate(1, true /* KeyA */, 0))
                    {
                        UpdateStatusText(String.Format(HDP6600.DriverUI.enc.Properties.Resources.AuthenticationSuccess, 1));
                        keysValid = true;
                    }
                    else
                    {
                        //try KeyB
                        UpdateStatusText(String.Format(HDP6600.DriverUI.enc.Properties.Resources.AuthenticationFail, 1));
                        UpdateStatusText(String.Format(HDP6600.DriverUI.enc.Properties.Resources.LoadDefaultKey, 2));
                        // The fallback differs from the first load only in its third argument, set
                        // to true, and then repeats the same Authenticate call on block 1.
                        if (objCard.LoadKeys(true, true, true, 0, 0, bytDefaultAuthenticateKeyB))
                        {
                            UpdateStatusText(String.Format(HDP6600.DriverUI.enc.Properties.Resources.DefaultKeyLoadedSuccessfully, 2));
                            UpdateStatusText(String.Format(HDP6600.DriverUI.enc.Properties.Resources.AuthenticateDefaultKey, 2));
                            if (objCard.Authenticate(1, true /* KeyA */, 0))
                            {
                                UpdateStatusText(String.Format(HDP6600.DriverUI.enc.Properties.Resources.AuthenticationSuccess, 2));
                                keysValid = true;
                            }
                            else
                            {
                                //failed
                                UpdateStatusText(String.Format(HDP6600.DriverUI.enc.Properties.Resources.AuthenticationFail, 2));
                                UpdateStatusText(HDP6600.DriverUI.enc.Properties.Resources.AuthenticationFailedTwoKeys);
                                UpdateStatusText(HDP6600.DriverUI.enc.Properties.Resources.DefaultKeysChangedMsg);
                            }
                        }
                    }
                }

                string sMessage = string.Empty;
                // With keysValid false the write chain is skipped entirely and the failure lines
                // below are posted.
                if (keysValid)
                {
                    sMessage = HDP6600.DriverUI.enc.Properties.Resources.AboutToWritePattern1;
                    UpdateStatusText(sMessage);
                    if (objCard.UpdateBinary(1, bytPattern1))
                    {
                        sMessage = HDP6600.DriverUI.enc.Properties.Resources.AboutToReadPattern1;
                        UpdateStatusText(sMessage);

                        // Reading 16 bytes matches the pattern length, so the full block is
                        // compared against the written data.
                        if (objCard.ReadBinary(1, 16, out bytBuffer))
                        {
                            sMessage = HDP6600.DriverUI.enc.Properties.Resources.AboutToVerifyPattern1;
                            UpdateStatusText(sMessage);

                            if (verifyPattern(bytBuffer, bytPattern1, 0))
                            {
                                sMessage = HDP6600.DriverUI.enc.Properties.Resources.AboutToWritePattern2;
                                UpdateStatusText(sMessage);

                                if (objCard.UpdateBinary(1, bytPattern2))
                                {
                                    sMessage = HDP6600.DriverUI.enc.Properties.Resources.AboutToReadPattern2;
                                    UpdateStatusText(sMessage);

                                    if (objCard.ReadBinary(1, 16, out bytBuffer))
                                    {
                                        sMessage = HDP6600.DriverUI.enc.Properties.Resources.AboutToVerifyPattern2;
                                        UpdateStatusText(sMessage);

                                        if (verifyPattern(bytBuffer, bytPattern2, 0))
                                        {
                                            sMessage = HDP6600.DriverUI.enc.Properties.Resources.Succeeded;
                                            UpdateStatusText(sMessage);

                                            bSucceeded = true;
                                        }// verifyPattern
                                    }//read binary 2
                                }// update binary 2
                            }//verify pattern
                        }//read binary
                    }//update binary 1
                }
            }

            // Reached with bSucceeded false when GetUID, key loading, authentication or any write,
            // read or compare step failed; the encoder's last command status is appended to show
            // the failing command's status.
            if (!bSucceeded)
            {
                UpdateStatusText(HDP6600.DriverUI.enc.Properties.Resources.SC_Failed);
                UpdateStatusText(objContactEncoder.GetLastCommandStatusString());
            }

            return bSucceeded;
        }


        #endregion
    }
}
