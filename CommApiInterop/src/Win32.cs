/*
 * Declares the Windows Bluetooth structs and bthprops.cpl imports used to pick devices and list
 * their installed services. Each struct keeps the native field order under sequential layout, and
 * callers set dwSize to the marshaled size, as CommApi.GetSizeOf<T> gives, before passing the
 * struct by reference.
 */
using System;
using System.Runtime.InteropServices;

namespace CommApiInterop {

  // Windows Bluetooth API (bluetoothapis.h), as bthprops.cpl exports it.
  static class Win32 {

    const string BthProps = "bthprops.cpl";

    [StructLayout(LayoutKind.Sequential)]
    public struct BLUETOOTH_ADDRESS {
      // The SDK's union of ullLong and rgBytes[6]; the address sits in the low six bytes.
      public ulong ullLong;

      /// <summary>
      /// BitConverter uses machine byte order, so on little-endian Windows the address
      /// 0x001122334455 yields 55 44 33 22 11 00 00 00: low byte first, then two zero bytes.
      /// </summary>
      public byte[] rgBytes {
        get { return BitConverter.GetBytes(ullLong); }
      }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct SYSTEMTIME {
      public ushort wYear;
      public ushort wMonth;
      public ushort wDayOfWeek;
      public ushort wDay;
      public ushort wHour;
      public ushort wMinute;
      public ushort wSecond;
      public ushort wMilliseconds;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct BLUETOOTH_DEVICE_INFO {
      public uint dwSize;
      public BLUETOOTH_ADDRESS Address;
      public uint ulClassofDevice;
      public bool fConnected;
      public bool fRemembered;
      public bool fAuthenticated;
      public SYSTEMTIME stLastSeen;
      public SYSTEMTIME stLastUsed;
      /// <summary>
      /// With CharSet.Unicode this is 248 UTF-16 characters stored inline, so they count toward the
      /// struct's size.
      /// </summary>
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 248)]
      public string szName;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct BLUETOOTH_SELECT_DEVICE_PARAMS {
      public uint dwSize;
      public uint cNumOfClasses;
      public IntPtr prgClassOfDevices;
      public IntPtr pszInfo;
      public IntPtr hwndParent;
      public bool fForceAuthentication;
      public bool fShowAuthenticated;
      public bool fShowRemembered;
      public bool fShowUnknown;
      public bool fAddNewDeviceWizard;
      public bool fSkipServicesPage;
      public IntPtr pfnDeviceCallback;
      public IntPtr pvParam;
      public uint cNumDevices;
      public IntPtr pDevices;
    }

    [DllImport(BthProps)]
    public static extern bool BluetoothSelectDevices(ref BLUETOOTH_SELECT_DEVICE_PARAMS pbtsdp);

    /// <summary>
    /// Releases what BluetoothSelectDevices allocated for pDevices, so call it with the same params
    /// after use.
    /// </summary>
    [DllImport(BthProps)]
    public static extern bool BluetoothSelectDevicesFree(ref BLUETOOTH_SELECT_DEVICE_PARAMS pbtsdp);

    /// <summary>
    /// With a null array, the count comes back in pcServiceInout; a second call then fills that
    /// many GUIDs, as CommApi.BluetoothEnumerateInstalledServices does.
    /// </summary>
    [DllImport(BthProps)]
    public static extern uint BluetoothEnumerateInstalledServices(IntPtr hRadio, ref BLUETOOTH_DEVICE_INFO pbtdi,
                                                                  ref uint pcServiceInout, [Out] Guid[] pGuidServices);
  }
}
