using System;
using System.Runtime.InteropServices;

namespace CommApiInterop {

  static class CommApi {

    public static uint GetSizeOf<T>() {
      return (uint)Marshal.SizeOf(typeof(T));
    }

    /// <summary>
    /// The 16-bit ids of the services installed on the device: asks the count, then the GUIDs.
    /// </summary>
    public static int[] BluetoothEnumerateInstalledServices(IntPtr hRadio, ref Win32.BLUETOOTH_DEVICE_INFO pbtdi) {
      uint count = 0;
      Win32.BluetoothEnumerateInstalledServices(hRadio, ref pbtdi, ref count, null);
      var guids = new Guid[count];
      Win32.BluetoothEnumerateInstalledServices(hRadio, ref pbtdi, ref count, guids);
      var ids = new int[count];
      for (var i = 0; i < count; i++) {
        // Service GUIDs sit on the Bluetooth base UUID 0000xxxx-0000-1000-8000-00805F9B34FB: the id is
        // the low half of the first field.
        ids[i] = BitConverter.ToUInt16(guids[i].ToByteArray(), 0);
      }
      return ids;
    }
  }
}
