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
