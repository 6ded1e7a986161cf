/*
 * Declares a callback that receives a native data pointer and its byte length.
 */
using System;

namespace CommApiInterop.TeldetraSdk {

  public delegate void OnAudioEventDelegate(IntPtr data, uint dataLen);
}
