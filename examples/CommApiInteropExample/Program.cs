/*
 * Shows the Bluetooth device picker and prints the chosen device's address, name, class and
 * service IDs, or says none was chosen. Then it opens an audio client, prints each audio event it
 * reports, sends one Connect command and disposes the client.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using CommApiInterop;
using CommApiInterop.TeldetraSdk;

namespace CommApiInteropExample {

  static class Program {

    static void Main() {
      var dialog = new SelectBluetoothDeviceDialog(IntPtr.Zero);
      if (dialog.Show()) {
        var device = dialog.DeviceInfo;
        // The address's bytes run from the lowest; it is written from the highest.
        var address = string.Join(":", device.Raw8Address.Take(6).Reverse().Select(b => b.ToString("X2")));
        Console.WriteLine("Device {0} \"{1}\", class 0x{2:X6}", address, device.Name, device.DeviceClass);
        Console.WriteLine("Services: {0}", string.Join(", ", device.Services.Select(id => "0x" + id.ToString("X4"))));
      } else {
        Console.WriteLine("No device chosen.");
      }

      // The handler is joined before the command is sent so that the event the command gives is
      // printed; the using block disposes the client once sending returns.
      using (var client = new AudioClient()) {
        client.OnAudioEvent += (data, dataLen) =>
          Console.WriteLine("Audio event: {0} bytes, command {1}", dataLen, (AudioCmd)Marshal.ReadInt32(data));
        client.SendAudioCommand(AudioCmd.Connect);
      }
    }
  }
}
