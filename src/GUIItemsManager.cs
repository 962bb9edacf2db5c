using UnityEngine;

/// <summary>
/// GUI item kinds. Item is 0, so unset fields default to it.
/// </summary>
public enum eGUI_ITEM_TYPE
{
	Item = 0,
	Image,
	Text,
	Button,
	AnimatingImage
}

/// <summary>
/// Lifecycle in order. The menu and HUD handle clicks only in Settled.
/// </summary>
public enum eGUI_ITEMS_MANAGER_STATE
{
	Enter = 0,
    Settled,
    Exiting,
    ExitComplete
};

/// <summary>
/// Base of every screen. Its screen manager sets _screenManager; the screen enters, settles, and
/// on leaving plays its items' exit, then is removed.
/// </summary>
public class GUIItemsManager : MonoBehaviour
{
	public GUIScreenManager _screenManager;
	protected eGUI_ITEMS_MANAGER_STATE meState;
	
	GameObject mObjToRemove;
	
	protected void Init()
	{
		meState = eGUI_ITEMS_MANAGER_STATE.Enter;
		Invoke("OnEntryEnd", 0);
	}
	
	/// <summary>
	/// Exits as long as the longest MenuItemExitAnim of its items, then removes pObjToRemove.
	/// </summary>
	public void Exit(GameObject pObjToRemove)
	{
		float fTime = 0;
		foreach(Transform tItem in transform)
		{
			MenuItemExitAnim exitAnim = tItem.GetComponent<MenuItemExitAnim>();
			if(exitAnim)
			{
				fTime = Mathf.Max(fTime, exitAnim._InitialStartDelay + exitAnim._Duration);
			}
		}
		meState = eGUI_ITEMS_MANAGER_STATE.Exiting;
		mObjToRemove = pObjToRemove;
		Invoke("OnExitEnd", fTime);
	}
	
	void OnEntryEnd()
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Enter)
		{
			meState = eGUI_ITEMS_MANAGER_STATE.Settled;
			OnEntryAnimationCompleted();
		}
	}
	
	void OnExitEnd()
	{
		meState = eGUI_ITEMS_MANAGER_STATE.ExitComplete;
		OnExitAnimationCompleted();
		Destroy(mObjToRemove);
	}
	
	public virtual void OnSelectedEvent(GUIItem item)
	{
	}
	
	public virtual void OnEntryAnimationCompleted()
	{
	}
	
	public virtual void OnExitAnimationCompleted()
	{
	}
}
