using UnityEngine;

/// <summary>
/// Runs the game: opens the main menu, keeps the level, score and target, loads and saves levels,
/// and ends a level once no group is left, then brings the menu back.
/// </summary>
public class GameManager : MonoBehaviour
{
	// Seconds the last move's effects run before the board goes.
	public float _fLevelEndDelay = 1.5f;
	// The round is over, won or lost: no pause and no save.
	public bool _IsGameOver;
	
	TileManager mTileManager;
	GUIScreenManager mGamePlayScreenManager;
	GamePlayScreen mGamePlayScreen;
	AudioSource mMenuSound;
	AudioSource mClickSound;
	
	int miCurrentLevel;
	int miLevelScore;
	int miTargetScore;
	bool mbIsGameOver;
	bool mbIsLevelComplete;
	bool mbIsGamePlayActive;
	
	public int CurrentLevel
	{
		get{ return miCurrentLevel;}
	}
	
	public int LevelScore
	{
		get{ return miLevelScore;}
	}
	
	public int TargetScore
	{
		get{ return miTargetScore;}
	}
	
	public bool IsGameOver
	{
		get{ return mbIsGameOver;}
	}
	
	public bool IsLevelComplete
	{
		get{ return mbIsLevelComplete;}
	}
	
	public bool IsGamePlayActive
	{
		get{ return mbIsGamePlayActive;}
	}
	
	void Start()
	{
		mTileManager = GameObject.Find("TileManager").GetComponent<TileManager>();
		mMenuSound = gameObject.AddComponent<AudioSource>();
		mClickSound = gameObject.AddComponent<AudioSource>();
		if(DataHandler.GetSoundStatus() == true)
		{
			mMenuSound.Play();
		}
		InstantiateScreenManager("MainMenuScreen");
	}
	
	GUIItemsManager InstantiateScreenManager(string pstrScreen)
	{
		return new GameObject(pstrScreen + "Manager").AddComponent<GUIScreenManager>().LoadScreen(pstrScreen);
	}
	
	public void InstantiateGamePlayScreenManager()
	{
		mGamePlayScreen = (GamePlayScreen)InstantiateScreenManager("GamePlayScreen");
		mGamePlayScreenManager = mGamePlayScreen._screenManager;
	}
	
	public void CloseGamePlayScreenManager()
	{
		CancelInvoke("HideBlockTextScore");
		mGamePlayScreenManager.closeScreenManager();
	}
	
	public void InstantiatePausePopUp()
	{
		mbIsGamePlayActive = false;
		InstantiateScreenManager("GamePausedScreen");
	}
	
	public void EnableGamePlayScreenInput()
	{
		mGamePlayScreenManager.EnableInput();
		mGamePlayScreen.IsButtonClicked = false;
		mbIsGamePlayActive = true;
	}
	
	/// <summary>
	/// Level n: score 0, a target that grows with n, and a new board.
	/// </summary>
	public void LoadLevel(int piLevel)
	{
		miCurrentLevel = piLevel;
		miLevelScore = 0;
		miTargetScore = 400 + 100 * piLevel;
		mTileManager.CreateBoard(null);
		StartLevel();
	}
	
	public void LoadSavedLevelState()
	{
		miCurrentLevel = PlayerPrefs.GetInt("SavedLevel");
		miLevelScore = PlayerPrefs.GetInt("SavedScore");
		miTargetScore = PlayerPrefs.GetInt("SavedTarget");
		mTileManager.CreateBoard(PlayerPrefs.GetString("SavedBoard"));
		StartLevel();
	}
	
	void StartLevel()
	{
		_IsGameOver = mbIsGameOver = mbIsLevelComplete = false;
		mbIsGamePlayActive = true;
		mGamePlayScreen.UpdateText();
	}
	
	public void SaveCurrentLevelState()
	{
		if(_IsGameOver == false)
		{
			PlayerPrefs.SetInt("SavedLevel", miCurrentLevel);
			PlayerPrefs.SetInt("SavedScore", miLevelScore);
			PlayerPrefs.SetInt("SavedTarget", miTargetScore);
			PlayerPrefs.SetString("SavedBoard", mTileManager.BoardState);
			DataHandler.SetStateSavedStatus(true);
		}
	}
	
	public void DestroyAllLevelObjects()
	{
		Destroy(mTileManager.Board);
	}
	
	/// <summary>
	/// A group of piBlocks was removed: it scores n * n * 5 points, which are returned. With no group
	/// left the level ends.
	/// </summary>
	public int OnGroupRemoved(int piBlocks, bool pbIsGroupLeft)
	{
		int iPoints = piBlocks * piBlocks * 5;
		miLevelScore += iPoints;
		UpdateScore();
		mGamePlayScreen.ShowBlockTextScore(piBlocks);
		CancelInvoke("HideBlockTextScore");
		Invoke("HideBlockTextScore", 1);
		
		if(pbIsGroupLeft == false)
		{
			_IsGameOver = true;
			mbIsGamePlayActive = false;
			mbIsLevelComplete = miLevelScore >= miTargetScore;
			mbIsGameOver = !mbIsLevelComplete;
			if(mbIsLevelComplete)
			{
				PlayerPrefs.SetInt("NextLevel", miCurrentLevel + 1);
				PlayerPrefs.SetInt("LevelStatus", 1);
			}
			DataHandler.SetStateSavedStatus(mbIsLevelComplete);
			Invoke("OnLevelEnd", _fLevelEndDelay);
		}
		return iPoints;
	}
	
	void HideBlockTextScore()
	{
		mGamePlayScreen.HideBlockTextScore();
	}
	
	void OnLevelEnd()
	{
		DestroyAllLevelObjects();
		CloseGamePlayScreenManager();
		InstantiateScreenManager("MainMenuScreen");
	}
	
	public void UpdateScore()
	{
		if(miLevelScore > DataHandler.GetLevelBestScore())
		{
			DataHandler.SetLevelBestScore(miLevelScore);
			mGamePlayScreen.UpdateText();
		}
		mGamePlayScreen.UpdateScore();
	}
	
	public void PlayClickSound()
	{
		mClickSound.Play();
	}
	
	public void ResumeMenuSound()
	{
		mMenuSound.Play();
	}
	
	public void PauseMenuSound()
	{
		mMenuSound.Pause();
	}
	
	public void HideBannerAds()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads);
	}
	
	public void ShowTopBannerAds()
	{
		if(DataHandler.GetIsAdsRemoved() == false)
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads);
		}
	}
	
	/// <summary>
	/// Without the top banner the board may take the whole screen.
	/// </summary>
	public void AdjustCameraSizeAndPosition()
	{
		Camera.main.orthographicSize = 6.5f;
		Camera.main.transform.position = new Vector3(3.5f, 3.5f, -10);
	}
}
