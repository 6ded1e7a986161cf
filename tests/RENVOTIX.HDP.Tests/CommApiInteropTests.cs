/*
 * Checks what the Bluetooth picker hands back, how IsServiceSupported answers, and the audio
 * client's events and disposal. Pick sets BTHPROPS_DEVICES before each dialog so every test
 * chooses its own devices, and CA_StubDeregistrations counts how often Dispose reached the native
 * library.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CommApiInterop;
using CommApiInterop.TeldetraSdk;
using Xunit;

namespace RENVOTIX.HDP.Tests {

  // Runs on the stand-ins in stubs/: the picker answers with the devices in BTHPROPS_DEVICES.
  public class CommApiInteropTests {

    [DllImport("libTeldetraAudio.so")]
    static extern uint CA_StubDeregistrations();

    /// <summary>
    /// The variable is set before the dialog is made and shown, and the dialog comes back even when
    /// Show returns false.
    /// </summary>
    static SelectBluetoothDeviceDialog Pick(string devices) {
      Environment.SetEnvironmentVariable("BTHPROPS_DEVICES", devices);
      var dialog = new SelectBluetoothDeviceDialog(IntPtr.Zero);
      dialog.Show();
      return dialog;
    }

    [Fact]
    public void TheFirstChosenDeviceComesBackWithItsServices() {
      // Entries are split by ';' and fields by '|': address, name, class in hex, then service IDs
      // in hex. Only the first entry is returned; its address bytes come back lowest first, padded
      // with zeros to eight.
      var device = Pick("00:1A:7D:DA:71:13|Ear Thermometer|0x000914|1101,1809;11:22:33:44:55:66|Scale|0x000918|1810").DeviceInfo;
      Assert.Equal(new byte[] { 0x13, 0x71, 0xDA, 0x7D, 0x1A, 0x00, 0, 0 }, device.Raw8Address);
      Assert.Equal("Ear Thermometer", device.Name);
      Assert.Equal(0x000914u, device.DeviceClass);
      Assert.Equal(new[] { 0x1101, 0x1809 }, device.Services);
    }

    [Fact]
    public void ACancelledPickerLeavesNoDevice() {
      // Once the variable is cleared, a second Show returns false and drops the device the first
      // Show chose.
      var dialog = Pick("00:1A:7D:DA:71:13|Ear Thermometer|0x000914|1809");
      Environment.SetEnvironmentVariable("BTHPROPS_DEVICES", null);
      Assert.False(dialog.Show());
      Assert.Null(dialog.DeviceInfo);
    }

    [Fact]
    public void IsServiceSupportedLooksAmongTheServices() {
      var device = new BluetoothDeviceInfo(new byte[8], "Scale", 0x000918, new[] { 0x1101, 0x1810 });
      Assert.True(device.IsServiceSupported(0x1810));
      Assert.False(device.IsServiceSupported(0x1809));
      Assert.False(device.IsServiceSupported(0));
    }

    [Fact]
    public void ACommandSentGivesOneEventCarryingIt() {
      var events = new List<int>();
      using (var client = new AudioClient()) {
        client.OnAudioEvent += (data, dataLen) => events.Add(Marshal.ReadInt32(data));
        client.SendAudioCommand(AudioCmd.Connect);
      }
      // Checked after the using block: exactly one event arrived, and its first four bytes hold
      // the command sent.
      Assert.Equal(new[] { (int)AudioCmd.Connect }, events);
    }

    [Fact]
    public void DisposeDeregistersOnceWhenCalledTwice() {
      // The count is read first because clients disposed earlier in the run have already added to
      // it.
      var before = CA_StubDeregistrations();
      var client = new AudioClient();
      client.Dispose();
      client.Dispose();
      Assert.Equal(before + 1, CA_StubDeregistrations());
    }
  }
}
