/*
 * Interop structs for the devmode buffer the driver host passes as an IntPtr to each
 * IPrinterDevmode method, plus the form and area types those methods return. OEMDEVMODE is the
 * public DEVMODE immediately followed by PRIVATEDEVMODE. All three use sequential layout, so
 * marshalling places fields in declaration order, and any added, removed or reordered field moves
 * every later offset. The whole buffer comes to 220 + 16396 = 16616 bytes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

namespace DriverUI.net
{
    /// <summary>
    /// The calls the printer driver host makes on the settings model. pdm points to a whole
    /// OEMDEVMODE: the public DEVMODEW followed by the driver's private block.
    /// </summary>
    public interface IPrinterDevmode
    {
        bool GetDefaultDevmode(string strModelName, IntPtr pdm);
        bool MergeInputDevmode(string strModelName, IntPtr pdmOut, IntPtr pdmIn);
        bool GetRipConfigString(IntPtr pdm, ref string strConfig);
        List<string> GetInputBinNames(string strModelName, IntPtr pdm);
        List<FORM_INFO_OEM> GetForms(string strModelName, IntPtr pdm);
        bool GetFormSizeMinMax(string strModelName, IntPtr pdm, ref Size min, ref Size max);
        List<Size> GetResolutions(string strModelName, IntPtr pdm);
        Bitmap GetDefinedArea(string strModelName, IntPtr pdm, string strPrinterName, DEFINED_AREA eType, int nSide);
        bool SetAutoConfigRibbon(string strModelName, IntPtr pdm, string strPrinterName, int nRibbonID, bool bHasFlipper);
        bool SetAutoConfigXferFilm(string strModelName, IntPtr pdm, string strPrinterName, int nFilmID);
        bool GetPropertyValue(string strModelName, IntPtr pdm, string strCategory, string strProperty, ref string strValue);
        bool SupportsColor(string strModelName, IntPtr pdm);
    }

    public enum DEFINED_AREA
    {
        RESIN_KEEP_OUT,
        RESIN_ACTIVE,
        ICC_KEEP_OUT,
        ICC_ACTIVE,
        INHIBIT,
        HALF_PANEL
    }

    /// <summary>
    /// DEVMODEW as winspool lays it out: 220 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct DEVMODE
    {
        /// <summary>
        /// ByValTStr with the Unicode charset stores 32 UTF-16 characters inline, 64 bytes, rather
        /// than a pointer; the same holds for dmFormName.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dmDeviceName;
        public ushort dmSpecVersion;
        public ushort dmDriverVersion;
        public ushort dmSize;
        public ushort dmDriverExtra;
        public uint dmFields;
        /// <summary>
        /// dmOrientation through dmPrintQuality are the printer form of DEVMODEW's position union,
        /// 16 bytes from offset 76; the offsets add up as 64 + 8 + 4 + 26 + 64 + 2 + 52 = 220.
        /// </summary>
        public short dmOrientation;
        public short dmPaperSize;
        public short dmPaperLength;
        public short dmPaperWidth;
        public short dmScale;
        public short dmCopies;
        /// <summary>
        /// Holds 256 plus a RipInputHopper value, for example 257 for Hopper1.
        /// </summary>
        public short dmDefaultSource;
        public short dmPrintQuality;
        public short dmColor;
        public short dmDuplex;
        public short dmYResolution;
        public short dmTTOption;
        public short dmCollate;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string dmFormName;
        public ushort dmLogPixels;
        public uint dmBitsPerPel;
        public uint dmPelsWidth;
        public uint dmPelsHeight;
        public uint dmNup;
        public uint dmDisplayFrequency;
        public uint dmICMMethod;
        public uint dmICMIntent;
        public uint dmMediaType;
        public uint dmDitherType;
        public uint dmReserved1;
        public uint dmReserved2;
        public uint dmPanningWidth;
        public uint dmPanningHeight;
    }

    /// <summary>
    /// The driver's private block: option bits and the model config, gzipped.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct PRIVATEDEVMODE
    {
        /// <summary>
        /// With dwOption1 and the two length fields, the private block is 12 + 16384 = 16396 bytes,
        /// and this fixed size is reserved whatever the compressed config's real length.
        /// </summary>
        public const int COMPRESSED_SIZE = 16384;

        public uint dwOption1;
        public uint cbExpanded;
        public uint cbCompressed;
        /// <summary>
        /// ByValArray copies the bytes inline into the struct rather than marshalling a pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = COMPRESSED_SIZE)]
        public byte[] arCompressed;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct OEMDEVMODE
    {
        public DEVMODE dmPublic;
        public PRIVATEDEVMODE dmPrivate;
    }

    [Serializable]
    public struct SIZEL
    {
        public int cx;
        public int cy;
    }

    [Serializable]
    public struct RECTL
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }

    /// <summary>
    /// One form for the host's form list; sizes in microns, eOemForm is the form's index.
    /// </summary>
    [Serializable]
    public struct FORM_INFO_OEM
    {
        public uint Flags;
        public string FormName;
        public int eOemForm;
        public SIZEL FormSize;
        public RECTL ImageArea;
    }
}
