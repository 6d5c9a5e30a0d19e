/*
 * Defines two enums with explicit integer codes: mouse input sources and adjustable quantities.
 */
using UnityEngine;

public enum MouseCodeEnum
{
    /// <summary>
    /// Zero is the default for any unset field of this enum, which is None.
    /// </summary>
    None = 0x00,
    ScrollWheel = 0x01,
    X = 0x02,
    Y = 0x03
}

public enum TargetEnum
{
    Height = 0x00,
    Distance = 0x01,
    PanX = 0x02,
    PanY = 0x03,
    Pivot = 0x04
}
