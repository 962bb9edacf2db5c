/*
 * Drives the game through text commands and checks what it prints and what it saves in
 * preferences. Each test either builds a fresh scene with Start or seeds a saved level-one game
 * with Save and opens it through Continue. Start and Run point Console at a new StringWriter
 * before acting, so each returned string holds only that batch's output. Scene state persists
 * between Run calls within one test, so later batches see the effects of earlier taps and waits.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	// Level 1 saved with score 0: a six-block L of red, a diagonal pair of yellow, a green pair.
	static readonly string[] BOARD = { "........", "........", "........", "........", "........", "Y.......", "BR....Y.", "RRRRRGGY" };

	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every test. Clearing all
	/// saved keys and marking purchases unpaid stops one test's save, best score or ad removal from
	/// leaking into the next.
	/// </summary>
	public GameTests()
	{
		PlayerPrefs.DeleteAll();
		PhoneServices.Paid = false;
	}

	static void Save(int piTarget)
	{
		PlayerPrefs.SetInt("StateSaved", 1);
		PlayerPrefs.SetInt("SavedLevel", 1);
		PlayerPrefs.SetInt("SavedTarget", piTarget);
		// Rows are written bottom-up, BOARD[7] first, so row 0 in the tap commands is the bottom
		// line. For example, tap 0 0 hits the red at the lower left.
		PlayerPrefs.SetString("SavedBoard", string.Concat(BOARD[7], BOARD[6], BOARD[5], BOARD[4], BOARD[3], BOARD[2], BOARD[1], BOARD[0]));
	}

	// The start's scene and typed lines; returns what they print.
	static string Start(string pstrBuild, params string[] pLines)
	{
		StringWriter writer = new StringWriter();
		Console.SetOut(writer);
		Program.Build(pstrBuild);
		// Run has already pointed Console at its own writer, so this writer holds only the build
		// output. The sum keeps the build output and the run output in order.
		return writer + Run(pLines);
	}

	static string Run(params string[] pLines)
	{
		StringWriter writer = new StringWriter();
		Console.SetOut(writer);
		foreach(string strLine in pLines)
		{
			Program.Run(strLine);
		}
		return writer.ToString();
	}

	static string Continue(int piTarget, params string[] pLines)
	{
		Save(piTarget);
		// Clicking Continue and waiting one second loads the save before the given lines run.
		return Start("Free", "click ContinueButton", "wait 1") + Run(pLines);
	}

	[Fact]
	public void StartShowsTheSettledMenu()
	{
		PlayerPrefs.SetInt("LevelBestScore", 150);
		string strOut = Start("Free", "show", "click ContinueButton", "wait 1", "show");
		Assert.Contains("Services: Initialize", strOut);
		Assert.Contains("Services: Show_Banner_Top_Ads", strOut);
		Assert.Contains("HighScoreText: 150", strOut);
		Assert.Contains("[SoundOn SoundOn]", strOut);
		Assert.Contains("[RemoveAdsButton]", strOut);
		Assert.Contains("[LeaderBoardButton]", strOut);
		// Without a save Continue is greyed and inert.
		Assert.Contains("[ContinueButton ContinueDisabled]", strOut);
		Assert.DoesNotContain("LevelText", strOut);
	}

	[Theory]
	[InlineData("Premium", false, true)]
	[InlineData("Custom", false, false)]
	public void BuildTypeHidesStoreButtons(string pstrBuild, bool pbRemoveAds, bool pbLeaderboard)
	{
		string strOut = Start(pstrBuild, "show");
		Assert.Equal(pbRemoveAds, strOut.Contains("[RemoveAdsButton]"));
		Assert.Equal(pbLeaderboard, strOut.Contains("[LeaderBoardButton]"));
	}

	[Fact]
	public void NewGameBringsTheHudBeforeTheMenuHasGone()
	{
		string strOut = Start("Free", "click NewGameButton", "wait 0.45", "show");
		Assert.Contains("Services: Hide_FullScreen_Ads", strOut);
		Assert.Contains("Services: Hide_Banner_Ads", strOut);
		// After 0.45 s the HUD and a random 8x8 board are already printed while NewGameButton
		// still shows. The menu is gone only after another 0.3 s.
		Assert.Contains("[NewGameButton]", strOut);
		Assert.Contains("LevelText: 1\nBestText: 0\nScoreText: 0\nTargetText: 500", strOut);
		Assert.Matches("([BGRYP]{8}\n){8}", strOut);
		Assert.DoesNotContain("[NewGameButton]", Run("wait 0.3", "show"));
	}

	[Fact]
	public void TapRemovesAGroupAndTheBlocksAboveFall()
	{
		Continue(500);
		// Tapping the lone yellow at column 7 and the empty cell at column 3, row 5 must leave the
		// board as saved.
		string strBefore = Run("tap 7 0", "tap 3 5", "show");
		Assert.Contains(string.Join("\n", BOARD), strBefore);
		string strOut = Run("tap 0 0", "show", "tap 0 0", "show");
		// The red L is six blocks (five in the bottom row, one above the second) and scores 180.
		// The second tap 0 0 lands on the blue that fell into its place and, being single, changes
		// nothing.
		Assert.Contains("BlocksText: 6 blocks 180 points", strOut);
		Assert.Contains("ScoreText: 180", strOut);
		Assert.Contains("BestText: 180", strOut);
		Assert.Contains("ScoreAnimation: 180", strOut);
		Assert.True(GameObject.Find("PraisePopup") && GameObject.Find("Pop").GetComponent<PopAnimation>());
		Assert.EndsWith("Y.....Y.\nB....GGY\n", strOut);
		Assert.Equal(180, PlayerPrefs.GetInt("LevelBestScore"));
		Assert.DoesNotContain("BlocksText", Run("wait 1", "show"));
	}

	[Fact]
	public void LevelCompleteSavesTheNextLevel()
	{
		// The taps score 220, which passes target 200, so the level completes. Escape during
		// completion does not open the pause screen.
		string strOut = Continue(200, "tap 0 0", "tap 5 0", "tap 6 0", "key escape", "wait 1", "show");
		Assert.DoesNotContain("PlayButton", strOut);
		Assert.Contains("ScoreText: 220", strOut);
		Assert.Contains("Y.......\nB.......", strOut);
		Assert.Equal(2, PlayerPrefs.GetInt("NextLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelStatus"));
		// One more second clears the board and returns to the menu holding a level-two save, whose
		// target the HUD then shows as 600.
		strOut = Run("wait 1", "show");
		Assert.DoesNotContain("Y.......", strOut);
		Assert.Contains("[ContinueButton]", strOut);
		Assert.Contains("LevelText: 2\nBestText: 220\nScoreText: 0\nTargetText: 600", Run("click ContinueButton", "wait 1", "show"));
	}

	[Fact]
	public void GameOverSavesNothing()
	{
		// With target 300 the same taps reach only 220, so the game ends, no save is kept and
		// Continue is greyed.
		string strOut = Continue(300, "tap 0 0", "tap 5 0", "tap 6 0", "wait 2", "show");
		Assert.Contains("[ContinueButton ContinueDisabled]", strOut);
		Assert.DoesNotContain("LevelText", strOut);
	}

	[Fact]
	public void PauseStopsPlayUntilResumed()
	{
		// While paused, the tap on the green pair is ignored, so B....GGY remains and the first
		// tap's pop animation stays until play resumes.
		string strOut = Continue(500, "tap 0 0", "click PauseButton", "wait 1", "tap 5 0", "click PauseButton", "show");
		Assert.Contains("Services: Show_FullScreen_Ads 2", strOut);
		Assert.Contains("[PlayButton]", strOut);
		Assert.Single(Player.Objects, o => o.name == "GamePausedScreen");
		Assert.True(GameObject.Find("Pop"));
		Assert.Contains("B....GGY", strOut);
		Assert.DoesNotContain("[PlayButton]", Run("key escape", "wait 1", "show"));
		Assert.False(GameObject.Find("Pop"));
		// After resuming, the green pair adds 20 to 180.
		Assert.Contains("ScoreText: 200", Run("tap 5 0", "show"));
	}

	[Fact]
	public void RetryStartsLevelOne()
	{
		string strOut = Continue(500, "tap 0 0", "key escape", "click RetryButton", "wait 1", "show");
		// Best stays at 180 from the first tap, while score and target reset to level one's values
		// on a new random board.
		Assert.Contains("LevelText: 1\nBestText: 180\nScoreText: 0\nTargetText: 500", strOut);
		Assert.Matches("([BGRYP]{8}\n){8}$", strOut);
	}

	[Fact]
	public void HomeSavesAndContinueRestores()
	{
		string strOut = Continue(500, "tap 0 0", "key escape", "click HomeButton", "wait 1", "show");
		Assert.Contains("[ContinueButton]", strOut);
		Assert.DoesNotContain("LevelText", strOut);
		strOut = Run("click ContinueButton", "wait 1", "show");
		Assert.Contains("ScoreText: 180\nTargetText: 500", strOut);
		Assert.EndsWith("Y.....Y.\nB....GGY\n", strOut);
	}

	[Fact]
	public void BackgroundSavesForARestart()
	{
		Continue(500, "tap 0 0", "background");
		Assert.EndsWith("Y.....Y.\nB....GGY\n", Start("Free", "click ContinueButton", "wait 1", "show"));
	}

	[Fact]
	public void SoundToggleFlipsTheSavedStatusAndMusic()
	{
		string strOut = Start("Free", "click SoundOn", "show");
		Assert.Contains("[SoundOff SoundOff]", strOut);
		// The sound flag is written to preferences, so the second Start sees it off, and turning
		// it back on restarts the music.
		Assert.False(DataHandler.GetSoundStatus() || GameObject.Find("GameManager").GetComponent<AudioSource>().isPlaying);
		Assert.Contains("[SoundOn SoundOn]", Start("Free", "click SoundOff", "show"));
		Assert.True(DataHandler.GetSoundStatus() && GameObject.Find("GameManager").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void RemoveAdsWhenPaid()
	{
		string strOut = Start("Free", "click RemoveAdsButton", "show");
		// While unpaid, the purchase request is printed but the button stays. Once paid, the same
		// click removes the button, records ad removal and resizes the camera. A later build then
		// shows neither the button nor a banner.
		Assert.Contains("Services: InAppNonConsumable 1", strOut);
		Assert.Contains("[RemoveAdsButton]", strOut);
		PhoneServices.Paid = true;
		Assert.DoesNotContain("[RemoveAdsButton]", Run("click RemoveAdsButton", "show"));
		Assert.True(DataHandler.GetIsAdsRemoved());
		Assert.Equal(6.5f, Camera.main.orthographicSize);
		strOut = Start("Free", "show");
		Assert.DoesNotContain("RemoveAdsButton", strOut);
		Assert.DoesNotContain("Show_Banner_Top_Ads", strOut);
	}

	[Fact]
	public void LeaderboardShowsScores()
	{
		Assert.Contains("Services: Show_Score", Start("Free", "click LeaderBoardButton"));
	}

	[Fact]
	public void EscapeOnTheMenuQuits()
	{
		Assert.Contains("Services: ApplicationQuit", Start("Free", "key escape"));
		Assert.True(Player.HasQuit);
	}
}
