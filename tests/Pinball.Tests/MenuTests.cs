/*
 * Drives the splash, the menus and the gate scene through the Play helpers. Where a test needs
 * one, it first starts a level or a round. It then feeds command strings such as "release
 * ButtonPause" or "wait 1.1" to Do. Last, it checks the shown objects, Time.timeScale, PlayerPrefs
 * and the lines the stub engine writes to Log.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Jobs 1 to 12: the splash, the menus and the gate scene.</summary>
public class MenuTests : Play
{
	[Fact]
	public void SplashPlaysTheMovieShowsProgressAndLoadsTheTable()
	{
		Player.Start(0);
		Assert.Contains("movie mdlogo.mp4 plays", Log);
		Assert.Contains("Progress reads \"50 %\"", Log);
		// LastIndexOf makes the order check hold even if level 1 is loaded more than once.
		Assert.True(Log.IndexOf("Loading shown") < Log.LastIndexOf("level 1 loaded"));
		Assert.Equal(1, Engine.Level);
	}

	[Fact]
	public void PlayStartsARoundWithThreeLivesAndNoScore()
	{
		// Before Round, the ball is moved and sent into Dead, the score label is doubled, the
		// projector is hidden and quality is set to 0.8. The asserts below then show that a new
		// round resets all of these: the ball is back at (12.9, -0.3, -12), there are three lives,
		// the projector is back, and a Kicker1 hit scores the plain 30, not 60.
		Do("enter Dead", "move BallMain 0 0 5");
		Get<ScoreLabel>("ScoreLabel").X2 = true;
		Obj("Projector").SetActive(false);
		Do("slide SliderQuality 0.8");
		Round();
		Assert.Contains("Menu plays targetClip", Log);
		Assert.Contains("PlayButton sounds", Log);
		Assert.True(Shown("ButtonPlayPress") && Shown("BallIcon3") && Shown("Projector"));
		Assert.Equal("(12.9, -0.3, -12)", Obj("BallMain").transform.position.ToString());
		Assert.Equal(3, Lives);
		Do("hit Kicker1");
		Assert.Equal(30, Score);
	}

	[Fact]
	public void PauseShowsTheSameSpritesWhicheverPathResumes()
	{
		// The 1.1 s wait comes before timeScale is read as 0, so the check does not rest on the
		// pause taking hold at once.
		Do("release ButtonPause", "wait 1.1");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Shown("ButtonPause.spriteOn") && !Shown("ButtonPause.spriteOff"));
		Do("release ResumeButton");
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("ButtonPause.pausePlane plays pauseOff", Log);
		Assert.True(!Shown("ButtonPause.spriteOn") && Shown("ButtonPause.spriteOff"));
		// Escape pauses as the button does. Resuming with ButtonPause afterwards must leave the
		// same sprites that ResumeButton left.
		Do("key Escape", "wait 1.1");
		Assert.Equal(0f, Time.timeScale);
		Do("release ButtonPause");
		Assert.True(!Shown("ButtonPause.spriteOn") && Shown("ButtonPause.spriteOff"));
		// A second release half a second into a new pause still ends with time running at 1.
		Do("release ButtonPause", "wait 0.5", "release ButtonPause", "wait 1");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void RestartFromThePauseMenuReloadsTheTable()
	{
		Do("release ButtonPause", "wait 1.1", "release RestartButtonPause");
		Assert.Equal(1f, Time.timeScale);
		// The count of 2 includes the level 1 load made before the restart.
		Assert.Equal(2, Count("level 1 loaded"));
	}

	[Fact]
	public void RestartInPlaceAfterGameOverLetsTheRoundGoOn()
	{
		Round();
		// Three drains take the three lives of a fresh round, and the 3.5 s wait lets
		// RestartButton appear. Slider1 is lit first so the restart can be seen to clear it.
		Do("enter GateExit", "enter Slider1", "enter Dead", "enter Dead", "enter Dead", "wait 3.5");
		Assert.True(Shown("RestartButton"));
		Do("release RestartButton");
		Assert.True(Shown("ButtonPlayPress") && !Shown("RestartButton") && Shown("BallIcon3"));
		Assert.Equal(0, Score);
		Assert.False(Get<Slider>("Slider1").On);
		// A 0.5 s pull must still launch the ball after the restart.
		Do("press ButtonPlayPress", "wait 0.5", "release ButtonPlayPress", "wait 0.05");
		Assert.True(Ball.velocity.z > 0);
	}

	[Fact]
	public void ExitToMenuAsksYesOrNoThenLeavesNoLives()
	{
		Do("release ButtonYes");
		Assert.True(Shown("YesNo"));
		Do("release ButtonNo");
		Assert.False(Shown("YesNo"));
		// Five lives make the check over all five ball icons below meaningful.
		Get<Balls>("Balls").Lives = 5;
		Do("release ButtonYes", "release ButtonExitToMenu");
		Assert.Contains("Menu plays menuBack", Log);
		Assert.Equal(0, Lives);
		for (int i = 1; i <= 5; i++) Assert.False(Shown("BallIcon" + i));
		Assert.False(Shown("YesNo"));
	}

	[Fact]
	public void ExitGameQuitsOnRelease()
	{
		// Pressing alone must not quit; only the release does.
		Do("press ExitGame");
		Assert.False(Engine.Quitting);
		Do("release ExitGame");
		Assert.True(Engine.Quitting);
	}

	[Fact]
	public void GateScenePlaysItsGateAndQuitsOnEscape()
	{
		Player.Start(2);
		Do("release GateButton");
		Assert.Contains("GateButton.gateAnim plays", Log);
		Do("key Escape");
		Assert.True(Engine.Quitting);
	}

	[Fact]
	public void OptionsMoveThePanelAndSetTheMusicVolume()
	{
		Do("release ButtonOptions");
		Assert.Contains("OptionsPanel plays targetClip", Log);
		Assert.Contains("ButtonOptions sounds", Log);
		Do("release OptionsButton", "slide SliderSound 0.4");
		Assert.Equal("(0, 115, 10)", Obj("OptionsPanel").transform.localPosition.ToString());
		Assert.Equal(0.4f, Get<AudioSource>("Music").volume);
		// The projector takes the ball's x and z but keeps its own height: a ball at (1, 2, 3)
		// gives (1, 1.45, 3).
		Do("move BallMain 1 2 3");
		Assert.Equal("(1, 1.45, 3)", Obj("Projector").transform.position.ToString());
	}

	[Fact]
	public void LowQualityRemovesTheBallsProjector()
	{
		Engine.LoadLevel(1);
		// A quality of 0.3 makes showing the projector remove it, so Obj finds nothing.
		Get<UISlider>("SliderQuality").sliderValue = 0.3f;
		Do("show Projector");
		Assert.Null(Obj("Projector"));
	}

	[Fact]
	public void HighScoreTableIsReadFromPlayerPrefsAndOpensFromTheMenu()
	{
		// The prefs are set before the table starts, so the labels are read from them at load. The
		// file check shows they are stored as key=value lines.
		PlayerPrefs.SetInt("Score1", 500);
		PlayerPrefs.SetString("Name1", "ANN");
		Player.Start(1);
		Assert.Equal("500", Get<UILabel>("Score1").text);
		Assert.Equal("ANN", Get<UILabel>("Name1").text);
		Assert.Contains("Score1=500", File.ReadAllText(PlayerPrefs.path));
		Do("release ButtonHSMenu");
		Assert.Contains("HighScore plays targetClip", Log);
		Assert.True(Shown("ButtonHSBackMenu") && !Shown("ButtonHSBackGameOver"));
		// Backing out plays the table's up clip and then the menu's down clip.
		Do("release ButtonHSBackMenu", "wait 1.1");
		Assert.Contains("HighScore plays highScoUpClip", Log);
		Assert.Contains("Menu plays MainMenuDownClip", Log);
	}

	[Fact]
	public void GameOverTakesTheScoresRowAndTheTypedName()
	{
		Round();
		// One Kicker1 hit gives 30, which lands in row 1 here. The input field then sits at (-60,
		// 25, -2), the position for that row.
		Do("hit Kicker1", "enter Dead", "enter Dead", "enter Dead", "wait 3.5");
		Assert.True(Shown("HighScoreInput") && Shown("ButtonHSBackGameOver"));
		Assert.Equal("YOU NAME", Get<UIInput>("HighScoreInput").text);
		Assert.Equal("(-60, 25, -2)", Obj("HighScoreInput").transform.localPosition.ToString());
		Assert.Equal("30", Get<UILabel>("Score1").text);
		// After the release, the typed name appears in both the Name1 label and PlayerPrefs,
		// together with the score of 30.
		Do("type HighScoreInput ANNA", "release ButtonHSBackGameOver", "wait 1.1");
		Assert.Equal("ANNA", Get<UILabel>("Name1").text);
		Assert.Equal("ANNA", PlayerPrefs.GetString("Name1"));
		Assert.Equal(30, PlayerPrefs.GetInt("Score1"));
		Assert.Contains("Menu plays MainMenuDownClip", Log);
	}

	[Fact]
	public void LoadSceneGoesFromTheGateToTheTable()
	{
		Player.Start(2);
		Do("release LoadScene");
		Assert.Equal(1, Engine.Level);
	}
}
