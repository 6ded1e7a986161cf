namespace CommApiInterop.TeldetraSdk {

  // The audio agent's UI commands.
  public enum AudioCmd {
    Connect = 1
  }
}
