// The host's part of scene building. Unity builds each scene from its scene file; none exists, so
// each scene is built here in code, placed and wired the way the scene file would hold it.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		// These indices are the ones Engine.LoadLevel and Player.Start use.
		Engine.RegisterScene(0, Splash);
		Engine.RegisterScene(1, Table);
		Engine.RegisterScene(2, Gate);
	}

	static void Splash()
	{
		var video = Add<ShowVideo>("ShowVideo");
		Add<UILabel>("Progress");
		// Both objects start hidden. Engine.Log is silent while a scene builds, so hiding them
		// here prints nothing.
		Set(video, "labObjs", new[] { Make("Loading", null, false), Make("LoadingBar", null, false) });
		// Wire comes last because it links references by searching the whole finished scene.
		Wire();
	}

	static void Gate()
	{
		Add<GateButton>("GateButton");
		Add<LoadScene>("LoadScene");
		Add<Controller>("Controller");
		AddBalls();
		Wire();
	}

	static void Table()
	{
		var camera = Add<CameraAnimations>("MainCamera");
		// Camera.main looks for an active object tagged MainCamera that has a Camera, so both the
		// tag and the component added below are needed.
		camera.gameObject.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		camera.gameObject.AddComponent<Camera>();
		// Builds CameraTrigger1 to CameraTrigger4, each with its id field set to its number.
		for (int id = 1; id <= 4; id++) Set(Add<CameraTrigger>("CameraTrigger" + id), "id", id);

		var ball = Make("BallMain");
		ball.transform.position = new Vector3(12.9f, -0.3f, -12f);
		Set(camera, "ballTransform", ball.transform);
		ball.AddComponent<Rigidbody>();
		// The projector is a hidden child of the ball, so it follows the ball's position.
		var projector = Add<Projector>("Projector", ball.transform, false);
		Set(ball.AddComponent<ProjectorActivator>(), "projector", projector.transform);
		// A prefab is taken out of the scene's object list, so Wire never reaches it and a level
		// load does not clear it. Its parts must therefore be added here by hand.
		var ballPrefab = Engine.Prefab("Ball");
		ballPrefab.AddComponent<Rigidbody>();
		ballPrefab.AddComponent<Collider>();
		ballPrefab.AddComponent<Renderer>();
		ballPrefab.AddComponent<Animation>();
		var smoke = Engine.Prefab("Smoke");
		smoke.AddComponent<TimeLive>();

		var laneLight = Part<Animation>(Make("LaneLight"));
		Part<Renderer>(laneLight.gameObject);
		var plunger = Make("Plunger");
		plunger.transform.position = new Vector3(12.9f, -0.3f, -12.5f);
		Part<Animation>(plunger);
		Add<Starter>("Starter", plunger.transform);
		var buttonPress = Add<ButtonPlayPress>("ButtonPlayPress", null, false);
		var gateExit = Add<GateExit>("GateExit");
		var gateExitDown = Add<GateExit>("GateExitDown");
		Set(buttonPress, "animHighWay", laneLight, "gateExit", gateExit, "gateExitDown", gateExitDown);
		Set(Add<GateActivator>("GateActivator"), "gateExit", gateExit);

		foreach (var side in new[] { "Left", "Right" })
		{
			var button = Add<FlipperButton>("FlipperButton" + side);
			var fliper = Add<Fliper>("Fliper" + side);
			Set(fliper, "flipperButton", button, "leftFlipper", side == "Left");
			// Only the right flipper overrides minPos and maxPos; the left one keeps its script's
			// defaults.
			if (side == "Right") Set(fliper, "minPos", 2.89f, "maxPos", -0.55f);
		}
		// x is 3i − 6 and z is 10 plus 3 for odd i. Kicker1 lands at (−3, 13), Kicker2 at (0, 10)
		// and Kicker3 at (3, 13).
		for (int i = 1; i <= 3; i++) Add<Kicker>("Kicker" + i).transform.position = new Vector3(3f * i - 6f, -0.3f, 10f + i % 2 * 3f);
		Set(Add<Singshots>("SingshotLeft"), "force", new Vector3(8, 0, 8));
		Set(Add<Singshots>("SingshotRight"), "force", new Vector3(-8, 0, 8));
		Add<Cyl>("Cyl");
		var controller5x = Add<Controller5x>("Controller5x");
		// Fills the fields slider1 to slider5 by name. Set throws if a name matches no serialized
		// field.
		for (int i = 1; i <= 5; i++) Set(controller5x, "slider" + i, Add<Slider>("Slider" + i));
		var bigLamps = Add<BigLamps>("BigLamps");
		for (int i = 1; i <= 4; i++) Set(bigLamps, "targetL" + i, Add<TargetL>("TargetL" + i));
		var lightRight = Part<Renderer>(Make("LightRight"));
		Set(bigLamps, "lightRightRenderer", lightRight);
		Set(Add<BonusGates>("BonusGates"), "lightRightRenderer", lightRight);
		Add<TargetMaterial>("TargetMaterial");
		Set(Add<StopZone>("StopZone"), "smoke", smoke, "ballTubePosition", new Vector3(-10, -0.3f, 15));
		Set(Add<CrazyFish>("CrazyFish"), "smoke", smoke, "stopTime", 2f);
		Add<FishEye>("FishEye");
		Add<FreezeOff>("FreezeOff");
		var arrow = Add<Arrow>("Arrow");
		Set(arrow, "lampRenderer", Enumerable.Range(1, 5).Select(i => Part<Renderer>(Make("ArrowLamp" + i))).ToArray(),
			"lampFlares", Enumerable.Range(1, 5).Select(i => Make("ArrowFlare" + i, null, false)).ToArray());
		Set(Add<TubeMultiball>("TubeMultiball"), "ball", ballPrefab);
		Add<Multiball>("Multiball");
		// The Arrow fills the third activator slot, so that field's type must accept an Arrow. Set
		// returns its target, which lets the closer be built and set inside this call.
		Set(Add<GoldRushGate>("GoldRushGate"), "goldRushGateActivator1", Add<GoldRushGateActivator>("GoldRushActivator1"),
			"goldRushGateActivator2", Add<GoldRushGateActivator>("GoldRushActivator2"), "goldRushGateActivator3", arrow,
			"goldRushGateActivator4", Set(Add<GoldRushGateActivator>("GoldRushCloser"), "open", false));

		// The restart button and both high-score back buttons start hidden.
		var restart = Add<RestartButton>("RestartButton", null, false);
		var hsBackMenu = Add<ButtonHSBack>("ButtonHSBackMenu", null, false);
		var hsBackGameOver = Add<ButtonHSBack>("ButtonHSBackGameOver", null, false);
		Set(Add<Dead>("Dead"), "restartButton", restart.gameObject, "ballTransform", ball.transform, "animHighWay", laneLight,
			"buttonPress", buttonPress.gameObject, "buttonHSBackMenu", hsBackMenu.gameObject, "buttonHSBackGameOver", hsBackGameOver.gameObject);
		AddBalls();
		var score = Add<ScoreLabel>("ScoreLabel");
		Set(score, "uilabel", score.gameObject.AddComponent<UILabel>());
		var highScore = Add<HighScore>("HighScore");
		// The Animation must exist before highScore.animation is read further down. Otherwise null
		// would be stored there, and Wire would fill that field with a new child object instead.
		Part<Animation>(highScore.gameObject);
		// The field is parented before its localPosition is set, so the offset is relative to the
		// HighScore object.
		highScore.input = Add<UIInput>("HighScoreInput", highScore.transform, false);
		highScore.input.transform.localPosition = new Vector3(-60, 25, 0);
		for (int i = 1; i <= 5; i++)
		{
			// The ten labels name1Label to name5Label and scores1Label to scores5Label are
			// children of HighScore, so hiding it hides them.
			Set(highScore, "name" + i + "Label", Add<UILabel>("Name" + i, highScore.transform));
			Set(highScore, "scores" + i + "Label", Add<UILabel>("Score" + i, highScore.transform));
		}
		// Fourteen hidden objects, Picture0 to Picture13.
		Set(Add<PictureController>("PictureController"), "picture", Enumerable.Range(0, 14).Select(i => Make("Picture" + i, null, false)).ToArray());

		var quality = Add<UISlider>("SliderQuality");
		quality.gameObject.AddComponent<SliderQuality>();
		var sound = Add<SliderSound>("SliderSound");
		Set(sound, "slider", sound.gameObject.AddComponent<UISlider>(), "musicAudioSource", Add<AudioSource>("Music"));

		var menu = Part<Animation>(Make("Menu"));
		var options = Part<Animation>(Make("OptionsPanel"));
		Set(Add<PlayButton>("PlayButton"), "animBackground", menu, "buttonPress", buttonPress.gameObject, "ballTransform", ball.transform,
			"animHighWay", laneLight, "uISlider", quality, "projector", projector.gameObject);
		Set(Add<ButtonOptions>("ButtonOptions"), "animBackground", options);
		Set(Add<OptionsButton>("OptionsButton"), "anim", options);
		Set(Add<ButtonHSMenu>("ButtonHSMenu"), "animBackground", highScore.animation, "buttonHSBackMenu", hsBackMenu.gameObject,
			"buttonHSBackGameOver", hsBackGameOver.gameObject);
		foreach (var back in new[] { hsBackMenu, hsBackGameOver }) Set(back, "animHighScore", highScore.animation, "animMainMenuDown", menu);
		Add<ExitGame>("ExitGame");

		Add<ButtonPause>("ButtonPause");
		Add<ResumeButton>("ResumeButton");
		var yesNo = Make("YesNo", null, false);
		Set(Add<ButtonYes>("ButtonYes"), "yesNo", yesNo);
		// ButtonNo and ButtonExitToMenu are children of YesNo, so they are on screen only while it
		// is shown. ButtonYes is not a child.
		Set(Add<ButtonNo>("ButtonNo", yesNo.transform), "yesNo", yesNo);
		Set(Add<ButtonExitToMenu>("ButtonExitToMenu", yesNo.transform), "yesNo", yesNo, "anim", menu);
		// The hidden game-over restart button and the pause-menu one, flagged by pauseMenu, get
		// the same references.
		foreach (var button in new[] { restart, Set(Add<RestartButton>("RestartButtonPause"), "pauseMenu", true) })
		{
			Set(button, "ballTransform", ball.transform, "animHighWay", laneLight, "buttonPress", buttonPress.gameObject);
		}

		var viewport = Add<UIViewport>("ViewportCamera");
		viewport.gameObject.AddComponent<Camera>();
		viewport.topLeft = Make("ViewportTopLeft").transform;
		viewport.topLeft.position = new Vector3(-2, 1.5f, 0);
		viewport.bottomRight = Make("ViewportBottomRight").transform;
		viewport.bottomRight.position = new Vector3(2, -1.5f, 0);
		Add<UITiledSprite>("TiledSprite");
		Wire();
	}

	/// <summary>The lives display: three ball icons shown, two hidden.</summary>
	static void AddBalls()
	{
		Set(Add<Balls>("Balls"), "ball1", Make("BallIcon1"), "ball2", Make("BallIcon2"), "ball3", Make("BallIcon3"),
			"ball4", Make("BallIcon4", null, false), "ball5", Make("BallIcon5", null, false));
	}

	/// <summary>
	/// The parent is set before SetActive, so a hidden parent hides its children at once.
	/// SetActive(true) on a new object changes nothing, because objects start active.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, bool active = true)
	{
		var made = new GameObject(name);
		made.transform.parent = parent;
		made.SetActive(active);
		return made;
	}

	static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
	{
		return Make(name, parent, active).AddComponent<T>();
	}

	static T Part<T>(GameObject owner) where T : Component
	{
		// Adds the component only when the object has none, so Wire and explicit calls can both
		// ask without making duplicates.
		return owner.GetComponent<T>() ?? owner.AddComponent<T>();
	}

	/// <summary>Sets serialized fields by name, as the scene file would: field, value, field, value…</summary>
	static T Set<T>(T target, params object[] fieldsAndValues)
	{
		// Arguments alternate name and value, so their count must be even; an odd count fails on
		// the last value.
		for (int i = 0; i < fieldsAndValues.Length; i += 2)
		{
			// Single throws when no serialized field has that name. SetValue throws when the
			// value's type does not fit the field.
			Engine.SerializedFields(target.GetType()).Single(f => f.Name == (string)fieldsAndValues[i]).SetValue(target, fieldsAndValues[i + 1]);
		}
		return target;
	}

	/// <summary>
	/// Gives each scripted object its sound, animation, renderer and collider, fills each unset art
	/// field with a blank placeholder named after it, links an unset reference that has one candidate
	/// in the scene, and gives a part that has several its own child object (a GameObject one hidden).
	/// </summary>
	static void Wire()
	{
		var game = typeof(Dead).Assembly;
		// The game's scripts are the types from the same assembly as Dead. Every object holding
		// one gets each of the four parts it still lacks.
		foreach (var owner in Engine.Objects.Where(o => o.GetComponents<MonoBehaviour>().Any(b => b.GetType().Assembly == game)))
		{
			Part<AudioSource>(owner);
			Part<Animation>(owner);
			Part<Renderer>(owner);
			Part<Collider>(owner);
		}
		// The component list is taken once, after the parts are added. Placeholder children made
		// in the loop below are therefore never link candidates.
		var components = Engine.Objects.SelectMany(o => o.GetComponents<Component>()).ToList();
		foreach (var script in components.Where(c => c.GetType().Assembly == game))
		{
			// Only fields still null are filled, so anything Set placed earlier is kept.
			foreach (var f in Engine.SerializedFields(script.GetType()).Where(f => f.GetValue(script) == null))
			{
				var type = f.FieldType;
				object value = null;
				if (type == typeof(AnimationClip) || type == typeof(AudioClip) || type == typeof(Material) || type == typeof(Texture2D))
				{
					// A blank asset named after the field, for clips, materials and textures.
					value = Activator.CreateInstance(type);
					((UnityEngine.Object)value).name = f.Name;
				}
				else if (type == typeof(GameObject)) value = Make(script.name + "." + f.Name, script.transform, false);
				else if (type == typeof(Renderer) || type == typeof(Animation) || type == typeof(AudioSource) || type == typeof(UISprite))
				{
					// A child named "Script.field". It is active unless the field is named
					// spriteOn, which starts hidden.
					var part = Make(script.name + "." + f.Name, script.transform, f.Name != "spriteOn");
					value = part.AddComponent(type);
					// An animation part also gets a renderer.
					if (type == typeof(Animation)) part.AddComponent<Renderer>();
				}
				else
				{
					// Take(2) is enough to tell one candidate from several. A field typed GateExit
					// sees both GateExit and GateExitDown, so it stays null; with no candidate it
					// also stays null.
					var candidates = components.Where(type.IsInstanceOfType).Take(2).ToList();
					if (candidates.Count == 1) value = candidates[0];
				}
				if (value != null) f.SetValue(script, value);
			}
		}
		foreach (var o in Engine.Objects)
		{
			var animation = o.GetComponent<Animation>();
			// Engine.Objects is read again here, so the placeholder children made above also get a
			// clip named after their object.
			if (animation && animation.clip == null) animation.clip = new AnimationClip { name = o.name };
			var audio = o.GetComponent<AudioSource>();
			if (audio && audio.clip == null) audio.clip = new AudioClip { name = o.name };
		}
	}
}
