using UnityEngine;

/// <summary>
/// Names fade options: none, fade in only, fade out only, or both.
/// </summary>
public enum eFadeConditions
{
	NoFade = 0,
	FadeInOnly,
	FadeOutOnly,
	FadeInAndOut
};
