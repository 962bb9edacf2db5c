using UnityEngine;

/// <summary>
/// Lists which end of an action an easing curve applies to: in, out, or both.
/// </summary>
public enum EaseType
{
    EaseIn = 0,
    EaseOut,
    EaseInOut,
};
