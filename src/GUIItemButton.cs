using UnityEngine;

/// <summary>
/// A button item, with its texture for each state.
/// </summary>
public class GUIItemButton : GUIItem
{
	public Texture2D _texNormalState;
	public Texture2D _texHoverState;
	public Texture2D _texSelectedState;
	public Texture2D _texDisabledState;
}
