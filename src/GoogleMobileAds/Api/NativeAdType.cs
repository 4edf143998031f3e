/*
 * Lists native ad types; only CustomTemplate exists, valued zero.
 */
using UnityEngine;

namespace GoogleMobileAds.Api {
  public enum NativeAdType {
    CustomTemplate = 0,
  }
}
