/*
 * Probes the branches and limits behind the table's rules rather than their plain paths: boundary
 * scores, repeated or ill-timed contacts, and actions during a pause, multiball or after game
 * over. Each test sets state directly through component fields or PlayerPrefs where that is
 * quicker than playing to it. It then drives the rest with Do commands and reads the outcome from
 * Log counts, scores and shown objects.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on: their branches and edges.</summary>
public class RuleTests : Play
{
	/// <summary>
	/// 600 beats row 1 (500). 350 falls between 400 and 300 and takes row 3. 100 only equals row 5,
	/// so a tie gives no row and place 0.
	/// </summary>
	[Theory]
	[InlineData(600, 1)]
	[InlineData(350, 3)]
	[InlineData(100, 0)]
	public void GameOverPutsTheScoreInItsRowAndShiftsOnlyTheRowsBelow(int score, int place)
	{
		var scores = new List<int> { 500, 400, 300, 200, 100 };
		var names = new List<string> { "A", "B", "C", "D", "E" };
		for (int i = 1; i <= 5; i++)
		{
			PlayerPrefs.SetInt("Score" + i, scores[i - 1]);
			PlayerPrefs.SetString("Name" + i, names[i - 1]);
		}
		Player.Start(1);
		Get<ScoreLabel>("ScoreLabel").Score = score;
		GameOver();
		// The expected lists gain the new score at its row and a null name. Their sixth entry, the
		// old bottom row, is never checked, so it counts as pushed off.
		if (place > 0)
		{
			scores.Insert(place - 1, score);
			names.Insert(place - 1, null);
		}
		for (int i = 1; i <= 5; i++)
		{
			Assert.Equal(scores[i - 1].ToString(), Get<UILabel>("Score" + i).text);
			Assert.Equal(scores[i - 1], PlayerPrefs.GetInt("Score" + i));
			// The player's own row is skipped because its name is not yet typed. The stored names
			// are checked only for the rows below the new score.
			if (i != place) Assert.Equal(names[i - 1], Get<UILabel>("Name" + i).text);
			if (i > place && place > 0) Assert.Equal(names[i - 1], PlayerPrefs.GetString("Name" + i));
		}
		Assert.Equal(place, Get<Dead>("Dead").Place);
		Assert.Equal(place > 0, Shown("HighScoreInput"));
	}

	[Fact]
	public void DrainAfterGameOverStartsNoSecondGameOver()
	{
		GameOver();
		Do("enter Dead", "wait 3.5");
		// Only whole log lines equal to GameOver are counted, so lines that merely contain the
		// word do not count.
		Assert.Equal(1, Log.Split('\n').Count(l => l.Trim() == "GameOver"));
	}

	[Fact]
	public void PictureClipOpensEvery20000AndClosesAfter5000OrAtGameOver()
	{
		var label = Get<ScoreLabel>("ScoreLabel");
		// 20000 opens the clip, and 24999, still short of 5000 more, does not close it. 25000
		// closes it, and 40000 and 45000 open and close it again. The clip opened at 60000 is
		// closed by game over, which makes three closes.
		label.Score = 20000;
		label.Score = 24999;
		Assert.Equal(1, Count("plays Picture1Front"));
		Assert.Equal(0, Count("plays Picture1Back"));
		label.Score = 25000;
		label.Score = 40000;
		label.Score = 45000;
		Assert.Equal(2, Count("plays Picture1Front"));
		Assert.Equal(2, Count("plays Picture1Back"));
		label.Score = 60000;
		GameOver();
		Assert.Equal(3, Count("plays Picture1Back"));
	}

	[Fact]
	public void LaunchIsCappedNeedsTheBallOnThePlungerAndWaitsOutAPause()
	{
		Round();
		// A 1.5 s pull is five times the 0.3 s pull that gives 50 to 60 in TableTests, yet z reads
		// only 150.
		Do("press ButtonPlayPress", "wait 1.5", "release ButtonPlayPress", "wait 0.05");
		Assert.Equal(150f, Ball.velocity.z);
		Do("wait 1.5");
		Ball.velocity = Vector3.zero;
		// At x 10 the ball is off the plunger's x of 12.9, so the same launch gives it no speed.
		Do("move BallMain 10 -0.3 -12", "press ButtonPlayPress", "wait 0.5", "release ButtonPlayPress", "wait 0.05");
		Assert.Equal(0f, Ball.velocity.z);
		// A press while paused must neither lower the plunger nor play its clip.
		Do("wait 1.5", "release ButtonPause");
		Forget();
		Do("press ButtonPlayPress");
		Assert.False(Get<Starter>("Starter").Down);
		Assert.DoesNotContain("Plunger plays", Log);
	}

	[Fact]
	public void FlipperTipPushesSidewaysWithLessForwardSpeed()
	{
		// The two balls sit 0.206 either side of x 0, mirrored. Both come away with x speed 3 and
		// z speed 40, checked to one decimal.
		Do("press FlipperButtonLeft", "move BallMain 0.206 -0.3 -10", "hit FliperLeft");
		Assert.Equal(3f, Ball.velocity.x, 1);
		Assert.Equal(40f, Ball.velocity.z, 1);
		Ball.velocity = Vector3.zero;
		Do("press FlipperButtonRight", "move BallMain -0.206 -0.3 -10", "hit FliperRight");
		Assert.Equal(3f, Ball.velocity.x, 1);
		Assert.Equal(40f, Ball.velocity.z, 1);
	}

	[Fact]
	public void ArrowOpensTheGoldRushDuringMultiballAndKeepsFiveLives()
	{
		Round();
		Do("release Multiball", "wait 3", "enter Arrow", "wait 3", "enter GoldRushCloser", "enter Arrow", "wait 3", "enter GoldRushCloser");
		Forget();
		// During multiball an arrow opens the gold-rush gate, and no Ball(Clone) is shown.
		Do("enter Arrow", "wait 3");
		Assert.Contains("GoldRushGate plays openClip", Log);
		Assert.DoesNotContain("Ball(Clone) shown", Log);
		// With lives already at 5, two more arrows leave five lives and light no fifth flare.
		Get<Balls>("Balls").Lives = 5;
		Do("enter Arrow", "wait 3", "enter Arrow", "wait 3");
		Assert.Equal(5, Lives);
		Assert.True(Shown("BallIcon5"));
		Assert.False(Shown("ArrowFlare5"));
	}

	[Fact]
	public void X5NeedsAllFiveSlidersOnAtOnce()
	{
		// The second Slider1 entry turns it off again, so after Slider5 only four sliders are on
		// and Kicker1 scores the plain 30. Entering Slider1 once more completes the set: that
		// entry adds 100, and the kicker then gives 150, which is 30 × 5.
		Do("enter Slider1", "enter Slider2", "enter Slider3", "enter Slider4", "enter Slider1", "enter Slider5");
		Assert.False(Get<Slider>("Slider1").On);
		int before = Score;
		Do("hit Kicker1");
		Assert.Equal(30, Score - before);
		Do("enter Slider1", "hit Kicker1");
		Assert.Equal(30 + 100 + 150, Score - before);
	}

	[Fact]
	public void LitTargetScoresNothingAndTheGateOpensOnce()
	{
		// A lit target scores nothing. Two entries give 10, and L2, L3, L4, L4, L2 add only the
		// three new targets, 30, for 40 in all.
		Do("enter TargetL1", "enter TargetL1");
		Assert.Equal(10, Score);
		Do("enter TargetL2", "enter TargetL3", "enter TargetL4", "enter TargetL4", "enter TargetL2");
		Assert.Equal(40, Score);
		Assert.Equal(1, Count("plays gateMiddleL1_Open"));
	}

	[Fact]
	public void PictureShowsOnceAGameAndNotAgainWithinHalfASecond()
	{
		Round();
		// Picture9 shows once in a game, however often BonusGates is entered.
		Do("enter BonusGates", "wait 2.5", "enter BonusGates", "wait 2.5");
		Assert.Equal(1, Count("Picture9 shown"));
		Do("enter Dead", "enter Dead", "enter Dead", "wait 2.1");
		Assert.Equal(1, Count("Picture13 hidden"));
		// After the first restart, the log shows BlockPicture and Picture13 has shown once.
		Get<Dead>("Dead").Restart();
		Do("wait 1.2");
		Assert.Contains("BlockPicture", Log);
		Assert.Equal(1, Count("Picture13 shown"));
		Get<Dead>("Dead").Restart();
		// After a second restart, Picture13 and Picture9 each show once more, so the once-a-game
		// limit starts over with a new game.
		Do("wait 1.2", "wait 1.5", "enter BonusGates", "wait 2.5");
		Assert.Equal(2, Count("Picture13 shown"));
		Assert.Equal(2, Count("Picture9 shown"));
	}

	[Fact]
	public void CameraHoldsBetweenZ0And5AndZonesWaitForTheClip()
	{
		// The ball at z 6 starts frontAnim. The zone clip waits for it, so toStopZoneAnim plays
		// only after 1.1 s.
		Do("move BallMain 0 -0.3 6", "enter CameraTrigger2");
		Assert.DoesNotContain("toStopZoneAnim", Log);
		Do("wait 1.1");
		Assert.Contains("MainCamera plays toStopZoneAnim", Log);
		// z 3 lies between 0 and 5, where the camera holds its view; only z -1 turns it back.
		Do("wait 1.1", "move BallMain 0 -0.3 3", "wait 1.1");
		Assert.DoesNotContain("backAnim", Log);
		Do("move BallMain 0 -0.3 -1");
		Assert.Contains("MainCamera plays backAnim", Log);
	}
}
