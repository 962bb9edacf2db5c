using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds one screen at a time, built from its view below, and lets its items' clicks through while
/// input is on. Closing plays the screen's exit, then removes the screen manager with it.
/// </summary>
public class GUIScreenManager : MonoBehaviour
{
	// The views: each screen's items, named as the screen looks them up.
	static readonly Dictionary<string, string[]> msViews = new Dictionary<string, string[]>
	{
		{ "MainMenuScreen", new string[] { "BackGroundImage", "ContinueButton", "NewGameButton", "LeaderBoardButton", "RemoveAdsButton", "SoundToggleButton", "HighScoreText" } },
		{ "GamePlayScreen", new string[] { "LevelText", "BestText", "ScoreText", "TargetText", "BlocksText", "PauseButton" } },
		{ "GamePausedScreen", new string[] { "LevelText", "BestText", "ScoreText", "TargetText", "PlayButton", "RetryButton", "HomeButton" } }
	};
	
	GUIItemsManager mScreen;
	bool mbIsInputEnabled = true;
	
	public bool IsInputEnabled
	{
		get{ return mbIsInputEnabled;}
	}
	
	public GUIItemsManager LoadScreen(string pstrScreen)
	{
		if(mScreen)
		{
			mScreen.Exit(mScreen.gameObject);
		}
		
		GameObject objScreen = new GameObject(pstrScreen);
		objScreen.transform.parent = transform;
		mScreen = (GUIItemsManager)objScreen.AddComponent(System.Type.GetType(pstrScreen));
		mScreen._screenManager = this;
		
		foreach(string strItem in msViews[pstrScreen])
		{
			GameObject objItem = new GameObject(strItem);
			objItem.transform.parent = objScreen.transform;
			if(strItem.EndsWith("Text"))
			{
				objItem.AddComponent<GUIText>();
				continue;
			}
			objItem.AddComponent<GUITexture>();
			if(strItem == "SoundToggleButton")
			{
				objItem.AddComponent<GUIToggleButton>()._TextureForState = new Texture2D[] { Placeholder("SoundOn"), Placeholder("SoundOff") };
			}
			else if(strItem.EndsWith("Button"))
			{
				objItem.AddComponent<GUIItemButton>();
			}
			else
			{
				objItem.AddComponent<MenuItemExitAnim>();
			}
		}
		// The blocks line shows only while a group's points are up.
		objScreen.transform.Find("BlocksText")?.gameObject.SetActive(false);
		
		MainMenuScreen menu = mScreen as MainMenuScreen;
		if(menu)
		{
			menu._RemoveAds = objScreen.transform.Find("RemoveAdsButton").GetComponent<GUIItemButton>();
			menu._Leaderboard = objScreen.transform.Find("LeaderBoardButton").GetComponent<GUIItemButton>();
			menu._tContinueDisableButton = Placeholder("ContinueDisabled");
		}
		return mScreen;
	}
	
	public void closeScreenManager()
	{
		mScreen.Exit(gameObject);
	}
	
	public void DisableInput()
	{
		mbIsInputEnabled = false;
	}
	
	public void EnableInput()
	{
		mbIsInputEnabled = true;
	}
	
	// Blank art, named for what it stands for.
	static Texture2D Placeholder(string pstrName)
	{
		Texture2D texture = new Texture2D(1, 1);
		texture.name = pstrName;
		return texture;
	}
}
