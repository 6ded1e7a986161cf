/*
 * Binds the native audio agent's exports; registering a UI-event callback returns a Guid, and that
 * Guid is what deregistration takes back, while commands go in as AudioCmd values.
 */
using System;
using System.Runtime.InteropServices;

namespace CommApiInterop.TeldetraSdk {

  // The stack's audio agent.
  static class SafeNativeMethods {

    const string AudioAgent = "TeldetraAudio.dll";

    /// <summary>
    /// The agent calls this from native code, so the delegate passed in must stay referenced for as
    /// long as it is registered, or the garbage collector may collect it.
    /// </summary>
    public delegate uint UIEventProcDelegate(IntPtr data, uint dataLen);

    [DllImport(AudioAgent)]
    public static extern void CA_Initialize();

    [DllImport(AudioAgent)]
    public static extern Guid CA_RegisterUIEvtCallback(UIEventProcDelegate callback);

    [DllImport(AudioAgent)]
    public static extern void CA_OnUICommand(AudioCmd cmd);

    [DllImport(AudioAgent)]
    public static extern void CA_DeregisterUIEvtCallback(Guid registerId);

    [DllImport(AudioAgent)]
    public static extern void CA_Unintialize();
  }
}
