using UnityEngine;

/// <summary>
/// Defines the available orientation for screen.
/// </summary>
public enum UniWebViewOrientation {
  Portrait,
  LandScape
}

/// <summary>
/// Defines the appearing edge for transition.
/// </summary>
public enum UniWebViewTransitionEdge {
  /// <summary>
  /// None = 0 is the default value of this enum.
  /// </summary>
  None = 0,

  Top = 1,

  Left = 2,

  Bottom = 3,

  Right = 4
}
