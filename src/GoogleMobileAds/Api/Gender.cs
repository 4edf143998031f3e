/*
 * Maps gender values to fixed integers, with zero for Unknown.
 */
using UnityEngine;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {
  public enum Gender {
    Unknown = 0,
    Male = 1,
    Female = 2,
  }
}
