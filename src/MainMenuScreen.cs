/*
 * Main menu. Awake sends Initialize to the external handler and turns background ads on. Start
 * looks up the buttons, shows the best score and the sound state, greys out Continue when no saved
 * state exists, and hides Remove Ads once ads are removed. Then, 0.2 s later, it sets button
 * visibility by build type. New Game and Continue close this screen manager at once and create the
 * gameplay screen after mfExitTime. Remove Ads starts a purchase whose result comes back through
 * Receiver. Buttons respond only after the entry settles. Escape asks the handler to quit at any
 * time.
 */
using UnityEngine;

public class MainMenuScreen : GUIItemsManager 
{
	public GUIItemButton _RemoveAds;
	public GUIItemButton _Leaderboard;
	
	GameManager mGameManager;
	
	GUIToggleButton mscrSoundToggleButton;
	public Texture2D _tContinueDisableButton;
	
	GUIText mgtHighScore;
	
	GameObject mObjContinueButton;
	GameObject mObjAdsRemoveButton;
	GameObject moSoundButton;
	/// <summary>
	/// Set only by DisableContinueButton; while true, Continue clicks are ignored.
	/// </summary>
	bool mbIsContinueButtonDisable;
	
	/// <summary>
	/// Delay before the gameplay screen is created after New Game or Continue.
	/// </summary>
	float mfExitTime;
	
	bool mbIsButtonClicked;
	
	void Awake ()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Initialize);
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
	}
	
	void Start ()
	{
		Init();
		
		mGameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		MenuItemExitAnim exitAnim = transform.Find("BackGroundImage").gameObject.GetComponent<MenuItemExitAnim>();
		
		// Computed as the background's start delay plus its duration, less 0.27 s; for example,
		// 0.3 + 0.5 - 0.27 = 0.53 s. BackGroundImage must carry a MenuItemExitAnim.
		mfExitTime = exitAnim._InitialStartDelay + exitAnim._Duration - 0.27f;
		
		mObjAdsRemoveButton = transform.Find("RemoveAdsButton").gameObject;
		mObjContinueButton = transform.Find("ContinueButton").gameObject;
		mgtHighScore = transform.Find("HighScoreText").guiText;
		moSoundButton = transform.Find("SoundToggleButton").gameObject;
		mscrSoundToggleButton = moSoundButton.GetComponent<GUIToggleButton>();
		
		UpdateHighScoreText();
		SetSoundButtonStatus();
		
		if(DataHandler.GetStateSavedStatus() == false)
		{
			DisableContinueButton();
		}
		
		if(DataHandler.GetIsAdsRemoved() )
		{
			DisableAdsButton();
		}
		
		mGameManager.HideBannerAds();
		mGameManager.ShowTopBannerAds();
		
		// Build-type visibility is applied 0.2 s after Start instead of immediately.
		Invoke("CustomBuild",0.2f);
	}
	
	void CustomBuild()
	{
		switch (ExternalInterfaceHandler.Instance.BuildType) 
		{
		// Free shows both buttons (Remove Ads while ads are not removed), Custom hides both, and
		// Premium hides only Remove Ads, leaving Leaderboard as it is.
		case eEXTERNAL_Build_Type.Free:
			{
				_RemoveAds.gameObject.SetActive(DataHandler.GetIsAdsRemoved() == false);
				_Leaderboard.gameObject.SetActive(true);
			}
			break;			
		case eEXTERNAL_Build_Type.Premium:
			{
				_RemoveAds.gameObject.SetActive(false);
			}
			break;			
		case eEXTERNAL_Build_Type.Custom:
			{
				_RemoveAds.gameObject.SetActive(false);
				_Leaderboard.gameObject.SetActive(false);
			}
			break;			
		}		
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit);
		}
	}
	
	public override void OnEntryAnimationCompleted ()
	{
		// OnLaunch can be cleared only from the second settled entry on. The first entry sees
		// FirstTimeAd unset and only sets it to 1.
		if(PlayerPrefs.GetInt("FirstTimeAd") == 1 && PlayerPrefs.GetInt("OnLaunch") == 1)
		{
			PlayerPrefs.SetInt("OnLaunch",0);
		}
		PlayerPrefs.SetInt("FirstTimeAd", 1);
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		// Only the Settled state accepts clicks, so presses made during the entry are dropped.
		if(meState == eGUI_ITEMS_MANAGER_STATE.Settled)
		{
			if(item.name == "ContinueButton")
			{
				if(mbIsContinueButtonDisable == false)
				{
					OnContinueButtonClicked();
				}
			}
			
			else if(item.name == "LeaderBoardButton")
			{
				OnLeaderBoardButtonClicked();
			}
			
			else if(item.name == "NewGameButton")
			{
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads);
				OnNewGameButtonClicked();
			}
			
			else if(item.name == "RemoveAdsButton")
			{
				OnRemoveAdsButtonClicked();
			}
			
			else if(item.name == "SoundOn")
			{
				// The sound button's name, set by SetSoundButtonStatus, tells which state was
				// clicked.
				SoundButtonClicked(item.name);
			}
			else if(item.name == "SoundOff")
			{
				SoundButtonClicked(item.name);
			}
		}
	}
	
	void OnContinueButtonClicked()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_FullScreen_Ads);
		// The screen manager closes now, and the gameplay screen is built only once mfExitTime has
		// passed.
		Invoke("OnContinueButton", mfExitTime);
		
		if(DataHandler.GetSoundStatus() == true)
		{
			mGameManager.PlayClickSound();
		}
		
		_screenManager.closeScreenManager();
	}
	
	void OnContinueButton()
	{
		mGameManager.InstantiateGamePlayScreenManager();
		// LevelStatus 0 resumes the saved board; any other value starts the level stored in
		// NextLevel, cast to byte.
		if(PlayerPrefs.GetInt("LevelStatus") == 0)
		{
			mGameManager.LoadSavedLevelState();
		}
		else
		{
			mGameManager.LoadLevel((byte)PlayerPrefs.GetInt("NextLevel"));
		}
	}
	
	void OnLeaderBoardButtonClicked()
	{
		if(DataHandler.GetSoundStatus() == true)
		{
			mGameManager.PlayClickSound();
		}
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score);
		Debug.Log("LeaderBoardButtonClicked");
	}
	
	void OnNewGameButtonClicked()
	{	
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_FullScreen_Ads);
		if(DataHandler.GetSoundStatus() == true)
		{
			mGameManager.PlayClickSound();
		}
		Invoke("OnNewGameButton", mfExitTime);
		_screenManager.closeScreenManager();
		
		
	}
	
	void OnNewGameButton()
	{
		mGameManager.InstantiateGamePlayScreenManager();
		mGameManager.LoadLevel(1);
	}
	
	void OnRemoveAdsButtonClicked()
	{
		if(DataHandler.GetSoundStatus() == true)
		{
			mGameManager.PlayClickSound();
		}
		
		// The product id "1" is matched again in Receiver, which removes ads on success.
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable, "1", Receiver);
		
		Debug.Log("RemoveAdsButtonClicked");
	}
	
	void SoundButtonClicked(string pstrName)
	{
		Debug.Log("Sound button clicked : " +pstrName);
		
		// The click sound follows the status before the toggle, so turning sound on is silent and
		// turning it off still clicks.
		if(DataHandler.GetSoundStatus() == true)
		{
			mGameManager.PlayClickSound();
		}
		
		if(pstrName == "SoundOn")
		{
			DataHandler.SetSoundStatus(true);
			mGameManager.ResumeMenuSound();
		}
		else
		{
			DataHandler.SetSoundStatus(false);
			mGameManager.PauseMenuSound();
		}		
		
	}
	
	void Receiver(eEXTERNAL_REQ_TYPE reqType, string requestedId, string receivedStatus)
	{
		// Only a "true" status leads to any action.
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
							case "1":
							{
								// The purchase is persisted so that later menu visits hide the
								// button in Start.
								DataHandler.SetIsAdsRemoved(true);
								DisableAdsButton();
							}
							break;
						}
					}
					break;
			}
			
		}
	}
	
	void DisableContinueButton()
	{
		mbIsContinueButtonDisable = true;
		mObjContinueButton.guiTexture.texture = _tContinueDisableButton;
		
		// Every state texture is replaced with the disabled image, so hover or press shows no
		// change.
		mObjContinueButton.GetComponent<GUIItemButton>()._texDisabledState = _tContinueDisableButton;
		mObjContinueButton.GetComponent<GUIItemButton>()._texHoverState = _tContinueDisableButton;
		mObjContinueButton.GetComponent<GUIItemButton>()._texNormalState = _tContinueDisableButton;
		mObjContinueButton.GetComponent<GUIItemButton>()._texSelectedState = _tContinueDisableButton;
	}
	
	void DisableAdsButton()
	{
		mGameManager.AdjustCameraSizeAndPosition();
		mObjAdsRemoveButton.SetActive(false);
	}
	
	void UpdateHighScoreText()
	{
		mgtHighScore.text = ""+DataHandler.GetLevelBestScore();
	}
	
	void SetSoundButtonStatus()
	{
		if(DataHandler.GetSoundStatus() == true)
		{
			// Index 0 of the toggle's textures is used for sound on and index 1 for sound off.
			moSoundButton.GetComponent<GUITexture>().texture = mscrSoundToggleButton._TextureForState[0];
			moSoundButton.name = "SoundOn";
		}
		else
		{
			moSoundButton.GetComponent<GUITexture>().texture = mscrSoundToggleButton._TextureForState[1];
			moSoundButton.name = "SoundOff";
		}
	}
}
