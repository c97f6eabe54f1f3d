/*
 * Defines banner screen placements, passed when a banner is created, and a three-value gender
 * enum.
 */
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {
  public enum AdPosition {
    Top = 0,
    Bottom = 1,
    TopLeft = 2,
    TopRight = 3,
    BottomLeft = 4,
    BottomRight = 5
  }

  public enum Gender {
    Unknown = 0,
    Male,
    Female
  }
}
