using UnityEngine;

/// <summary>
/// Two-state button: index 0 is "SoundOn", index 1 "SoundOff". A click flips the texture and the
/// name before the screen hears of it, so the screen gets the new state.
/// </summary>
public class GUIToggleButton : GUIItem
{
	public Texture2D[] _TextureForState;
	
	protected override void OnClicked()
	{
		int iState = name == "SoundOn" ? 1 : 0;
		GetComponent<GUITexture>().texture = _TextureForState[iState];
		name = iState == 0 ? "SoundOn" : "SoundOff";
	}
}
