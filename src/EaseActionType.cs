using UnityEngine;

/// <summary>
/// Lists the easing curves an action may use, with no easing at zero.
/// </summary>
public enum EaseActionType
{
	EaseNone = 0,
    EaseNormal,
    EaseCubic,
    EaseExponential,
    EaseElastic,
};
