/*
 * Declares the winspool access masks, structures and constants for opening printers and reading
 * change notifications. Their layouts let the marshaller map them field for field onto the native
 * ones: sequential for plain records, explicit for the data union.
 */
using System;
using System.Runtime.InteropServices;

namespace NorviRix
{
    // Structures and constants of the winspool calls, in the Windows layouts (winspool.h).

    [Flags]
    public enum ACCESS_MASK : uint
    {
        PRINTER_ACCESS_ADMINISTER = 0x00000004,
        PRINTER_ACCESS_USE = 0x00000008,
        STANDARD_RIGHTS_READ = 0x00020000,
        STANDARD_RIGHTS_REQUIRED = 0x000F0000,
        /// <summary>
        /// Combines to 0x000F000C, that is 0x000F0000 | 0x4 | 0x8.
        /// </summary>
        PRINTER_ALL_ACCESS = STANDARD_RIGHTS_REQUIRED | PRINTER_ACCESS_ADMINISTER | PRINTER_ACCESS_USE
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct PRINTER_DEFAULTS_W
    {
        /// <summary>
        /// With the Unicode charset, pDatatype marshals as a wide string, which matches the W form
        /// of the calls.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pDatatype;
        public IntPtr pDevMode;
        public ACCESS_MASK DesiredAccess;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct PRINTER_OPTIONS
    {
        /// <summary>
        /// Per winspool, cbSize must hold the structure's own size before the call.
        /// </summary>
        public int cbSize;
        public uint dwFlags;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct PRINTER_NOTIFY_OPTIONS
    {
        public uint Version;
        public uint Flags;
        public uint Count;
        /// <summary>
        /// Points to Count PRINTER_NOTIFY_OPTIONS_TYPE records in unmanaged memory. Each of those
        /// records has its own pFields array of Count ushort field codes.
        /// </summary>
        public IntPtr pTypes;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct PRINTER_NOTIFY_OPTIONS_TYPE
    {
        public ushort Type;
        public ushort Reserved0;
        public uint Reserved1;
        public uint Reserved2;
        public uint Count;
        public IntPtr pFields;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct PRINTER_NOTIFY_INFO
    {
        public uint Version;
        public uint Flags;
        public uint Count;
        // First of Count records; the others follow it.
        public PRINTER_NOTIFY_INFO_DATA aData;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct PRINTER_NOTIFY_INFO_DATA
    {
        public ushort Type;
        public ushort Field;
        public uint Reserved;
        public uint Id;
        public PRINTER_NOTIFY_INFO_DATA_UNION NotifyData;
    }

    [StructLayout(LayoutKind.Explicit)]
    public struct PRINTER_NOTIFY_INFO_DATA_UNION
    {
        /// <summary>
        /// adwData0 and Data.cbBuf share offset 0. A record therefore carries either two plain
        /// DWORDs or a length plus a buffer pointer, depending on its Type and Field.
        /// </summary>
        [FieldOffset(0)]
        public uint adwData0;
        [FieldOffset(4)]
        public uint adwData1;
        [FieldOffset(0)]
        public PRINTER_NOTIFY_INFO_DATA_DATA Data;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct PRINTER_NOTIFY_INFO_DATA_DATA
    {
        public uint cbBuf;
        public IntPtr pBuf;
    }

    public enum PRINTER_NOTIFY_TYPE : ushort
    {
        PRINTER_NOTIFY_TYPE = 0x00,
        JOB_NOTIFY_TYPE = 0x01
    }

    public enum PRINTERPRINTERNOTIFICATIONTYPES
    {
        PRINTER_NOTIFY_FIELD_SERVER_NAME = 0x00,
        PRINTER_NOTIFY_FIELD_PRINTER_NAME = 0x01,
        PRINTER_NOTIFY_FIELD_SHARE_NAME = 0x02,
        PRINTER_NOTIFY_FIELD_PORT_NAME = 0x03,
        PRINTER_NOTIFY_FIELD_DRIVER_NAME = 0x04,
        PRINTER_NOTIFY_FIELD_COMMENT = 0x05
    }

    public static class ConstantsForPInvokes
    {
        public const ushort JOB_NOTIFY_TYPE = (ushort)PRINTER_NOTIFY_TYPE.JOB_NOTIFY_TYPE;
        public const uint PRINTER_OPTION_NO_CACHE = 0x00000001;
        /// <summary>
        /// Set in PRINTER_NOTIFY_INFO.Flags when winspool dropped notifications, which means the
        /// collected state has to be refreshed.
        /// </summary>
        public const uint PRINTER_NOTIFY_INFO_DISCARDED = 0x00000001;
    }

    public static class AccessRights
    {
        /// <summary>
        /// Shares its name with the top-level class, so this one is reached as
        /// AccessRights.ConstantsForPInvokes.
        /// </summary>
        public static class ConstantsForPInvokes
        {
            public const uint PRINTER_CHANGE_ADD_JOB = 0x00000100;
        }
    }
}
