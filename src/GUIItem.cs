using UnityEngine;

/// <summary>
/// A clickable item of a screen. A click reaches the screen's OnSelectedEvent while its screen
/// manager's input is on.
/// </summary>
public class GUIItem : MonoBehaviour
{
	void OnMouseUpAsButton()
	{
		GUIItemsManager screen = transform.parent.GetComponent<GUIItemsManager>();
		if(screen._screenManager.IsInputEnabled)
		{
			OnClicked();
			screen.OnSelectedEvent(this);
		}
	}
	
	protected virtual void OnClicked()
	{
	}
}
