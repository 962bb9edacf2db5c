using UnityEngine;

/// <summary>
/// An item's exit: it starts _InitialStartDelay seconds after its screen starts exiting and lasts
/// _Duration seconds.
/// </summary>
public class MenuItemExitAnim : MonoBehaviour
{
	public float _InitialStartDelay = 0.2f;
	public float _Duration = 0.5f;
}
