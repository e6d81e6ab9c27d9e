/*
 * Declares Windows HID access for a USB device through P/Invoke into hid.dll, setupapi.dll and
 * kernel32.dll. The declared functions fit the usual sequence: get the HID class GUID with
 * HidD_GetHidGuid, build a device info set with SetupDiGetClassDevs, walk it with
 * SetupDiEnumDeviceInterfaces and SetupDiGetDeviceInterfaceDetail to get device paths, and open a
 * path with CreateFile. HidD_GetAttributes then gives the vendor and product IDs, and
 * HidD_GetPreparsedData with HidP_GetCaps gives the report sizes. The report buffers, handle and
 * FileStream fields hold the state for one open device.
 */
using System;



using System.Runtime.InteropServices;

using System.IO;


using System.Windows.Forms;

using Microsoft.Win32.SafeHandles;

using System.Xml.Serialization;

using System.Windows;



public class USB

    {

    ///Local structs

    public struct DALVERIO_DEVICE_STRUCT

        {

        public ushort VID;

        public ushort PID;

        public string DeviceName;

        public string DevicePath;

        }



    //Description of device

    public bool DeviceAvailable;

    public USB.HIDD_ATTRIBUTES DeviceAttributes;

    public byte[] InputReportBuffer;

    public byte[] OutputReportBuffer;

    public USB.DALVERIO_DEVICE_STRUCT[] DalverioDevices;

    /// <summary>
    /// DeviceList holds all enumerated devices, and DalverioDevices holds the matching ones.
    /// </summary>
    public USB.DALVERIO_DEVICE_STRUCT[] DeviceList;

    public bool USBSendAndReceive_SendInProgress;



    //internal
    internal USB.HidpCapsStruct HidpCapabilities;

    /// <summary>
    /// SafeFileHandle closes the native handle when it is disposed or finalized.
    /// </summary>
    private SafeFileHandle deviceHandle;

    private Guid hidGuid;

    private FileStream deviceStream;

    /// <summary>
    /// Sequential layout matches the native HIDD_ATTRIBUTES, and Size must be set to Marshal.SizeOf
    /// of this struct before HidD_GetAttributes, or the call fails.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]

    public struct HIDD_ATTRIBUTES

        {

        // Fields

        internal int Size;

        internal ushort VendorId;

        internal ushort ProductId;

        internal ushort VersionNumber;

        }

    //Windows function declaration for HID

    [DllImport("hid.dll", SetLastError = true)]

    private static extern bool HidD_FlushQueue(SafeFileHandle hidDeviceObject);

    [DllImport("hid.dll", SetLastError = true)]

    internal static extern void HidD_GetHidGuid(ref Guid hidGuid);

    [DllImport("hid.dll", SetLastError = true)]

    internal static extern bool HidD_GetPreparsedData(SafeFileHandle hidDeviceObject, ref IntPtr preparsedData);

    /// <summary>
    /// Returns an NTSTATUS code rather than a bool, so success is checked against the HIDP success
    /// status, not true or false.
    /// </summary>
    [DllImport("hid.dll", SetLastError = true)]

    internal static extern int HidP_GetCaps(IntPtr preparsedData, ref USB.HidpCapsStruct capabilities);

    [DllImport("hid.dll", SetLastError = true)]

    internal static extern bool HidD_GetAttributes(SafeFileHandle hidDeviceObject, ref USB.HIDD_ATTRIBUTES attributes);

    /// <summary>
    /// The returned device info set must be released with SetupDiDestroyDeviceInfoList, and on
    /// failure it is INVALID_HANDLE_VALUE (-1), not zero.
    /// </summary>
    [DllImport("setupapi.dll", SetLastError = true, CharSet = CharSet.Auto)]

    internal static extern IntPtr SetupDiGetClassDevs(ref Guid classGuid, IntPtr enumerator, IntPtr hwndParent, Int32 flags);

    [DllImport("setupapi.dll", SetLastError = true)]

    internal static extern Int32 SetupDiDestroyDeviceInfoList(IntPtr deviceInfoSet);

    /// <summary>
    /// Called with memberIndex 0, 1, 2 and so on until it returns false. The Size field of the
    /// interface struct must be set before the first call.
    /// </summary>
    [DllImport("setupapi.dll", SetLastError = true)]

    internal static extern bool SetupDiEnumDeviceInterfaces(IntPtr deviceInfoSet, IntPtr deviceInfoData, ref Guid interfaceClassGuid, Int32 memberIndex, ref USB.DeviceInterfaceDataStruct deviceInterfaceData);

    /// <summary>
    /// Commonly called twice: first with a null detail buffer to read requiredSize, then with a
    /// buffer of that size whose first field holds the size of the fixed header.
    /// </summary>
    [DllImport("setupapi.dll", SetLastError = true, CharSet = CharSet.Auto)]

    internal static extern bool SetupDiGetDeviceInterfaceDetail(IntPtr deviceInfoSet, ref USB.DeviceInterfaceDataStruct deviceInterfaceData, IntPtr deviceInterfaceDetailData, Int32 deviceInterfaceDetailDataSize, ref Int32 requiredSize, IntPtr deviceInfoData);



    // Structures

    internal struct DeviceInterfaceDataStruct

        {

        internal Int32 Size;

        internal Guid InterfaceClassGuid;

        internal Int32 Flags;

        internal IntPtr Reserved;

        }



    // Structures

    internal struct HidpCapsStruct



        {

        // Fields

        internal Int16 Usage;

        internal Int16 UsagePage;

        /// <summary>
        /// The report lengths reported by HidP_GetCaps include the leading report ID byte.
        /// </summary>
        internal Int16 InputReportByteLength;

        internal Int16 OutputReportByteLength;

        internal Int16 FeatureReportByteLength;

        /// <summary>
        /// Seventeen reserved shorts keep the managed layout the same size as the native HIDP_CAPS,
        /// so the fields after it line up.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 0x11)]

        internal Int16[] Reserved;

        internal Int16 NumberLinkCollectionNodes;

        internal Int16 NumberInputButtonCaps;

        internal Int16 NumberInputValueCaps;

        internal Int16 NumberInputDataIndices;

        internal Int16 NumberOutputButtonCaps;

        internal Int16 NumberOutputValueCaps;

        internal Int16 NumberOutputDataIndices;

        internal Int16 NumberFeatureButtonCaps;

        internal Int16 NumberFeatureValueCaps;

        internal Int16 NumberFeatureDataIndices;

        }



    private static class NativeFileApi

        {

        // Methods

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]

        internal static extern SafeFileHandle CreateFile(String fileName, uint desiredAccess, Int32 shareMode, IntPtr securityAttributes, Int32 creationDisposition, Int32 flagsAndAttributes, IntPtr templateFile);

        }

    }
