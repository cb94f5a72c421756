// The player program: it does the host's part that Unity would. It builds the game's scenes
// (Scenes.cs), runs frames of 1/60 s, and turns typed lines into the touches (NGUI's OnPress),
// keys and ball contacts that the engine would deliver.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Player
{
	/// <summary>
	/// Length of one frame in seconds; `wait` turns seconds into a count of these frames.
	/// </summary>
	const float FrameTime = 1f / 60f;

	public static void Main(string[] args)
	{
		// The first argument picks the scene index registered in Scenes.Register, so 0 opens the
		// splash and 1 the table; with no argument the splash opens.
		Start(args.Length > 0 ? int.Parse(args[0]) : 0);
		string line;
		while (!Engine.Quitting && (line = Console.ReadLine()) != null) Run(line);
	}

	public static void Start(int scene)
	{
		Scenes.Register();
		Engine.LoadLevel(scene);
		// The scene's behaviours have only been awoken by now. This frame runs their Start and
		// first Update before the first typed line is read.
		Frame();
	}

	/// <summary>One frame, and more while a level is loading.</summary>
	static void Frame()
	{
		// At least one frame always runs. More run while a level is requested or loading, so the
		// next typed line meets the finished scene.
		do Engine.Frame(FrameTime); while (Engine.Loading);
	}

	/// <summary>Acts on one typed line, then runs one frame.</summary>
	public static void Run(string line)
	{
		// Splitting into at most three words keeps the spaces of the last one. "type
		// HighScoreInput Ann Lee" gives verb "type", name "HighScoreInput" and rest "Ann Lee";
		// "move BallMain 1 2 3" gives rest "1 2 3".
		var words = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		string verb = words.FirstOrDefault(), name = words.ElementAtOrDefault(1), rest = words.ElementAtOrDefault(2);
		if (verb == "wait" && Number(name, out float seconds))
		{
			// At 60 frames a second, "wait 0.5" gives 0.5 / (1/60) = 30 frames. The early return
			// skips the closing frame, so "wait 0" runs none.
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame();
			return;
		}
		// TryParse also accepts numbers such as "999", and IsDefined turns those away. The key is
		// held until the next frame, which the Frame call at the end of this method runs.
		if (verb == "key" && Enum.TryParse(name, out KeyCode key) && Enum.IsDefined(key)) Engine.PressKey(key);
		else if (verb == "show") Show(name);
		else if (verb == "wait" || verb == "key") Lines();
		else if (verb != null)
		{
			// Only active objects count here, so naming a hidden object prints "not on screen" and
			// then the usage line.
			var target = OnScreen(name);
			bool contact = verb == "enter" || verb == "exit" || verb == "hit" || verb == "leave";
			// Contact verbs take the ball from the third word, or BallMain when none is given. For
			// every other verb the target stands in as the ball, so the null check below only
			// tests the target.
			var ball = contact ? OnScreen(rest ?? "BallMain") : target;
			if (target == null || ball == null || !Act(verb, target, ball, rest)) Lines();
		}
		// Every line except a valid wait ends with exactly one frame, plus any loading frames.
		Frame();
	}

	static void Lines()
	{
		Engine.Output.WriteLine("lines: press|release NAME, type NAME TEXT, slide NAME VALUE, key Escape, "
			+ "enter|exit|hit|leave NAME [BALL], move BALL X Y Z, wait SECONDS, show NAME");
	}

	/// <summary>
	/// Returns false for an unknown verb, a target without the needed component, or a value that
	/// does not parse. Run then prints the usage line.
	/// </summary>
	static bool Act(string verb, GameObject target, GameObject ball, string rest)
	{
		switch (verb)
		{
			// Sends OnPress(true) or OnPress(false) to every behaviour on the target, as a touch
			// going down or up would.
			case "press": case "release": target.SendMessage("OnPress", verb == "press"); break;
			case "type":
				var input = target.GetComponent<UIInput>();
				if (!input) return false;
				input.text = rest ?? "";
				break;
			case "slide":
				var slider = target.GetComponent<UISlider>();
				if (!slider || !Number(rest, out float value)) return false;
				slider.sliderValue = value;
				break;
			case "enter": target.SendMessage("OnTriggerEnter", ball.GetComponent<Collider>()); break;
			case "exit": target.SendMessage("OnTriggerExit", ball.GetComponent<Collider>()); break;
			case "hit": target.SendMessage("OnCollisionEnter", new Collision(ball.GetComponent<Collider>())); break;
			case "leave": target.SendMessage("OnCollisionExit", new Collision(ball.GetComponent<Collider>())); break;
			case "move":
				// Each word becomes a number, or NaN when it does not parse. "1 2" gives two
				// values, and "1  2 3" with a double space gives an empty word and so NaN; the
				// check below rejects both.
				var xyz = (rest ?? "").Split(' ').Select(w => Number(w, out float v) ? v : float.NaN).ToArray();
				if (xyz.Length != 3 || xyz.Any(float.IsNaN)) return false;
				target.transform.position = new Vector3(xyz[0], xyz[1], xyz[2]);
				break;
			default: return false;
		}
		return true;
	}

	/// <summary>Reads a typed number; false when the text is none.</summary>
	static bool Number(string text, out float value)
	{
		// The invariant culture reads "0.5" the same on every system locale. Null or empty text
		// gives false.
		return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	static GameObject OnScreen(string name)
	{
		var found = GameObject.Find(name);
		if (found == null) Engine.Output.WriteLine(name + " is not on screen");
		return found;
	}

	/// <summary>Prints what the object shows.</summary>
	static void Show(string name)
	{
		// Unlike OnScreen, this also finds hidden objects, so `show` can report them as hidden.
		var o = Engine.FindAny(name);
		if (o == null)
		{
			Engine.Output.WriteLine(name + " is not on screen");
			return;
		}
		var text = name + (o.activeInHierarchy ? " shown" : " hidden") + " at " + o.transform.position
			+ ", rotation " + o.transform.rotation.eulerAngles;
		var body = o.rigidbody;
		if (body) text += ", velocity " + body.velocity + ", constraints " + body.constraints + ", gravity " + (body.useGravity ? "on" : "off");
		var sound = o.GetComponent<AudioSource>();
		if (sound) text += ", volume " + sound.volume.ToString("0.##", CultureInfo.InvariantCulture);
		var camera = o.GetComponent<Camera>();
		if (camera) text += ", rect " + camera.rect + " size " + camera.orthographicSize.ToString("0.##", CultureInfo.InvariantCulture);
		var renderer = o.GetComponent<Renderer>();
		if (renderer)
		{
			// Reading the material of a renderer that has none makes a blank one named after the
			// object.
			var m = renderer.material;
			text += ", material " + m.name + (m.mainTexture ? " texture " + m.mainTexture.name : "") + " colour " + m.color;
		}
		var label = o.GetComponent<UILabel>();
		if (label) text += ", text \"" + label.text + "\"";
		var slider = o.GetComponent<UISlider>();
		if (slider) text += ", value " + slider.sliderValue.ToString(CultureInfo.InvariantCulture);
		Engine.Output.WriteLine(text);
	}
}
