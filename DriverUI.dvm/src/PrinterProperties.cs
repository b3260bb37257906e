/*
 * Holds one printer's settings and stores two of its sub-objects as JSON in the printer's own data
 * values through winspool. SaveToCache serializes DefinedAreas and DeviceConfig with
 * DataContractJsonSerializer and writes them with SetPrinterData. RestoreFromCache reads them back
 * with GetPrinterData and replaces a property only when its value deserializes. Dirty tracking
 * hashes the rip config string together with this object's JSON: setting IsDirty to false records
 * a baseline hash, and IsDirty turns true once a baseline exists and a later hash differs.
 * AdminAccess probes whether the printer can be opened with full access.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.ComponentModel;

namespace DriverUI.dvm
{
   public class PrinterProperties
   {
      #region Members 
      /// <summary>
      /// Returns nonzero on success; every successful open in this class is followed by
      /// ClosePrinter on the same handle.
      /// </summary>
      [DllImport("winspool.drv", EntryPoint = "OpenPrinter",
            SetLastError = true, CharSet = CharSet.Auto, ExactSpelling = false,
            CallingConvention = CallingConvention.StdCall)]
      private static extern int OpenPrinter(string pPrinterName, out IntPtr phPrinter, ref PRINTER_DEFAULTS pDefault);

      [DllImport("winspool.drv", EntryPoint = "ClosePrinter", SetLastError = true)]
      private static extern int ClosePrinter(IntPtr hPrinter);

      [DllImport("winspool.drv", EntryPoint = "SetPrinterData", CharSet = CharSet.Auto)]
      private static extern uint SetPrinterData(IntPtr hPrinter, string pValueName, uint Type, byte[] pData, uint cbData);

      /// <summary>
      /// Used as a two-call pair in RestoreCachedObject: a zero-length buffer first reports the
      /// needed size through pcbNeeded, then a buffer of that size is filled.
      /// </summary>
      [DllImport("winspool.drv", CharSet = CharSet.Auto, SetLastError = true)]
      private static extern uint GetPrinterData(IntPtr hPrinter, string pValueName,
            out uint pType, byte[] pData, uint nSize, out uint pcbNeeded);

      private const uint ERROR_SUCCESS    = 0;
      /// <summary>
      /// The status GetPrinterData gives when the supplied buffer is too small to hold the value.
      /// </summary>
      private const uint ERROR_MORE_DATA = 234;

      /// <summary>
      /// PRINTER_ALL_ACCESS is used for the admin probe and for writes, PRINTER_ACCESS_USE for
      /// reads.
      /// </summary>
      [Flags, CategoryAttribute("Private Devmode")]
      private enum PRINTER_ACCESS_MASK : uint
      {
         PRINTER_ACCESS_ADMINISTER  = 0x00000004,
         PRINTER_ACCESS_USE         = 0x00000008,
         PRINTER_ACCESS_MANAGE_LIMITED = 0x00000040,
         PRINTER_ALL_ACCESS = 983052
      }
      /// <summary>
      /// Only DesiredAccess is ever set; the two pointers stay zero.
      /// </summary>
      private struct PRINTER_DEFAULTS
      {
         public IntPtr pDatatype;
         public IntPtr pDevMode;
         public int DesiredAccess;
      }

      /// <summary>
      /// Value names under which the JSON of DeviceConfig and DefinedAreas is stored for each
      /// printer.
      /// </summary>
      private readonly string _RegValueDeviceConfig = "DeviceConfig";
      private readonly string _RegValueDefinedAreas = "DefinedAreas";

      /// <summary>
      /// Stays null until IsDirty is first set to false, and while it is null or empty IsDirty
      /// reports false.
      /// </summary>
      private string _cleanHash = null;
      #endregion

      [IgnoreDataMember]
      public bool IsDirty
      {
         get
         {
            // Until a baseline is taken, changes are not reported. If GetHash fails while marking
            // clean, the baseline becomes empty and IsDirty stays false.
            return !String.IsNullOrEmpty(_cleanHash) && GetHash() != _cleanHash;
         }
         // Setting true is ignored, so the object only becomes dirty when a later hash no longer
         // matches the recorded baseline.
         set
         {
            // Only going to support setting it clean
            if (value == false)
               _cleanHash = GetHash();
         }
      }

      public string PrinterName { get; set; }
      public string ModelName { get; set; }

      /// <summary>
      /// Supplies the card dimensions and the config string that GetHash mixes into the hash.
      /// </summary>
      public RipConfigParser RipConfig { get; set; }
      public PrinterDefinedArea DefinedAreas { get; set; }
      public PrinterDeviceConfig DeviceConfig { get; set; }

      #region User Visable Properties & Defaults
      // This little bit of reflection is what gives the user access to the dynamic values from the rip config file.
      // The properties in this class must have the "CategoryAttribute" attached to be recognized.
      // If f there is a need to create a property that is not dynamic (from the rip config file) i.e. hardcode,
      // the dynamic rip process will have to be modded to allow specific properties to be excluded.

      [CategoryAttribute("Private Devmode")]
      public bool AutoColor { get; set; }

      [CategoryAttribute("Private Devmode")]
      public bool SplitRibbon { get; set; }

      [CategoryAttribute("Private Devmode")]
      public bool MirrorImage { get; set; }

      [CategoryAttribute("Private Devmode")]
      public bool PrintLandscape { get; set; }
      
      /// <summary>
      /// This and the EnableArea arrays hold one flag per page and are sized by the constructor to
      /// DefinedAreas.MaxPageCount.
      /// </summary>
      [CategoryAttribute("Private Devmode")]
      public bool[] RotateImage180 { get; set; }

      [CategoryAttribute("Private Devmode")]
      public bool FPanelNextPage { get; set; }

      [CategoryAttribute("Private Devmode")]
      public bool TextImageOnly { get; set; }

      [CategoryAttribute("Private Devmode")]
      public bool[] EnableAreaResinActive { get; set; }
      [CategoryAttribute("Private Devmode")]
      public bool[] EnableAreaResinKeepOut { get; set; }
      [CategoryAttribute("Private Devmode")]
      public bool[] EnableAreaIccActive { get; set; }
      [CategoryAttribute("Private Devmode")]
      public bool[] EnableAreaIccKeepOut { get; set; }
      [CategoryAttribute("Private Devmode")]
      public bool[] EnableAreaInhibit { get; set; }
      [CategoryAttribute("Private Devmode")]
      public bool[] EnableAreaHalfPanel { get; set; }
      #endregion

      /// <summary>
      /// Opens the printer with full access and reports true only if that succeeds, closing the
      /// handle at once; on failure the last Win32 error is read and discarded.
      /// </summary>
      public bool AdminAccess
      {
         get
         {
            IntPtr printerHandle      = new IntPtr(0);
            PRINTER_DEFAULTS printerDefaults = new PRINTER_DEFAULTS();
            printerDefaults.DesiredAccess = (int)PRINTER_ACCESS_MASK.PRINTER_ALL_ACCESS;
            if (OpenPrinter(PrinterName, out printerHandle, ref printerDefaults) == 0)
               Marshal.GetLastWin32Error();
            else
            {
               ClosePrinter(printerHandle);
               return true;
            }
            return false;
         }
      }

      /// <summary>
      /// The arrays are sized from the DefinedAreas built just above, so that line must come first.
      /// Assigning a restored DefinedAreas later does not resize them.
      /// </summary>
      public PrinterProperties()
      {
         RipConfig = new RipConfigParser();
         DeviceConfig = new PrinterDeviceConfig();
         DefinedAreas = new PrinterDefinedArea();

         // Each query yields MaxPageCount false values; a MaxPageCount of 2 gives {false, false}.
         EnableAreaResinActive = (from bool x in Enumerable.Repeat(false, DefinedAreas.MaxPageCount) select false).ToArray();
         EnableAreaResinKeepOut = (from bool x in Enumerable.Repeat(false, DefinedAreas.MaxPageCount) select false).ToArray();
         EnableAreaIccActive = (from bool x in Enumerable.Repeat(false, DefinedAreas.MaxPageCount) select false).ToArray();
         EnableAreaIccKeepOut = (from bool x in Enumerable.Repeat(false, DefinedAreas.MaxPageCount) select false).ToArray();
         EnableAreaInhibit = (from bool x in Enumerable.Repeat(false, DefinedAreas.MaxPageCount) select false).ToArray();
         EnableAreaHalfPanel = (from bool x in Enumerable.Repeat(false, DefinedAreas.MaxPageCount) select false).ToArray();

         RotateImage180 = (from bool x in Enumerable.Repeat(false, DefinedAreas.MaxPageCount) select false).ToArray();
      }

      /// <summary>
      /// The card size from the rip config (microns) in millimetres; a missing or non-numeric
      /// value throws FormatException.
      /// </summary>
      public float CardLength_mm()
      {
         string strLength = "";
         RipConfig.GetPropValue(RipProps.CardLength, ref strLength);
         // Dividing by 1000.0f keeps the fraction, so a stored 85600 gives 85.6.
         return Convert.ToInt32(strLength) / 1000.0f;
      }

      /// <summary>
      /// Same conversion as CardLength_mm but reads CardWidth; a stored 53980 gives 53.98.
      /// </summary>
      public float CardWidth_mm()
      {
         string strWidth = "";
         RipConfig.GetPropValue(RipProps.CardWidth, ref strWidth);
         return Convert.ToInt32(strWidth) / 1000.0f;
      }

      /// <summary>
      /// The two values are restored independently. If one fails, the other is still applied, the
      /// failed property keeps its current object, and the result is false.
      /// </summary>
      public bool RestoreFromCache()
      {
         bool retVal = true;

         // Restore the DefinedAreas
         object definedAreasObj = RestoreCachedObject(PrinterName, _RegValueDefinedAreas, typeof(PrinterDefinedArea));
         PrinterDefinedArea restoredAreas = definedAreasObj as PrinterDefinedArea;

         if (restoredAreas == null)
            retVal = false;
         else
            DefinedAreas = restoredAreas;


         // Restore DeviceConfig
         object devconfigObj = RestoreCachedObject(PrinterName, _RegValueDeviceConfig, typeof(PrinterDeviceConfig));         
         PrinterDeviceConfig devconfigTmp = devconfigObj as PrinterDeviceConfig;

         if (devconfigTmp == null)
            retVal = false;
         else
            DeviceConfig = devconfigTmp;

         return retVal;
      }

      /// <summary>
      /// Both writes are attempted even if the first fails. The result is false if either fails,
      /// and each write needs full access to the printer.
      /// </summary>
      public bool SaveToCache()
      {
         bool retVal = true;

         if (!CacheObjectInRegistry(PrinterName, _RegValueDefinedAreas, DefinedAreas))
            retVal = false;
         if (!CacheObjectInRegistry(PrinterName, _RegValueDeviceConfig, DeviceConfig))
            retVal = false;

         return retVal;
      }

      /// <summary>
      /// Returns null if the printer cannot be opened, the value is missing, it holds two bytes or
      /// fewer, or it does not deserialize as type. Reading needs only use access.
      /// </summary>
      public static object RestoreCachedObject(string strPrinterName, string strRegLabel, Type type)
      {
         object retVal = null;

         // Open this printer so we can send data to the registry.
         IntPtr printerHandle      = new IntPtr(0);
         PRINTER_DEFAULTS printerDefaults = new PRINTER_DEFAULTS();
         printerDefaults.DesiredAccess = (int)PRINTER_ACCESS_MASK.PRINTER_ACCESS_USE;
         if (OpenPrinter(strPrinterName, out printerHandle, ref printerDefaults) != 0)
         {
            uint bufferSize = 0, valueType = 0, status = 0;
            byte[] buffer = new byte[0];

            // If this first call returns any status other than ERROR_MORE_DATA, the buffer stays
            // empty and the length check below turns the result into null.
            if (ERROR_MORE_DATA == (status = GetPrinterData(printerHandle, strRegLabel, out valueType, buffer, (uint)buffer.Length, out bufferSize)))
            {
               buffer = new byte[bufferSize];
               status = GetPrinterData(printerHandle, strRegLabel, out valueType, buffer, (uint)buffer.Length, out bufferSize);
            }

            // A cached empty object therefore comes back as null, and callers such as
            // RestoreFromCache keep their current value.
            if (ERROR_SUCCESS == status && buffer.Length > 2) // json could have [empty] brackets but still be a valid empty object
            {
               try
               {
                  using (MemoryStream ms = new MemoryStream(buffer))
                  {
                     // type must match what was written; JSON that does not fit throws, the catch
                     // swallows it, and null is returned.
                     DataContractJsonSerializer js = new DataContractJsonSerializer(type);
                     retVal = js.ReadObject(ms);
                  }
               }
               catch (Exception)
               {
               }
            }

            // Close the handle to our printer
            ClosePrinter(printerHandle);
         }

         return retVal;
      }

      /// <summary>
      /// Returns false if the printer cannot be opened with full access, if serialization throws
      /// (including a null obj, since GetType is called inside the try), or if SetPrinterData
      /// reports anything but success.
      /// </summary>
      public static bool CacheObjectInRegistry(string strPrinterName, string strRegLabel, object obj)
      {
         bool retVal = true;

         // Open printer so we can send data to the registry.
         IntPtr printerHandle = new IntPtr(0);
         uint dataTypeRegBinary = 3; // winspool.h (WinNT.h)
         PRINTER_DEFAULTS printerDefaults = new PRINTER_DEFAULTS();
         printerDefaults.DesiredAccess = (int)PRINTER_ACCESS_MASK.PRINTER_ALL_ACCESS;
         if (OpenPrinter(strPrinterName, out printerHandle, ref printerDefaults) == 0)
         {
            retVal = false;
         }
         else
         {
            // Write the data for this printer
            try
            {
               using (MemoryStream ms = new MemoryStream())
               {
                  DataContractJsonSerializer js = new DataContractJsonSerializer(obj.GetType());
                  js.WriteObject(ms, obj);

                  uint status;
                  // Stored as type 3 (REG_BINARY) holding the serializer's raw bytes, which
                  // RestoreCachedObject reads straight back into a stream.
                  if ((status = SetPrinterData(printerHandle, strRegLabel, dataTypeRegBinary, ms.ToArray(), (uint)ms.ToArray().Length)) != ERROR_SUCCESS)
                  {
                     retVal = false;
                  }

               }
            }
            catch (Exception)
            {
               retVal = false;
            }

            // Close the handle to our printer
            ClosePrinter(printerHandle);
         }

         return retVal;
      }

      // This hash will be used to determine if the passed in printer class is newer than what has been cached
      private string GetHash()
      {
         string retVal = "";
         string strConfig = "";
         try
         {
            RipConfig.GetConfigString(ref strConfig);
            string strBuffer = strConfig;

            using (MemoryStream ms = new MemoryStream())
            {
               // IsDirty carries IgnoreDataMember, which keeps its getter from being called here;
               // that getter calls GetHash, so serializing it would recurse.
               DataContractJsonSerializer js = new DataContractJsonSerializer(GetType());
               js.WriteObject(ms, this);
               // The raw stream buffer is decoded as ASCII, then re-encoded as UTF8 below before
               // hashing.
               strBuffer += System.Text.Encoding.ASCII.GetString(ms.GetBuffer());
            }
            retVal = GetMd5Sum(System.Text.Encoding.UTF8.GetBytes(strBuffer));
         }
         catch (Exception)
         {
         }

         return retVal;
      }

      /// <summary>
      /// Produces 32 uppercase hex characters from the 16 hash bytes, two per byte, so byte 0x0A
      /// becomes "0A".
      /// </summary>
      private static string GetMd5Sum(byte[] buffer)
      {
         MD5 md5 = new MD5CryptoServiceProvider();
         byte[] hashBytes = md5.ComputeHash(buffer);

         // Convert the byte array to a hex string
         System.Text.StringBuilder sb = new System.Text.StringBuilder();
         for (int i = 0; i < hashBytes.Length; i++)
         {
            sb.Append(hashBytes[i].ToString("X2"));
         }
         return sb.ToString();
      }
   }
}
