/*
 * Holds a device's raw address bytes, name, class value and service list exactly as given to the
 * constructor, and answers whether a given int appears in that service list.
 */
using System;

namespace CommApiInterop {

  public class BluetoothDeviceInfo {

    /// <summary>
    /// The arrays are stored as passed, without copying.
    /// </summary>
    public BluetoothDeviceInfo(byte[] raw8BluetoothAddress, string name, uint deviceClass, int[] services) {
      Raw8Address = raw8BluetoothAddress;
      Name = name;
      DeviceClass = deviceClass;
      Services = services;
    }

    public byte[] Raw8Address { get; private set; }

    public string Name { get; private set; }

    public uint DeviceClass { get; private set; }

    public int[] Services { get; private set; }

    public bool IsServiceSupported(int uuId16) {
      // Linear search: an empty Services array gives false, and a null one makes Array.IndexOf
      // throw ArgumentNullException.
      return Array.IndexOf(Services, uuId16) >= 0;
    }
  }
}
