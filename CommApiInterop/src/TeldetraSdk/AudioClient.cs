using System;

namespace CommApiInterop.TeldetraSdk {
  public sealed class AudioClient : IDisposable {

    public static readonly Guid AUDIO_GUID = new Guid("0E2E0181-E7D9-4F65-8F7F-B6DB6BA3068A");

    SafeNativeMethods.UIEventProcDelegate _eventCallback;
    OnAudioEventDelegate _onAudioEvent;

    public event OnAudioEventDelegate OnAudioEvent {
      add { _onAudioEvent += value; }
      remove { _onAudioEvent -= value; }
    }

    public AudioClient() {
      SafeNativeMethods.CA_Initialize();
      // The delegate is held in a field so the garbage collector does not reclaim it while native
      // code still holds the callback pointer.
      _eventCallback = OnAuidoAgentEvent;
      m_registerId = SafeNativeMethods.CA_RegisterUIEvtCallback(_eventCallback);
    }

    ~AudioClient() {
      Dispose(false);
    }

    public void SendAudioCommand(AudioCmd cmd) {
      SafeNativeMethods.CA_OnUICommand(cmd);
    }

    /// <summary>
    /// Runs on whatever thread the native agent calls from and always returns 0, whether or not any
    /// listener is attached.
    /// </summary>
    uint OnAuidoAgentEvent(IntPtr data, uint dataLen) {
      // The handler is read once, so a listener removed meanwhile on another thread can't leave
      // it null between the check and the call.
      OnAudioEventDelegate onAudioEvent = _onAudioEvent;
      if (onAudioEvent != null) {
        onAudioEvent(data, dataLen);
      }
      return 0;
    }

    // Follow Dispose pattern
    #region Dispose

    // Keep track of the registerId in case we need to deregister it if we never dispose.
    Guid m_registerId;

    // Keep track of whether we have been disposed yet
    bool _disposed;

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    void Dispose(bool disposing) {
      // The flag makes a second Dispose, or the finalizer after a manual Dispose, skip
      // deregistering and uninitializing again.
      if (!_disposed) {
        SafeNativeMethods.CA_DeregisterUIEvtCallback(m_registerId);
        SafeNativeMethods.CA_Unintialize();
        _disposed = true;
      }
    }

    #endregion
  }
}
