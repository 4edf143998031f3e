using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {
  /// <summary>
  /// Adapter states.
  /// </summary>
  public enum AdapterState {
    /// <summary>
    /// NotReady is zero, so an unset state reads as not ready.
    /// </summary>
    NotReady = 0,
    Ready = 1,
  }
}
