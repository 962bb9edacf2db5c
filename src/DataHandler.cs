using UnityEngine;

/// <summary>
/// Settings and progress kept in PlayerPrefs, so they outlive a restart. Sound is on by default.
/// </summary>
public static class DataHandler
{
	public static bool GetSoundStatus()
	{
		return PlayerPrefs.GetInt("SoundStatus", 1) == 1;
	}
	
	public static void SetSoundStatus(bool pbIsOn)
	{
		PlayerPrefs.SetInt("SoundStatus", pbIsOn ? 1 : 0);
	}
	
	public static int GetLevelBestScore()
	{
		return PlayerPrefs.GetInt("LevelBestScore");
	}
	
	public static void SetLevelBestScore(int piScore)
	{
		PlayerPrefs.SetInt("LevelBestScore", piScore);
	}
	
	public static bool GetStateSavedStatus()
	{
		return PlayerPrefs.GetInt("StateSaved") == 1;
	}
	
	public static void SetStateSavedStatus(bool pbIsSaved)
	{
		PlayerPrefs.SetInt("StateSaved", pbIsSaved ? 1 : 0);
	}
	
	public static bool GetIsAdsRemoved()
	{
		return PlayerPrefs.GetInt("AdsRemoved") == 1;
	}
	
	public static void SetIsAdsRemoved(bool pbIsRemoved)
	{
		PlayerPrefs.SetInt("AdsRemoved", pbIsRemoved ? 1 : 0);
	}
}
