using UnityEngine;

/// <summary>
/// Names alignment options for a GUI item: none, centre, up or down.
/// </summary>
public enum eGUIAlignment
{
	Align_None = 0,
	Align_Center,
	Align_Up,
	Align_Down
};
