/*
 * Pause popup shown over gameplay. It finds the game and tile managers by name and fills the
 * level, best, score and target texts once in Start. Play, also bound to Escape, hands input back
 * to gameplay and closes this screen manager. Retry does the same after reloading level 1. Home
 * saves the level, clears level objects and tiles, closes the gameplay screen manager and loads
 * the main menu. mbIsButtonClicked keeps Escape from acting again once any button has been
 * handled. When the entry settles, it requests a full-screen ad.
 */
using UnityEngine;

public class GamePausedScreen : GUIItemsManager 
{
	GameManager mGameManager;
	TileManager mTileManager;
	
	GUIText mgtLevelNumber;
	GUIText mgtBestScore;
	GUIText mgtScore;
	GUIText mgtTargetScore;
	
	bool mbIsButtonClicked;
	
	void Awake()
	{
		// Set in Awake so background full-screen ads are on while paused; GamePlayScreen.Awake
		// switches them back to Deactivate.
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;		
	}
	// Use this for initialization
	void Start ()
	{
		Init();
		
		mGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		mTileManager = GameObject.Find("TileManager").GetComponent<TileManager>();
		
		mgtLevelNumber = transform.Find("LevelText").GetComponent<GUIText>();
		mgtBestScore = transform.Find("BestText").GetComponent<GUIText>();
		mgtScore = transform.Find("ScoreText").GetComponent<GUIText>();
		mgtTargetScore = transform.Find("TargetText").GetComponent<GUIText>();
		
		UpdateText();
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape) && mbIsButtonClicked == false)
		{
			OnPlayButtonClicked();
		}
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		if(item.name == "HomeButton")
		{
			OnHomeButtonClicked();
		}
		else if(item.name == "PlayButton")
		{
			OnPlayButtonClicked();
		}
		else if(item.name == "RetryButton")
		{
			OnRetryButtonClicked();
		}
		
	}
	
	void OnHomeButtonClicked()
	{
		Debug.Log("Pause Home Button");
		// Saves before DestroyAllLevelObjects and DisableTiles, so the saved state is taken from
		// the board while it still exists.
		mGameManager.SaveCurrentLevelState();
		
		if(DataHandler.GetSoundStatus() == true)
		{
			mGameManager.PlayClickSound();
		}
		mGameManager.DestroyAllLevelObjects();
		mTileManager.DisableTiles();
		mbIsButtonClicked = true;
		
		mGameManager.CloseGamePlayScreenManager();
		_screenManager.LoadScreen("MainMenuScreen");
	}
	
	void OnPlayButtonClicked()
	{
		print("PlayButtonClicked");
		if(DataHandler.GetSoundStatus() == true)
		{
			mGameManager.PlayClickSound();
		}
		mGameManager.EnableGamePlayScreenInput();
		mbIsButtonClicked = true;
		
		_screenManager.closeScreenManager();
	}
	
	void OnRetryButtonClicked()
	{
		if(DataHandler.GetSoundStatus() == true)
		{
			mGameManager.PlayClickSound();
		}
		
		// The level is reloaded and the score display refreshed before gameplay input is enabled
		// again.
		mGameManager.LoadLevel(1);
		mGameManager.UpdateScore();
		
		mGameManager.EnableGamePlayScreenInput();
		mbIsButtonClicked = true;
		_screenManager.closeScreenManager();
		
	}
	
	void Receiver(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
	{
		if(receivedStatus == "false")
		{
		}
		else if(receivedStatus == "true")
		{
			switch(reqType)
			{
			case eEXTERNAL_REQ_TYPE.InAppConsumable:
				{
					switch(requestedId)
					{
					}
				}
				break;
			
				
			case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
				{
					switch(requestedId)
					{
					}
				}
				break;
			}
			
		}
	}
	
	void UpdateText()
	{
		mgtLevelNumber.text = ""+mGameManager.CurrentLevel;
		mgtBestScore.text = ""+DataHandler.GetLevelBestScore();
		mgtScore.text = ""+mGameManager.LevelScore;
		mgtTargetScore.text = ""+mGameManager.TargetScore;
	}
	
	/// <summary>
	/// Only going to the background (true) saves the level; coming back does nothing here.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{
		if(pauseStatus == true)
		{
			mGameManager.SaveCurrentLevelState();
			Debug.Log("Game is paused in background");
		}
		
	}
	
	public override void OnEntryAnimationCompleted ()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "2");
	}
}
