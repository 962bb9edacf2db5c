using UnityEngine;

/// <summary>
/// Lists five colours an object can have, plus a power-up kind.
/// </summary>
public enum ObjectType
{
	Blue = 0,
    Green,
    Red,
    Yellow,
    Purple,
	PowerUp
}
