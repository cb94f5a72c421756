/*
 * Plays the table one contact at a time, with every test starting inside a round. Do commands move
 * the ball, enter and hit named objects, press buttons and let time pass. The tests then read the
 * ball's speed and position, the score, lives, materials, clip lines in Log and Time.timeScale.
 * Most expected scores follow from a Kicker1 hit being worth 30 before any multiplier.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 3, 4 and 13 to 30: the table, played through ball contacts.</summary>
public class TableTests : Play
{
	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts from a fresh round.
	/// </summary>
	public TableTests() { Round(); }

	[Fact]
	public void PlungerLaunchesByItsPullAndPutsABallBehindItBack()
	{
		// Gravity reads (0, -50, -25) in a round, not the stub's default (0, -9.81, 0), so it also
		// pulls along -z.
		Assert.Equal("(0, -50, -25)", Physics.gravity.ToString());
		Do("press ButtonPlayPress", "wait 0.3", "release ButtonPlayPress", "wait 0.05");
		// A 0.3 s pull gives a z speed between 50 and 60.
		Assert.InRange(Ball.velocity.z, 50f, 60f);
		// A ball placed at z -13, behind the plunger, is put back at -11.9.
		Do("move BallMain 12.9 -0.3 -13");
		Assert.Equal("(12.9, -0.3, -11.9)", Obj("BallMain").transform.position.ToString());
		// Passing GateExit hides the launch button and dims LaneLight's red to 0.2.
		Do("enter GateExit");
		Assert.False(Shown("ButtonPlayPress"));
		Assert.Equal(0.2f, Get<Renderer>("LaneLight").material.color.r);
	}

	[Fact]
	public void FlipperLiftsARestingBallAndNeverCutsUpShort()
	{
		// A ball resting on the flipper is lifted to z speed 40 when the button is pressed after
		// the hit.
		Do("move BallMain -1.17 -0.3 -10", "hit FliperLeft", "press FlipperButtonLeft");
		Assert.Equal(40f, Ball.velocity.z, 2);
		// Releasing does not drop the flipper at once; Down plays only after 1.1 s.
		Do("release FlipperButtonLeft");
		Assert.DoesNotContain("plays Down", Log);
		Do("wait 1.1");
		Assert.Contains("FlipperButtonLeft.anim plays Down", Log);
		Forget();
		// A press and release right after the last one leaves out Down. So does pressing again 0.2
		// s after a release: the 1.1 s wait then shows no Down.
		Do("press FlipperButtonLeft", "release FlipperButtonLeft");
		Assert.DoesNotContain("plays Down", Log);
		Do("wait 1.1", "press FlipperButtonLeft", "release FlipperButtonLeft", "wait 0.2", "press FlipperButtonLeft");
		Forget();
		Do("wait 1.1");
		Assert.DoesNotContain("plays Down", Log);
	}

	[Fact]
	public void ScoreMultipliersX7OverX5OverX2()
	{
		var label = Get<ScoreLabel>("ScoreLabel");
		// Flags stack and the highest wins. X2 turns 30 into 60. Adding X5 gives 150, for a total
		// of 210. Adding X7 gives 210 more, for 420.
		label.X2 = true;
		Do("hit Kicker1");
		Assert.Equal(60, Score);
		label.X5 = true;
		Do("hit Kicker1");
		Assert.Equal(210, Score);
		label.X7 = true;
		Do("hit Kicker1");
		Assert.Equal(420, Score);
		Assert.Equal("420", Get<UILabel>("ScoreLabel").text);
	}

	[Fact]
	public void DrainCostsALifeAndTheLastOneResetsTheTable()
	{
		// The ball is moved away from the launch lane first, so the drain can be seen to put it
		// back at (12.9, -0.3, -12) and show the launch button.
		Do("enter GateExit", "move BallMain 0 -0.3 5");
		Forget();
		Do("enter Dead");
		Assert.Equal(2, Lives);
		Assert.False(Shown("BallIcon3"));
		Assert.True(Shown("ButtonPlayPress"));
		Assert.Contains("LaneLight plays", Log);
		Assert.Equal("(12.9, -0.3, -12)", Obj("BallMain").transform.position.ToString());
		// Slider1 is lit before the last two drains, so the final drain can be seen to clear it
		// and switch the lamps off.
		Do("enter Slider1", "enter Dead", "enter Dead");
		Assert.Equal(0, Lives);
		Assert.False(Get<Slider>("Slider1").On);
		Assert.Contains("LampsOff", Log);
	}

	[Fact]
	public void KickerThrowsTheBallAwayFromItsCentre()
	{
		// The ball at x -2 is thrown along +x at 50 with no z part, so the kicker's centre lies on
		// its -x side at the same z. The kicker lights on the hit and goes dark again after 0.3 s.
		Do("move BallMain -2 -0.3 13", "hit Kicker1");
		Assert.Equal("(50, 0, 0)", Ball.velocity.ToString());
		Assert.Equal("materialLight", Get<Renderer>("Kicker1").material.name);
		Assert.Equal(30, Score);
		Assert.Contains("Kicker1 sounds", Log);
		Do("wait 0.3");
		Assert.Equal("materialDark", Get<Renderer>("Kicker1").material.name);
	}

	[Fact]
	public void SlingshotAddsItsForceAndLightsOnce()
	{
		// Two entries raise (1, 0, 1) to (17, 0, 17), 16 more on x and z, while the light clip
		// plays just once.
		Ball.velocity = new Vector3(1, 0, 1);
		Do("enter SingshotLeft", "enter SingshotLeft");
		Assert.Equal("(17, 0, 17)", Ball.velocity.ToString());
		Assert.Equal(20, Score);
		Assert.Equal(1, Count("SingshotLeft.lightAnim plays"));
		Assert.Contains("SingshotLeft sounds", Log);
	}

	[Fact]
	public void CylinderAnimatesOnAnyHit()
	{
		Do("hit Cyl");
		Assert.Contains("Cyl plays Cyl", Log);
	}

	[Fact]
	public void AllFiveSlidersGiveX5AndClear()
	{
		Do("enter Slider1");
		// One slider shows textureOn. All five clear the sliders and light the 5x renderer, after
		// which Kicker1 gives 150, which is 30 × 5.
		Assert.Equal("textureOn", Get<Renderer>("Slider1").material.mainTexture.name);
		Do("enter Slider2", "enter Slider3", "enter Slider4", "enter Slider5");
		Assert.False(Get<Slider>("Slider1").On);
		Assert.Equal("texOn", Get<Renderer>("Controller5x.renderer5x").material.mainTexture.name);
		int before = Score;
		Do("hit Kicker1", "wait 1.2");
		Assert.Equal(150, Score - before);
		Assert.Contains("Picture5 shown", Log);
	}

	[Fact]
	public void LeftTargetsLightLampsOpenTheGateAndTheFishClearsThem()
	{
		// Each left target scores 10 and lights a lamp. All four open the middle gate, and a
		// CrazyFish hit clears the lamps and closes the gate within 6 s.
		Do("enter TargetL1");
		Assert.Equal(10, Score);
		Assert.Equal("materialLight", Get<Renderer>("BigLamps.lamp1Renderer").material.name);
		Do("enter TargetL2", "enter TargetL3", "enter TargetL4", "wait 1.2");
		Assert.Contains("BigLamps.gateMiddleL1anim plays gateMiddleL1_Open", Log);
		Assert.Contains("Picture3 shown", Log);
		Do("hit CrazyFish", "wait 6");
		Assert.Equal("materialDark", Get<Renderer>("BigLamps.lamp1Renderer").material.name);
		Assert.Contains("BigLamps.gateMiddleL1anim plays gateMiddleL1_Close", Log);
	}

	[Fact]
	public void RightTargetLightsAndGoesOffThroughTheTube()
	{
		// The right target opens its gate and flare for 10 points; entering StopZone afterwards
		// closes both.
		Do("enter BonusGates", "wait 1.2");
		Assert.Contains("BonusGates.targetAnim plays OpenClip", Log);
		Assert.True(Shown("BonusGates.flare"));
		Assert.Equal(10, Score);
		Assert.Contains("Picture9 shown", Log);
		Do("wait 1.5", "enter StopZone");
		Assert.Contains("BonusGates.targetAnim plays CloseClip", Log);
		Assert.False(Shown("BonusGates.flare"));
	}

	[Fact]
	public void MiddleTargetLightsTheBallUntilItDrains()
	{
		// The middle target lights the ball's material until the ball drains.
		Do("enter TargetMaterial");
		Assert.Equal(10, Score);
		Assert.Equal("ball_MaterialOn", Get<Renderer>("BallMain").material.name);
		Assert.True(Shown("TargetMaterial.flare"));
		Do("enter Dead");
		Assert.Equal("ball_MaterialOff", Get<Renderer>("BallMain").material.name);
		Assert.False(Shown("TargetMaterial.flare"));
	}

	[Fact]
	public void StopZoneHoldsTheBallThenSendsItToTheTubeWithX2()
	{
		// StopZone stops the ball, switches its gravity off and scores 20. After 3.5 s the ball is
		// at (-10, -0.3, 15), and a Kicker1 hit adds 60, which is 30 × 2.
		Ball.velocity = new Vector3(5, 0, 5);
		Do("enter StopZone");
		Assert.Equal("(0, 0, 0)", Ball.velocity.ToString());
		Assert.False(Ball.useGravity);
		Assert.Equal(20, Score);
		Do("wait 3.5");
		Assert.Contains("Picture4 shown", Log);
		Assert.Contains("Smoke(Clone) shown", Log);
		Assert.Equal("(-10, -0.3, 15)", Obj("BallMain").transform.position.ToString());
		Do("hit Kicker1");
		Assert.Equal(80, Score);
		// Even with a clone also held in StopZone half a second later, the main ball must get its
		// gravity back.
		Do("release Multiball", "wait 3", "enter StopZone", "wait 0.5", "enter StopZone Ball(Clone)", "wait 4");
		Assert.True(Ball.useGravity);
	}

	[Fact]
	public void CrazyFishGivesX7AndSendsTheBallBackThroughTheTunnel()
	{
		// The total of 210 is 30 × 7, so the fish hit scores nothing itself and turns on X7 for
		// the kicker.
		Do("hit CrazyFish", "hit Kicker1", "wait 0.5");
		Assert.Contains("CrazyFish.gateMiddleL2anim plays gateMiddleL2_Open", Log);
		Assert.NotEqual(0f, Obj("FishEye").transform.rotation.eulerAngles.x);
		Assert.Equal(210, Score);
		// ballTunnel starts within 1.6 s more. 1.1 s later the ball runs at z -20 with its height
		// frozen until it enters FreezeOff.
		Do("wait 1.6");
		Assert.Contains("BallMain plays ballTunnel", Log);
		Do("wait 1.1");
		Assert.Equal("(0, 0, -20)", Ball.velocity.ToString());
		Assert.Equal(RigidbodyConstraints.FreezePositionY, Ball.constraints);
		Do("wait 1.2", "enter FreezeOff");
		Assert.Contains("Picture1 shown", Log);
		Assert.Equal(RigidbodyConstraints.None, Ball.constraints);
	}

	[Fact]
	public void ArrowLightsLampsStartsMultiballAndGivesALife()
	{
		// An arrow entry stops the ball, scores 50 and after 3 s sends it off at (-15, 0, -10).
		// Three arrows start a three-ball multiball. Five arrows add a life, from 3 to 4, and
		// clear the flares.
		Do("enter Arrow");
		Assert.Equal("(0, 0, 0)", Ball.velocity.ToString());
		Assert.True(Shown("ArrowFlare1"));
		Assert.Equal(50, Score);
		Do("wait 3");
		Assert.Equal("(-15, 0, -10)", Ball.velocity.ToString());
		Assert.Contains("GoldRushGate plays openClip", Log);
		Assert.NotNull(Get<Renderer>("Arrow.arrowRenderer").material.mainTexture);
		Do("enter Arrow", "wait 3", "enter Arrow", "wait 3");
		Assert.Equal(3, Get<Dead>("Dead").Multiball);
		Assert.Contains("MainCamera plays toMultiballAnim", Log);
		Do("enter Arrow", "wait 3", "enter Arrow", "wait 3");
		Assert.Equal(4, Lives);
		Assert.Contains("Picture7 shown", Log);
		Assert.False(Shown("ArrowFlare1"));
	}

	[Fact]
	public void MultiballDrainsCostNoLifeAndTheCameraFollowsAClone()
	{
		// Three clones are made. One is moved to (5, -0.3, 5), which leaves two at (-1.8, -0.3,
		// 20.3).
		Do("release Multiball", "wait 0.3", "move Ball(Clone) 5 -0.3 5", "wait 2.7");
		Assert.Equal(2, Engine.Objects.Count(o => o.transform.position.ToString() == "(-1.8, -0.3, 20.3)"));
		Assert.Equal(3, Engine.Objects.Count(o => o.name == "Ball(Clone)"));
		Assert.Contains("Picture6 shown", Log);
		// During multiball a drained clone is removed and a drained main ball is parked at (200,
		// 0, 0). Neither costs a life, and when multiball ends the camera follows the remaining
		// clone.
		Do("enter Dead Ball(Clone)", "enter Dead");
		Assert.Equal(2, Engine.Objects.Count(o => o.name == "Ball(Clone)"));
		Assert.Equal("(200, 0, 0)", Obj("BallMain").transform.position.ToString());
		Do("enter Dead Ball(Clone)", "wait 0.2");
		Assert.Equal(3, Lives);
		Assert.Equal(0, Get<Dead>("Dead").Multiball);
		Assert.Equal("Ball(Clone)", Get<CameraAnimations>("MainCamera").BallTransformTemp.name);
	}

	[Fact]
	public void GoldRushGateOpensOnceAndClosesOnFalseOrGameOver()
	{
		// The two activators, 2.5 s apart, open the gate only once. The closer shuts it, and game
		// over closes it a second time, while Picture10 shows once.
		Do("enter GoldRushActivator1", "wait 2.5", "enter GoldRushActivator2");
		Assert.Equal(1, Count("GoldRushGate plays openClip"));
		Do("enter GoldRushCloser", "enter GoldRushActivator1");
		Assert.Equal(1, Count("GoldRushGate plays closeClip"));
		GameOver();
		Assert.Equal(2, Count("GoldRushGate plays closeClip"));
		Assert.Equal(1, Count("Picture10 shown"));
	}

	[Fact]
	public void LaneGateOpensOnEntryAndClosesOnTheFieldOrADrain()
	{
		Do("enter GateActivator");
		Assert.Contains("GateActivator.targetAnim plays OpenClip", Log);
		// Both GateExit and a drain close the lane gate, so two closes are counted.
		Do("enter GateExit", "enter GateActivator", "enter Dead");
		Assert.Equal(2, Count("GateActivator.targetAnim plays CloseClip"));
	}

	[Fact]
	public void BonusPictureSlowsThenStopsTimeWhileItShows()
	{
		// BonusGates slows time to 0.25. Time stops at 0 once Picture9 and Picture0 show, and
		// returns to 1 when they go 1.2 s later.
		Do("enter BonusGates");
		Assert.Equal(0.25f, Time.timeScale);
		Do("wait 1");
		Assert.True(Shown("Picture9") && Shown("Picture0"));
		Assert.Equal(0f, Time.timeScale);
		Do("wait 1.2");
		Assert.False(Shown("Picture9") || Shown("Picture0"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void CameraTurnsWithTheBallAndMovesToZones()
	{
		// z 6 turns the camera to the front, z -1 turns it back, and CameraTrigger1 moves it to
		// the arrow zone. The 1.1 s waits let each clip finish first.
		Do("move BallMain 0 -0.3 6");
		Assert.Contains("MainCamera plays frontAnim", Log);
		Do("wait 1.1", "move BallMain 0 -0.3 -1");
		Assert.Contains("MainCamera plays backAnim", Log);
		Do("wait 1.1", "enter CameraTrigger1", "wait 0.1");
		Assert.Contains("MainCamera plays toArrowZoneAnim", Log);
	}

	[Fact]
	public void ViewportTiledSpriteAndSmokeDoTheirSmallParts()
	{
		// The viewport camera covers 0.3 of the screen starting at 0.35 on each axis, with
		// orthographic size 0.3.
		var camera = Get<Camera>("ViewportCamera");
		Assert.Equal(0.35f, camera.rect.x, 3);
		Assert.Equal(0.35f, camera.rect.y, 3);
		Assert.Equal(0.3f, camera.rect.width, 3);
		Assert.Equal(0.3f, camera.orthographicSize, 3);
		Assert.Equal(UISprite.Type.Tiled, Get<UITiledSprite>("TiledSprite").type);
		// The smoke from the fish is removed between 2.9 and 3.1 s.
		Do("hit CrazyFish", "wait 2.9");
		Assert.DoesNotContain("Smoke(Clone) removed", Log);
		Do("wait 0.2");
		Assert.Contains("Smoke(Clone) removed", Log);
	}
}
