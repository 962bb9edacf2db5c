/*
 * In-game HUD holding the level, best, score and target texts and a block-count label, which
 * outside code refreshes through UpdateText, UpdateScore and Show/HideBlockTextScore. The pause
 * button, accepted only once the screen is Settled, or Escape opens the pause popup through
 * GameManager and disables this screen manager's input. mbIsButtonClicked blocks further pause
 * requests until it is reset through IsButtonClicked. Level state is saved on quit and whenever
 * the app goes to the background.
 */
using UnityEngine;

public class GamePlayScreen : GUIItemsManager
{
	GameManager mGameManager;
	
	GameObject moBlockText;
	
	GUIText mgtLevelNumber;
	GUIText mgtBestScore;
	GUIText mgtScore;
	GUIText mgtTargetScore;
	GUIText mgtBlockText;
	
	bool mbIsButtonClicked;
	
	/// <summary>
	/// Write-only, so outside code can reset the flag that blocks repeated pause requests.
	/// </summary>
	public bool IsButtonClicked
	{
		set{ mbIsButtonClicked = value;}
	}
	
	void Awake()
	{
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
	}
	
	// Use this for initialization
	void Start ()
	{
		Init();
		
		mGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		
		moBlockText = transform.Find("BlocksText").gameObject;
		
		mgtLevelNumber = transform.Find("LevelText").GetComponent<GUIText>();
		mgtBestScore = transform.Find("BestText").GetComponent<GUIText>();
		mgtScore = transform.Find("ScoreText").GetComponent<GUIText>();
		mgtTargetScore = transform.Find("TargetText").GetComponent<GUIText>();
		mgtBlockText = transform.Find("BlocksText").GetComponent<GUIText>();
		
		// Every start of this screen sets LevelStatus to 0, which MainMenuScreen.OnContinueButton
		// reads as resume the saved board rather than load NextLevel.
		PlayerPrefs.SetInt("LevelStatus", 0);
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape) && mbIsButtonClicked == false)
		{
			OnPauseButtonClicked();
			// ShowPopup is sent after OnPauseButtonClicked whether or not its game-over check let
			// the pause popup open.
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ShowPopup);
		}
	}
	
	public override void OnSelectedEvent (GUIItem item)
	{
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "PauseButton" && mbIsButtonClicked == false)
			{
				OnPauseButtonClicked();
				
			}

		}
	}
	
	public override void OnExitAnimationCompleted ()
	{
	}
	
	void OnPauseButtonClicked()
	{
		// Once the game is over nothing happens here, and the flag stays false.
		if(mGameManager._IsGameOver == false)
		{
			if(DataHandler.GetSoundStatus() == true)
			{
				mGameManager.PlayClickSound();
			}
			mGameManager.InstantiatePausePopUp();
			mbIsButtonClicked = true;
			_screenManager.DisableInput();
			
		}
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
	
	public void UpdateText()
	{
		// Missing references are looked up first, so this still works if it is called before Start
		// has run.
		if(!mgtLevelNumber)
		{
			mgtLevelNumber = transform.Find("LevelText").GetComponent<GUIText>();
		}
		if(!mgtBestScore)
		{
			mgtBestScore = transform.Find("BestText").GetComponent<GUIText>();
		}
		if(!mgtScore)
		{
			mgtScore = transform.Find("ScoreText").GetComponent<GUIText>();
		}
		if(!mgtTargetScore)
		{
			mgtTargetScore = transform.Find("TargetText").GetComponent<GUIText>();
		}
		if(!mGameManager)
		{
			mGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		}
		
		mgtLevelNumber.text = ""+mGameManager.CurrentLevel;
		mgtBestScore.text = ""+DataHandler.GetLevelBestScore();
		mgtScore.text = ""+mGameManager.LevelScore;
		mgtTargetScore.text = ""+mGameManager.TargetScore;
	}
	
	public void UpdateScore()
	{
		if(mgtScore)
		{
			mgtScore.text = ""+mGameManager.LevelScore;
		}
	}
	
	public void ShowBlockTextScore(int piBlocks)
	{
		moBlockText.SetActive(true);
		// Points are blocks squared times 5; for example, 4 blocks gives 4*4*5 = 80 points.
		mgtBlockText.text = piBlocks + " blocks " + (piBlocks * piBlocks * 5) + " points";
	}
	
	public void HideBlockTextScore()
	{
		moBlockText.SetActive(false);
	}
	
	void OnApplicationQuit()
	{
		mGameManager.SaveCurrentLevelState();
		Debug.Log("On Quit Data Save");
	}
	
	void OnApplicationPause(bool pauseStatus)
	{
		if(pauseStatus == true)
		{
			mGameManager.SaveCurrentLevelState();
			Debug.Log("Game is paused in background");
		}
		
	}
}
