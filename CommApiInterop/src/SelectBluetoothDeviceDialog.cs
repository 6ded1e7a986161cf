/*
 * Shows the system Bluetooth device picker under a parent window and turns the first chosen device
 * into a BluetoothDeviceInfo carrying its installed service UUIDs. Show fills the selection
 * parameters, copies the native device array into managed structs, and frees the native selection
 * in a finally block, even when an exception is thrown.
 */
using System;
using System.Runtime.InteropServices;

namespace CommApiInterop {

  public class SelectBluetoothDeviceDialog {

    IntPtr _hWndParent;

    // http://msdn.microsoft.com/en-us/library/windows/desktop/aa362929(v=vs.85).aspx
    public SelectBluetoothDeviceDialog(IntPtr hWndParent) {
      _hWndParent = hWndParent;
    }

    public BluetoothDeviceInfo DeviceInfo { get; private set; }

    public bool Show() {
      // Cleared first so that a cancelled or failed selection leaves DeviceInfo null rather than
      // holding the previous result.
      DeviceInfo = null;
      var btSelectDeviceParams = new Win32.BLUETOOTH_SELECT_DEVICE_PARAMS {
        dwSize = CommApi.GetSizeOf<Win32.BLUETOOTH_SELECT_DEVICE_PARAMS>(),
        hwndParent = _hWndParent,
        fShowUnknown = true,
        fShowAuthenticated = true,
        fShowRemembered = true
      };
      try {
        var result = Win32.BluetoothSelectDevices(ref btSelectDeviceParams);
        if (result) {
          var deviceCount = btSelectDeviceParams.cNumDevices;
          var ptr = btSelectDeviceParams.pDevices;
          var btDeviceInfoSize = Marshal.SizeOf(typeof(Win32.BLUETOOTH_DEVICE_INFO));
          var btDeviceInfos = new Win32.BLUETOOTH_DEVICE_INFO[deviceCount];
          // unbox bt info
          for (var i = 0; i < deviceCount; i++) {
            btDeviceInfos[i] = (Win32.BLUETOOTH_DEVICE_INFO)Marshal.PtrToStructure(ptr, typeof(Win32.BLUETOOTH_DEVICE_INFO));
            // The native devices lie back to back, so the pointer steps forward by one marshaled
            // struct size per record.
            ptr = IntPtr.Add(ptr, btDeviceInfoSize);
          }
          // Only the first selected device becomes DeviceInfo.
          var btDeviceInfo = btDeviceInfos[0];
          var btServiceUUIDs = CommApi.BluetoothEnumerateInstalledServices(IntPtr.Zero, ref btDeviceInfo);
          DeviceInfo = new BluetoothDeviceInfo(btDeviceInfo.Address.rgBytes, btDeviceInfo.szName,
                                               btDeviceInfo.ulClassofDevice, btServiceUUIDs);
        }
        return result;
      }
      finally {
        Win32.BluetoothSelectDevicesFree(ref btSelectDeviceParams);
      }
    }
  }
}
